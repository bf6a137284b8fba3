/*
 * Shows the user-list page size, mapped from UserSettings.GeneralSection.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class UserSettingsModel
    {
        public int PageSize { get; set; }
    }
}
