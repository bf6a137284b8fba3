/*
 * Poll question detail model with the same members as the list row, where PollProfile fills PollID
 * from the question's Poll.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollQuestionModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public int VoteCount { get; set; }
        public decimal VotePercentage { get; set; }
        public Guid PollID { get; set; }
        public virtual string Alias { get; set; }
    }
}
