/*
 * Registers AutoMapper maps between GenericContent and the content models, and from the query
 * input to GenericContentQuery. Both read models flatten Page.ID into PageID. The create and edit
 * inputs map onto GenericContent by matching property names.
 */
using AutoMapper;

using Solnoro.Cms.GenericContent;
using Solnoro.Cms.GenericContent.Core;

using System.Web;

using Solnoro.WebApp.Areas.Solnoro.Models.Pages;

namespace Solnoro.WebApp.Areas.Solnoro.Models.GenericContents
{
	public class ContentProfile : Profile
	{
		public ContentProfile()
		{
			CreateMap<GenericContent, ContentModel>()
				.ForMember(x => x.PageID, o => o.MapFrom(x => x.Page.ID));

			CreateMap<ContentCreateInput, GenericContent>();
			CreateMap<ContentEditInput, GenericContent>();
			
			// Mapping starts from GenericContentQuery.Default, so destination members that have no
			// matching input property keep Default's values.
			CreateMap<ContentQueryInput, GenericContentQuery>()
			.ConstructUsing(x => GenericContentQuery.Default);

			CreateMap<GenericContent, ContentListModel>()
				.ForMember(x => x.PageID, o => o.MapFrom(x => x.Page.ID));
		}
	}
}
