/*
 * Reports whether a contact email was sent; Success defaults to false.
 */
namespace TorvaDor.Core.Domain.Models.Email
{
    public class SendContactEmailResponse
    {
        public bool Success { get; set; }
    }
}
