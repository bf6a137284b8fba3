/*
 * Form model for a new post. Title, Content and Summary are required and report message keys, not
 * literal text, while Alias is optional. BlogProfile ignores Labels and Status when it maps this
 * model to BlogPost.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    /// <summary>
    /// Model used for creating new post.
    /// </summary>
    public class PostCreateModel
    {
        [Required(ErrorMessage = "blogs.required_title")]
        public string Title { get; set; }

        public string Alias { get; set; }

        [Required(ErrorMessage = "blogs.required_content")]
        public string Content { get; set; }
       
        [Required(ErrorMessage = "blogs.required_summary")]
        public string Summary { get; set; }

        public Guid BlogID { get; set; }

        public bool AllowAnonymousComments { get; set; }

        public bool AllowComments { get; set; }

        /// <summary>
        /// Status is a plain int and is not copied by the mapping.
        /// </summary>
        public int Status { get; set; }

        public string[] Labels { get; set; }
    }
}
