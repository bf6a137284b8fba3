/*
 * List row for a poll with its publication window, summary, workflow status and vote total, which
 * PollProfile maps from Poll.
 */
using System;
using System.Web;
using Solnoro.Cms.Core.Domain;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollListModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public DateTime? PublishedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public string Summary { get; set; }
        public WorkflowStatus Status { get; set; }

        /// <summary>
        /// VoteCount is filled by mapping like the other members, not computed in this class.
        /// </summary>
        public int VoteCount { get; set; }
    }
}
