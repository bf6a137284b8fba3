/*
 * Holds filters for listing classifications on top of TrackableQueryInput; ClassificationProfile
 * maps it onto a query built from ClassificationQuery.Default.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using global::Solnoro.WebApp.Areas.Solnoro.Models.Query;

    public class ClassificationQueryInput : TrackableQueryInput
    {

        public string Name
        {
            get;
            set;
        }

        public string Alias
        {
            get;
            set;
        }

        public string ClassificationType
        {
            get;
            set;
        }
    }
}
