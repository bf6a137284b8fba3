/*
 * Input for an anonymous comment: its text, the post id and an optional parent id.
 */
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class AnonimusCommentInput
    {
        public string Content { get; set; }
        public Guid PostID { get; set; }
        public Guid? Parent { get; set; }
    }
}
