/*
 * Vote input naming the voter, the IP and the chosen answer, which PollProfile maps to
 * PollAnswerVote.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollAnswerVoteCreateModel
    {
        public virtual string UserName { get; set; }
        public virtual string Ip { get; set; }
        public Guid? PollAnswerID { get; set; }
    }
}
