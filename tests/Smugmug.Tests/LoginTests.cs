/*
 * Opens sessions with each login method, checks what each login returns, and checks that a
 * password login writes no secret to the log. The logout test records request URLs so it can take
 * the session id from the logout call. It then shows the server refusing that id, while the same
 * SmugmugSession object can still log in again.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Smugmug.Tests
{
    public class LoginTests
    {
        [Fact]
        public void EachLoginMethodOpensASession()
        {
            var client = StandIn.Client();

            using (var session = new SmugmugSession(client, new LoginAnonymously(Config.ApiKey)))
            {
                // An anonymous session has no user of its own, so the albums are requested by the
                // nickname alice.
                Assert.Contains(session.GetAlbums("alice"), a => a.Title == "Lisbon");
            }
            using (var session = new SmugmugSession(client, new LoginWithPassword(Config.ApiKey, StandIn.Email, StandIn.Password)))
            {
                Assert.Contains(session.GetAlbums(), a => a.Title == "Lisbon");
            }

            // The client's LoginWithHash takes the user id first and the API key last, the reverse
            // of the LoginWithHash login method used in StandIn.FirstUser.
            var login = client.LoginWithHash(Config.UserId.Value, Config.PasswordHash, Config.ApiKey, null, null, null);
            Assert.Equal("alice", login.User.NickName);
            Assert.Equal("Pro", login.AccountType);
            // A password login is expected to return the same hash that the configuration holds
            // for this user.
            Assert.Equal(Config.PasswordHash, client.LoginWithPassword(Config.ApiKey, StandIn.Email, StandIn.Password, null, null, null).PasswordHash);
            Assert.Null(client.LoginAnonymously(Config.ApiKey, null, null, null).User);

            var logger = new TestLogger();
            var secrets = new SmugmugClient(new WebClient(), new RestProtocol(), logger).LoginWithPassword(Config.ApiKey, StandIn.Email, StandIn.Password, null, null, null);
            // None of the password, the returned hash or the new session id may appear in any
            // logged message.
            Assert.DoesNotContain(logger.Messages, m => m.Contains(StandIn.Password) || m.Contains(secrets.PasswordHash) || m.Contains(secrets.Session.Id));
        }

        [Fact]
        public void AWrongPasswordIsAnInvalidLogin()
        {
            var e = Assert.Throws<SmugmugException>(() => new SmugmugSession(StandIn.Client(), new LoginWithPassword(Config.ApiKey, StandIn.Email, "wrong")));

            Assert.Equal(FaultCode.InvalidLogin, e.Error);
        }

        [Fact]
        public void AfterLogoutTheOldSessionIsRefused()
        {
            var webClient = new RecordingWebClient();
            var client = StandIn.Client(webClient);
            var session = StandIn.Session(client);
            session.Logout();
            var logoutUrl = webClient.Urls.Single(m => m.Contains("method=smugmug.logout"));
            // The session id is read from the logout request's SessionID parameter as lowercase
            // hex digits.
            var sessionId = Regex.Match(logoutUrl, "SessionID=([0-9a-f]+)").Groups[1].Value;

            var e = Assert.Throws<SmugmugException>(() => client.GetAlbums(sessionId, null, null, null, null, null, null, null, null));
            // The refusal is checked against fault code 3 by its number.
            Assert.Equal((FaultCode)3, e.Error);

            // Calling Login on the same session object opens a new session after the logout.
            session.Login();
            Assert.NotEmpty(session.GetAlbums());
            session.Dispose();
            // Two logout requests were made: the explicit Logout and the one Dispose sends for the
            // second login.
            Assert.Equal(2, webClient.Urls.Count(m => m.Contains("method=smugmug.logout")));

            var login = client.LoginAnonymously(Config.ApiKey, null, null, null);
            client.Logout(login.Session.Id, null, null, null);
            // A logout through the raw client also makes its session id unusable.
            Assert.Throws<SmugmugException>(() => client.GetCommunities(login.Session.Id, null, null, null));
        }
    }
}
