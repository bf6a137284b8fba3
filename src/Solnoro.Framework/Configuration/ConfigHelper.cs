/*
 * Exposes configuration as one set of shared objects built in code, not read from a file, created
 * once per app domain with the default culture set to "sr".
 */
namespace Solnoro.Framework.Configuration
{
    /// <summary>
    /// The application-wide configuration sections.
    /// </summary>
    public static class ConfigHelper
    {
        private static readonly LocalizationConfigSection _localizationSection = new LocalizationConfigSection();

        public static LocalizationConfigSection LocalizationSection
        {
            get { return _localizationSection; }
        }

        public class LocalizationConfigSection
        {
            /// <summary>
            /// DefaultCulture has a public setter on this single shared instance, so any change is
            /// seen by every later reader.
            /// </summary>
            private readonly CulturesElement _cultures = new CulturesElement { DefaultCulture = "sr" };

            public CulturesElement Cultures
            {
                get { return _cultures; }
            }
        }

        public class CulturesElement
        {
            public string DefaultCulture { get; set; }
        }
    }
}
