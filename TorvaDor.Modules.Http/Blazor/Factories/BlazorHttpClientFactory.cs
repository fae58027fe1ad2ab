/*
 * Produces BlazorHttpClient instances on demand by resolving them from the injected service
 * provider instead of constructing them directly.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace TorvaDor.Modules.Http.Blazor.Factories
{
    public class BlazorHttpClientFactory : IBlazorHttpClientFactory
    {
        private readonly IServiceProvider serviceProvider;

        public BlazorHttpClientFactory(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public BlazorHttpClient Create()
        {
            // Throws InvalidOperationException when BlazorHttpClient is not registered, such as
            // when AddBlazorHttpClient was never called.
            return serviceProvider.GetRequiredService<BlazorHttpClient>();
        }
    }
}
