/*
 * Pairs a success flag with a message describing an outcome; both stay settable after
 * construction.
 */
namespace api.beldazo.org
{
    public class ApiResult
    {
        private bool _result;
        private string _message;
        /// <summary>
        /// Defaults the message to an empty string rather than null.
        /// </summary>
        public ApiResult(bool result)
            : this(result, "")
        {
        }
        public ApiResult(bool result, string message)
        {
            this.Result = result;
            this.Message = message;
        }
        public bool Result { get { return _result; } set { this._result = value; } }
        public string Message { get { return _message; } set { this._message = value; } }
    }
}
