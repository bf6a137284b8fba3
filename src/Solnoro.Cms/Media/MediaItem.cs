using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media
{
    /// <summary>
    /// A file in a library: an image, a document or a video.
    /// </summary>
    public abstract class MediaItem : Entity
    {
        protected MediaItem()
        {
            Labels = new List<Label>();
        }

        public string Title { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the place of the item in its library.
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
