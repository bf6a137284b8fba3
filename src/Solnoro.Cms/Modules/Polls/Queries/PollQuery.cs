using System;
using Solnoro.Cms.Core.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Polls.Queries
{
    public class PollQuery : Query
    {
        /// <summary>
        /// Built anew on each read, so a caller's changes never reach another caller.
        /// </summary>
        public static PollQuery Default
        {
            get { return new PollQuery(); }
        }

        public string Title { get; set; }

        public string Summary { get; set; }

        /// <summary>
        /// Null matches every poll in PollService.Search.
        /// </summary>
        public Guid? PollID { get; set; }

        /// <summary>
        /// The status of the polls to find; null for every status.
        /// </summary>
        public WorkflowStatus Status { get; set; }
    }
}
