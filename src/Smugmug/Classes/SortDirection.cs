/*
 * Sort order, with Ascending as 0 and Descending as 1.
 */
namespace Smugmug
{
    public enum SortDirection
    {
        Ascending = 0,
        Descending = 1
    }
}
