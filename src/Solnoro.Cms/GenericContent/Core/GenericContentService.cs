/*
 * Wraps one repository of page text blocks with lookups by ID or page, a filtered paged search,
 * save and delete. GetByIdForEditing returns the same as GetById.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Framework.Data;
using Content = Solnoro.Cms.GenericContent.GenericContent;

namespace Solnoro.Cms.GenericContent.Core
{
    public class GenericContentService
    {
        private readonly Repository<Content> _contents;

        public GenericContentService(Repository<Content> contents)
        {
            _contents = contents;
        }

        public Content GetById(Guid id)
        {
            return _contents.GetById(id);
        }

        public Content GetByIdForEditing(Guid id)
        {
            return _contents.GetById(id);
        }

        /// <summary>
        /// Gets the content of a page.
        /// </summary>
        public Content GetByPageID(Guid pageId)
        {
            // Returns the first block tied to the page, or null; blocks with no page are skipped
            // before their ID is read.
            return _contents.All.FirstOrDefault(x => x.Page != null && x.Page.ID == pageId);
        }

        public IEnumerable<Content> Search(GenericContentQuery query)
        {
            // Guid.Empty, the default for an unset PageID, turns the page filter off.
            var contents = _contents.All.Where(x => x.Title.Like(query.Title)
                && (query.PageID == Guid.Empty || (x.Page != null && x.Page.ID == query.PageID)));
            return contents.Page(query);
        }

        public void Save(Content content)
        {
            _contents.Save(content);
        }

        public void Delete(Content content)
        {
            _contents.Delete(content);
        }
    }
}
