using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Images
{
    public class ImageItem : Entity
    {
        public ImageItem()
        {
            Labels = new List<Label>();
        }

        public string Title { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        public string CreatedBy { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// Gets or sets the place of the image in its library.
        /// </summary>
        public int Ordinal { get; set; }

        public Library Library { get; set; }

        public IList<Label> Labels { get; set; }
    }
}
