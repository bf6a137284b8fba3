/*
 * Blog creation input; validation fails when Title or Summary is missing or empty, while Alias and
 * UserID may be omitted.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogCreateModel
    {
        [Required(ErrorMessage = "blogs.required_title")]
        public string Title { get; set; }
        public string Alias { get; set; }
        public Guid? UserID { get; set; }

        [Required(ErrorMessage = "blogs.required_summary")]
        public string Summary { get; set; }
    }
}
