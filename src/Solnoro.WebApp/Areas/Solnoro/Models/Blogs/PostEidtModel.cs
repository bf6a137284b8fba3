/*
 * Form model for editing a post. Unlike the create model, it carries the post's ID and also
 * requires Alias. BlogProfile maps it both ways but never maps Status, so Status stays 0 when the
 * model is filled from a BlogPost.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class PostEidtModel
    {
        public Guid ID { get; set; }

        [Required(ErrorMessage = "blogs.required_title")]
        public string Title { get; set; }

        [Required(ErrorMessage = "blogs.required_alias")]
        public string Alias { get; set; }

        [Required(ErrorMessage = "blogs.required_content")]
        public string Content { get; set; }

        [Required(ErrorMessage = "blogs.required_summary")]
        public string Summary { get; set; }

        public int Status { get; set; }

        public bool AllowComments { get; set; }

        public bool AllowAnonymousComments { get; set; }

        public Guid BlogID { get; set; }

        /// <summary>
        /// Labels are ignored when this model is mapped onto BlogPost.
        /// </summary>
        public string[] Labels { get; set; }
    }
}
