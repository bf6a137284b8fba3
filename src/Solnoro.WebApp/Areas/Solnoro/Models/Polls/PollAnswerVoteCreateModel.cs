/*
 * Input for casting a vote: voter name, IP and the chosen answer ID, which may be absent.
 */
using System;
using Solnoro.Cms.Modules.Polls.Domain;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls {

    public class PollAnswerVoteCreateModel {

        public virtual string UserName { get; set; }

        public virtual string Ip { get; set; }

        public Guid? PollAnswerID { get; set; }
        
    }
}
