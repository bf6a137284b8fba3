using AutoMapper;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using System.Linq;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Users
{
    public class UserProfile : Profile
    {
        protected override void Configure()
        {
            Mapper.CreateMap<User, UserListModel>();

            Mapper.CreateMap<User, UserModel>()
                .ForMember(x => x.Roles, o => o.MapFrom(x => x.Roles.Split(',')))
                .ForMember(x => x.Labels, o => o.MapFrom(x => x.Labels.Select(y => y.ID)));
            
            Mapper.CreateMap<UserCreateInput, User>().ForMember(x => x.Labels, o => o.Ignore());
            Mapper.CreateMap<User, UserCreateInput>();

            Mapper.CreateMap<UserEditInput, User>().ForMember(x => x.Labels, o => o.Ignore());
            Mapper.CreateMap<User, UserEditInput>();

            Mapper.CreateMap<UserSettings.GeneralSection, UserSettingsModel>();
            Mapper.CreateMap<UserSettingsInput, UserSettings.GeneralSection>();

            Mapper.CreateMap<UserQueryInput, UserQuery>().ConstructUsing(x => UserQuery.Default);
        }
    }
}
