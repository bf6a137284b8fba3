/*
 * Settings for map points that hold one page-size value, GeneralPageSize.
 */
using Solnoro.Framework.Configuration;

namespace Solnoro.Cms.Modules.Karte.Core
{
    public class KartaSettings : Settings
    {
        public int GeneralPageSize { get; set; }
    }
}
