/*
 * Blog edit input keyed by ID; unlike creation, Alias is required as well, and ExpiresOn may stay
 * null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogEditModel
    {
        public Guid ID { get; set; }
        /// <summary>
        /// Each ErrorMessage is a dotted string such as blogs.required_title and is passed on as
        /// given.
        /// </summary>
        [Required(ErrorMessage = "blogs.required_title")]
        public string Title { get; set; }
        [Required(ErrorMessage = "blogs.required_alias")]
        public string Alias { get; set; }
        [Required(ErrorMessage = "blogs.required_summary")]
        public string Summary { get; set; }
        public DateTime? ExpiresOn { get; set; }        
    }
}
