/*
 * A login strategy that stores an API key, an email address and a password and passes them to the
 * client's password login, with the last three arguments null.
 */
namespace Smugmug
{
    public class LoginWithPassword : ILoginMethod
    {
        /// <summary>
        /// The constructor does not check its arguments, so null or empty values reach the client
        /// unchanged at login.
        /// </summary>
        public LoginWithPassword(string apiKey, string emailAddress, string password)
        {
            ApiKey = apiKey;
            EmailAddress = emailAddress;
            Password = password;
        }

        public string ApiKey { get; private set; }

        public string EmailAddress { get; private set; }

        public string Password { get; private set; }

        public Login Login(SmugmugClient client)
        {
            return client.LoginWithPassword(
                ApiKey,
                EmailAddress,
                Password,
                null,
                null,
                null);
        }
    }
}
