using Newtonsoft.Json;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site
{
    /// <summary>
    /// A Razor layout that pages are shown through, kept as a file of the site.
    /// </summary>
    public class PageTemplate : Entity
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Content { get; set; }

        [JsonIgnore]
        public string VirtualPath
        {
            get { return "~/Views/Templates/" + ID + ".cshtml"; }
        }
    }
}
