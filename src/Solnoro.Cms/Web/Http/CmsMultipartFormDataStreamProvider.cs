using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Solnoro.Cms.Web.Http
{
    /// <summary>
    /// Saves the files of a multipart request under the root it is given, with their own file names.
    /// </summary>
    public class CmsMultipartFormDataStreamProvider : MultipartFormDataStreamProvider
    {
        public CmsMultipartFormDataStreamProvider(string rootPath)
            : base(rootPath)
        {
            Directory.CreateDirectory(rootPath);
        }

        public override string GetLocalFileName(HttpContentHeaders headers)
        {
            var name = headers.ContentDisposition == null ? null : headers.ContentDisposition.FileName;
            return string.IsNullOrEmpty(name) ? base.GetLocalFileName(headers) : Path.GetFileName(name.Trim('"'));
        }
    }
}
