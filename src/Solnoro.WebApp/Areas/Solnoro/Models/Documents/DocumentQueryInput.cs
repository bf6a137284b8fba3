/*
 * Adds document filters to WorkflowQueryInput; DocumentProfile maps it onto DocumentQuery starting
 * from DocumentQuery.Default.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    using System;
    using Query;

    public class DocumentQueryInput : WorkflowQueryInput {
        public Guid? LibraryID { get; set; }
        public string Extension { get; set; }
        public string FileName { get; set; }
        public string Title { get; set; }
        public string Category { get; set; }
    }
}
