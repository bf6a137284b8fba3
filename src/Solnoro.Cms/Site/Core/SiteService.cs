using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site.Core
{
    public class SiteService
    {
        /// <summary>
        /// Gets the site, one in the store.
        /// </summary>
        public SiteInfo GetCurrent()
        {
            return DataStore.Current.Single<SiteInfo>();
        }

        public void SetRoot(Page page)
        {
            var site = GetCurrent();
            site.Root = page;
            DataStore.Current.Save(site);
        }
    }
}
