/*
 * Summary row for one blog, including its post count.
 */
using System;
using Solnoro.Cms.Core.Domain;

namespace Solnoro.WebApp.Areas.cms.Models.Blogs
{
    public class BlogListModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Nullable here, unlike the article list model, so a blog may have no publish date.
        /// </summary>
        public DateTime? PublishedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public string Summary { get; set; }
        public int PostsCount { get; set; }
    }
}
