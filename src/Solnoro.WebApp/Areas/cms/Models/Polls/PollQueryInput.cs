/*
 * Query input for filtering polls by title and summary, extending WorkflowQueryInput, which
 * PollProfile maps to PollQuery.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.cms.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Polls
{
    public class PollQueryInput : WorkflowQueryInput
    {
        [Display(Name = "Title:")]
        public string Title { get; set; }

        [Display(Name = "Summary:")]
        public string Summary { get; set; }
    }
}
