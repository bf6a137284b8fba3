using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Solnoro.Cms.Media.Images;
using Solnoro.Framework.Configuration;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public class ImageService
    {
        private readonly Repository<ImageItem> _images;

        public ImageService(Repository<ImageItem> images)
        {
            _images = images;
        }

        public ImageSettings Settings
        {
            get { return Framework.Configuration.Settings.Load<ImageSettings>(); }
        }

        public ImageItem GetById(Guid id)
        {
            return _images.GetById(id);
        }

        public IEnumerable<ImageItem> GetAll()
        {
            return _images.All.OrderBy(x => x.Ordinal).ToList();
        }

        /// <summary>
        /// Gets the images of the query's library, in their order.
        /// </summary>
        public IEnumerable<ImageItem> Search(ImageQuery query)
        {
            var images = _images.All.Where(x => query.LibraryID == null || x.Library.ID == query.LibraryID).OrderBy(x => x.Ordinal);
            return images.Page(query);
        }

        /// <summary>
        /// Puts the images in the order given.
        /// </summary>
        public void Organize(Guid[] ids)
        {
            for (var i = 0; i < ids.Length; i++)
            {
                var image = _images.GetById(ids[i]);
                image.Ordinal = i + 1;
                _images.Save(image);
            }
        }

        public void Save(ImageItem image)
        {
            _images.Save(image);
        }

        /// <summary>
        /// Deletes the image's file from its library's folder.
        /// </summary>
        public void DeleteFile(ImageItem image)
        {
            var path = Path.Combine(MediaService.GetCollectionPath(image.Library), image.FileName);
            if (File.Exists(path))
                File.Delete(path);
        }

        /// <summary>
        /// Gets a copy of the image scaled to the width, made once and kept under the settings' cache path.
        /// </summary>
        public string GetCachedImagePath(ImageItem image, int width)
        {
            var cache = DataStore.MapPath(Settings.CachePath);
            var path = Path.Combine(cache, image.ID + "_" + width + image.Extension);
            if (File.Exists(path))
                return path;

            Directory.CreateDirectory(cache);
            using (var original = Image.FromFile(Path.Combine(MediaService.GetCollectionPath(image.Library), image.FileName)))
            using (var scaled = new Bitmap(original, width, Math.Max(1, original.Height * width / original.Width)))
                scaled.Save(path, original.RawFormat);
            return path;
        }
    }
}
