/*
 * Editable article model mapped from Article by ArticleProfile.
 */
using System;
using System.Collections.Generic;
using Solnoro.Cms.Core.Domain;
using Solnoro.WebApp.Areas.cms.Models.Classifications;

namespace Solnoro.WebApp.Areas.cms.Models.Articles
{
    public sealed class ArticleModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public string Author { get; set; }
        public string Summary { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Thumb, Library, Document, LibraryDocument and Karta are all skipped by that mapping, so
        /// after mapping they stay null until set elsewhere.
        /// </summary>
        public string[] Thumb { get; set; }
        public string[] Library { get; set; }
        public string[] Document { get; set; }
        public string[] LibraryDocument { get; set; }
        public string[] Karta { get; set; }
        public string ExternalLink { get; set; }
        public DateTime PublishedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public WorkflowStatus Status { get; set; }
        /// <summary>
        /// Backed by a field that starts as an empty list, so it is non-null unless a caller
        /// assigns null.
        /// </summary>
        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
    }
}
