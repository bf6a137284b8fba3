/*
 * Detail view of one poll question with its vote count and percentage, mapped by PollProfile from
 * PollQuestion.
 */
using System;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Core;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls
{
    public class PollQuestionModel 
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public int VoteCount { get; set; }
        public decimal VotePercentage { get; set; }
        /// <summary>
        /// Filled from the parent poll's ID, as set up in PollProfile.
        /// </summary>
        public Guid PollID { get; set; }
        public virtual string Alias { get; set; }
       
    }
}
