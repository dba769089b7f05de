/*
 * Sends every test request through one shared HttpClient whose handler is an in-memory HttpServer
 * built from the application's own route setup, so no socket is opened. Send builds the URL under
 * "api/", serializes any body to JSON, checks the status and three CORS headers, then parses the
 * reply. Get, Post, Put and Refuses are shortcuts over Send with a fixed status. Test
 * parallelization is switched off for the assembly, so tests run one at a time against the shared
 * client and database rows.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALLETIX.Tests
{
    // Real requests through WebApiConfig.Register and Web API's in-memory HttpServer, against the test database.
    public static class Api
    {
        /// <summary>
        /// Created once for the whole run; every helper below sends through it.
        /// </summary>
        static readonly HttpClient Client = CreateClient();
        static readonly Random Random = new Random();

        static HttpClient CreateClient()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config));
        }

        // A number no other test uses: a language, a video type, a month.
        public static int NewNo() => Random.Next(1000, 10000000);

        public static async Task<JToken> Send(HttpMethod method, string url, object body, HttpStatusCode status)
        {
            // The host is fixed; url is the route after "api/", such as "Masjid/GetMasjidById/1".
            var request = new HttpRequestMessage(method, "http://localhost/api/" + url);
            // Without a body the request carries no content at all, as for the GET calls.
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await Client.SendAsync(request);
            string text = await response.Content.ReadAsStringAsync();
            // The failure message holds the actual status and body, so a wrong status shows the
            // server's answer.
            Assert.True(response.StatusCode == status, response.StatusCode + " " + text);
            // Every response, error or not, must carry Access-Control-Allow-Origin, -Headers and
            // -Methods, each a single "*"; GetValues throws if a header is missing and Single
            // throws if it has more than one value.
            foreach (var header in new[] { "Origin", "Headers", "Methods" })
                Assert.Equal("*", response.Headers.GetValues("Access-Control-Allow-" + header).Single());
            // The body must be JSON: a bare confirmation string parses to a string token, a row to
            // a JObject and a list to a JArray.
            return JToken.Parse(text);
        }

        public static Task<JToken> Get(string url) => Send(HttpMethod.Get, url, null, HttpStatusCode.OK);
        /// <summary>
        /// Post and Put both expect 201 Created.
        /// </summary>
        public static Task<JToken> Post(string url, object body) => Send(HttpMethod.Post, url, body, HttpStatusCode.Created);
        public static Task<JToken> Put(string url, object body) => Send(HttpMethod.Put, url, body, HttpStatusCode.Created);

        public static async Task Refuses(HttpMethod method, string url, object body, HttpStatusCode status, string message)
        {
            // Reads the Message property of the error body and compares it exactly, case and
            // punctuation included.
            Assert.Equal(message, (string)(await Send(method, url, body, status))["Message"]);
        }
    }
}
