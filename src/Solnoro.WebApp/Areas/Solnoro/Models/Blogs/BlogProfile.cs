/*
 * AutoMapper profile that maps blog and post entities to the web models and back, and turns query
 * inputs into query objects. The constructor stores the BlogService and registers every map at
 * once, so the maps exist as soon as the profile is built. Maps into BlogPost skip Labels and
 * Status, which the caller must set. After a BlogEditModel is copied onto a Blog, EditStatuses
 * works out the blog's status again.
 */
using System;

using AutoMapper;

using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Blogs.Core;
using Solnoro.Cms.Modules.Blogs.Domain;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Blogs
{
    public class BlogProfile : Profile
    {
        private readonly BlogService _blogService;

        public BlogProfile(BlogService blogService)
        {
            _blogService = blogService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<Blog, BlogListModel>();

            CreateMap<Blog, BlogModel>();

            CreateMap<BlogCreateModel, Blog>();

            // BlogID comes from the related Blog's ID, so the post's Blog must be loaded before
            // mapping.
            CreateMap<BlogPost, BlogPostListModel>()
                .ForMember(x => x.BlogID, o => o.MapFrom(x => x.Blog.ID));

            CreateMap<PostCreateModel, BlogPost>()
                .ForMember(x => x.Labels, o => o.Ignore())
                .ForMember(x => x.Status, o => o.Ignore());

            CreateMap<BlogEditModel, Blog>()
                .AfterMap((model, blog) => EditStatuses(model, blog));

            // Status becomes the number in Status.Value, and BlogID uses the blog's GuidID rather
            // than its ID.
            CreateMap<BlogPost, PostModel>()
                .ForMember(x => x.Status, o => o.MapFrom(x => x.Status.Value))
                .ForMember(x => x.BlogID, o => o.MapFrom(x => x.Blog.GuidID));

            CreateMap<PostEidtModel, BlogPost>()
                .ForMember(x => x.Labels, o => o.Ignore())
                .ForMember(x => x.Status, o => o.Ignore());

            CreateMap<BlogPost, PostEidtModel>()
                .ForMember(x => x.Status, o => o.Ignore());

            // Both query maps start from the type's Default instance, so any property the input
            // does not map keeps its default value.
            CreateMap<BlogQueryInput, BlogQuery>().ConstructUsing(x => BlogQuery.Default);
            CreateMap<BlogPostQueryInput, BlogPostQuery>().ConstructUsing(x => BlogPostQuery.Default);
        }

        /// <summary>
        /// Runs after the edit model has been copied, so it reads the blog's new ExpiresOn and its
        /// current Posts. For example, an ExpiresOn of tomorrow with zero posts fails the first
        /// test, passes the second, and ends as Draft.
        /// </summary>
        protected void EditStatuses(BlogEditModel model, Blog blog)
        {
            // Blog has posts and has not expired => live.
            if (blog.ExpiresOn > DateTime.Today && blog.Posts.Count > 0)
            {
                blog.Status = WorkflowStatus.Live;
            }
            // Blog has expired or has no expiry date => archived
            else if (!(blog.ExpiresOn > DateTime.Today))
            {
                blog.Status = WorkflowStatus.Archived;
            }
            // Blog has not expired yet but has no posts => draft
            else if (blog.ExpiresOn > DateTime.Today)
            {
                blog.Status = WorkflowStatus.Draft;
            }
        }
    }
}
