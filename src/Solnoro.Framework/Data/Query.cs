using System;
using System.Collections.Generic;
using System.Linq;

namespace Solnoro.Framework.Data
{
    /// <summary>
    /// Base of the services' queries: the page asked for and the order of the results.
    /// </summary>
    public abstract class Query
    {
        protected Query()
        {
            Paging = new PagerInfo(1);
        }

        public PagerInfo Paging { get; set; }

        public SortingInfo Sorting { get; set; }
    }

    public static class QueryExtensions
    {
        /// <summary>
        /// Tells whether a value holds the text a query asks for, in any case; an empty filter matches everything.
        /// </summary>
        public static bool Like(this string value, string filter)
        {
            return string.IsNullOrEmpty(filter) || (value != null && value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Sorts the items as the query asks (after the order they already have, if any), records their number
        /// in its paging and returns the page asked for.
        /// </summary>
        public static IEnumerable<T> Page<T>(this IEnumerable<T> items, Query query)
        {
            var sorting = query.Sorting;
            var property = sorting == null || string.IsNullOrEmpty(sorting.SortBy) ? null : typeof(T).GetProperty(sorting.SortBy);
            var ordered = items as IOrderedEnumerable<T>;
            if (property != null && ordered != null)
                items = sorting.SortOrder == SortOrder.Descending
                    ? ordered.ThenByDescending(x => property.GetValue(x, null))
                    : ordered.ThenBy(x => property.GetValue(x, null));
            else if (property != null)
                items = sorting.SortOrder == SortOrder.Descending
                    ? items.OrderByDescending(x => property.GetValue(x, null))
                    : items.OrderBy(x => property.GetValue(x, null));

            var list = items.ToList();
            var paging = query.Paging;
            paging.TotalCount = list.Count;
            var page = paging.Page < 1 ? 1 : paging.Page;
            return list.Skip((page - 1) * paging.PageSize).Take(paging.PageSize).ToList();
        }
    }
}
