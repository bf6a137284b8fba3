using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Images
{
    public class ImageItem : Entity
    {
        public string Title { get; set; }

        public string FileName { get; set; }
    }
}
