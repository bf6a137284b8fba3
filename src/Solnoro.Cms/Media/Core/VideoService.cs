using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solnoro.Cms.Media.Video;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public class VideoService
    {
        private readonly Repository<VideoItem> _videos;

        public VideoService(Repository<VideoItem> videos)
        {
            _videos = videos;
        }

        public VideoSettings Settings
        {
            get { return Framework.Configuration.Settings.Load<VideoSettings>(); }
        }

        public VideoItem GetById(Guid id)
        {
            return _videos.GetById(id);
        }

        /// <summary>
        /// Gets the videos the query asks for, in their order in their libraries.
        /// </summary>
        public IEnumerable<VideoItem> Search(VideoQuery query)
        {
            var videos = _videos.All.Where(x => (query.LibraryID == null || x.Library.ID == query.LibraryID) && x.Title.Like(query.Name)
                && (string.IsNullOrEmpty(query.classification) || x.Labels.Any(l => l.Classification != null && l.Classification.Alias == query.classification)));
            return videos.OrderBy(x => x.Ordinal).Page(query);
        }

        public IEnumerable<VideoItem> GetForLibrary(Guid libraryId)
        {
            return _videos.All.Where(x => x.Library.ID == libraryId).ToList();
        }

        /// <summary>
        /// Puts the videos in the order given.
        /// </summary>
        public void Organize(Guid[] ids)
        {
            for (var i = 0; i < ids.Length; i++)
            {
                var video = _videos.GetById(ids[i]);
                video.Ordinal = i + 1;
                _videos.Save(video);
            }
        }

        public void Save(VideoItem video)
        {
            _videos.Save(video);
        }

        public void Delete(VideoItem video)
        {
            _videos.Delete(video);
        }

        /// <summary>
        /// Deletes the video's file from its library's folder.
        /// </summary>
        public void DeleteFile(VideoItem video)
        {
            var path = Path.Combine(MediaService.GetCollectionPath(video.Library), video.FilePath);
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
