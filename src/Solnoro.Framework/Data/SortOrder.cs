/*
 * Direction of a SortingInfo; Page sorts descending only for Descending.
 */
namespace Solnoro.Framework.Data
{
    public enum SortOrder
    {
        Ascending,
        Descending
    }
}
