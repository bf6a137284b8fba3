using Solnoro.Framework.Data;

namespace Solnoro.Framework.Configuration
{
    /// <summary>
    /// Base of the settings objects, one of each kept in the store; a new one holds the defaults.
    /// </summary>
    public abstract class Settings : Entity
    {
        public static T Load<T>() where T : Settings, new()
        {
            return DataStore.Current.Single<T>();
        }

        public void Save()
        {
            DataStore.Current.Save(this);
        }

        /// <summary>
        /// Removes the saved settings: the next ones loaded hold the defaults.
        /// </summary>
        public void Delete()
        {
            DataStore.Current.Delete(this);
        }
    }
}
