/*
 * Holds one page-size value as a settings section.
 */
namespace Solnoro.Cms.Users.Core.UserSettings
{
    public class GeneralSection
    {
        public int PageSize { get; set; }
    }
}
