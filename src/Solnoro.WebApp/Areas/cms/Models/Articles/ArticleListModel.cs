/*
 * Flat article row produced from Article by ArticleProfile, with the thumbnail and library
 * references reduced to single identifiers.
 */
using System;
using Solnoro.Cms.Core.Domain;

namespace Solnoro.WebApp.Areas.cms.Models.Articles
{
    public class ArticleListModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public string Author { get; set; }
        public string Summary { get; set; }
        /// <summary>
        /// Filled from the article thumbnail's GuidID, converted to a string by the mapping.
        /// </summary>
        public string Thumb { get; set; }
        /// <summary>
        /// Filled from the ID of the article's library.
        /// </summary>
        public Guid LibraryID { get; set; }
        public string ExternalLink { get; set; }
        public DateTime PublishedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public WorkflowStatus Status { get; set; }
    }
}
