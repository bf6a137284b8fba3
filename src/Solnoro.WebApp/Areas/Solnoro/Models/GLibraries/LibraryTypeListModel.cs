/*
 * Three plain data shapes for library types: a list row that carries a publish date, a lighter
 * model without it, and a query input that adds a title filter to workflow queries.
 */
using System;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;



namespace Solnoro.WebApp.Areas.Solnoro.Models.GLibraries
{
    public class LibraryTypeListModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Alias { get; set; }

        public DateTime PublishedOn { get; set; }
    }

    public class LibraryTypeModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Alias { get; set; }
    }

    public class LibraryTypeQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }
    }
}
