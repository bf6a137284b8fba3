/*
 * Label listing filters added to TrackableQueryInput; LabelProfile maps them onto a query built
 * from LabelQuery.Default.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using global::Solnoro.WebApp.Areas.Solnoro.Models.Query;

    public class LabelQueryInput : TrackableQueryInput
    {

        public string Name
        {
            get;
            set;
        }

        public string classification
        {
            get;
            set;
        }
    }
}
