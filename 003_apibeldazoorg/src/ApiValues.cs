/*
 * Wraps a string-keyed dictionary of query parameters and exposes its entries by 1-based position,
 * which BeldaZoApi.Query uses to build a query string.
 */
using System.Collections.Generic;

namespace api.beldazo.org
{
    public class ApiValues
    {
        private Dictionary<string, object> _Values = new Dictionary<string,object>();

        public ApiValues()
        {

        }
        /// <summary>
        /// Keys are unique, so adding an existing name throws.
        /// </summary>
        public void Add(string name, object val)
        {
            _Values.Add(name, val);
        }
        public void Remove(string name)
        {
            _Values.Remove(name);
        }
        public int Count()
        {
            return _Values.Count;
        }
        /// <summary>
        /// Walks the dictionary counting from 1, so index 1 gives the first enumerated key. An
        /// index of 0, a negative index or one past Count gives null.
        /// </summary>
        public string GetKeyByIndex(int index)
        {
            int i = 1;
            foreach(var item in _Values)
            {
                if (i == index)
                    return item.Key;

                i++;
            }

            return null;
        }
        /// <summary>
        /// Uses the same 1-based walk as GetKeyByIndex, so equal indexes give a matching key and
        /// value.
        /// </summary>
        public object GetValueByIndex(int index)
        {
            int i = 1;
            foreach(var item in _Values)
            {
                if (i == index)
                    return item.Value;

                i++;
            }

            return null;
        }
        /// <summary>
        /// Returns the live dictionary, so changes through it affect this instance.
        /// </summary>
        public Dictionary<string, object> Values
        {
            get
            {
                return _Values;
            }
        }
    }
}
