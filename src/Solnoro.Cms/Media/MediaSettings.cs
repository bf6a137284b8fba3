using Solnoro.Framework.Configuration;

namespace Solnoro.Cms.Media
{
    /// <summary>
    /// A media manager's settings: what may be uploaded, and where copies are kept.
    /// </summary>
    public abstract class MediaSettings : Settings
    {
        protected MediaSettings(string allowedExtensions, int maxAllowedSize)
        {
            AllowedExtensions = allowedExtensions;
            MaxAllowedSize = maxAllowedSize;
            CachePath = "~/_content/_cache";
            Directory = "~/_content/_media";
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
    }
}
