/*
 * Holds a single poll answer with the same six properties as the list model, so PollAnswerProfile
 * can fill either one from a PollAnswer.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollAnswerModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public Guid? QuestionID { get; set; }
        public int VoteCount { get; set; }
        public decimal VotePercentage { get; set; }
        public string Color { get; set; }
    }
}
