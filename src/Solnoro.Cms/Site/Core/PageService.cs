using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site.Core
{
    public class PageService
    {
        private readonly Repository<Page> _pages;

        public PageService(Repository<Page> pages)
        {
            _pages = pages;
        }

        /// <summary>
        /// Gets a page by its ID, given as a Guid, boxed or not.
        /// </summary>
        public Page GetById(object id)
        {
            return WithChildren(_pages.GetById(id as Guid?));
        }

        public IEnumerable<Page> Search(PageQuery query)
        {
            var pages = _pages.All.Where(x => x.Title.Like(query.Title) && x.MenuName.Like(query.MenuName)
                && (string.IsNullOrEmpty(query.PageType) || x.PageType.DisplayName == query.PageType));
            return pages.Page(query).Select(WithChildren).ToList();
        }

        /// <summary>
        /// Gets the pages without a parent.
        /// </summary>
        public IEnumerable<Page> GetTopPages()
        {
            return _pages.All.Where(x => x.Parent == null).Select(WithChildren).ToList();
        }

        public IEnumerable<Page> SortByOrdinal(IEnumerable<Page> pages)
        {
            return pages.OrderBy(x => x.Ordinal);
        }

        /// <summary>
        /// Saves a page, and the new pages added to its children.
        /// </summary>
        public void Save(Page page)
        {
            _pages.Save(page);
            foreach (var child in page.Children.Where(x => _pages.GetById(x.ID) == null).ToList())
            {
                child.Parent = child.Parent ?? page;
                Save(child);
            }
        }

        private Page WithChildren(Page page)
        {
            if (page != null)
                page.Children = SortByOrdinal(_pages.All.Where(x => x.Parent != null && x.Parent.ID == page.ID)).ToList();
            return page;
        }
    }
}
