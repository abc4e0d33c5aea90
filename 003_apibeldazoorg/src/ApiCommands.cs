/*
 * String constants naming API commands; BeldaZoApi defaults its command to BASICCHECK.
 */
namespace api.beldazo.org
{
    public sealed class ApiCommands
    {
        public const string BASICCHECK = "BasicCheck";
        public const string WEBSITE = "Website";
        public const string SERVERVERSION = "Serverversion";

    }
}
