namespace Solnoro.Cms.Media.Video
{
    /// <summary>
    /// A video: a file in its library, or a YouTube video (Extension "youtube", FileName its YouTube id).
    /// </summary>
    public class VideoItem : MediaItem
    {
        /// <summary>
        /// Gets or sets the length of the video, in seconds.
        /// </summary>
        public int Duration { get; set; }
    }
}
