using Solnoro.Framework.Configuration;

namespace Solnoro.Cms.Media.Video
{
    /// <summary>
    /// The video manager's settings: what may be uploaded.
    /// </summary>
    public class VideoSettings : Settings
    {
        public VideoSettings()
        {
            AllowedExtensions = "mp4,webm,ogv,avi,zip";
            MaxAllowedSize = 100 * 1024 * 1024;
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
