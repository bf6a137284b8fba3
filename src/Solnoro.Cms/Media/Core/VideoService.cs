/*
 * Adds video queries to the shared item repository of MediaItemService: a filtered search ordered
 * by Ordinal and then paged, a per-library list, and delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Media.Video;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public class VideoService : MediaItemService<VideoItem, VideoSettings>
    {
        public VideoService(Repository<VideoItem> videos)
            : base(videos)
        {
        }

        /// <summary>
        /// Gets the videos the query asks for, in their order in their libraries.
        /// </summary>
        public IEnumerable<VideoItem> Search(VideoQuery query)
        {
            // A null LibraryID matches every library; query.Name is matched against Title; a
            // non-empty classification alias keeps videos with at least one label of that
            // classification.
            var videos = Items.All.Where(x => (query.LibraryID == null || x.Library.ID == query.LibraryID) && x.Title.Like(query.Name)
                && (string.IsNullOrEmpty(query.classification) || x.Labels.Any(l => l.Classification != null && l.Classification.Alias == query.classification)));
            return videos.OrderBy(x => x.Ordinal).Page(query);
        }

        public IEnumerable<VideoItem> GetForLibrary(Guid libraryId)
        {
            return Items.All.Where(x => x.Library.ID == libraryId).ToList();
        }

        public void Delete(VideoItem video)
        {
            // Removes only the stored item; DeleteFile removes its file.
            Items.Delete(video);
        }
    }
}
