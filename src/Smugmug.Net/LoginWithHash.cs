/*
 * Holds an API key, user ID and hash fixed at construction, and logs in by passing them to the
 * client's hash-based login.
 */
namespace Smugmug
{
	public class LoginWithHash : ILoginMethod
	{
		public LoginWithHash(string apiKey, int userId, string hash)
		{
			this.ApiKey = apiKey;
			this.UserId = userId;
			this.Hash = hash;
		}

		public string ApiKey { get; private set; }
		public int UserId { get; private set; }
		public string Hash { get; private set; }

		public Login Login(SmugmugClient client)
		{
			return client.LoginWithHash(UserId, Hash, this.ApiKey, null, null, null);
		}
	}
}
