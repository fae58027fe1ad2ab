/*
 * Carries a contact-form submission checked by DataAnnotations: Name, Email and Message are
 * required, and each field has a maximum length.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvaDor.Core.Domain.Models.Email
{
    public class SendContactEmailRequest
    {
        [Required]
        [StringLength(30, ErrorMessage = "Name is too long")]
        public string Name { get; set; }
        [Required]
        [StringLength(40, ErrorMessage = "Email address is too long")]
        public string Email { get; set; }
        /// <summary>
        /// This field has no Required attribute, so a null number passes validation.
        /// </summary>
        [StringLength(40, ErrorMessage = "Phone number is too long")]
        public string MobileNumber { get; set; }
        [Required]
        [StringLength(600, ErrorMessage = "Message is too long")]
        public string Message { get; set; }
    }
}
