/*
 * Binds an edited video posted from a form, with its ID, title, label values, file name and an
 * uploaded file.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoEditInput
    {
        public Guid ID { get; set; }

        /// <summary>
        /// Validation fails when Title is missing or an empty string.
        /// </summary>
        [Required]
        public string Title { get; set; }

        public HttpPostedFileBase File { get; set; }
        
        public string[] Labels { get; set; }

        public virtual string FileName { get; set; }
    }
}
