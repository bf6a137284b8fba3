/*
 * An image file in a library, with its width and height.
 */
namespace Solnoro.Cms.Media.Images
{
    public class ImageItem : MediaItem
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
