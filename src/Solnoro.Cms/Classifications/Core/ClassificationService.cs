/*
 * Loads and saves classifications through one repository and fills each loaded classification's
 * Labels from a second repository of labels. Every read path (by ID, by alias, search) passes its
 * result through WithLabels, so callers get labels sorted by Ordinal; Save hands the
 * classification to its own repository alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Classifications.Core
{
    public class ClassificationService
    {
        private readonly Repository<Classification> _classifications;
        private readonly Repository<Label> _labels;

        public ClassificationService(Repository<Classification> classifications, Repository<Label> labels)
        {
            _classifications = classifications;
            _labels = labels;
        }

        public Classification GetById(Guid id)
        {
            return WithLabels(_classifications.GetById(id));
        }

        public Classification GetByIdForEditing(Guid id)
        {
            return GetById(id);
        }

        public Classification GetByAlias(string alias)
        {
            return WithLabels(_classifications.All.FirstOrDefault(x => x.Alias == alias));
        }

        public IEnumerable<Classification> Search(ClassificationQuery query)
        {
            // A null or empty query.ClassificationType matches every type; otherwise the type's
            // display name must equal it, e.g. "Hierarchical".
            var classifications = _classifications.All.Where(x => x.Name.Like(query.Name) && x.Alias.Like(query.Alias)
                && (string.IsNullOrEmpty(query.ClassificationType) || x.ClassificationType.DisplayName == query.ClassificationType));
            // Labels are loaded after paging, with one label query per classification, run as the
            // result is enumerated.
            return classifications.Page(query).Select(WithLabels);
        }

        public void Save(Classification classification)
        {
            _classifications.Save(classification);
        }

        private Classification WithLabels(Classification classification)
        {
            // A null classification from an unknown ID or alias passes through unchanged; labels
            // with no classification are skipped before their ID is read.
            if (classification != null)
                classification.Labels = _labels.All.Where(x => x.Classification != null && x.Classification.ID == classification.ID).OrderBy(x => x.Ordinal).ToList();
            return classification;
        }
    }
}
