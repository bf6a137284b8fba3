using System;
using System.Web;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    /// <summary>
    /// This model is used when a image file is uploaded to a Library.
    /// </summary>
    public class ImageUploadModel
    {
        /// <summary>
        /// Target Library, whose image settings apply to this upload.
        /// </summary>
        public Guid LibraryID { get; set; }

        public HttpPostedFileBase File { get; set; }
    }
}
