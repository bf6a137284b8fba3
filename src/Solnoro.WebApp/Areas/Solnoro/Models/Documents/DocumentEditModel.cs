/*
 * Holds the fields posted when a document is edited; DocumentProfile maps it onto DocumentItem but
 * skips Labels.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    using System;
    using System.Web;

    public class DocumentEditModel {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string FileName { get; set; }
        public HttpPostedFileBase File { get; set; }
        public string[] Labels { get; set; }
    }
}
