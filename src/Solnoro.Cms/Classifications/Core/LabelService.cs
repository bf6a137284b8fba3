/*
 * Reads and saves labels through one repository, filling each returned label's Children with the
 * labels whose Parent is that label, sorted by Ordinal. Only one level is filled: the children's
 * own Children are not set here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Classifications.Core
{
    public class LabelService
    {
        private readonly Repository<Label> _labels;

        public LabelService(Repository<Label> labels)
        {
            _labels = labels;
        }

        public Label GetById(Guid? id)
        {
            return WithChildren(_labels.GetById(id));
        }

        public Label GetByIdForEditing(Guid id)
        {
            return GetById(id);
        }

        public IEnumerable<Label> Search(LabelQuery query)
        {
            // An empty classification alias matches every label; otherwise the label needs a
            // classification whose Alias equals it.
            var labels = _labels.All.Where(x => x.Name.Like(query.Name)
                && (string.IsNullOrEmpty(query.classification) || (x.Classification != null && x.Classification.Alias == query.classification)));
            // Children are looked up per label, lazily, as the paged result is enumerated.
            return labels.Page(query).Select(WithChildren);
        }

        /// <summary>
        /// Gets the labels without a parent of the classification with that alias.
        /// </summary>
        public IEnumerable<Label> GetTopLabels(string alias)
        {
            // ToList runs the query and every child lookup at once, before returning.
            return _labels.All.Where(x => x.Parent == null && x.Classification != null && x.Classification.Alias == alias).Select(WithChildren).ToList();
        }

        public IEnumerable<Label> SortByOrdinal(IEnumerable<Label> labels)
        {
            return labels.OrderBy(x => x.Ordinal);
        }

        public void Save(Label label)
        {
            _labels.Save(label);
        }

        private Label WithChildren(Label label)
        {
            if (label != null)
                label.Children = SortByOrdinal(_labels.All.Where(x => x.Parent != null && x.Parent.ID == label.ID)).ToList();
            return label;
        }
    }
}
