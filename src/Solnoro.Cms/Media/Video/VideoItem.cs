using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Video
{
    /// <summary>
    /// A video: a file in its library, or a YouTube video (Extension "youtube", FileName its YouTube id).
    /// </summary>
    public class VideoItem : Entity
    {
        public VideoItem()
        {
            Labels = new List<Label>();
        }

        public string Title { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the length of the video, in seconds.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Gets or sets the place of the video in its library.
        /// </summary>
        public int Ordinal { get; set; }

        public Library Library { get; set; }

        public IList<Label> Labels { get; set; }

        /// <summary>
        /// Gets where the file lies in its library's collection path.
        /// </summary>
        public string FilePath
        {
            get { return FileName; }
        }
    }
}
