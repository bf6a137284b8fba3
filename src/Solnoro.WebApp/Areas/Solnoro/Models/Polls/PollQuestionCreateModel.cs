/*
 * Form input for creating a poll question, holding its title, alias and the owning poll's ID.
 */
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Core;
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls
{
    public class PollQuestionCreateModel
    {
        public string Title { get; set; }
        public Guid PollID { get; set; }
        
        public virtual string Alias { get; set; }
       
    }
}
