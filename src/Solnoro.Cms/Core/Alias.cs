using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Solnoro.Cms.Core.Exceptions;

namespace Solnoro.Cms.Core
{
    public static class Alias
    {
        /// <summary>
        /// Makes a URL alias from a text: "Đak & Čaša 2" gives "dak-casa-2". Throws an AliasException when the
        /// text holds no letter or digit to make one from.
        /// </summary>
        public static string Generate(string text)
        {
            var plain = new string((text ?? "").Replace('đ', 'd').Replace('Đ', 'D').Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
            var alias = Regex.Replace(plain.ToLowerInvariant(), "[^a-z0-9]+", "-").Trim('-');
            if (alias.Length == 0)
                throw new AliasException("No alias can be made from '" + text + "'.");
            return alias;
        }
    }
}
