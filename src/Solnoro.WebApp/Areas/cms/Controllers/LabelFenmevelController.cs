/*
 * Serves label lists for the CMS. One action runs a paged search; the other returns the top-level
 * labels or a parent's children. Both drop labels with no name before mapping them to list models.
 */
#region

using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Solnoro.Cms.Classifications.Core;
using Solnoro.WebApp.Areas.cms.Models.Classifications;
using System;
using Solnoro.Cms.Classifications;
using System.Net.Http;
using System.Web.Http;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.Cms.Web.Http;

#endregion

namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class LabelFenmevelController : ApiController
    {
        #region Constructor

        private readonly LabelService _labelService;

        public LabelFenmevelController(LabelService labelService)
        {
            _labelService = labelService;
        }

        #endregion

        #region Get Methods

      
        [HttpGet]
        [Compress]
        public PageResult<LabelListModel> Query([FromUri]LabelQueryInput input)
        {
            var query = Mapper.Map<LabelQueryInput, LabelQuery>(input, LabelQuery.Default) ?? LabelQuery.Default;
            var labels = _labelService.Search(query);

            // Null-named labels are removed after Search, so Items can be shorter than Count,
            // which still comes from the query's paging.
            labels = labels.ToList().Where(x => x.Name != null);

            var model = Mapper.Map<IList<Label>, IList<LabelListModel>>(labels.ToList());
            return new PageResult<LabelListModel>
            {
                Items = model,
                Count = query.Paging.TotalCount
            };
        }

        [Compress]
        [HttpGet]
        public PageResult<LabelListModel> Top(string alias, Guid? parentID = null)
        {
            IList<Label> labels;
            if (parentID.HasValue)
            {//parentID is specifed
                var parentLabel = _labelService.GetById(parentID.Value);
                // An unknown parentID yields an empty list rather than an error, and children keep
                // the order Children holds instead of being sorted by ordinal.
                labels = (parentLabel != null) ? parentLabel.Children : new List<Label>();
            }
            else
            {
                var topLabels = _labelService.GetTopLabels(alias);
                labels = _labelService.SortByOrdinal(topLabels).ToList();
            }

            var namedLabels = labels.ToList().Where(x => x.Name != null);

            var model = Mapper.Map<IList<Label>, IList<LabelListModel>>(namedLabels.ToList());
            // Unlike Query, Count here is the number of named labels returned, so it matches the
            // number of Items.
            return new PageResult<LabelListModel>
            {
                Items = model,
                Count = namedLabels.Count()
            };
        }
        #endregion
    }
}
