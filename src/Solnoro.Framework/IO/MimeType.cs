using System.Web;

namespace Solnoro.Framework.IO
{
    public static class MimeType
    {
        /// <summary>
        /// Gets the MIME type of a file extension such as ".pdf".
        /// </summary>
        public static string GetMimeType(string extension)
        {
            return MimeMapping.GetMimeMapping("file" + extension);
        }
    }
}
