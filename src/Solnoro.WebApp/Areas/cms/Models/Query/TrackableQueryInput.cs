/*
 * Adds creation and update filters and makes newest-first by creation time the default sort.
 */
using System;
using Solnoro.Framework.Data;

namespace Solnoro.WebApp.Areas.cms.Models.Query
{
    public abstract class TrackableQueryInput : QueryInput
    {
        /// <summary>
        /// Runs before derived constructors, so a subclass may still replace these sort defaults.
        /// </summary>
        protected TrackableQueryInput()
        {
            SortBy = "CreatedOn";
            SortDirection = SortOrder.Descending;
        }

        public virtual string CreatedBy { get; set; }
        public virtual string Owner { get; set; }
        public virtual DateTime CreatedOn { get; set; }
        public virtual string UpdatedBy { get; set; }
        public virtual DateTime UpdatedOn { get; set; }
    }
}
