/*
 * AutoMapper maps between the user domain, settings and query types and the admin area's list,
 * detail, create, edit, settings and query models.
 */
using AutoMapper;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using System.Linq;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class UserProfile : Profile
    {
        public UserProfile()
        {
            CreateMap<User, UserListModel>();

            CreateMap<User, UserModel>()
                .ForMember(x => x.Roles, o => o.MapFrom(x => x.Roles.Split(',')))
                .ForMember(x => x.Labels, o => o.MapFrom(x => x.Labels.Select(y => y.ID)));
            
            // Labels are ignored on inbound maps, leaving the User's existing labels untouched.
            CreateMap<UserCreateInput, User>().ForMember(x => x.Labels, o => o.Ignore());
            CreateMap<User, UserCreateInput>();

            CreateMap<UserEditInput, User>().ForMember(x => x.Labels, o => o.Ignore());
            CreateMap<User, UserEditInput>();

            CreateMap<UserSettings.GeneralSection, UserSettingsModel>();
            CreateMap<UserSettingsInput, UserSettings.GeneralSection>();

            // Mapping starts from UserQuery.Default, so members not matched from the input keep
            // their defaults.
            CreateMap<UserQueryInput, UserQuery>().ConstructUsing(x => UserQuery.Default);
        }
    }
}
