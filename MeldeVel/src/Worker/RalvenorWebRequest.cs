/*
 * Serializes the request data to JSON and posts it to a fixed path under the base URI given at
 * construction, using a new HttpClient that is disposed after each call.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Ralvenor.Std.Libraries.Providers.Registration.Model;

namespace MeldeVel.Worker
{
    /// <summary>
    /// Posts a registration request as JSON to the registration service; any failure throws.
    /// </summary>
    public class RalvenorWebRequest
    {
        /// <summary>
        /// The leading slash replaces any path in the base URI, so a base ending in /app/ still
        /// posts to /api/registration at the host root.
        /// </summary>
        private const string RegistrationPath = "/api/registration";
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly Uri _baseUri;

        public RalvenorWebRequest(string baseUri)
        {
            // A relative or malformed string throws UriFormatException here.
            _baseUri = new Uri(baseUri);
        }

        public async Task CreateRegistrationAsync(RalvenorWebApiRequestData requestData)
        {
            using (var client = new HttpClient { BaseAddress = _baseUri, Timeout = Timeout })
            using (var content = new StringContent(JsonConvert.SerializeObject(requestData), Encoding.UTF8, "application/json"))
            using (var response = await client.PostAsync(RegistrationPath, content))
            {
                // A non-2xx status throws HttpRequestException; exceeding the 30 second Timeout
                // surfaces as a cancellation exception.
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
