using System;
using System.Linq;
using SoapException = System.Web.Services.Protocols.SoapException;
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
        const string duomo = "45.4642,9.19", castello = "45.0712,7.6853";

        static string Token(string user, string password)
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

        [Fact]
        public void SearchFindsTripsNearBothPointsByDateAndPagesByStartAndMax()
        {
            string token = Token("luca", "luca99");
            TripInfo[] all = new SoapTrip().TripSearch(token, duomo, castello, DateTime.Now, DateTime.MaxValue, 0, 100).Payload;
            Assert.Equal(9, all.Length);
            Assert.Equal(all.OrderBy(t => t.DepartureDate).Select(t => t.ID), all.Select(t => t.ID));
            TripInfo[] window = new SoapTrip().TripSearch(token, duomo, castello, DateTime.Now, DateTime.MaxValue, 5, 3).Payload;
            Assert.Equal(all.Skip(5).Take(3).Select(t => t.ID), window.Select(t => t.ID));
            Assert.Empty(new SoapTrip().TripSearch(token, castello, duomo, DateTime.Now, DateTime.Now.AddDays(1), 0, 100).Payload);
        }

        [Fact]
        public void AReservationIsListedUntilCancelledAndIsRefusedTwiceOrToTheOwner()
        {
            string token = Token("luca", "luca99");
            Assert.True(new SoapTrip().RequestReservation(token, 103, duomo, castello, 1, 0, "").Payload);
            Assert.Contains(103, new SoapTrip().BookedTrips(token, 0, 10).Payload.Select(t => t.ID));
            WS_SoapTrip.WSBool twice = new SoapTrip().RequestReservation(token, 103, duomo, castello, 1, 0, "");
            Assert.False(twice.Payload);
            Assert.Equal("You have already booked this trip", twice.Message);
            Assert.NotEqual("ok", new SoapTrip().RequestReservation(token, 104, duomo, castello, 1, 0, "").Status);
            Assert.NotEqual("ok", new SoapTrip().RequestReservation(Token("anna", "anna2026"), 113, duomo, castello, 1, 0, "").Status);
            Assert.True(new SoapTrip().CancelTrip(token, 103).Payload);
            Assert.DoesNotContain(103, new SoapTrip().BookedTrips(token, 0, 10).Payload.Select(t => t.ID));
            Assert.NotEqual("ok", new SoapTrip().CancelTrip(token, 103).Status);
        }

        [Fact]
        public void FavouritesAreAddedListedAndRemoved()
        {
            string token = Token("luca", "luca99");
            Assert.True(new SoapTrip().AddTripToFavorites(token, 105).Payload);
            Assert.Equal(new[] { 105 }, new SoapTrip().FavoritesTrips(token, 0, 10).Payload.Select(t => t.ID));
            Assert.True(new SoapTrip().GetTripDetails(token, 105).Payload[0].IsInFavorites);
            Assert.True(new SoapTrip().RemoveTripFromFavorites(token, 105).Payload);
            Assert.Empty(new SoapTrip().FavoritesTrips(token, 0, 10).Payload);
            Assert.NotEqual("ok", new SoapTrip().RemoveTripFromFavorites(token, 105).Status);
        }

        [Fact]
        public void ASavedTripGetsAnIdAndAddressesFromItsCoordinates()
        {
            string token = Token("anna", "anna2026");
            FullTripInfo trip = new FullTripInfo { ID = -1, DepartureDate = DateTime.Today.AddDays(3).AddHours(9), Draft = true,
                Stages = new[] { new StageInfo { Origin = new PlaceInfo { Coords = "45.605,9.276" }, Destination = new PlaceInfo { Coords = "44.4938,11.3426" },
                    Vehicle = new WS_SoapTrip.VehicleInfo { Id = 1 } } } };
            int id = new SoapTrip().SaveTrip(token, trip).Payload;
            FullTripInfo details = new SoapTrip().GetTripDetails(token, id).Payload[0];
            Assert.Equal("Viale Cavriga 1, 20900 Monza MB, Italia", details.Stages[0].Origin.Address);
            Assert.Equal("Piazza Maggiore 1, 40124 Bologna BO, Italia", details.Stages[0].Destination.Address);
            Assert.True(details.IsOffered);
            Assert.Empty(details.ReservatedUsers);
            Assert.Contains(id, new SoapTrip().OfferedTrips(token, 0, 10).Payload.Select(t => t.ID));
        }

        [Fact]
        public void AMessageIsDeliveredUnreadThenMarkedAndDeleted()
        {
            Message message = new Message { Title = "Seats", Text = "Two seats?" };
            Assert.True(new SoapMessage().SendMessage(Token("marco", "marco77"), message, new[] { "luca" }).Payload);
            Assert.NotEqual("ok", new SoapMessage().SendMessage(Token("marco", "marco77"), message, new[] { "nobody" }).Status);
            string token = Token("luca", "luca99");
            Message received = new SoapMessage().GetUnreadMessages(token).Payload.Single(m => m.Title == "Seats");
            Assert.Equal("marco", received.Sender);
            Assert.True(new SoapMessage().MarkMessageAsRead(token, received.Id).Payload);
            Assert.DoesNotContain(received.Id, new SoapMessage().GetUnreadMessages(token).Payload.Select(m => m.Id));
            Assert.Contains(received.Id, new SoapMessage().GetReceivedMessages(token, 0, 10).Payload.Select(m => m.Id));
            Assert.True(new SoapMessage().DeleteMessage(token, received.Id).Payload);
            Assert.DoesNotContain(received.Id, new SoapMessage().GetReceivedMessages(token, 0, 10).Payload.Select(m => m.Id));
        }

        [Fact]
        public void GeocodingFindsOneOrSeveralPlacesOrFaultsAndReverseGivesTheNearest()
        {
            Assert.Single(new SoapGeoRef().geoCoding("Italia", "20121 Milano MI", "", "Piazza del Duomo").Payload);
            Assert.Equal(3, new SoapGeoRef().geoCoding("Italia", "Milano", "", "").Payload.Length);
            SoapException fault = Assert.Throws<SoapException>(() => new SoapGeoRef().geoCoding("", "Atlantis", "", ""));
            Assert.Contains("GeoRef.Exceptions.GeoCodingException", fault.Message);
            Assert.Equal("Piazza Castello 1, 10122 Torino TO, Italia", new SoapGeoRef().reverseGeoCoding(45.07, 7.685).Payload[0].Address);
        }
    }
}
