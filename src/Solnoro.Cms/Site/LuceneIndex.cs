/*
 * Rebuilds a Lucene.Net index from scratch. Every page and every generic content in the store
 * becomes one document with its ID, a type tag, a stored title and an indexed but unstored body.
 */
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site
{
    /// <summary>
    /// The full-text index of the site's pages and generic contents, kept under App_Data/Index.
    /// </summary>
    public static class LuceneIndex
    {
        /// <summary>
        /// Virtual path; DataStore.MapPath turns it into the folder on disk.
        /// </summary>
        private const string IndexPath = "~/App_Data/Index";

        /// <summary>
        /// Builds the index anew from the pages and contents in the store.
        /// </summary>
        public static void Reindex()
        {
            // OpenMode.CREATE throws away whatever the folder held, so documents for pages and
            // contents no longer in the store do not remain; writer, analyzer and directory are
            // disposed in reverse order.
            using (var directory = FSDirectory.Open(DataStore.MapPath(IndexPath)))
            using (var analyzer = new StandardAnalyzer(LuceneVersion.LUCENE_48))
            using (var writer = new IndexWriter(directory, new IndexWriterConfig(LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE }))
            {
                foreach (var page in DataStore.Current.Query<Page>())
                    writer.AddDocument(ToDocument("Page", page, page.Title, page.Description));
                foreach (var content in DataStore.Current.Query<GenericContent.GenericContent>())
                    writer.AddDocument(ToDocument("GenericContent", content, content.Title, content.Content));
                // Commit makes the new documents visible to readers of the index.
                writer.Commit();
            }
        }

        /// <summary>
        /// id and type are StringFields, indexed as one untokenized term, so they match only
        /// exactly; title and content are analyzed text, with null turned into an empty string, and
        /// only title is stored to be read back.
        /// </summary>
        private static Document ToDocument(string type, Entity entity, string title, string content)
        {
            return new Document
            {
                new StringField("id", entity.ID.ToString(), Field.Store.YES),
                new StringField("type", type, Field.Store.YES),
                new TextField("title", title ?? "", Field.Store.YES),
                new TextField("content", content ?? "", Field.Store.NO)
            };
        }
    }
}
