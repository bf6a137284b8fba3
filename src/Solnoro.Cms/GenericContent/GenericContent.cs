using Solnoro.Cms.Site;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.GenericContent
{
    /// <summary>
    /// A block of text shown on a page.
    /// </summary>
    public class GenericContent : Entity
    {
        public string Title { get; set; }

        public string Content { get; set; }

        public Page Page { get; set; }
    }
}
