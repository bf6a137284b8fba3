/*
 * A blog and its posts: each post points back to its Blog while Blog.Posts holds the list, and
 * both start as Draft with their creation time set to the local time.
 */
using System;
using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Core.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Blogs.Domain
{
    public class Blog : Entity
    {
        public Blog()
        {
            Status = WorkflowStatus.Draft;
            Posts = new List<BlogPost>();
            CreatedOn = DateTime.Now;
        }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string Summary { get; set; }

        public string CreatedBy { get; set; }

        public DateTime CreatedOn { get; set; }

        public DateTime? PublishedOn { get; set; }

        /// <summary>
        /// Unlike PublishedOn, ExpiresOn is not nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime ExpiresOn { get; set; }

        public WorkflowStatus Status { get; set; }

        public IList<BlogPost> Posts { get; set; }
    }

    public class BlogPost : Entity
    {
        public BlogPost()
        {
            Status = WorkflowStatus.Draft;
            // Labels starts empty, so a new post never has a null label list.
            Labels = new List<Label>();
            CreatedOn = DateTime.Now;
        }

        public Blog Blog { get; set; }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string Summary { get; set; }

        public string Content { get; set; }

        public string CreatedBy { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// AllowAnonymousComments is a separate flag from AllowComments; nothing here ties one to
        /// the other.
        /// </summary>
        public bool AllowComments { get; set; }

        public bool AllowAnonymousComments { get; set; }

        public WorkflowStatus Status { get; set; }

        public IList<Label> Labels { get; set; }
    }
}
