/*
 * Builds in-memory upload files for the tests: a blank PNG of a chosen width and height, and a zip
 * that bundles other PostedFiles under their file names.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Ionic.Zip;

namespace Solnoro.Tests.Media
{
    /// <summary>
    /// Files to upload: images drawn here and zips of them.
    /// </summary>
    public static class Files
    {
        public static PostedFile Png(string name, int width, int height)
        {
            // A new Bitmap is blank, so only its size matters; tests read that size back as Width
            // and Height.
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return new PostedFile(name, stream.ToArray());
            }
        }

        public static PostedFile Zip(string name, params PostedFile[] files)
        {
            using (var zip = new ZipFile())
            using (var stream = new MemoryStream())
            {
                // Each entry is added under the file's FileName, and the archive is written to the
                // stream before its bytes are copied out.
                foreach (var file in files)
                    zip.AddEntry(file.FileName, file.InputStream);
                zip.Save(stream);
                return new PostedFile(name, stream.ToArray());
            }
        }
    }
}
