/*
 * Holds one website record, an identifier, an address and a title, each a plain settable property
 * without validation.
 */
using System;

namespace api.beldazo.org.ApiObjects
{
    public class BeldaZoWebsite
    {
        private Guid _guid;
        private string _uri;
        private string _title;
        public Guid Guid { get { return _guid; } set { _guid = value; } }
        public string Uri { get { return _uri; } set { _uri = value; } }
        public string Title { get { return _title; } set { _title = value; } }
    }
}
