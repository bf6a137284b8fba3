namespace Solnoro.Cms.Media.Video
{
    /// <summary>
    /// The video manager's settings.
    /// </summary>
    public class VideoSettings : MediaSettings
    {
        /// <summary>
        /// The second argument is 100 * 1024 * 1024 = 104,857,600.
        /// </summary>
        public VideoSettings()
            : base("mp4,webm,ogv,avi,zip", 100 * 1024 * 1024)
        {
        }
    }
}
