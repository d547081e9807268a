using System;
using System.IO;
using System.Linq;
using TripLOAMobile.InternalEntities;
using TripLOAMobile.WS_SoapTrip;
using Xunit;
using static TripLOAMobile.RemoteResourceProvider;

namespace TripLOAMobile.Tests
{
    /// <summary>
    /// The jobs of the program through Welcome.rrp, as its forms call it, against the services
    /// stand-in.
    /// </summary>
    public class Jobs
    {
        static SearchCriteria MilanoToTorino(string departureStreet)
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.setReadableDeparture(departureStreet, "Milano", "MI", "", "Italia");
            criteria.setReadableDestination("Piazza Castello", "Torino", "TO", "", "Italia");
            criteria.FromTime = DateTime.Now;
            criteria.ToTime = DateTime.MaxValue;
            return criteria;
        }

        static TripInfo[] Page(Action<System.Windows.Forms.Control, TripListResponseHandler, int> list, int page)
        {
            TripListResponseEventArgs answer = Helpers.Call<TripListResponseEventArgs>((c, done) => list(c, e => done(e), page));
            Assert.Equal("ok", answer.Status);
            return answer.Results;
        }

        [Fact]
        public void LogInThenOpenTheOwnProfile()
        {
            LoginEventArgs wrong = Helpers.Login("anna", "wrong1");
            Assert.False(wrong.Succeed);
            Assert.Equal("Wrong user name or password", wrong.Status);
            Assert.True(Helpers.Login("anna", "anna2026").Succeed);
            ProfileResponseEventArgs profile = Helpers.Call<ProfileResponseEventArgs>((c, done) => Welcome.rrp.GetCurrentProfile(c, e => done(e)));
            Assert.Equal("anna", profile.Profile.Username);
            Assert.Equal(new[] { "music", "hiking" }, profile.Profile.Interests);
        }

        [Fact]
        public void SearchThenNextShowsEachTripOnce()
        {
            Helpers.Login("luca", "luca99");
            TripListResponseEventArgs first = Helpers.Call<TripListResponseEventArgs>((c, done) =>
                Welcome.rrp.SendSearchRequest(c, e => done(e), MilanoToTorino("Piazza del Duomo")));
            Assert.Equal("ok", first.Status);
            Assert.Equal(6, first.Results.Length);
            TripListResponseEventArgs next = Helpers.Call<TripListResponseEventArgs>((c, done) => Welcome.rrp.Next(c, e => done(e)));
            Assert.Equal("ok", next.Status);
            Assert.Equal(first.Results[5].ID, next.Results[0].ID);
            int[] shown = first.Results.Take(5).Concat(next.Results).Select(t => t.ID).ToArray();
            Assert.Equal(9, shown.Distinct().Count());
            Assert.Equal(9, shown.Length);
        }

        [Fact]
        public void LeavingTheAddressChooserGivesTheSearchItsFormBack()
        {
            Helpers.Login("luca", "luca99");
            TripListResponseEventArgs answer = null;
            using (System.Windows.Forms.Form requirer = new System.Windows.Forms.Form())
            {
                IntPtr handle = requirer.Handle;
                Welcome.rrp.SendSearchRequest(requirer, e => answer = e, MilanoToTorino(""));
                DisplayAlternativeAddresses chooser = null;
                Assert.True(Helpers.PumpUntil(() => (chooser = System.Windows.Forms.Application.OpenForms.OfType<DisplayAlternativeAddresses>().FirstOrDefault()) != null));
                chooser.Invoke(new Action(Welcome.formBuffer.Close));
                Assert.True(Helpers.PumpUntil(() => answer != null), "the search form stays locked");
            }
            Assert.Null(answer.Results);
            Assert.NotEqual("ok", answer.Status);
        }

        [Fact]
        public void TripDetailsGiveOwnerAddressesStagesAndTravellers()
        {
            Helpers.Login("luca", "luca99");
            DetailsResponseEventArgs answer = Helpers.Call<DetailsResponseEventArgs>((c, done) => Welcome.rrp.GetDetails(c, e => done(e), 101));
            Assert.Equal("marco", answer.Details.Owner.Username);
            Assert.Equal("Piazza del Duomo 1, 20121 Milano MI, Italia", answer.Details.Stages[0].Origin.Address);
            Assert.Equal("Piazza Castello 1, 10122 Torino TO, Italia", answer.Details.Stages[0].Destination.Address);
            Assert.Contains("anna", answer.Details.ReservatedUsers.Select(u => u.Username));
        }

