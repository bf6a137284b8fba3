using Solnoro.Framework.Configuration;

namespace Solnoro.Cms.Media.Images
{
    /// <summary>
    /// The image manager's settings: what may be uploaded, and where scaled copies are kept.
    /// </summary>
    public class ImageSettings : Settings
    {
        public ImageSettings()
        {
            AllowedExtensions = "jpg,jpeg,png,gif,zip";
            MaxAllowedSize = 3 * 1024 * 1024;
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
