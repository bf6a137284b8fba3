/*
 * Slim blog model holding only id, title, alias and creation time.
 */
using Solnoro.Cms.Core.Domain;
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
