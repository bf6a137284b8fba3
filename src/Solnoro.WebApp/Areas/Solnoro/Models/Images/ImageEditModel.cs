/*
 * Edit form for an image, where only Title carries a Required validation attribute.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;



namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    public class ImageEditModel
    {
        public Guid ID { get; set; }

        [Required]
        public string Title { get; set; }

        public HttpPostedFileBase File { get; set; }

        public string[] Labels { get; set; }
    }
}
