/*
 * Carries an outcome as a success flag, a message and an ApiCodes value; with no constructor,
 * Result starts false and Message null.
 */
using api.beldazo.org.ApiObjects;

namespace api.beldazo.org.JsonObjects
{
    public class JsonStandardResult
    {
        private bool _result;
        private string _message;
        private ApiCodes _code;
        public bool Result { get { return _result; } set { _result = value; } }
        public string Message { get { return _message; } set { _message = value; } }
        public ApiCodes Code { get { return _code; } set { _code = value; } }
    }
}
