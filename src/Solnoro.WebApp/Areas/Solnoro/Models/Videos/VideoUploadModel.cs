/*
 * Binds one uploaded video file together with the library it goes into.
 */
using Solnoro.Cms.Media;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoUploadModel
    {
        public Guid LibraryID { get; set; }
        public HttpPostedFileBase File { get; set; }
    }
}
