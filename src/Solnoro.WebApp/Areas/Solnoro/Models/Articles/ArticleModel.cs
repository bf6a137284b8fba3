using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using Solnoro.Cms.Core.Domain;
using System;
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Articles
{
    /// <summary>
    /// Represents a instance of article.
    /// </summary>
    public sealed class ArticleModel
    {
        #region Public Properties
        
        /// <summary>
        /// Gets or sets identifier of article.
        /// </summary>
        public Guid ID { get; set; }
        
        /// <summary>
        /// Gets or sets title of article.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets alias for article.
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets a author as is written on the article.
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Gets or sets summary of article.
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// Gets or sets content of article.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets collection of thumbnail of news. 
        /// </summary>
        public string[] Thumb { get; set; }

        /// <summary>
        /// Gets or sets collection of libraries of article.
        /// </summary>
        public string[] Library { get; set; }

        /// <summary>
        /// Gets or sets collection of documents of article.
        /// </summary>
        public string[] Document { get; set; }

        /// <summary>
        /// Gets or sets collection of library's document of article.
        /// </summary>
        public string[] LibraryDocument { get; set; }

        /// <summary>
        /// Gets or sets collection of karta of article.
        /// </summary>
        public string[] Karta { get; set; }

        /// <summary>
        /// Gets or sets external link of article.
        /// </summary>
        public string ExternalLink { get; set; }

        /// <summary>
        /// Gets or sets published date of article.
        /// </summary>
        public DateTime PublishedOn { get; set; }

        /// <summary>
        /// Gets or sets expired date of article.
        /// </summary>
        public DateTime? ExpiresOn { get; set; }

        /// <summary>
        /// Gets or sets status of article.
        /// </summary>
        public WorkflowStatus Status { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets labels of article.
        /// </summary>
        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// Labels starts as an empty list, so a freshly built model can be enumerated without a
        /// null check. Only an explicit assignment of null through the setter makes it null. The
        /// mapping in ArticleProfile fills Labels from the article, while the attachment token
        /// arrays are ignored there and stay null until set separately.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();

    }
}
