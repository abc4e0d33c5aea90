/*
 * Enumerates API status codes; members take implicit values 0 through 6 in declaration order.
 */
namespace api.beldazo.org.ApiObjects
{
    public enum ApiCodes
    {
        SUCCESS,
        EMPTYARGUMENT,
        WRONGARGUMENT,
        WRONGAPIVERSION,
        CORRECTAPIVERSION,
        UNKNOWNERROR,
        UKNOWNVALUE
    }
}
