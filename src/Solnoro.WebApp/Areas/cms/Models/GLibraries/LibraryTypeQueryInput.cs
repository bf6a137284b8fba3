/*
 * Filter for library type queries: the shared workflow query input plus a title.
 */
using Solnoro.WebApp.Areas.cms.Models.Query;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.GLibraries
{
    public class LibraryTypeQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }
    }
}
