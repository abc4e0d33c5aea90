/*
 * Runs one BeldaZo website query and prints the outcome to the console. The program creates a
 * client, pairs the website command with one URI parameter and sends the query. On failure it
 * prints the message and returns. Otherwise it reads the message as JSON and prints the reply's
 * code, message, result and each listed site.
 */
using System;
using Newtonsoft.Json;
using api.beldazo.org;
using api.beldazo.org.ApiObjects;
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

            String method = ApiCommands.WEBSITE;
            ApiValues parameters = new ApiValues();
            parameters.Add("Uri", "http://res.beldazo.example");

            ApiResult apiResult = api.Query(method, parameters);
            // A failed request carries a status word in Message, not JSON, so it is reported as is.
            if (!apiResult.Result) {
                Console.WriteLine("API-Error :\t" + apiResult.Message);
                return;
            }

            // On success the same Message field holds the JSON body, which is mapped onto
            // JsonWebsiteResult so its fields can be printed.
            JsonWebsiteResult websiteResult = JsonConvert.DeserializeObject<JsonWebsiteResult>(apiResult.Message);


            Console.WriteLine("API-Code :\t" + websiteResult.Code);
            Console.WriteLine("API-Message :\t" + websiteResult.Message);
            Console.WriteLine("API-Result :\t" + websiteResult.Result);
            Console.WriteLine("API-Content :");
            // Each site gets its own line followed by a blank line, so an empty Sites list prints
            // only the header.
            foreach (BeldaZoWebsite website in websiteResult.Sites) {
                Console.WriteLine("    Site : '" + website.Guid + "' -> '" + website.Title + "' -> '" + website.Uri + "'");
                Console.Write(Environment.NewLine);
            }
            Console.WriteLine("--------------------------------------");
            Console.Write(Environment.NewLine);
        }
    }
}
