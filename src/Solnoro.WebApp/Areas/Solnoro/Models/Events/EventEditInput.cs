/*
 * Holds the fields posted to edit an existing event, identified by Id.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Events {
    using System;
    using Cms.Core.Domain;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    public class EventEditInput {
        public Guid Id { get; set; }
        [Required(ErrorMessage = "events.required_title")]
        public string Title { get; set; }
        [Required(ErrorMessage = "events.required_summary")]
        public string Summary { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Unlike EventCreateInput, this has no Url check.
        /// </summary>
        public string ExternalLink { get; set; }
        public bool AllDayEvent { get; set; }
        public string Location { get; set; }
        [DataMember(IsRequired = true)]
        public DateTime? StartsOn { get; set; }
        [DataMember(IsRequired = true)]
        public DateTime? EndsOn { get; set; }
        public String[] Labels { get; set; }
    }
}