        [Fact]
        public void BookATripThenCancelTheBookingOrReadWhyItIsRefused()
        {
            Helpers.Login("marco", "marco77");
            ReservationRequest request = new ReservationRequest(102, "45.4859,9.2035", "45.0621,7.6786", 2, 5, "with a bag");
            BooleanResponseEventArgs booked = Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendBookingTravelRequest(c, e => done(e), request));
            Assert.True(booked.Succeed);
            Assert.Contains(102, Page(Welcome.rrp.GetAllMyBookings, 0).Select(t => t.ID));
            BooleanResponseEventArgs cancelled = Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendCancelBookingRequest(c, e => done(e), 102));
            Assert.True(cancelled.Succeed);
            Assert.DoesNotContain(102, Page(Welcome.rrp.GetAllMyBookings, 0).Select(t => t.ID));

            ReservationRequest own = new ReservationRequest(101, "45.4642,9.19", "45.0712,7.6853", 1, 0, "");
            BooleanResponseEventArgs refused = Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendBookingTravelRequest(c, e => done(e), own));
            Assert.False(refused.Succeed);
            Assert.Equal("You cannot book your own trip", refused.Status);
        }

        [Fact]
        public void AddATripToTheFavouritesThenRemoveIt()
        {
            Helpers.Login("marco", "marco77");
            Assert.True(Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendAddToFavoritesRequest(c, e => done(e), 106)).Succeed);
            Assert.Equal(new[] { 106 }, Page(Welcome.rrp.GetAllMyFavoritesTravel, 0).Select(t => t.ID));
            Assert.True(Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendRemoveFromFavoritesRequest(c, e => done(e), 106)).Succeed);
            Assert.Empty(Page(Welcome.rrp.GetAllMyFavoritesTravel, 0));
        }

        [Fact]
        public void TheOwnListsPageThroughEachTripOnce()
        {
            Helpers.Login("anna", "anna2026");
            foreach (Action<System.Windows.Forms.Control, TripListResponseHandler, int> list in new Action<System.Windows.Forms.Control, TripListResponseHandler, int>[] {
                Welcome.rrp.GetAllMyBookings, Welcome.rrp.GetAllMyFavoritesTravel })
            {
                TripInfo[] first = Page(list, 0), second = Page(list, 1);
                Assert.Equal(6, first.Length);
                Assert.Equal(first[5].ID, second[0].ID);
                Assert.Equal(Enumerable.Range(101, 8), first.Take(5).Concat(second).Select(t => t.ID));
            }
            Helpers.Login("marco", "marco77");
            Assert.Equal(new[] { 101, 111, 103, 105, 107, 113 }, Page(Welcome.rrp.GetAllMyOfferedTravel, 0).Select(t => t.ID));
            Assert.Equal(new[] { 113 }, Page(Welcome.rrp.GetAllMyOfferedTravel, 1).Select(t => t.ID));
        }

        [Fact]
        public void OfferATripWithOneOfTheOwnVehicles()
        {
            Helpers.Login("luca", "luca99");
            Assert.Equal(new[] { "Ford Transit" }, Welcome.rrp.GetListOfVehicles().Select(v => v.Model));
            InsertTravelInfo trip = new InsertTravelInfo();
            trip.setReadableDeparture("Piazza Maggiore 1", "Bologna", "BO", "40124", "Italia");
            trip.setReadableDestination("Piazza De Ferrari 1", "Genova", "GE", "16121", "Italia");
            trip.DepartureTime = DateTime.Today.AddDays(2).AddHours(15);
            trip.VehicleID = Welcome.rrp.GetListOfVehicles()[0].Id;
            trip.setFreeSeats(3);
            InsertTravelResponseEventArgs saved = Helpers.Call<InsertTravelResponseEventArgs>((c, done) => Welcome.rrp.SendInsertTravelRequest(c, e => done(e), trip));
            Assert.Equal("ok", saved.Status);
            DetailsResponseEventArgs details = Helpers.Call<DetailsResponseEventArgs>((c, done) => Welcome.rrp.GetDetails(c, e => done(e), saved.InsertedTripID));
            Assert.Equal("Piazza Maggiore 1, 40124 Bologna BO, Italia", details.Details.Stages[0].Origin.Address);
            Assert.Equal("Piazza De Ferrari 1, 16121 Genova GE, Italia", details.Details.Stages[0].Destination.Address);
            Assert.Equal(trip.DepartureTime, details.Details.DepartureDate);
        }

        [Fact]
        public void SendAMessageThenReadAndDeleteIt()
        {
            Helpers.Login("anna", "anna2026");
            Assert.Equal(new[] { "marco", "luca" }, Welcome.rrp.GetBuddyList().Select(u => u.Username));
            WS_SoapMessage.Message message = new WS_SoapMessage.Message { Sender = "anna", Title = "Tomorrow", Text = "Are you driving?" };
            Assert.True(Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendMessage(c, e => done(e), message, new[] { "marco" })).Succeed);
            Helpers.Login("marco", "marco77");
            MessageResponseEventArgs unread = Helpers.Call<MessageResponseEventArgs>((c, done) => Welcome.rrp.GetUnreadMessages(c, e => done(e)));
            WS_SoapMessage.Message received = unread.Messages.Single(m => m.Title == "Tomorrow");
            Assert.True(Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.MarkMessageAsRead(c, e => done(e), received.Id)).Succeed);
            Assert.True(Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.DeleteMessage(c, e => done(e), received.Id)).Succeed);
            MessageResponseEventArgs all = Helpers.Call<MessageResponseEventArgs>((c, done) => Welcome.rrp.GetReceivedMessages(c, e => done(e), 0, 20));
            Assert.DoesNotContain(received.Id, all.Messages.Select(m => m.Id));
        }

        [Fact]
        public void TheNotificationsListIsShownWithTitlesAndTextsAndPaged()
        {
            Helpers.Login("anna", "anna2026");
            using (ViewNotifications view = new ViewNotifications())
            {
                ListViewTravelControl list = (ListViewTravelControl)Helpers.Field(view, "notifications");
                Assert.True(Helpers.PumpUntil(() => Helpers.Field(list, "travel") != null));
                Assert.Equal(Enumerable.Range(1, 7).Select(i => "Reminder " + i), (System.Collections.Generic.List<string>)Helpers.Field(list, "travel"));
                Assert.Equal("Your trip 101 leaves soon", ((System.Collections.Generic.List<string>)Helpers.Field(list, "commentTravel"))[0]);
                view.Show();
                Assert.True(Helpers.PumpUntil(() => (int)Helpers.Field(list, "next") == 5));
                ((System.Windows.Forms.MenuItem)Helpers.Field(view, "menuRight")).PerformClick();
                Assert.True(Helpers.PumpUntil(() => list.ActualNumberPage == 1 && list.NowIsInTheLastPage()));
            }
        }

        [Fact]
        public void TheAddressOfTheGpsPositionComesFromReverseGeocoding()
        {
            GPS.GpsPosition position = null;
            Welcome.gps.LocationChanged += (sender, args) => position = args.Position;
            Welcome.gps.Open();
            Assert.True(Helpers.PumpUntil(() => position != null));
            Welcome.gps.Close();
            Assert.True(position.LatitudeValid);
            WS_GeoRef.GeoPoint point = new WS_GeoRef.GeoPoint { Lat = position.Latitude, Lng = position.Longitude };
            GeoCodeResponseEventArgs answer = Helpers.Call<GeoCodeResponseEventArgs>((c, done) => Welcome.rrp.SendReverseGeoCodingRequest(c, e => done(e), point));
            Assert.Equal("Piazza Duca d Aosta 1, 20124 Milano MI, Italia", answer.Address);
        }

        [Fact]
        public void AChangedAvatarIsKeptInTheProfileAtLogout()
        {
            string avatar = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
                picture.Save(avatar, System.Drawing.Imaging.ImageFormat.Png);
            // As the login form does, the settings are remembered at login; a first logout saves
            // what earlier logins changed.
            Helpers.Login("luca", "luca99");
            Welcome.rrp.RememberSettingsAtLoginTime();
            Welcome.rrp.Logout();
            Helpers.Login("luca", "luca99");
            Welcome.rrp.RememberSettingsAtLoginTime();
            Welcome.rrp.SetAndLoadCurrentAvatar(avatar);
            Welcome.rrp.Logout();
            Assert.True(Helpers.PumpUntil(() =>
            {
                try
                {
                    Credentials saved = (Credentials)new CacheManager("cacheFolder").GetCriticalData("luca", Credentials.getType());
                    return saved != null && saved.m_pathAvatar == avatar;
                }
                catch (InvalidOperationException)
                {
                    // The profile is still being written.
                    return false;
                }
            }));
        }
    }
}
