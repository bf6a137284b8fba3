using System.Collections.Generic;
using System.Linq;
using Google.GData.YouTube;

namespace Solnoro.Cms.Media.Video
{
    /// <summary>
    /// Finds YouTube videos, as video items to save into a library.
    /// </summary>
    public class YouTubeProvider
    {
        public IEnumerable<VideoItem> Search(YouTubeQuery query)
        {
            return new YouTubeRequest().Get(query).Select(x => new VideoItem
            {
                Title = x.Title,
                FileName = x.VideoId,
                Extension = "youtube",
                Duration = x.Duration
            }).ToList();
        }
    }
}
