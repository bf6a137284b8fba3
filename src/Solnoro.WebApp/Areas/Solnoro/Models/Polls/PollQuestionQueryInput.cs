/*
 * Question filter adding title text and a nullable poll ID to the shared workflow filter members.
 */
using System;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;
using Solnoro.Cms.Modules.Polls.Queries;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls
{
    public class PollQuestionQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }

        public Guid? PollID { get; set; }
    }
}
