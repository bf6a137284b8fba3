/*
 * One page of image rows, together with the library they belong to and the PagerInfo that
 * describes the page's position. Images is backed by a list created at construction, so by default
 * it is empty rather than null.
 */
using Solnoro.WebApp.Areas.cms.Models.Libraries;
using Solnoro.Framework.Data;
using System.Collections.Generic;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Images
{
    public class ImageListWrapper
    {
        public IList<ImageListModel> Images
        {
            get { return _items; }
            set { _items = value; }
        }

        public LibraryListModel Library { get; set; }

        public PagerInfo Paging { get; set; }

        private IList<ImageListModel> _items = new List<ImageListModel>();
    }
}
