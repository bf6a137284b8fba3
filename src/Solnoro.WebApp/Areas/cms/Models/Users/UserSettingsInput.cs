/*
 * Takes the page size a user posts; UserProfile maps it onto GeneralSection.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Users
{
    public class UserSettingsInput
    {
        public int PageSize { get; set; }
    }
}
