/*
 * Defines the blog and post view models, their query inputs, and an AutoMapper profile that fills
 * the models from Blog and BlogPost domain objects and turns the query inputs into BlogQuery and
 * BlogPostQuery objects. The maps exist only once the profile has been constructed and added to
 * the mapper configuration.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Blogs.Core;
using Solnoro.Cms.Modules.Blogs.Domain;
using Solnoro.WebApp.Areas.cms.Models.Classifications;
using Solnoro.WebApp.Areas.cms.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Blogs
{
    public class BlogModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public DateTime CreatedOn { get; set; }
    }

    public class BlogPostListModel
    {
        public Guid ID { get; set; }
        public Guid? BlogID { get; set; }
        public string Title { get; set; }
        public WorkflowStatus Status { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public string Content { get; set; }
    }

    public class BlogPostQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }
        public Guid? BlogID { get; set; }
    }

    public class BlogProfile : Profile
    {
        private readonly BlogService _blogService;

        public BlogProfile(BlogService blogService)
        {
            _blogService = blogService;
            // Maps are registered from the constructor, so they are in place as soon as AutoMapper
            // creates the profile.
            Configure();
        }

        private void Configure()
        {
            CreateMap<Blog, BlogListModel>();
            CreateMap<Blog, BlogModel>();

            // The list model takes the parent blog's ID, while the PostModel map below takes
            // Blog.GuidID, so the two models can carry different identifiers for the same blog.
            CreateMap<BlogPost, BlogPostListModel>()
                .ForMember(x => x.BlogID, x => x.MapFrom(y => y.Blog.ID));

            // Status is reduced to its Value so the edit model holds a plain int. BlogTitle has no
            // explicit rule and is filled by AutoMapper's flattening of Blog.Title.
            CreateMap<BlogPost, PostModel>()
                .ForMember(x => x.BlogID, x => x.MapFrom(y => y.Blog.GuidID))
                .ForMember(x => x.Status, x => x.MapFrom(y => y.Status.Value));

            // The query is built from BlogQuery.Default instead of a new instance, and matching
            // input members are then copied onto it. Query settings that have no counterpart in
            // the input keep the default's values.
            CreateMap<BlogQueryInput, BlogQuery>()
                .ConstructUsing(x => BlogQuery.Default);

            CreateMap<BlogPostQueryInput, BlogPostQuery>()
                .ConstructUsing(x => BlogPostQuery.Default);
        }
    }

    public class BlogQueryInput : WorkflowQueryInput
    {
        public string Title { get; set; }
        public string Summary { get; set; }
    }

    public class PostModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Alias { get; set; }
        public string Content { get; set; }
        public string Summary { get; set; }
        public int Status { get; set; }
        public IList<LabelSimpleListModel> Labels { get { return _labels; } set { _labels = value; } }
        public bool AllowComments { get; set; }
        public bool AllowAnonymousComments { get; set; }
        public Guid BlogID { get; set; }
        public string BlogTitle { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new post model exposes an empty Labels collection rather
        /// than null unless the setter assigns null.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
    }
}
