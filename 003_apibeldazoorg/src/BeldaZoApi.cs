/*
 * Builds a request URL from a command name and parameters, sends it with WebClient.DownloadString,
 * and wraps the body or failure status in an ApiResult. The dev flag given to the constructor
 * picks the base URL once. Query then overwrites the stored command and values on each call before
 * building the URL.
 */
using System;
using System.Net;

namespace api.beldazo.org
{
    public class BeldaZoApi
    {
        /// <summary>
        /// Parameterless construction passes false, selecting the non-dev base URL.
        /// </summary>
        public BeldaZoApi()
            :this(false)
        {

        }

        private string _ApiUrl = "";
        private bool _IsDev = true;
        private string _Command = ApiCommands.BASICCHECK;
        private ApiValues _Values = new ApiValues();
        public BeldaZoApi(bool dev)
        {
            _IsDev = dev;
            if (_IsDev)
                _ApiUrl = "http://localhost:62048/api/{0}";
            else
                _ApiUrl = "http://webservice.example/api/{0}";
        }

        /// <summary>
        /// val must not be null, since Count() is called on it first.
        /// </summary>
        public ApiResult Query(string cmd, ApiValues val)
        {
            string url = "";
            _Command = cmd;
            _Values = val;
            // With no values the URL is only the formatted base; cmd "Website" gives
            // ".../api/Website".
            if (_Values.Count() > 0)
            {
                url = string.Format(_ApiUrl, _Command);
                for (int i = 0; i <= _Values.Count() - 1; i++)
                {
                    if (i == 0)
                        url += "?";
                    // The accessors are 1-based, hence i + 1. Each key and value is appended URL-encoded
                    // in its string form, so {a:1, b:2} gives ?a=1&b=2.
                    url += Uri.EscapeDataString(_Values.GetKeyByIndex(i + 1)) + "=" + Uri.EscapeDataString(Convert.ToString(_Values.GetValueByIndex(i + 1)));
                    if (i != _Values.Count() - 1)
                        url += "&";
                }
            }
            else
            {
                url = string.Format(_ApiUrl, _Command);
            }
            using WebClient client = new WebClient();
            try
            {
                return new ApiResult(true, client.DownloadString(url));
            }
            catch (WebException ex)
            {
                // An HTTP error response yields its status code name, such as NotFound. A failure
                // without a response, such as a connection error, yields "UNKNOWN ERROR".
                if (ex.Response != null)
                    return new ApiResult(false, ((HttpWebResponse)ex.Response).StatusCode.ToString());
                else
                    return new ApiResult(false, "UNKNOWN ERROR");
            }

        }
    }
    public static class ApiMeta
    {
        public static Version ApiVersion = new Version(1, 0, 0);
    }

    public enum Commands
    {
        EMPTY,
        WEBSITE,
        SERVERVERSION

    }
}
