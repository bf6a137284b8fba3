/*
 * View models and the AutoMapper profile for generic content. ContentProfile maps GenericContent
 * entities to both ContentModel and ContentListModel, flattening the related Page's ID into
 * PageID. It also turns a ContentQueryInput into a GenericContentQuery.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.GenericContents
{
    public class ContentModel
    {
        public Guid ID { get; set; }
        public String Title { get; set; }
        public String Content { get; set; }
        /// <summary>
        /// Nullable here, while the list model's PageID is a plain Guid.
        /// </summary>
        public Guid? PageID { get; set; }
    }
    public class ContentProfile : AutoMapper.Profile
    {
        public ContentProfile()
        {
            CreateMap<global::Solnoro.Cms.GenericContent.GenericContent, ContentModel>()
                .ForMember(x => x.PageID, x => x.MapFrom(x1 => x1.Page.ID));

            // The query object starts as GenericContentQuery.Default, and AutoMapper then copies
            // the matching input members onto it, so settings the input lacks keep their defaults.
            CreateMap<ContentQueryInput, global::Solnoro.Cms.GenericContent.Core.GenericContentQuery>()
                    .ConstructUsing(x => global::Solnoro.Cms.GenericContent.Core.GenericContentQuery.Default);

            CreateMap<global::Solnoro.Cms.GenericContent.GenericContent, ContentListModel>()
                .ForMember(x => x.PageID, x => x.MapFrom(x1 => x1.Page.ID));

        }
    }
}
