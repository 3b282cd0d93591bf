/*
 * Checks that server faults and failed HTTP requests both surface as SmugmugException carrying a
 * FaultCode.
 */
using System;
using Xunit;

namespace Smugmug.Tests
{
    public class FaultTests
    {
        [Fact]
        public void AFaultsCodeReachesTheException()
        {
            var e = Assert.Throws<SmugmugException>(() => StandIn.Client().LoginAnonymously("WRONGKEY", null, null, null));

            Assert.Equal(FaultCode.InvalidApiKey, e.Error);
        }

        [Fact]
        public void AFailedRequestIsAnInternalServerError()
        {
            // A path with nothing behind it makes the request itself fail, and WebClient reports
            // that failure as InternalServerError.
            var e = Assert.Throws<SmugmugException>(() => new WebClient().MakeRequest(new Uri("http://" + Config.Host + "/nothing/here")));

            Assert.Equal(FaultCode.InternalServerError, e.Error);
        }
    }
}
