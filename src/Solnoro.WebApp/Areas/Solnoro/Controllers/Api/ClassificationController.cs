using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;


namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    [Authorize]
    public class ClassificationController : ApiController
    {
        readonly ClassificationService _classificationService;

        public ClassificationController(ClassificationService classificationService)
        {
            _classificationService = classificationService;
        }
        [HttpGet]
        public PageResult<ClassificationListModel> Query(
            [FromUri] ClassificationQueryInput input)
        {
            // Input values are mapped onto ClassificationQuery.Default; if mapping yields null,
            // the default query is used as is.
            var query = AutoMapper.Mapper.Map<
                ClassificationQueryInput, ClassificationQuery>(
                    input, ClassificationQuery.Default) ?? ClassificationQuery.Default;

            var items = _classificationService.Search(query);

            // Materialises the search results, then drops classifications without a name.
            items = items.ToList().Where(x => x.Name != null);

            var itemModels = AutoMapper.Mapper.Map<
                IList<Classification>, IList<ClassificationListModel>>(items.ToList());

            // Count comes from query.Paging after Search has run, not from itemModels, so unnamed
            // items dropped above are still counted.
            var result = new PageResult<ClassificationListModel>
            {
                Items = itemModels,
                Count = query.Paging.TotalCount
            };
            return result;
        }

        [HttpGet]
        public HttpResponseMessage GetByAlias(string alias)
        {
            var classification = _classificationService.GetByAlias(alias);

            var classificationModel = new ClassificationModel();
            // Type is set from the classification type's Value before the other fields are mapped
            // into the same model.
            classificationModel.Type = classification.ClassificationType.Value;


            AutoMapper.Mapper.Map<Classification, ClassificationModel>(classification, classificationModel);

            return Request.CreateResponse(HttpStatusCode.OK, classificationModel);
        }
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        [HttpPost]
        [ModelValidationFilter]
        public ClassificationModel Create(
            ClassificationCreateInput classification)
        {
            // The type is resolved from its value first, so the mapped fields land on an entity
            // that already has it.
            var classificationToAdd = new Classification
            {
                ClassificationType = ClassificationType.FromValue<ClassificationType>(classification.ClassificationType)
            };
            AutoMapper.Mapper.Map<ClassificationCreateInput, Classification>(classification, classificationToAdd);
            _classificationService.Save(classificationToAdd);

            // Mapped after Save, so values set while saving appear in the response.
            return AutoMapper.Mapper.Map<Classification, ClassificationModel>(classificationToAdd);

        }
        [HttpGet]
        public ClassificationModel GetEdit(Guid id)
        {
            var content = _classificationService.GetByIdForEditing(id);
            return AutoMapper.Mapper.Map<Classification, ClassificationModel>(content);
        }
        [HttpPost]
        [ModelValidationFilter]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public ClassificationModel Edit(
            ClassificationEditInput classification)
        {
            var classificationToEdit = _classificationService.GetById(classification.Id);
            // Only mapped fields change; the rest of the loaded entity keeps its stored values.
            AutoMapper.Mapper.Map<ClassificationEditInput, Classification>(classification, classificationToEdit);
            _classificationService.Save(classificationToEdit);
            return AutoMapper.Mapper.Map<Classification, ClassificationModel>(classificationToEdit);
        }
    }
}
