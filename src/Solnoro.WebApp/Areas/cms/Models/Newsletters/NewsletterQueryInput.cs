/*
 * Newsletter list query input that adds an email filter to the workflow filters.
 */
using Solnoro.WebApp.Areas.Solnoro.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Newsletters
{
    public class NewsletterQueryInput : WorkflowQueryInput
    {
        public string Email { get; set; }
    }
}
