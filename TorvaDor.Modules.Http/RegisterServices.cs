/*
 * Registers BlazorHttpClient as a typed HTTP client named "BlazorHttpClient", optionally wrapping
 * its requests in a caller-supplied Polly retry policy, then registers the factory that resolves
 * it.
 */
using TorvaDor.Modules.Http.Blazor;
using Microsoft.Extensions.DependencyInjection;
using Polly;
using Polly.Retry;
using System.Net.Http;

namespace TorvaDor.Modules.Http
{
    public static class RegisterServices
    {
        public static void AddBlazorHttpClient(this IServiceCollection services, AsyncRetryPolicy<HttpResponseMessage> asyncRetryPolicy = null)
        {
            if (asyncRetryPolicy == null)
            {
                services.AddHttpClient<BlazorHttpClient>("BlazorHttpClient");
            }
            else
            {
                // AddPolicyHandler runs every request sent through this client's HttpClient under
                // the given retry policy; the null branch registers the same client without it.
                services.AddHttpClient<BlazorHttpClient>("BlazorHttpClient")
                .AddPolicyHandler(asyncRetryPolicy);
            }

            services.AddTransient<Blazor.Factories.IBlazorHttpClientFactory, Blazor.Factories.BlazorHttpClientFactory>();
        }
    }
}
