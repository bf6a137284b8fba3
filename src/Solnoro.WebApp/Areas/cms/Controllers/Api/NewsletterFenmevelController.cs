/*
 * Adds newsletter subscriptions and forwards contact messages by mail. Create looks the email up
 * through the injected NewsletterService and saves a new Newsletter, marked Aktivan, only when no
 * entry with that email exists. A repeated email gets a 200 response whose body carries Success =
 * false and an error list instead of the saved item. SendMessage uses no stored state: it builds
 * one notification from the posted form and sends it through NewsMailer.
 */
using AutoMapper;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Mailers.News;
using Solnoro.WebApp.Areas.cms.Models.Newsletters;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Solnoro.Cms.Modules.Newsletters.Core;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Newsletters.Domain;
using System.Collections.Generic;
using System.Linq;
using Solnoro.WebApp.Areas.cms.Models;

namespace Solnoro.WebApp.Areas.cms.Controllers.Api
{
    public class NewsletterFenmevelController : ApiController
    {
        private readonly NewsletterService _newsletterService;

        public NewsletterFenmevelController(NewsletterService newsletterService)
        {
            _newsletterService = newsletterService;
        }

        [ModelValidationFilter]
        [HttpPost]
        public HttpResponseMessage Create(NewsletterCreateModel newsletter)
        {
            // The error payload is keyed by the model field name, so a client can attach the
            // message key to the email input when the address is already subscribed.
            Dictionary<string, string[]> errors = new Dictionary<string, string[]>();
            errors.Add("model.Email", new[] { "users.EmailExist" });

            var email = newsletter.Email.ToString();

            var item = new NewsletterQueryInput();
            item.Email = email;
            var query = Mapper.Map<NewsletterQueryInput, NewsletterQuery>(item, NewsletterQuery.Default) ?? NewsletterQuery.Default;

            var result = _newsletterService.GetNewsletterByEmail(email);

            // Materialized so the count below is the number of stored entries for this email; zero
            // means the address is new.
            List<Newsletter> itemnew = result.ToList();

            if (itemnew.Count == 0)
            {
                var newsletterEntity = Mapper.Map<NewsletterCreateModel, Newsletter>(newsletter);
                newsletterEntity.Status = WorkflowStatus.Aktivan;
                _newsletterService.Save(newsletterEntity);

                Mapper.Map<NewsletterCreateModel, Newsletter>(newsletter, newsletterEntity);
                _newsletterService.Save(newsletterEntity);
                 return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Newsletter, NewsletterListModel>(newsletterEntity));
            }
            else
            return Request.CreateResponse(HttpStatusCode.OK, new { Success = false, Errors = errors });

        }

        [HttpPost]
        public HttpResponseMessage SendMessage(NewsletterMessageModel formp)
        {
            var mailer = new NewsMailer();
            // The posted email goes into From, and the body joins Content, Ime and Email on
            // separate lines, so the recipient sees the sender's details in plain text.
            var email = new CreateNewMessageNotification
            {
                Email = "master@site.example",
                From = formp.Email.ToString(),
                Subject = formp.Title,
                ViewName = formp.Ime,
                Body = formp.Content + System.Environment.NewLine + formp.Ime + System.Environment.NewLine + formp.Email
            };

            mailer.CreateNotification(email)
                .Send();

            return Request.CreateResponse(HttpStatusCode.OK);
        }

    }
}
