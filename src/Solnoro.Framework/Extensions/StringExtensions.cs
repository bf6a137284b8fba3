using System.IO;

namespace Solnoro.Framework.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Makes a title from a file name: "summer_trip-2.jpg" gives "summer trip 2".
        /// </summary>
        public static string TitleFromFileName(this string fileName)
        {
            return Path.GetFileNameWithoutExtension(fileName).Replace('_', ' ').Replace('-', ' ').Trim();
        }
    }
}
