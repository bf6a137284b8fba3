/*
 * Edit form for an existing poll question, mapped by PollProfile onto a PollQuestion by matching
 * member names.
 */
using System;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Core;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls
{
    public class PollQuestionEditModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }       
        public Guid PollID { get; set; }
        public virtual string Alias { get; set; }
        
    }
}
