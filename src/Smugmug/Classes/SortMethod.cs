/*
 * Sort keys numbered 0 to 5, from Position to DateTimeOriginal.
 */
namespace Smugmug
{
    public enum SortMethod
    {
        Position = 0,
        Caption = 1,
        FileName = 2,
        Date = 3,
        DateTime = 4,
        DateTimeOriginal = 5,
    }
}
