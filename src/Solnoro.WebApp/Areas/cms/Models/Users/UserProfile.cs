/*
 * Registers the AutoMapper maps for users: from the domain User to the list and detail models, and
 * between GeneralSection and the settings models.
 */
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
        public UserProfile()
        {
            CreateMap<User, UserListModel>();

            // Members not named here map by matching names; only Roles and Labels need reshaping.
            CreateMap<User, UserModel>()
                .ForMember(x => x.Roles, x => x.MapFrom(y => y.Roles.Split(',')))
                .ForMember(x => x.Labels, x => x.MapFrom(y => y.Labels.Select(z => z.ID)));

            CreateMap<GeneralSection, UserSettingsModel>();
            CreateMap<UserSettingsInput, GeneralSection>();

            // Each query starts from UserQuery.Default, so members the input does not match keep
            // their default values.
            CreateMap<UserQueryInput, UserQuery>()
                  .ConstructUsing(x => UserQuery.Default);
        }
    }
}
