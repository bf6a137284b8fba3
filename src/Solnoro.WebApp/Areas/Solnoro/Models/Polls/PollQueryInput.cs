/*
 * Poll listing filter that adds title and summary text to the shared workflow filter members.
 */
using Solnoro.WebApp.Areas.Solnoro.Models.Query;
using Solnoro.Cms.Modules.Polls.Queries;
using Solnoro.Cms.Modules.Polls.Domain;
using Solnoro.Cms.Modules.Polls.Core;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Polls
{
    public class PollQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }       
        public string Summary { get; set; }      
    }
}
