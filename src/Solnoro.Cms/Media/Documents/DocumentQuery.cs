using System;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Documents
{
    public class DocumentQuery : Query
    {
        public static DocumentQuery Default
        {
            get { return new DocumentQuery(); }
        }

        public Guid? LibraryID { get; set; }

        public string Title { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        /// <summary>
        /// Gets or sets the alias of the library type of the documents' library.
        /// </summary>
        public string LibraryType { get; set; }
    }
}
