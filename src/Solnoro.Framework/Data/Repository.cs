/*
 * Gives typed access to one entity type's list in the shared DataStore; each call goes through
 * DataStore.Current, so a repository holds no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solnoro.Framework.Data
{
    /// <summary>
    /// The entities of one type in the store.
    /// </summary>
    public class Repository<T> where T : Entity
    {
        public IEnumerable<T> All
        {
            get { return DataStore.Current.Query<T>(); }
        }

        public T GetById(Guid? id)
        {
            // A null id matches no entity and gives null.
            return All.FirstOrDefault(x => x.ID == id);
        }

        public void Save(T entity)
        {
            DataStore.Current.Save(entity);
        }

        public void Delete(T entity)
        {
            DataStore.Current.Delete(entity);
        }
    }
}
