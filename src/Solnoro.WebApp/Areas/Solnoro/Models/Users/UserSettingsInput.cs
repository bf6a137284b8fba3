/*
 * Carries the posted user-list page size; mapped onto UserSettings.GeneralSection.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class UserSettingsInput
    {
        public int PageSize { get; set; }
    }
}
