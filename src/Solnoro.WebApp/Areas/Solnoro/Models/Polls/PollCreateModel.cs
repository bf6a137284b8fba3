/*
 * Form input for a new poll: title, summary, alias, publish and expiry dates, and a numeric
 * status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Solnoro.Cms.Modules.Polls.Domain;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {
    public class PollCreateModel {

        /// <summary>
        /// A null or empty Title fails validation with this message string.
        /// </summary>
        [Required(ErrorMessage = "polls.required_title")]
        public string Title { get; set; }

        public string Summary { get; set; }

        public string Alias { get; set; }

        public DateTime? PublishedOn { get; set; }

        public DateTime? ExpiresOn { get; set; }

        public int Status { get; set; }
    }
}
