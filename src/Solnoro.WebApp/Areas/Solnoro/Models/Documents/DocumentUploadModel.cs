/*
 * Posted form for uploading one file into the library with the given ID.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    using System;
    using System.Web;

    public class DocumentUploadModel {
        public Guid LibraryID { get; set; }
        public HttpPostedFileBase File { get; set; }
    }
}
