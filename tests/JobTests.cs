/*
 * Tests the HTTP client factory against a stub handler that fails its first request and succeeds
 * after that, and checks the contact request's validation messages. The stub is the primary
 * handler of the named client BlazorHttpClient, so it only sees requests if the factory's client
 * is built from that name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Polly;
using TorvaDor.Core.Domain.Models.Email;
using TorvaDor.Modules.Http;
using TorvaDor.Modules.Http.Blazor.Factories;
using Xunit;

namespace TorvaDor.Tests
{
    public class JobTests
    {
        private class AnsweringHandler : HttpMessageHandler
        {
            public int Requests;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                this.Requests++;
                // The first request gets 500 and each later one gets 200, so one retry after the
                // first failure is enough to succeed.
                return Task.FromResult(new HttpResponseMessage(this.Requests == 1 ? HttpStatusCode.InternalServerError : HttpStatusCode.OK));
            }
        }

        [Theory]
        [InlineData(false, 1, HttpStatusCode.InternalServerError)]
        [InlineData(true, 2, HttpStatusCode.OK)]
        public async Task FactoryClientSendsRequestsAndRetriesAsThePolicySays(bool retry, int requests, HttpStatusCode status)
        {
            var handler = new AnsweringHandler();
            var services = new ServiceCollection();
            // With retry, the first 500 is retried once and the second request gets 200, giving
            // two requests; without it, the single 500 is returned as is.
            services.AddBlazorHttpClient(retry ? Policy.HandleResult<HttpResponseMessage>(r => !r.IsSuccessStatusCode).RetryAsync(1) : null);
            services.AddHttpClient("BlazorHttpClient").ConfigurePrimaryHttpMessageHandler(() => handler);
            var client = services.BuildServiceProvider().GetRequiredService<IBlazorHttpClientFactory>().Create();

            var response = await client.HttpClient.GetAsync("http://localhost/");

            Assert.Equal(status, response.StatusCode);
            Assert.Equal(requests, handler.Requests);
        }

        private static IEnumerable<string> Validate(SendContactEmailRequest request)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(request, new ValidationContext(request), results, true);
            // Passing true checks every property attribute, not just Required; the messages keep
            // the validator's order, which the assertions below compare exactly.
            return results.Select(result => result.ErrorMessage);
        }

        [Fact]
        public void RequestNeedsNameEmailAndMessageAndEachLengthLimitHasItsOwnMessage()
        {
            Assert.Empty(Validate(new SendContactEmailRequest { Name = "Ann", Email = "ann@example.com", Message = "Hello" }));
            // A whitespace-only Name fails Required, and 41 characters in Email and MobileNumber
            // or 601 in Message each produce their own length message.
            Assert.Equal(
                new[] { "The Name field is required.", "Email address is too long", "Phone number is too long", "Message is too long" },
                Validate(new SendContactEmailRequest { Name = " ", Email = new string('e', 41), MobileNumber = new string('1', 41), Message = new string('m', 601) }));
            // A 31-character Name produces its length message, while an empty Email and an unset
            // Message both fail Required.
            Assert.Equal(
                new[] { "Name is too long", "The Email field is required.", "The Message field is required." },
                Validate(new SendContactEmailRequest { Name = new string('n', 31), Email = "" }));
        }
    }
}
