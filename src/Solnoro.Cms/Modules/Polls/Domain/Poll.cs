using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Solnoro.Cms.Core.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Polls.Domain
{
    public class Poll : Entity
    {
        public Poll()
        {
            Status = WorkflowStatus.Draft;
            Questions = new List<PollQuestion>();
        }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string Summary { get; set; }

        public WorkflowStatus Status { get; set; }

        public DateTime? PublishedOn { get; set; }

        public DateTime ExpiresOn { get; set; }

        /// <summary>
        /// Gets or sets the poll's questions; the service fills it from the store.
        /// </summary>
        [JsonIgnore]
        public IList<PollQuestion> Questions { get; set; }

        /// <summary>
        /// Gets or sets the number of votes given in the poll; the service counts it.
        /// </summary>
        [JsonIgnore]
        public int VoteCount { get; set; }
    }

    public class PollQuestion : Entity
    {
        public PollQuestion()
        {
            CreatedOn = DateTime.Now;
        }

        public Poll Poll { get; set; }

        public string Title { get; set; }

        public string Alias { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the number of votes given to the question's answers; the service counts it.
        /// </summary>
        [JsonIgnore]
        public int VoteCount { get; set; }

        /// <summary>
        /// Gets or sets the question's share of the poll's votes, in percent; the service counts it.
        /// </summary>
        [JsonIgnore]
        public decimal VotePercentage { get; set; }
    }

    public class PollAnswer : Entity
    {
        public PollAnswer()
        {
            CreatedOn = DateTime.Now;
        }

        public PollQuestion Question { get; set; }

        public string Title { get; set; }

        public string Color { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the number of votes given to the answer; the service counts it.
        /// </summary>
        [JsonIgnore]
        public int VoteCount { get; set; }

        /// <summary>
        /// Gets or sets the answer's share of its question's votes, in percent; the service counts it.
        /// </summary>
        [JsonIgnore]
        public decimal VotePercentage { get; set; }
    }

    public class PollAnswerVote : Entity
    {
        public PollAnswer Answer { get; set; }

        public string Ip { get; set; }

        public string User { get; set; }
    }
}
