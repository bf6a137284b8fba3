/*
 * Read model for one post. BlogProfile fills Status from the entity's Status.Value and BlogID from
 * Blog.GuidID. BlogTitle fits AutoMapper's flattening rule for Blog.Title.
 */
using System;
using System.Collections.Generic;

using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class PostModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string Content { get; set; }

        public string Summary { get; set; }

        public int Status { get; set; }

        public bool AllowComments { get; set; }

        public bool AllowAnonymousComments { get; set; }

        public Guid BlogID { get; set; }

        public string BlogTitle { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new model never has null Labels. The setter below still
        /// accepts null.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();

        public IList<LabelSimpleListModel> Labels 
        {
            get
            {
                return _labels;
            }

            set
            {
                _labels = value;
            }
        }
    }
}
