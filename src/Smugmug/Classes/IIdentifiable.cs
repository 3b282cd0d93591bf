/*
 * Marks a type that has a readable and writable identifier of type T.
 */
namespace Smugmug
{
    public interface IIdentifiable<T>
    {
        T Id { get; set; }
    }
}
