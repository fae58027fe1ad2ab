/*
 * Abstraction consumers inject to get a BlazorHttpClient without the service provider.
 */
namespace TorvaDor.Modules.Http.Blazor.Factories
{
    public interface IBlazorHttpClientFactory
    {
        BlazorHttpClient Create();
    }
}
