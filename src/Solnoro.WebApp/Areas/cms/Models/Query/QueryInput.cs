/*
 * Base for query inputs, turning page, size and sort values into PagerInfo and SortingInfo.
 */
using Solnoro.Framework.Data;

namespace Solnoro.WebApp.Areas.cms.Models.Query
{
    public abstract class QueryInput
    {
        private int _page = 1;
        public string SortBy { get; set; }
        public SortOrder SortDirection { get; set; }
        /// <summary>
        /// Starts at 1, so an input without a page value asks for the first page.
        /// </summary>
        public int Page { get { return _page; } set { _page = value; } }
        public int Size { get; set; }

        public string Q { get; set; }

        public PagerInfo Paging
        {
            // For example, Page 3 with Size 20 gives PagerInfo(3) with PageSize 20; with Size 0 or
            // below, PagerInfo(3) keeps its own page size.
            get { return Size > 0 ? new PagerInfo(Page) { PageSize = Size } : new PagerInfo(Page); }
        }

        public SortingInfo Sorting
        {
            // Built anew on each read from the current SortBy and SortDirection.
            get { return new SortingInfo(SortBy, SortDirection); }
        }
    }
}
