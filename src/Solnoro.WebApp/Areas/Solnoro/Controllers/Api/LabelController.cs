/*
 * Web API endpoints for classification labels: paged search, listing top-level labels or a
 * parent's children, creating, fetching for editing, and recursive reordering. The class-level
 * Authorize requires an authenticated user, and Create also requires one of the listed roles.
 * Reordering walks the posted tree depth-first and numbers the labels at each level from 1 in the
 * order they were posted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using Solnoro.Cms.Web.Http;
namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    [Authorize]
    public class LabelController : ApiController
    {
        private readonly LabelService _labelService;

        public LabelController(LabelService labelService)
        {
            _labelService = labelService;
        }

        [HttpGet]
        public PageResult<LabelListModel> Query([FromUri] LabelQueryInput input)
        {
            // The input is mapped onto LabelQuery.Default, which is also used as the fallback if
            // the mapping yields null.
            var query = Mapper.Map<LabelQueryInput, LabelQuery>(input, LabelQuery.Default) ?? LabelQuery.Default;
            var entities = _labelService.Search(query);
            // Labels with a null Name are dropped from Items. Count is the search's total, not the
            // size of this list.
            var valid = entities.ToList().Where(x => x.Name != null);
            var labels = Mapper.Map<IList<Label>, IList<LabelListModel>>(valid.ToList());
            var model = new PageResult<LabelListModel>
            {
                Items = labels,
                Count = query.Paging.TotalCount
            };

            return model;
        }

        [HttpGet]
        public PageResult<LabelListModel> Top(string alias, Guid? parentID = null)
        {
            IList<Label> entities;
            // With a parentID, the parent's children are listed in their stored order, or an empty
            // list if the parent is not found. Without one, the top labels for the alias are
            // sorted by ordinal.
            if (parentID != null)
            {
                var p = _labelService.GetById(parentID.Value);
                entities = p != null ? p.Children : new List<Label>();
            }
            
            else
            {
                var query = _labelService.GetTopLabels(alias);
                entities = _labelService.SortByOrdinal(query).ToList();
            }
            var valid = entities.ToList().Where(x => x.Name != null);
            var labels = Mapper.Map<IList<Label>, IList<LabelListModel>>(valid.ToList());
            var model = new PageResult<LabelListModel>()
            {
                Items = labels,
                Count = entities.Count
            };
           
            return model;
        }


        [HttpPost]
        [Filters.ModelValidationFilter]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public LabelModel Create(LabelCreateInput label)
        {
            var entity = new Label();
            Mapper.Map(label, entity);
            _labelService.Save(entity);

            return Mapper.Map<Label, LabelModel>(entity);
        }

        [HttpGet]
        public LabelModel GetEdit(Guid id)
        {
            var entity = _labelService.GetByIdForEditing(id);
            return Mapper.Map<Label, LabelModel>(entity);
        }


        [HttpPost]
        public HttpResponseMessage Reorder(LabelReorderListModel model)
        {
             // Passing null as the parent makes the posted list the top level.
             ReorderLabel(model.Labels, null);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        private void ReorderLabel(IEnumerable<LabelReorderModel> labels, Label parent)
        {
            // Ordinals restart at 1 on every level. For example [A, B[C, D]] gives A=1, B=2, then
            // C=1 and D=2 under B.
            var i = 1;
            foreach (var reorder in labels)
            {
                // Each ID must parse as a Guid, otherwise new Guid throws.
                var l = _labelService.GetById(new Guid(reorder.ID));
                // Each label is first saved with its parent cleared and its new ordinal. On nested
                // levels the parent link is then set on the label and the parent is saved.
                l.Parent = null;
                l.Ordinal = i++;               
                _labelService.Save(l);

                if (parent != null)
                {
                    l.Parent = parent;
                    _labelService.Save(parent);
                }
                // Children must be non-null on every posted node, because Count is read without a
                // null check.
                if (reorder.Children.Count > 0)
                {
                    ReorderLabel(reorder.Children, l);
                }
            }
        }
    }
}
