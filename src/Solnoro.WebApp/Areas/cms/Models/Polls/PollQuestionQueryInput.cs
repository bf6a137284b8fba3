/*
 * Query input for filtering poll questions by title, with a nullable PollID, which PollProfile
 * maps to PollQuery.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollQuestionQueryInput : WorkflowQueryInput
    {
        [Display(Name = "Title:")]
        public string Title { get; set; }

        public Guid? PollID { get; set; }
    }
}
