// Stand-in for the BeldaZo web service, not the service: a small local replacement that answers
// the routes of ApiCommands on the library's dev endpoint, with the library's own types, and
// hosts the websites listed in websites.json.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using api.beldazo.org;
using api.beldazo.org.ApiObjects;
using api.beldazo.org.JsonObjects;

Program.Build(args).Run();

public partial class Program
{
    public static WebApplication Build(string[] args)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        builder.WebHost.UseUrls("http://localhost:62048");
        WebApplication app = builder.Build();
        BeldaZoWebsite[] websites = JsonConvert.DeserializeObject<BeldaZoWebsite[]>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "websites.json")));

        app.MapGet("/api/" + ApiCommands.BASICCHECK, (HttpRequest request) =>
        {
            Version version;
            if (request.Query.Count == 0)
                return Reply(Standard(ApiCodes.EMPTYARGUMENT, false));
            if (!Version.TryParse(request.Query["Version"], out version))
                return Reply(Standard(ApiCodes.WRONGARGUMENT, false));
            if (version == ApiMeta.ApiVersion)
                return Reply(Standard(ApiCodes.CORRECTAPIVERSION, true));
            return Reply(Standard(ApiCodes.WRONGAPIVERSION, false));
        });

        app.MapGet("/api/" + ApiCommands.WEBSITE, (HttpRequest request) =>
        {
            JsonWebsiteResult result = new JsonWebsiteResult();
            result.Sites = new BeldaZoWebsite[0];
            string uri = request.Query["Uri"];
            if (request.Query.Count == 0)
                result.Code = ApiCodes.EMPTYARGUMENT;
            else if (uri == null)
                result.Code = ApiCodes.WRONGARGUMENT;
            else
            {
                result.Sites = websites.Where(site => site.Uri.StartsWith(uri, StringComparison.OrdinalIgnoreCase)).ToArray();
                result.Result = result.Sites.Length > 0;
                result.Code = result.Result ? ApiCodes.SUCCESS : ApiCodes.UKNOWNVALUE;
            }
            result.Message = MessageOf(result.Code);
            return Reply(result);
        });

        app.MapGet("/api/" + ApiCommands.SERVERVERSION, () =>
        {
            JsonStandardResult result = Standard(ApiCodes.SUCCESS, true);
            result.Message = ApiMeta.ApiVersion.ToString();
            return Reply(result);
        });

        return app;
    }

    private static JsonStandardResult Standard(ApiCodes code, bool success)
    {
        JsonStandardResult result = new JsonStandardResult();
        result.Code = code;
        result.Result = success;
        result.Message = MessageOf(code);
        return result;
    }

    // ApiMessages holds one constant for each ApiCodes member, under the same name.
    private static string MessageOf(ApiCodes code)
    {
        return (string)typeof(ApiMessages).GetField(code.ToString()).GetValue(null);
    }

    private static IResult Reply(object result)
    {
        return Results.Content(JsonConvert.SerializeObject(result), "application/json");
    }
}
