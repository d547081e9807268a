using System.Linq;
using TripLOAMobile.WS_SoapLogin;
using TripLOAMobile.WS_SoapTrip;
using TripLOAMobile.WS_SoapMessage;
using TripLOAMobile.WS_GeoRef;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TripLOAMobile.Tests
{
    /// <summary>
    /// The operations of the services stand-in, through the program's own proxies.
    /// </summary>
    public class Services
    {
        internal static string Token(string user, string password)
        {
            return new SoapUser().login(user, password).AuthToken;
        }

        [Fact]
        public void LoginGivesTheUserAndHashesOrRefusesAWrongPassword()
        {
            WSUser ok = new SoapUser().login("marco", "marco77");
            Assert.Equal("ok", ok.Status);
            Assert.Equal("marco", ok.Payload[0].Username);
            Assert.Equal(new SoapUser().GetUserVehicleList(ok.AuthToken).Hash, ok.VehicleListHash);
            Assert.Equal(new SoapUser().GetBuddyList(ok.AuthToken).BuddyListHash, ok.BuddyListHash);
            WSUser wrong = new SoapUser().login("marco", "nope");
            Assert.NotEqual("ok", wrong.Status);
            Assert.False(string.IsNullOrEmpty(wrong.Message));
            Assert.NotEqual("ok", new SoapUser().GetBuddyList("bad token").Status);
        }
    }
}
