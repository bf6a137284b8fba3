/*
 * Row model for blog listings: id, title, alias, publish and expiry dates, summary, post count,
 * workflow status and attached classifications.
 */
using Solnoro.Cms.Core.Domain;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using System;
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogListModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public DateTime? PublishedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public string Summary { get; set; }
        public int PostsCount { get; set; }
        public WorkflowStatus Status { get; set; }

        /// <summary>
        /// Starts empty so a blog without classifications still enumerates cleanly; assigning null
        /// through the setter loses that.
        /// </summary>
        private IList<ClassificationListModel> _classifications = new List<ClassificationListModel>();
        public IList<ClassificationListModel> Classifications 
        {
            get { return _classifications; }
            set { _classifications = value; }
        }
    }
}
