/*
 * Event summary for listings. StartsOn and EndsOn are nullable, so an event can lack either time.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Events
{
    using System;

    public class EventListModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public string Content { get; set; }

        public string ExternalLink { get; set; }

        public string Location { get; set; }

        public DateTime? StartsOn { get; set; }

        public DateTime? EndsOn { get; set; }
    }
}
