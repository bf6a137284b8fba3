using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Blogs.Core
{
    /// <summary>
    /// The blogs, which the blog profiles take; nothing in the site reads or writes a blog yet, so it has no members.
    /// </summary>
    public class BlogService
    {
    }

    public class BlogQuery : Query
    {
        /// <summary>
        /// Built anew on each read, so a caller's changes stay with that caller.
        /// </summary>
        public static BlogQuery Default
        {
            get { return new BlogQuery(); }
        }
    }

    public class BlogPostQuery : Query
    {
        /// <summary>
        /// Built anew on each read, so a caller's changes stay with that caller.
        /// </summary>
        public static BlogPostQuery Default
        {
            get { return new BlogPostQuery(); }
        }
    }
}
