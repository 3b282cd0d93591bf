/*
 * The untyped response exposes the body, the error and the method. The generic one adds Data of a
 * type that has a parameterless constructor.
 */
namespace Smugmug
{
    public interface IResponse<T> : IResponse where T : new()
    {
        T Data { get; set; }
    }

    public interface IResponse
    {
        string Body { get; }

        ResponseError Error { get; }

        string Method { get; }
    }
}
