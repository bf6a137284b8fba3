/*
 * Adds audit fields (creator, owner, created and updated by and on) to query input, and makes
 * newest-created-first the default sort.
 */
using Solnoro.Framework.Data;
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Query
{
    public abstract class TrackableQueryInput : QueryInput
    {
        protected TrackableQueryInput()
        {
            // These defaults are set at construction, so any later assignment of SortBy or
            // SortDirection replaces them.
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
