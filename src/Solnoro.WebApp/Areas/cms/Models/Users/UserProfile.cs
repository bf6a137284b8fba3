using System;
using System.Linq;
using AutoMapper;
using Solnoro.Cms;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Core.UserSettings;
using Solnoro.Cms.Users.Domain;

namespace Solnoro.WebApp.Areas.cms.Models.Users
{
    public class UserProfile : Profile
    {
        protected override void Configure()
        {
            Mapper.CreateMap<User, UserListModel>();

            Mapper.CreateMap<User, UserModel>()
                .ForMember(x => x.Roles, x => x.MapFrom(y => y.Roles.Split(',')))
                .ForMember(x => x.Labels, x => x.MapFrom(y => y.Labels.Select(z => z.ID)));

            Mapper.CreateMap<GeneralSection, UserSettingsModel>();
            Mapper.CreateMap<UserSettingsInput, GeneralSection>();

            Mapper.CreateMap<UserQueryInput, UserQuery>()
                  .ConstructUsing(x => UserQuery.Default);
        }
    }
}
