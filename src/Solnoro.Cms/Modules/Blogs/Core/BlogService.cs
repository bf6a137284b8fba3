using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Blogs.Core
{
    /// <summary>
    /// The blogs; no job of this part of the program reads or writes them, so it has no members yet.
    /// </summary>
    public class BlogService
    {
    }

    public class BlogQuery : Query
    {
        public static BlogQuery Default
        {
            get { return new BlogQuery(); }
        }
    }

    public class BlogPostQuery : Query
    {
        public static BlogPostQuery Default
        {
            get { return new BlogPostQuery(); }
        }
    }
}
