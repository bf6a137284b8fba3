/*
 * Article search filters, adding text, category and tag fields to the workflow, tracking, paging
 * and sorting inputs it inherits.
 */
using Solnoro.WebApp.Areas.cms.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Articles
{
    public class ArticleQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Content { get; set; }
        public string Category { get; set; }
        public string Tag { get; set; }
    }
}
