/*
 * Row model for blog post listings with id, an optional blog id, title, workflow status, creation
 * time and attached labels.
 */
using Solnoro.Cms.Core.Domain;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using System;
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogPostListModel
    {
        public Guid ID { get; set; }
        public Guid? BlogID { get; set; }
        public string Title { get; set; }
        public WorkflowStatus Status { get; set; }
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Starts empty, so posts with no labels yield an empty list rather than null unless null
        /// is assigned.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }
    }
}
