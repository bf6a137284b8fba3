using System;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Media.Core;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media
{
    public enum LibraryScope
    {
        eApplication,
        eUser
    }

    /// <summary>
    /// A collection of media files of one type, kept in its own folder.
    /// </summary>
    public class Library : Entity
    {
        public Library()
        {
            Status = WorkflowStatus.Aktivan;
            CreatedOn = DateTime.Now;
        }

        public string Title { get; set; }

        public string Content { get; set; }

        public MediaType Type { get; set; }

        public WorkflowStatus Status { get; set; }

        public LibraryType LibraryType { get; set; }

        public LibraryScope LibraryScope { get; set; }

        public string ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the workers of the library, separated by commas.
        /// </summary>
        public string Radnici { get; set; }

        public Guid? OdjelID { get; set; }

        public DateTime? ArDatum { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Gets the folder of the library's files, creating it when missing.
        /// </summary>
        public string Directory()
        {
            var path = MediaService.GetCollectionPath(this);
            System.IO.Directory.CreateDirectory(path);
            return path;
        }
    }
}
