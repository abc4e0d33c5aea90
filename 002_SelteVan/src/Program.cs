/*
 * Sends one basic-check query to the API as a console demo and prints what comes back. The request
 * carries the client's version as its only parameter. A failed call stops after printing its
 * message, while a successful one has its JSON parsed into a standard result whose code, message
 * and result are printed.
 */
using System;
using api.beldazo.org;
using Newtonsoft.Json;
using api.beldazo.org.JsonObjects;

namespace SelteVan
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("######################################");
            Console.WriteLine("# BeldaZo API Examples               #");
            Console.WriteLine("######################################");
            Console.Write(Environment.NewLine);

            Console.WriteLine("--------------------------------------");
            BeldaZoApi api = new BeldaZoApi();
            String queryName = ApiCommands.BASICCHECK;
            ApiValues parameters = new ApiValues();
            // Only major, minor and build are copied, so the sent version's revision stays
            // undefined, which is -1.
            parameters.Add("Version", new Version(ApiMeta.ApiVersion.Major, ApiMeta.ApiVersion.Minor, ApiMeta.ApiVersion.Build));

            ApiResult queryResult = api.Query(queryName, parameters);
            // A failed request carries a status word in Message, not JSON, so it is reported as is.
            if (!queryResult.Result)
            {
                Console.WriteLine("API-Error :\t" + queryResult.Message);
                // Returning here also skips the closing separator line below.
                return;
            }

            // On success Message holds the JSON body, which is mapped onto JsonStandardResult's
            // fields.
            JsonStandardResult standardResult = JsonConvert.DeserializeObject<JsonStandardResult>(queryResult.Message);
            Console.WriteLine("API-Code :\t" + standardResult.Code);
            Console.WriteLine("API-Message :\t" + standardResult.Message);
            Console.WriteLine("API-Result :\t" + standardResult.Result);
            Console.WriteLine("--------------------------------------");
            Console.Write(Environment.NewLine);
        }
    }
}
