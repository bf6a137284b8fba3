namespace Solnoro.Cms.Site
{
    public enum PageResourceScope
    {
        Head,
        Body
    }

    /// <summary>
    /// A script, style sheet or meta tag that a page adds to its HTML.
    /// </summary>
    public abstract class PageResource
    {
    }

    public class ScriptResource : PageResource
    {
        public PageResourceScope Scope { get; set; }

        public string Type { get; set; }

        public string Src { get; set; }
    }

    public class StyleResource : PageResource
    {
        public string Rel { get; set; }

        public string Href { get; set; }

        public string Type { get; set; }
    }

    public class MetaTag : PageResource
    {
        public string Name { get; set; }

        public string Content { get; set; }
    }
}
