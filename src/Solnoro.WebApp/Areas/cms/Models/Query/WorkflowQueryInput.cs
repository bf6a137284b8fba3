/*
 * Adds publishing filters: status names, a publish-date window and a scheduled flag.
 */
using System;
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.cms.Models.Query
{
    public abstract class WorkflowQueryInput : TrackableQueryInput
    {
        protected WorkflowQueryInput()
        {
            // The full DateTime range leaves the window open until a caller narrows it; Statuses
            // starts null.
            PublishedOnFrom = DateTime.MinValue;
            PublishedOnTo = DateTime.MaxValue;
        }

        public IList<string> Statuses { get; set; }
        public DateTime? PublishedOnFrom { get; set; }
        public DateTime? PublishedOnTo { get; set; }
        public bool Scheduled { get; set; }
    }
}
