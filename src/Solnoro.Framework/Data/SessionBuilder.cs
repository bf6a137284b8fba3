namespace Solnoro.Framework.Data
{
    public class SessionBuilder
    {
        /// <summary>
        /// Starts a new, empty store.
        /// </summary>
        public void CreateDatabase()
        {
            DataStore.Create();
        }
    }
}
