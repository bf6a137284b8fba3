/*
 * Blog query input that adds title and summary filters to the workflow query fields. BlogProfile
 * maps it onto BlogQuery.Default.
 */
using Solnoro.Cms.Modules.Blogs.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }

        public string Summary { get; set; }
    }
}
