using Solnoro.WebApp.Areas.Solnoro.Models.Users;
using Solnoro.Cms.Core.Domain;
using System;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Articles
{
    /// <summary>
    /// Represents a model for article list.
    /// </summary>
    public class ArticleListModel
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
        /// Gets or sets author of article.
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Gets or sets summary of article.
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// Gets or sets thumbnail of article.
        /// </summary>
        public string Thumb { get; set; }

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
    }
}
