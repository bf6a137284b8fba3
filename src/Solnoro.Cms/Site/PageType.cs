/*
 * Declares the page types as Enumeration values with a number and a display name; the private
 * constructor keeps the set to the three shown.
 */
using Solnoro.Framework;

namespace Solnoro.Cms.Site
{
    public class PageType : Enumeration
    {
        public static readonly PageType Standard = new PageType(1, "Standard");
        public static readonly PageType External = new PageType(2, "External");
        public static readonly PageType InternalRedirect = new PageType(3, "InternalRedirect");

        private PageType(int value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
