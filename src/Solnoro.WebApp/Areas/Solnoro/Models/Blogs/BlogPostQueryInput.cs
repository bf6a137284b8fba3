/*
 * Workflow query input narrowed by post title and an optional blog id.
 */
using Solnoro.WebApp.Areas.Solnoro.Models.Query;
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogPostQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }
        public Guid? BlogID { get; set; }
    }
}
