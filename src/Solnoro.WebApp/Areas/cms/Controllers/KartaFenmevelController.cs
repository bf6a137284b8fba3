/*
 * Gives read-only HTTP access to Karta records: a single lookup by id and a paged search, each
 * mapped to its web model with AutoMapper.
 */
#region

using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Solnoro.Cms.Modules.Karte.Core;
using Solnoro.WebApp.Areas.cms.Models.Karte;
using System;
using Solnoro.Cms.Modules.Karte;
using System.Net.Http;
using System.Web.Http;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.Cms.Web.Http;

#endregion

namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class KartaFenmevelController : ApiController
    {
        #region Constructor

        private readonly KartaService _kartaService;

        public KartaFenmevelController(KartaService KartaService)
        {
            _kartaService = KartaService;
        }

        #endregion

        #region Get Methods

        [HttpGet]
        public KartaModel Get(Guid id)
        {
            var model = _kartaService.GetById(id);
            return Mapper.Map<Karta, KartaModel>(model);
        }

        [HttpGet]
        public PageResult<KartaListModel> Query([FromUri]KartaQueryInput input)
        {
            // Input is mapped onto KartaQuery.Default as the destination, and if that mapping
            // yields null the default query is used instead, so Search always gets a query.
            var query = Mapper.Map<KartaQueryInput, KartaQuery>(input, KartaQuery.Default) ?? KartaQuery.Default;
            var karte = _kartaService.Search(query);

            var model = Mapper.Map<IList<Karta>, IList<KartaListModel>>(karte.ToList());
            // Count comes from the query's paging after Search has run, not from the number of
            // items mapped.
            return new PageResult<KartaListModel>
            {
                Items = model,
                Count = query.Paging.TotalCount
            };
        }

        #endregion
    }
}
