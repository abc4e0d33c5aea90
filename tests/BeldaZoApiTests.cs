using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Xunit;
using api.beldazo.org;
using api.beldazo.org.ApiObjects;
using api.beldazo.org.JsonObjects;

namespace api.beldazo.org.Tests
{
    /// <summary>
    /// Starts the stand-in service on the dev endpoint for the tests and stops it afterwards.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// The service is built when the fixture is created, and xUnit creates one fixture per test
        /// class and disposes it after all of that class's tests. Port 62048 therefore stays bound
        /// for the whole class.
        /// </summary>
        private WebApplication _service = Program.Build(new string[0]);

        public ServiceFixture()
        {
            _service.StartAsync().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            _service.StopAsync().GetAwaiter().GetResult();
        }
    }

    public class BeldaZoApiTests : IClassFixture<ServiceFixture>
    {
        private BeldaZoApi _api = new BeldaZoApi(true);

        private T Query<T>(string command, ApiValues values)
        {
            ApiResult result = _api.Query(command, values);
            // The message is passed so that a failing assertion shows the client's error text. A
            // successful result's message is the raw JSON body that gets deserialized below.
            Assert.True(result.Result, result.Message);
            return JsonConvert.DeserializeObject<T>(result.Message);
        }

        /// <summary>
        /// Arguments alternate between names and values: Values("Uri", "x") adds one entry. An odd
        /// count throws IndexOutOfRangeException, because the last name has no value at i + 1.
        /// </summary>
        private static ApiValues Values(params string[] namesAndValues)
        {
            ApiValues values = new ApiValues();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                values.Add(namesAndValues[i], namesAndValues[i + 1]);
            return values;
        }

        [Fact]
        public void WebsiteGivesTheHostedSitesUnderTheUri()
        {
            BeldaZoWebsite[] hosted = JsonConvert.DeserializeObject<BeldaZoWebsite[]>(
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "websites.json")));
            JsonWebsiteResult found = Query<JsonWebsiteResult>(ApiCommands.WEBSITE, Values("Uri", "http://res.beldazo.example"));
            Assert.Equal(ApiCodes.SUCCESS, found.Code);
            Assert.Equal(ApiMessages.SUCCESS, found.Message);
            Assert.True(found.Result);
            // The expected sites are the hosted ones under the same prefix, compared by Guid in
            // file order, since the service's Where keeps the order of websites.json.
            Assert.Equal(hosted.Where(site => site.Uri.StartsWith("http://res.beldazo.example")).Select(site => site.Guid),
                found.Sites.Select(site => site.Guid));

            // Query still passes here, because the failure is the service's own code inside a
            // delivered answer, and Sites comes back as an empty array rather than null.
            JsonWebsiteResult unknown = Query<JsonWebsiteResult>(ApiCommands.WEBSITE, Values("Uri", "http://unknown.example"));
            Assert.Equal(ApiCodes.UKNOWNVALUE, unknown.Code);
            Assert.False(unknown.Result);
            Assert.Empty(unknown.Sites);
        }

        [Fact]
        public void EveryValueOfAQueryReachesTheService()
        {
            // The service reads only Uri, and Uri is sent second. A missing Uri would give
            // WRONGARGUMENT, so SUCCESS shows that the value after Title arrived too. The count of
            // two depends on the contents of websites.json.
            JsonWebsiteResult found = Query<JsonWebsiteResult>(ApiCommands.WEBSITE,
                Values("Title", "BeldaZo", "Uri", "http://res.beldazo.example"));
            Assert.Equal(ApiCodes.SUCCESS, found.Code);
            Assert.Equal(2, found.Sites.Length);
        }

        [Fact]
        public void BasicCheckComparesTheClientsApiVersion()
        {
            ApiValues current = new ApiValues();
            // A version built from three parts has Revision -1. It therefore equals
            // ApiMeta.ApiVersion in the service's == check only while that version also has
            // exactly three parts.
            current.Add("Version", new Version(ApiMeta.ApiVersion.Major, ApiMeta.ApiVersion.Minor, ApiMeta.ApiVersion.Build));
            JsonStandardResult correct = Query<JsonStandardResult>(ApiCommands.BASICCHECK, current);
            Assert.Equal(ApiCodes.CORRECTAPIVERSION, correct.Code);
            Assert.Equal(ApiMessages.CORRECTAPIVERSION, correct.Message);
            Assert.True(correct.Result);

            JsonStandardResult wrong = Query<JsonStandardResult>(ApiCommands.BASICCHECK, Values("Version", "0.9.0"));
            Assert.Equal(ApiCodes.WRONGAPIVERSION, wrong.Code);
            Assert.False(wrong.Result);

            // With no values the service sees an empty query and answers EMPTYARGUMENT before
            // trying to parse a version.
            Assert.Equal(ApiCodes.EMPTYARGUMENT, Query<JsonStandardResult>(ApiCommands.BASICCHECK, new ApiValues()).Code);
        }

        [Fact]
        public void ServerversionGivesTheServicesVersion()
        {
            JsonStandardResult version = Query<JsonStandardResult>(ApiCommands.SERVERVERSION, new ApiValues());
            Assert.Equal(ApiCodes.SUCCESS, version.Code);
            Assert.Equal(ApiMeta.ApiVersion.ToString(), version.Message);
        }

        /// <summary>
        /// Runs an example program, built beside the tests, with its requests sent to the proxy.
        /// </summary>
        private static string RunExample(string project, string proxy)
        {
            // This goes three levels up from the test output folder: for example,
            // tests/bin/Debug/<framework> gives the tests folder. The example's DLL is then taken
            // from the same relative output path inside the sibling project folder, for example
            // ../001_SelteVan/bin/Debug/<framework>/SelteVan.dll.
            string tests = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", ".."));
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(Path.Combine(tests, "..", project, Path.GetRelativePath(tests, AppContext.BaseDirectory), "SelteVan.dll"));
            start.Environment["http_proxy"] = proxy;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process example = Process.Start(start))
            {
                // Both streams are joined so that a failing exit-code assertion shows everything
                // the example printed.
                string output = example.StandardOutput.ReadToEnd() + example.StandardError.ReadToEnd();
                example.WaitForExit();
                Assert.True(example.ExitCode == 0, output);
                return output;
            }
        }

        [Theory]
        [InlineData("001_SelteVan")]
        [InlineData("002_SelteVan")]
        public void AnExampleReportsItsQuerysResult(string project)
        {
            Assert.Contains("API-Result :\tTrue", RunExample(project, "http://localhost:62048"));
            // Nothing is expected to answer on port 1. The example must still exit with code 0 and
            // print the error it got back.
            Assert.Contains("API-Error :\tUNKNOWN ERROR", RunExample(project, "http://localhost:1"));
        }

        [Fact]
        public void QueryReportsFailuresInItsResult()
        {
            ApiResult unknownCommand = _api.Query("Unknown", new ApiValues());
            Assert.False(unknownCommand.Result);
            // Asking for a route the service does not map gives a failed result whose message is
            // "NotFound".
            Assert.Equal("NotFound", unknownCommand.Message);

            // This client gets no answer during the test run, and the failure comes back as a
            // result with the message UNKNOWN ERROR instead of an exception.
            ApiResult unreachable = new BeldaZoApi().Query(ApiCommands.SERVERVERSION, new ApiValues());
            Assert.False(unreachable.Result);
            Assert.Equal("UNKNOWN ERROR", unreachable.Message);
        }
    }
}
