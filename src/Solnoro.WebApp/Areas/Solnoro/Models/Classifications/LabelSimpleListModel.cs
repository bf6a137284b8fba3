/*
 * A flat label entry, an ID paired with a Classification string, listed under documents and
 * events.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications {
    using System;

    public class LabelSimpleListModel {
        public Guid ID { get; set; }
        public string Classification { get; set; }
    }
}
