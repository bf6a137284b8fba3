using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site
{
    /// <summary>
    /// The site: its root page.
    /// </summary>
    public class SiteInfo : Entity
    {
        public Page Root { get; set; }
    }
}
