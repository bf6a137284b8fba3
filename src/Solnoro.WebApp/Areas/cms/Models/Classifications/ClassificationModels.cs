/*
 * Holds the view models for classifications and their labels, plus an AutoMapper profile that
 * fills them from Classification entities and turns the query input into a ClassificationQuery.
 * Both full models receive only top-level labels, and each label list starts empty so it is never
 * null on a new model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.WebApp.Areas.cms.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Classifications
{
    public sealed class ClassificationListModel
    {
        public string Alias { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public bool IsSystem { get; set; }
        public int LabelsCount { get; set; }
        public ClassificationType ClassificationType { get; set; }
        public IList<LabelListModel> Labels { get { return _list; } set { _list = value; } }
        private IList<LabelListModel> _list = new List<LabelListModel>();
    }

    public class ClassificationModel
    {
        public int Type { get; set; }
        public string Alias { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public bool IsSystem { get; set; }
        public ClassificationType ClassificationType { get; set; }
        public IList<LabelListModel> Labels { get { return _list; } set { _list = value; } }
        private IList<LabelListModel> _list = new List<LabelListModel>();
    }

    public class ClassificationProfile : Profile
    {
        public ClassificationProfile()
        {
            // Only labels whose Parent is null are copied. For example, a classification with root
            // label A and label B under A yields a Labels list holding only A.
            CreateMap<Classification, ClassificationListModel>()
                .ForMember(x => x.Labels, x => x.MapFrom(o => o.Labels.Where(y => y.Parent == null)));

            CreateMap<Classification, ClassificationSimpleModel>();

            CreateMap<Classification, ClassificationModel>()
                .ForMember(x => x.Labels, x => x.MapFrom(o => o.Labels.Where(y => y.Parent == null)))
                .ForMember(x => x.Type, o => o.Ignore());

            // The query starts as ClassificationQuery.Default, and matching input members are
            // written onto it afterwards. Any setting the input lacks keeps the default's value.
            CreateMap<ClassificationQueryInput, ClassificationQuery>()
                .ConstructUsing(x => ClassificationQuery.Default);
        }
    }

    public class ClassificationQueryInput : TrackableQueryInput
    {
        public string Name { get; set; }
        public string ClassificationType { get; set; }
    }
}
