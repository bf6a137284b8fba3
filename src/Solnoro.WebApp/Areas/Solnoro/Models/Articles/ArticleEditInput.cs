using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using System;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Articles
{
    /// <summary>
    /// Represents a instance of article edition entry.
    /// </summary>
    public sealed class ArticleEditInput
    {

        #region Public Properties

        /// <summary>
        /// Gets or sets identifier of article to be edited.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Gets or sets title of article.
        /// </summary>
        [Required(ErrorMessage="articles.required_title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets alias for article.
        /// </summary>
        [Required(ErrorMessage = "articles.required_alias")]
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets summary of article.
        /// </summary>
        [Required(ErrorMessage = "articles.required_summary")]
        public string Summary { get; set; }

        /// <summary>
        /// Gets or sets content of article.
        /// </summary>
        [Required(ErrorMessage = "articles.required_content")]
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets source of article.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets or sets external link of article.
        /// </summary>
        public string ExternalLink { get; set; }

        /// <summary>
        /// Gets or sets collection of temporary file's token for thumb.
        /// The collection's item can't be null or empty or whitespace.
        /// </summary>
        public string[] Thumb { get; set; }

        /// <summary>
        /// Gets or sets collection of temporary file's token for library.
        /// The collection's item can't be null or empty or whitespace.
        /// </summary>
        public string[] Library { get; set; }

        /// <summary>
        /// Gets or sets collection of temporary file's token for document.
        /// The collection's item can't be null or empty or whitespace.
        /// </summary>
        public string[] Document { get; set; }

        /// <summary>
        /// Gets or sets collection of temporary file's token for library document.
        /// The collection's item can't be null or empty or whitespace.
        /// </summary>
        public string[] LibraryDocument { get; set; }

        /// <summary>
        /// Gets or sets collection of temporary file's token for karta.
        /// The collection's item can't be null or empty or whitespace.
        /// </summary>
        public string[] Karta { get; set; }

        /// <summary>
        /// Gets or sets a author as is written on the article.
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// Gets or sets published date of article.
        /// </summary>
        public DateTime PublishedOn { get; set; }

        /// <summary>
        /// Gets or sets expired date of article.
        /// </summary>
        public DateTime? ExpiresOn { get; set; }

        /// <summary>
        /// Gets or sets labels of article
        /// </summary>
        public string[] Labels { get; set; }
        #endregion
    }
}
