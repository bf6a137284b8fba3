/*
 * Looks up library types by ID or alias, searches them by title, and saves and deletes them
 * through one repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Media;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Media.Core
{
    public class LibraryTypeService
    {
        private readonly Repository<LibraryType> _libraryTypes;

        public LibraryTypeService(Repository<LibraryType> libraryTypes)
        {
            _libraryTypes = libraryTypes;
        }

        public LibraryType GetById(Guid id)
        {
            return _libraryTypes.GetById(id);
        }

        public LibraryType GetByAlias(string alias)
        {
            // Returns the first type whose alias equals the given one exactly, or null when none
            // does; if aliases repeat, the store's order decides which one comes back.
            return _libraryTypes.All.FirstOrDefault(x => x.Alias == alias);
        }

        public IEnumerable<LibraryType> Search(LibraryTypeQuery query)
        {
            // Filters on title, then pages with the same query object.
            return _libraryTypes.All.Where(x => x.Title.Like(query.Title)).Page(query);
        }

        public void Save(LibraryType libraryType)
        {
            _libraryTypes.Save(libraryType);
        }

        public void Delete(LibraryType libraryType)
        {
            _libraryTypes.Delete(libraryType);
        }
    }
}
