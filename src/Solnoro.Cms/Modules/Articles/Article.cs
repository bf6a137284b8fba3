/*
 * An article with its text, publishing dates, workflow status, labels and links to a thumbnail, a
 * document, their libraries and a Karta, plus ArticleSettings holding a page size.
 */
using System;
using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Documents;
using Solnoro.Cms.Media.Images;
using Solnoro.Cms.Modules.Karte;
using Solnoro.Framework.Configuration;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Articles
{
    public class Article : Entity
    {
        public Article()
        {
            // New articles start as Draft with an empty label list, so Labels is not null on a
            // freshly made article.
            Status = WorkflowStatus.Draft;
            Labels = new List<Label>();
        }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string Author { get; set; }

        public string Summary { get; set; }

        public string Content { get; set; }

        public string Source { get; set; }

        public string ExternalLink { get; set; }

        public DateTime? PublishedOn { get; set; }

        public DateTime? ExpiresOn { get; set; }

        public WorkflowStatus Status { get; set; }

        public ImageItem Thumb { get; set; }

        public Library Library { get; set; }

        public DocumentItem Document { get; set; }

        public Library LibraryDocument { get; set; }

        public Karta Karta { get; set; }

        public IList<Label> Labels { get; set; }
    }

    public class ArticleSettings : Settings
    {
        public int GeneralPageSize { get; set; }
    }
}
