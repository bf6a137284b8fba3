using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Solnoro.Framework.IO
{
    public static class ArchiveHelper
    {
        /// <summary>
        /// Extracts the files of a zip archive into a folder and returns their paths; entries whose names lead
        /// out of the folder are skipped.
        /// </summary>
        public static IList<string> Extract(string archivePath, string targetDirectory, string password = null, bool overwrite = false)
        {
            var files = new List<string>();
            // The trailing separator makes the prefix test match whole folder names, so a sibling
            // folder such as target2 does not count as inside target.
            var folder = Path.GetFullPath(targetDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (var zip = ZipFile.Read(archivePath))
            {
                zip.Password = password;
                foreach (var entry in zip)
                {
                    var path = Path.GetFullPath(Path.Combine(folder, entry.FileName));
                    // GetFullPath resolves .. segments, so entries leading out of the folder fail
                    // the prefix test; folder entries yield no path.
                    if (entry.IsDirectory || !path.StartsWith(folder))
                        continue;
                    // With overwrite false an existing file is left in place, yet its path is
                    // still returned.
                    entry.Extract(targetDirectory, overwrite ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite);
                    files.Add(path);
                }
            }
            return files;
        }
    }
}
