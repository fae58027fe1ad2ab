using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using TorvaDor.Core.Domain.Models.Email;
using Xunit;

namespace TorvaDor.Tests
{
    public class JobTests
    {
        private static IEnumerable<string> Validate(SendContactEmailRequest request)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(request, new ValidationContext(request), results, true);
            return results.Select(result => result.ErrorMessage);
        }

        [Fact]
        public void RequestNeedsNameEmailAndMessageAndEachLengthLimitHasItsOwnMessage()
        {
            Assert.Empty(Validate(new SendContactEmailRequest { Name = "Ann", Email = "ann@example.com", Message = "Hello" }));
            Assert.Equal(
                new[] { "The Name field is required.", "Email address is too long", "Phone number is too long", "Message is too long" },
                Validate(new SendContactEmailRequest { Name = " ", Email = new string('e', 41), MobileNumber = new string('1', 41), Message = new string('m', 601) }));
            Assert.Equal(
                new[] { "Name is too long", "The Email field is required.", "The Message field is required." },
                Validate(new SendContactEmailRequest { Name = new string('n', 31), Email = "" }));
        }
    }
}
