/*
 * Wraps an HttpClient so the container can supply it as a typed client.
 */
using System.Net.Http;

namespace TorvaDor.Modules.Http.Blazor
{
    public class BlazorHttpClient
    {
        public BlazorHttpClient(HttpClient httpClient)
        {
            this.HttpClient = httpClient;
        }

        public HttpClient HttpClient { get; set; }
    }
}
