/*
 * Bundles one page of video rows with a library model and PagerInfo for a listing view.
 */
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.Solnoro.Models.Libraries;
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoListWrapper
    {
        /// <summary>
        /// Empty by default, so Videos stays non-null for an empty page.
        /// </summary>
        private IList<VideoListModel> _items = new List<VideoListModel>();

        public IList<VideoListModel> Videos
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        public LibraryListModel Library { get; set; }

        public PagerInfo Paging { get; set; }
    }
}
