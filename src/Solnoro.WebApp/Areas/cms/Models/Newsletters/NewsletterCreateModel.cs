/*
 * Newsletter signup form. Ime and Prezime are required and report the given message strings when
 * missing, while Email and Status carry no validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Newsletters
{
    public class NewsletterCreateModel
    {
        [Required(ErrorMessage = "newsletter.required_ime")]
        public string Ime { get; set; }

        [Required(ErrorMessage = "newsletter.required_prezime")]
        public string Prezime { get; set; }
        
        public String Email { get; set; }
        /// <summary>
        /// A plain int here, whereas NewsletterListModel exposes Status as WorkflowStatus.
        /// </summary>
        public int Status { get; set; }

    }
}
