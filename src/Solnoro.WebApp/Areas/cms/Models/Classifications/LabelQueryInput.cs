/*
 * Label search filters by name and classification, added to the members inherited from
 * TrackableQueryInput.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Classifications
{
    using Query;

    public class LabelQueryInput : TrackableQueryInput
    {
        public string Name { get; set; }
        
        public string classification { get; set; }
    }
}
