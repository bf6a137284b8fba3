using Solnoro.Framework.Configuration;

namespace Solnoro.Cms.Media.Documents
{
    /// <summary>
    /// The document manager's settings: what may be uploaded, and how many documents a page lists.
    /// </summary>
    public class DocumentsSettings : Settings
    {
        public DocumentsSettings()
        {
            AllowedExtensions = "pdf,doc,docx,xls,xlsx,ppt,pptx,odt,txt,zip";
            MaxAllowedSize = 10 * 1024 * 1024;
            CachePath = "~/_content/_cache";
            Directory = "~/_content/_media";
            General = new GeneralSection { PageSize = 10 };
        }

        /// <summary>
        /// Gets or sets the file extensions allowed, separated by commas.
        /// </summary>
        public string AllowedExtensions { get; set; }

        /// <summary>
        /// Gets or sets the largest file allowed, in bytes.
        /// </summary>
        public int MaxAllowedSize { get; set; }

        public string CachePath { get; set; }

        public string Directory { get; set; }

        public GeneralSection General { get; set; }

        public class GeneralSection
        {
            public int PageSize { get; set; }
        }
    }
}
