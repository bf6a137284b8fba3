/*
 * MVC action filter that compresses the response when the client's Accept-Encoding allows it.
 * Before the action runs, it wraps Response.Filter in an Ionic.Zlib deflate or gzip stream and
 * sets the matching Content-encoding header. Everything written to the response afterward passes
 * through that stream.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Ionic.Zlib;

namespace Solnoro.WebApp.Areas.cms.Filters
{
    public class CompressAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var acceptEncoding = filterContext.HttpContext.Request.Headers["Accept-Encoding"];
            if (string.IsNullOrEmpty(acceptEncoding))
                return;

            acceptEncoding = acceptEncoding.ToLowerInvariant();
            var response = filterContext.HttpContext.Response;
            // Deflate is checked first, so "gzip, deflate" gets deflate; the lowercased header is
            // matched by substring, and quality values are ignored.
            if (acceptEncoding.Contains("deflate"))
            {
                response.AppendHeader("Content-encoding", "deflate");
                response.Filter = new DeflateStream(response.Filter, CompressionMode.Compress);
            }
            else if (acceptEncoding.Contains("gzip"))
            {
                response.AppendHeader("Content-encoding", "gzip");
                response.Filter = new GZipStream(response.Filter, CompressionMode.Compress);
            }
        }
    }
}
