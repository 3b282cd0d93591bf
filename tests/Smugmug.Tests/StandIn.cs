namespace Smugmug.Tests
{
    /// <summary>
    /// Clients and logins for the stand-in SmugMug server that stubs/run.sh starts. Its host, the
    /// API key and the first user's id and hash come from App.config.
    /// </summary>
    public static class StandIn
    {
        public const string Email = "alice@example.com";
        public const string Password = "alice-secret";

        public static SmugmugClient Client(ILogger logger)
        {
            return new SmugmugClient(new WebClient(), new RestProtocol(), logger);
        }

        public static SmugmugClient Client()
        {
            return Client(new TestLogger());
        }

        public static ILoginMethod FirstUser()
        {
            return new LoginWithHash(Config.ApiKey, Config.UserId.Value, Config.PasswordHash);
        }

        public static SmugmugSession Session(SmugmugClient client)
        {
            return new SmugmugSession(client, FirstUser());
        }

        public static string SessionId(SmugmugClient client)
        {
            return FirstUser().Login(client).Session.Id;
        }
    }
}
