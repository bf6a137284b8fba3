using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Media.Documents;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public class DocumentService : MediaItemService<DocumentItem, DocumentsSettings>
    {
        public DocumentService(Repository<DocumentItem> documents)
            : base(documents)
        {
        }

        /// <summary>
        /// Gets the documents the query asks for, in their order in their libraries.
        /// </summary>
        public IEnumerable<DocumentItem> Search(DocumentQuery query)
        {
            var documents = Items.All.Where(x => (query.LibraryID == null || x.Library.ID == query.LibraryID)
                && x.Title.Like(query.Title) && x.FileName.Like(query.FileName) && x.Extension.Like(query.Extension)
                && (string.IsNullOrEmpty(query.LibraryType) || (x.Library.LibraryType != null && x.Library.LibraryType.Alias == query.LibraryType)));
            return documents.OrderBy(x => x.Ordinal).Page(query);
        }

        /// <summary>
        /// Gets the documents of the libraries of the library type with that alias.
        /// </summary>
        public IEnumerable<DocumentItem> GetDocumentsByLibraryType(string alias)
        {
            return Items.All.Where(x => x.Library.LibraryType != null && x.Library.LibraryType.Alias == alias).OrderBy(x => x.Ordinal).ToList();
        }

        public void DeleteDocument(DocumentItem document)
        {
            Items.Delete(document);
        }
    }
}
