/*
 * Search criteria for events: title and location text plus optional from and to bounds on start
 * and end dates.
 */
using System;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Events.Core
{
    public class EventQuery : Query
    {
        public static EventQuery Default
        {
            get { return new EventQuery(); }
        }

        public string Title { get; set; }

        public string Location { get; set; }

        public DateTime? StartsOnFrom { get; set; }

        public DateTime? StartsOnTo { get; set; }

        public DateTime? EndsOnFrom { get; set; }

        public DateTime? EndsOnTo { get; set; }
    }
}
