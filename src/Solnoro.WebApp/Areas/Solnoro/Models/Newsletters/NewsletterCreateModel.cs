/*
 * Form models for creating and editing newsletter entries. Ime and Prezime are required, and their
 * error messages are resource keys rather than display text. Status arrives as an int, which
 * NewsletterProfile ignores when mapping onto Newsletter.
 */
using System.ComponentModel.DataAnnotations;
using Solnoro.Framework;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Newsletters
{
    public class NewsletterCreateModel
    {
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "newsletter.required_ime")]
        public string Ime { get; set; }

        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "newsletter.required_prezime")]
        public string Prezime { get; set; }

        public string Email { get; set; }


        public int Status { get; set; }
    }

    public class NewsletterEditModel
    {
        /// <summary>
        /// ID names the entry to update; the create model has no such field.
        /// </summary>
        public System.Guid ID { get; set; }

        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "newsletter.required_ime")]
        public string Ime { get; set; }

        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "newsletter.required_prezime")]
        public string Prezime { get; set; }

        public string Email { get; set; }
        
        public int Status { get; set; }
    }
}
