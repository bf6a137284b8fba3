/*
 * Serves newsletter listing, reading, creation, editing, deletion and status changes over Web API.
 * Each action loads or builds a Newsletter, saves or deletes it through NewsletterService, and
 * answers with an AutoMapper projection. Any signed-in user may query or read a newsletter.
 * Creating, updating, deleting and toggling status also need the Administrator, Administrators or
 * Radnik role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Newsletters.Core;
using Solnoro.Cms.Modules.Newsletters.Domain;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models.Newsletters;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    [Authorize]
    public class NewsletterController : ApiController
    {
        private readonly NewsletterService _newsletterService;

        public NewsletterController(NewsletterService newsletterService)
        {
            _newsletterService = newsletterService;
        }
        [HttpGet]
        public PageResult<NewsletterListModel> Query([FromUri] NewsletterQueryInput input)
        {
            // Input values are mapped onto NewsletterQuery.Default, and Default is used again if
            // the mapping yields null.
            NewsletterQuery query = Mapper.Map<NewsletterQueryInput, NewsletterQuery>(input, NewsletterQuery.Default) ?? NewsletterQuery.Default;
            var newsletters = _newsletterService.Search(query);
            // Entries whose Ime is null are dropped after the search. Items can therefore hold
            // fewer entries than Count, which comes from the query's paging as recorded by Search.
            var filtered = newsletters.ToList().Where(x => x.Ime != null);
            var results = Mapper.Map<IList<Newsletter>, IList<NewsletterListModel>>(filtered.ToList());
            return new PageResult<NewsletterListModel>
            {
                Items = results,
                Count = query.Paging.TotalCount
            };
        }
        [ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Create(NewsletterCreateModel newsletter)
        {
            // A new newsletter always starts as Aktivan, whatever the input holds. After the first
            // save, the input model is mapped onto the saved entity again and saved a second time.
            // The response reflects the entity after both saves.
            var news = Mapper.Map<NewsletterCreateModel,Newsletter>(newsletter);
            news.Status = WorkflowStatus.Aktivan;
            _newsletterService.Save(news);
            Mapper.Map(newsletter, news);
            _newsletterService.Save(news);
           
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Newsletter, NewsletterListModel>(news));

        }    
        [HttpGet]
        public HttpResponseMessage Edit(Guid id)
        {
            var newsletter = _newsletterService.GetById(id);
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Newsletter, NewsletterModel>(newsletter));

        }
        
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        [ModelValidationFilter]
        [HttpPost]
        public HttpResponseMessage Update(NewsletterEditModel newsletter)
        {
            // Values from the edit model are copied onto the stored entity in place, so members
            // the mapping does not touch keep their stored values.
            var news = _newsletterService.GetById(newsletter.ID);
            Mapper.Map(newsletter, news);
            _newsletterService.Save(news);
            // The response is mapped back into the edit-model shape, so the client receives the
            // values as saved.
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Newsletter, NewsletterEditModel>(news));
        }
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Delete(Guid id)
        {
            var news = _newsletterService.GetById(id);
            _newsletterService.Delete(news);
            return Request.CreateResponse(HttpStatusCode.OK);

        }
        /// <summary>
        /// Only Aktivan switches to NeAktivan, and every other status, Draft included, switches to
        /// Aktivan. In the library toggle, by contrast, Draft also becomes NeAktivan.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Status(Guid id)
        {
            var newsletter = _newsletterService.GetById(id);

            if (newsletter.Status == WorkflowStatus.Aktivan)
            {
                newsletter.Status = WorkflowStatus.NeAktivan;
                _newsletterService.Save(newsletter);
                return Request.CreateResponse(HttpStatusCode.OK, new { Status = newsletter.Status});
            }
            else
            {
                newsletter.Status = WorkflowStatus.Aktivan;
                _newsletterService.Save(newsletter);
                return Request.CreateResponse(HttpStatusCode.OK, new { Status = newsletter.Status });
            }
        }
    }
}
