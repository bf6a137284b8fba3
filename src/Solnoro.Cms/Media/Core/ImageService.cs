using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Solnoro.Cms.Media.Images;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public class ImageService : MediaItemService<ImageItem, ImageSettings>
    {
        public ImageService(Repository<ImageItem> images)
            : base(images)
        {
        }

        public IEnumerable<ImageItem> GetAll()
        {
            // Materialized so the Ordinal order is fixed once, before the caller enumerates.
            return Items.All.OrderBy(x => x.Ordinal).ToList();
        }

        /// <summary>
        /// Gets the images of the query's library and media type, in their order.
        /// </summary>
        public IEnumerable<ImageItem> Search(ImageQuery query)
        {
            // A null LibraryID or TypeName drops that filter, so ImageQuery.Default matches every
            // image.
            var images = Items.All.Where(x => (query.LibraryID == null || x.Library.ID == query.LibraryID)
                && (query.TypeName == null || x.Library.Type.Name == query.TypeName)).OrderBy(x => x.Ordinal);
            return images.Page(query);
        }

        /// <summary>
        /// Gets a copy of the image scaled to the width, made once and kept under the settings' cache path.
        /// </summary>
        public string GetCachedImagePath(ImageItem image, int width)
        {
            var cache = DataStore.MapPath(Settings.CachePath);
            // One file per image and width, e.g. ID_300.jpg for width 300, so each width is scaled
            // only once.
            var path = Path.Combine(cache, image.ID + "_" + width + image.Extension);
            if (File.Exists(path))
                return path;

            Directory.CreateDirectory(cache);
            // Height keeps the ratio with integer division and is at least 1: 800x600 at width 300
            // gives 600*300/800 = 225.
            using (var original = Image.FromFile(Path.Combine(MediaService.GetCollectionPath(image.Library), image.FilePath)))
            using (var scaled = new Bitmap(original, width, Math.Max(1, original.Height * width / original.Width)))
                scaled.Save(path, original.RawFormat);
            return path;
        }
    }
}
