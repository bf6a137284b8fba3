/*
 * Looks up, saves and deletes media libraries in one repository, and removes a library's folder on
 * disk. The record and the folder are separate: Delete removes only the stored library and
 * DeleteDirectory only its files, so removing both takes both calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public class LibraryService
    {
        private readonly Repository<Library> _libraries;

        public LibraryService(Repository<Library> libraries)
        {
            _libraries = libraries;
        }

        public Library GetById(Guid? id)
        {
            return _libraries.GetById(id);
        }

        public IList<Library> GetAll()
        {
            return _libraries.All.ToList();
        }

        public IEnumerable<Library> GetByLibraryType(Guid libraryTypeId)
        {
            // Libraries without a library type never match.
            return _libraries.All.Where(x => x.LibraryType != null && x.LibraryType.ID == libraryTypeId).ToList();
        }

        public IEnumerable<Library> GetByType(MediaType type)
        {
            return _libraries.All.Where(x => x.Type == type).ToList();
        }

        /// <summary>
        /// Gets the libraries of a type, newest first, for the caller to page.
        /// </summary>
        public IEnumerable<Library> GetByTypePaging(MediaType type)
        {
            // Sorting happens in memory, after GetByType has already loaded the list.
            return GetByType(type).OrderByDescending(x => x.CreatedOn).ToList();
        }

        /// <summary>
        /// Gets a user's own image library, named after the user.
        /// </summary>
        public Library GetByTitleForUser(string userName)
        {
            // Matches the title exactly, only among eImage libraries; null when the user has none.
            return _libraries.All.FirstOrDefault(x => x.Title == userName && x.Type == MediaType.eImage);
        }

        public void Save(Library library)
        {
            _libraries.Save(library);
        }

        public void Delete(Library library)
        {
            _libraries.Delete(library);
        }

        /// <summary>
        /// Deletes the folder of the library's files.
        /// </summary>
        public void DeleteDirectory(Library library)
        {
            var path = MediaService.GetCollectionPath(library);
            // The existence check lets the call pass for a library whose folder was never made;
            // the recursive delete removes its files and subfolders too.
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
