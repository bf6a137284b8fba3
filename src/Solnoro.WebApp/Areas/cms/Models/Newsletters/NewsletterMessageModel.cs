/*
 * Form model for a newsletter message, with each of its four fields required.
 */
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.cms.Models.Newsletters
{
    public class NewsletterMessageModel
    {
        [Required(ErrorMessage = "newsletters.ime")]
        public string Ime { get; set; }

        [Required(ErrorMessage = "newsletters.required_title")]
        public string Title { get; set; }

        [Required(ErrorMessage = "newsletters.required_content")]
        public string Content { get; set; }

        /// <summary>
        /// DataType.EmailAddress only describes the value for display and editing templates; unlike
        /// EmailAddressAttribute, it does not check the format.
        /// </summary>
        [Required(ErrorMessage = "newsletters.email")]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; }
    }
}
