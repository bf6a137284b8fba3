/*
 * Compresses a byte array with Ionic.Zlib deflate at BestSpeed and returns the compressed bytes,
 * or null for null input; DeflateCompressionAttribute uses it on response bodies.
 */
using System.IO;
using Ionic.Zlib;
using System.Web.UI;

namespace Solnoro.WebApp.Areas.cms.Helpers
{
    public class CompressionHelper : Page
    {
        public static byte[] DeflateByte(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            using (var output = new MemoryStream())
            {
                using (var compressor = new DeflateStream(output, CompressionMode.Compress, CompressionLevel.BestSpeed))
                {
                    compressor.Write(data, 0, data.Length);
                }

                // The compressor is disposed first so its last block is flushed into output;
                // ToArray still works after the MemoryStream has been closed.
                return output.ToArray();
            }
        }
    }
}
