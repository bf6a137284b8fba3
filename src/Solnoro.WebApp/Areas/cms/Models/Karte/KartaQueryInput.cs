/*
 * Karta filter made of the workflow query fields plus a title and a summary.
 */
using Solnoro.WebApp.Areas.cms.Models.Query;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Karte
{
    public class KartaQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }
        public string Summary { get; set; }
    }
}
