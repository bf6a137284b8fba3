namespace Solnoro.Framework.Data
{
    public class PagerInfo
    {
        public PagerInfo(int page)
        {
            Page = page;
            PageSize = 10;
        }

        public int Page { get; set; }

        public int PageSize { get; set; }

        /// <summary>
        /// Gets the number of items that matched the query, before paging.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
