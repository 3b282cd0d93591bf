/*
 * A strategy that logs in through a SmugmugClient and returns the resulting Login.
 */
namespace Smugmug
{
    public interface ILoginMethod
    {
        Login Login(SmugmugClient client);
    }
}
