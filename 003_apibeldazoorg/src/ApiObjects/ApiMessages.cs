/*
 * Readable text for each API status. There is one constant per ApiCodes member, with the same
 * name, so a code's name could select its message. No mapping between the two is coded here.
 */
namespace api.beldazo.org.ApiObjects
{
    public sealed class ApiMessages
    {
        public const string SUCCESS = "The API query was successful";
        public const string EMPTYARGUMENT = "No arguments were passed, but it is required at least 1 argument.";
        public const string WRONGARGUMENT = "An incorrect argument was passed.";
        public const string WRONGAPIVERSION = "The client uses the wrong API version.";
        public const string CORRECTAPIVERSION = "The client uses the correct API version.";
        public const string UNKNOWNERROR = "An unknown error occurred.";
        public const string UKNOWNVALUE = "The value was not found by the system.";
    }
}
