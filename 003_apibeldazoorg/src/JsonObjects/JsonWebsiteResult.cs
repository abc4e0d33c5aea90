/*
 * Extends the flag, message and ApiCodes outcome shape with an array of BeldaZoWebsite records, so
 * one object reports a status alongside a list of sites.
 */
using api.beldazo.org.ApiObjects;

namespace api.beldazo.org.JsonObjects
{
    public class JsonWebsiteResult
    {
        private bool _result;
        private string _message;
        private ApiCodes _code;
        private BeldaZoWebsite[] _sites;
        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public ApiCodes Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// Sites starts null, and the setter keeps the given array reference as it is.
        /// </summary>
        public BeldaZoWebsite[] Sites
        {
            get { return _sites; }
            set { this._sites = value; }
        }
    }
}
