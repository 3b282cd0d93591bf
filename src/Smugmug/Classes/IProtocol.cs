/*
 * Turns a message into a response, either untyped or with typed Data, and exposes a BaseUrl.
 */
namespace Smugmug
{
    public interface IProtocol
    {
        IResponse GetResponse(string message);

        IResponse<T> GetResponse<T>(string message) where T : new();

        string BaseUrl { get; }
    }
}
