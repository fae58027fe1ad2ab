/*
 * Validates a contact request built from the command-line arguments and prints any error messages.
 * It then sends a GET to the given URL through a client from the Blazor HTTP client factory,
 * registered with a retry policy, and prints the final status code. Validation errors are only
 * printed, so the request is sent either way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Polly;
using TorvaDor.Core.Domain.Models.Email;
using TorvaDor.Modules.Http;
using TorvaDor.Modules.Http.Blazor.Factories;

namespace TorvaDor.Example
{
    public static class Program
    {
        // Arguments: a URL, then a name, an email address and a message.
        public static async Task Main(string[] args)
        {
            // Arguments 1 to 3 fill the request and argument 0 is the URL, so fewer than four
            // arguments throws here before anything is sent.
            var request = new SendContactEmailRequest { Name = args[1], Email = args[2], Message = args[3] };
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(request, new ValidationContext(request), results, true);
            foreach (var result in results)
            {
                Console.WriteLine(result.ErrorMessage);
            }

            var services = new ServiceCollection();
            // Every non-success response is retried up to twice: a URL that keeps failing gets
            // three requests and prints Retry 1 and Retry 2 with each failed status.
            services.AddBlazorHttpClient(Policy.HandleResult<HttpResponseMessage>(r => !r.IsSuccessStatusCode)
                .RetryAsync(2, (outcome, retryCount) => Console.WriteLine($"Retry {retryCount} after {(int)outcome.Result.StatusCode}")));
            var client = services.BuildServiceProvider().GetRequiredService<IBlazorHttpClientFactory>().Create();
            var response = await client.HttpClient.GetAsync(args[0]);
            Console.WriteLine((int)response.StatusCode);
        }
    }
}
