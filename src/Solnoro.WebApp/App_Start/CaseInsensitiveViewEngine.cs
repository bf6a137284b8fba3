/*
 * Resolves each candidate path one segment at a time against the real directory listing and passes
 * the path spelled as on disk to the base Razor engine.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Solnoro.WebApp
{
    /// <summary>
    /// The Razor view engine, finding views whatever the case of the URL (as IIS would) on a file system that
    /// tells cases apart: "/solnoro/account/login" finds Areas/Solnoro/Views/Account/Login.cshtml.
    /// </summary>
    public class CaseInsensitiveViewEngine : RazorViewEngine
    {
        /// <summary>
        /// A path counts as present when each of its segments matches some entry, ignoring case.
        /// </summary>
        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Resolve(virtualPath) != null;
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            // An empty or null master path is passed on unchanged, since Resolve would turn an
            // empty one into null and throw on null.
            return base.CreateView(controllerContext, Resolve(viewPath), string.IsNullOrEmpty(masterPath) ? masterPath : Resolve(masterPath));
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return base.CreatePartialView(controllerContext, Resolve(partialPath));
        }

        private static string Resolve(string virtualPath)
        {
            var current = HostingEnvironment.ApplicationPhysicalPath;
            var resolved = "~";
            foreach (var part in virtualPath.TrimStart('~', '/').Split('/'))
            {
                // Takes the first entry equal ignoring case, so "~/areas/solnoro/views" becomes
                // "~/Areas/Solnoro/Views"; if two names differ only in case, which one wins
                // depends on listing order.
                var match = Directory.Exists(current)
                    ? Directory.EnumerateFileSystemEntries(current).Select(Path.GetFileName).FirstOrDefault(x => string.Equals(x, part, StringComparison.OrdinalIgnoreCase))
                    : null;
                if (match == null)
                    return null;
                current = Path.Combine(current, match);
                resolved += "/" + match;
            }
            return resolved;
        }
    }
}
