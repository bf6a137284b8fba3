using System.Collections.Generic;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.Solnoro.Models.Libraries;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    public class ImageListWrapper
    {
        /// <summary>
        /// List of Images in a Library.
        /// </summary>
        public IList<ImageListModel> Images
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
        /// <summary>
        /// Starts empty so a library with no images yields an empty list rather than null; Library
        /// and Paging stay null until set.
        /// </summary>
        private IList<ImageListModel> _items = new List<ImageListModel>();

        /// <summary>
        /// Parent Library.
        /// </summary>
        public LibraryListModel Library { get; set; }

        /// <summary>
        /// Page information and navigation.
        /// </summary>
        public PagerInfo Paging { get; set; }
    }
}
