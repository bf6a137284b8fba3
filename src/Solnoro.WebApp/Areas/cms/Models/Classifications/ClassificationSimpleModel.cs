/*
 * Lightweight classification summary nested in label models, giving its alias, ID, name, system
 * flag and how many labels it has.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Classifications
{
    using System;

    public sealed class ClassificationSimpleModel
    {
        public string Alias { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public bool IsSystem { get; set; }
        public int LabelsCount { get; set; }
    }
}
