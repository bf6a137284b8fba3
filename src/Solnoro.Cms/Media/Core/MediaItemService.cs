using System;
using System.IO;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    /// <summary>
    /// What the image, document and video services share: their items, order, files and settings.
    /// </summary>
    public abstract class MediaItemService<TItem, TSettings>
        where TItem : MediaItem
        where TSettings : MediaSettings, new()
    {
        protected MediaItemService(Repository<TItem> items)
        {
            Items = items;
        }

        protected Repository<TItem> Items { get; private set; }

        public TSettings Settings
        {
            get { return Framework.Configuration.Settings.Load<TSettings>(); }
        }

        public TItem GetById(Guid id)
        {
            return Items.GetById(id);
        }

        public void Save(TItem item)
        {
            Items.Save(item);
        }

        /// <summary>
        /// Puts the items in the order given.
        /// </summary>
        public void Organize(Guid[] ids)
        {
            for (var i = 0; i < ids.Length; i++)
            {
                var item = Items.GetById(ids[i]);
                item.Ordinal = i + 1;
                Items.Save(item);
            }
        }

        /// <summary>
        /// Deletes the item's file from its library's folder.
        /// </summary>
        public void DeleteFile(TItem item)
        {
            var path = Path.Combine(MediaService.GetCollectionPath(item.Library), item.FilePath);
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
