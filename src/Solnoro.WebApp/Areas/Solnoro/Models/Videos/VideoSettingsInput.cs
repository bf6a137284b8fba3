using DR = System.ComponentModel.DataAnnotations.RequiredAttribute;
using DRE = System.ComponentModel.DataAnnotations.RegularExpressionAttribute;
using DRG = System.ComponentModel.DataAnnotations.RangeAttribute;
using System.Runtime.Serialization;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoSettingsInput
    {
        [DR (ErrorMessage = "utility.extensions_required"), DRE ("^[a-zA-Z0-9]+(,[a-zA-Z0-9]+)*,?$", ErrorMessage = "utility.extensions_invalid")]
        public string AllowedExtensions { get; set; }

        [DRG (1, int.MaxValue, ErrorMessage = "utility.maxsize_required"), DataMember (IsRequired = true)]
        public int MaxAllowedSize { get; set; }

        [DR (ErrorMessage = "utility.cachepath_required")]
        public string CachePath { get; set; }

        [DR (ErrorMessage = "utility.directory_required")]
        public string Directory { get; set; }
    }
}
