using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Solnoro.Framework.IO
{
    public static class ArchiveHelper
    {
        /// <summary>
        /// Extracts the files of a zip archive into a folder and returns their paths.
        /// </summary>
        public static IList<string> Extract(string archivePath, string targetDirectory, string password = null, bool overwrite = false)
        {
            var files = new List<string>();
            using (var zip = ZipFile.Read(archivePath))
            {
                zip.Password = password;
                foreach (var entry in zip)
                {
                    if (entry.IsDirectory)
                        continue;
                    entry.Extract(targetDirectory, overwrite ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite);
                    files.Add(Path.GetFullPath(Path.Combine(targetDirectory, entry.FileName)));
                }
            }
            return files;
        }
    }
}
