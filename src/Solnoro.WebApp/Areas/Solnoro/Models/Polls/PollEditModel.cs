/*
 * Edit form for an existing poll, identified by ID; unlike the create form, it carries no Status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Solnoro.Cms.Modules.Polls.Domain;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {
    public class PollEditModel {

        public Guid ID { get; set; }

        /// <summary>
        /// Same rule and message as on create: a null or empty Title fails.
        /// </summary>
        [Required(ErrorMessage = "polls.required_title")]
        public string Title { get; set; }

        public string Summary { get; set; }

        public string Alias { get; set; }

        public DateTime? PublishedOn { get; set; }

        public DateTime? ExpiresOn { get; set; }

    }
}
