/*
 * Bundles one page of video rows with their library and the paging details for a list view.
 */
using System.Collections.Generic;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.cms.Models.Libraries;

namespace Solnoro.WebApp.Areas.cms.Models.Videos
{
    public class VideoListWrapper
    {
        public IList<VideoListModel> Videos
        {
            get { return _items; }
            set { _items = value; }
        }

        public LibraryListModel Library { get; set; }

        public PagerInfo Paging { get; set; }

        /// <summary>
        /// Begins empty, so an unset Videos yields zero rows instead of null.
        /// </summary>
        private IList<VideoListModel> _items = new List<VideoListModel>();
    }
}
