// Stand-in for the YouTube search of Google.GData.YouTube (YouTube can't be reached from here): the query and
// the request that YouTubeProvider uses, searching a small local catalogue (catalogue.json) by the query's words.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Google.GData.YouTube
{
    public class YouTubeQuery
    {
        /// <summary>
        /// Gets or sets the words searched for.
        /// </summary>
        public string Query { get; set; }
    }

    public class Video
    {
        public string VideoId { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the length of the video, in seconds.
        /// </summary>
        public int Duration { get; set; }
    }

    public class YouTubeRequest
    {
        /// <summary>
        /// Gets the videos whose title holds every word of the query, in any case.
        /// </summary>
        public IEnumerable<Video> Get(YouTubeQuery query)
        {
            var words = (query.Query ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return Catalogue().Where(x => words.All(w => x.Title.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
        }

        private static IEnumerable<Video> Catalogue()
        {
            using (var stream = typeof(YouTubeRequest).Assembly.GetManifestResourceStream("Google.GData.YouTube.catalogue.json"))
            using (var reader = new StreamReader(stream))
                return JsonConvert.DeserializeObject<List<Video>>(reader.ReadToEnd());
        }
    }
}
