/*
 * Web API endpoints for Karta entities: create, edit, fetch by ID, paged query and delete. The
 * class-level Authorize requires an authenticated user for every action, and the write actions
 * also require one of the listed roles. Create and Edit take label IDs as strings, parse each one
 * as a Guid, look it up through the label service, and attach the result to the entity. Edit
 * catches AliasException and returns a field-keyed error payload with status 200 instead of the
 * mapped entity.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Modules.Karte;
using Solnoro.Cms.Modules.Karte.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Karte;
using Solnoro.Cms.Core.Exceptions;
using Solnoro.Cms.Web.Http;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    [Authorize]
    public class KartaController : ApiController
    {
        private readonly KartaService _kartaService;
   
        private readonly LabelService _labelService;

        public KartaController(KartaService KartaService, LabelService labelService)
        {
            _kartaService = KartaService;
       
            _labelService = labelService;
        }

        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        [Filters.ModelValidationFilter]
        [HttpPost]
        public HttpResponseMessage Create(KartaCreateModel karta)
        {
            var entity = Mapper.Map<KartaCreateModel, Karta>(karta);
            // Labels are optional on create. Each string must be a valid Guid, because new Guid
            // throws FormatException on malformed text.
            if (karta.Labels != null)
                foreach (var label in karta.Labels)
                {
                    var l = _labelService.GetById(new Guid(label));
                    entity.Labels.Add(l);
                }

            _kartaService.Save(entity);
            var model = Mapper.Map<Karta, KartaModel>(entity);
            return Request.CreateResponse(HttpStatusCode.OK, model);
        }

        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        [HttpPost]
        [Filters.ModelValidationFilter]
        public HttpResponseMessage Edit(KartaEditModel karta)
        {
            var entity = _kartaService.GetById(karta.Id);

            // Labels are replaced only when the stored entity has a label collection. A null input
            // list clears all labels.
            if (entity.Labels != null)
            {
                entity.Labels.Clear();
                foreach (var label in karta.Labels ?? new string[0])
                {
                    var l = _labelService.GetById(new Guid(label));
                    entity.Labels.Add(l);
                }
            }
			// Mapping and saving share one try block, so an AliasException from either step
			// produces the error response.
			try
            {
                Mapper.Map(karta, entity);
                _kartaService.Save(entity);
            }
            catch (AliasException)
            {              
                // The error is keyed by the field path "karta.Alias" and carries a message key. It
                // is sent with status 200, so clients must detect it from the ErrorResponse shape.
                var errorModel = new System.Collections.Generic.Dictionary<string, string[]> { { "karta.Alias", new[] { "utility.InvalidAlias" } } };
                var model = new ErrorResponse<System.Collections.Generic.Dictionary<string, string[]>>(errorModel);
                return Request.CreateResponse(HttpStatusCode.OK, model);
            }
            var result = Mapper.Map<Karta, KartaModel>(entity);
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpGet]
        public KartaModel Get(Guid id)
        {
            var entity = _kartaService.GetById(id);
            return Mapper.Map<Karta, KartaModel>(entity);
        }

        [HttpGet]
        public PageResult<KartaListModel> Query([FromUri] KartaQueryInput input)
        {
            // The input is mapped onto KartaQuery.Default, and Default itself is used if the
            // mapping yields null.
            var query = Mapper.Map<KartaQueryInput, KartaQuery>(input, KartaQuery.Default) ?? KartaQuery.Default;
            var entities = _kartaService.Search(query);
            // Entries with a null Title are dropped. Count still comes from the query's paging
            // after the search, not from this filtered list.
            var valid = entities.ToList().Where(x => x.Title != null);
            var labels = Mapper.Map<System.Collections.Generic.IList<Karta>, System.Collections.Generic.IList<KartaListModel>>(valid.ToList());
            var model = new PageResult<KartaListModel>
            {
                Items = labels,
                Count = query.Paging.TotalCount
            };

            return model;
        }

       
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Delete(Guid id)
        {
            var entity = _kartaService.GetById(id);
            _kartaService.Delete(entity);

            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}
