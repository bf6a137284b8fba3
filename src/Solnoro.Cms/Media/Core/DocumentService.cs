using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solnoro.Cms.Media.Documents;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public class DocumentService
    {
        private readonly Repository<DocumentItem> _documents;

        public DocumentService(Repository<DocumentItem> documents)
        {
            _documents = documents;
        }

        public DocumentsSettings Settings
        {
            get { return Framework.Configuration.Settings.Load<DocumentsSettings>(); }
        }

        public DocumentItem GetById(Guid id)
        {
            return _documents.GetById(id);
        }

        /// <summary>
        /// Gets the documents the query asks for, in their order in their libraries.
        /// </summary>
        public IEnumerable<DocumentItem> Search(DocumentQuery query)
        {
            var documents = _documents.All.Where(x => (query.LibraryID == null || x.Library.ID == query.LibraryID)
                && x.Title.Like(query.Title) && x.FileName.Like(query.FileName) && x.Extension.Like(query.Extension)
                && (string.IsNullOrEmpty(query.LibraryType) || (x.Library.LibraryType != null && x.Library.LibraryType.Alias == query.LibraryType)));
            return documents.OrderBy(x => x.Ordinal).Page(query);
        }

        /// <summary>
        /// Gets the documents of the libraries of the library type with that alias.
        /// </summary>
        public IEnumerable<DocumentItem> GetDocumentsByLibraryType(string alias)
        {
            return _documents.All.Where(x => x.Library.LibraryType != null && x.Library.LibraryType.Alias == alias).OrderBy(x => x.Ordinal).ToList();
        }

        /// <summary>
        /// Puts the documents in the order given.
        /// </summary>
        public void Organize(Guid[] ids)
        {
            for (var i = 0; i < ids.Length; i++)
            {
                var document = _documents.GetById(ids[i]);
                document.Ordinal = i + 1;
                _documents.Save(document);
            }
        }

        public void Save(DocumentItem document)
        {
            _documents.Save(document);
        }

        public void DeleteDocument(DocumentItem document)
        {
            _documents.Delete(document);
        }

        /// <summary>
        /// Deletes the document's file from its library's folder.
        /// </summary>
        public void DeleteFile(DocumentItem document)
        {
            var path = Path.Combine(MediaService.GetCollectionPath(document.Library), document.FilePath);
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
