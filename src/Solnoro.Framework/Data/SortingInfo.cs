/*
 * Names a property of the result type; Page finds it by reflection and ignores an unknown name.
 */
namespace Solnoro.Framework.Data
{
    public class SortingInfo
    {
        public SortingInfo(string sortBy, SortOrder sortOrder)
        {
            SortBy = sortBy;
            SortOrder = sortOrder;
        }

        public string SortBy { get; private set; }

        public SortOrder SortOrder { get; private set; }
    }
}
