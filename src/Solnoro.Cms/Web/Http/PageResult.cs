using System.Collections.Generic;

namespace Solnoro.Cms.Web.Http
{
    /// <summary>
    /// One page of a query's results and the number of all that matched.
    /// </summary>
    public class PageResult<T>
    {
        public IList<T> Items { get; set; }

        public int Count { get; set; }
    }
}
