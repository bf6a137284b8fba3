/*
 * Holds the fields posted to create an event, validated by data annotations whose error messages
 * are localisation keys.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Events {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    public class EventCreateInput {
        public bool AllDayEvent { get; set; }
        public string Location { get; set; }
        [Required(ErrorMessage = "events.required_title")]
        public String Title { get; set; }
        public String Alias { get; set; }
        [Required(ErrorMessage = "events.required_summary")]
        public String Summary { get; set; }
        public String Content { get; set; }
        /// <summary>
        /// The Url attribute rejects values that are not well-formed absolute URLs.
        /// </summary>
        [DataType(DataType.Url), Url(ErrorMessage = "events.invalid_external")]
        public String ExternalLink { get; set; }
        /// <summary>
        /// DataType attributes give a format hint and a message key, but do not range-check the
        /// dates, so nothing here ensures EndsOn follows StartsOn.
        /// </summary>
        [DataType(DataType.DateTime, ErrorMessage = "events.invalid_startsOn")]
        public DateTime StartsOn { get; set; }
        [DataType(DataType.DateTime, ErrorMessage = "events.invalid_endsOn"), DataMember(IsRequired = true)]
        public DateTime EndsOn { get; set; }
        /// <summary>
        /// Label values posted as strings, as in DocumentEditModel.
        /// </summary>
        public String[] Labels { get; set; }
    }

}
