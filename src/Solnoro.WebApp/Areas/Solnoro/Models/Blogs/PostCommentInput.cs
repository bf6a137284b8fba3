/*
 * Carries a comment sent for a post: the author's name and email, the text, the post's ID and an
 * optional parent.
 */
using System;

using Solnoro.Cms.Modules.Blogs.Core;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class PostCommentInput
    {
        public string Name { get; set; }

        public string Email { get; set; }

        public string Content { get; set; }

        public Guid PostID { get; set; }

        public Guid? Parent { get; set; }
    }
}
