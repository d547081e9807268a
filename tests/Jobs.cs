/*
 * Drives the program's remote jobs end to end: each test logs in with Helpers.Login, then calls a
 * method of Welcome.rrp through Helpers.Call, which gives that method a control and a done
 * callback and yields the response event of the asked type. Forms are driven by setting their
 * private fields and calling their handlers by name through Helpers, and chains of dialogs are
 * stepped through with Helpers.Drive. The tests share process-wide state: the logged-in user,
 * Welcome.rrp, Welcome.formBuffer, ResourceManager's culture and the animation flag. For that
 * reason each test logs in first, and a test that changes a global sets it back in a finally
 * block.
 */
using System;
using System.Globalization;
using System.IO;
using CompactFramework.Utilities.Localization;
using System.Linq;
using System.Windows.Forms;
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
        /// <summary>
        /// Builds the search used by several tests, with an open time window from now to
        /// DateTime.MaxValue; an empty departure street is what makes the search open the address
        /// chooser in the chooser tests.
        /// </summary>
        static SearchCriteria MilanoToTorino(string departureStreet)
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.setReadableDeparture(departureStreet, "Milano", "MI", "", "Italia");
            criteria.setReadableDestination("Piazza Castello", "Torino", "TO", "", "Italia");
            criteria.FromTime = DateTime.Now;
            criteria.ToTime = DateTime.MaxValue;
            return criteria;
        }

        /// <summary>
        /// Fetches one page of a paged list through any Welcome.rrp method with the (control,
        /// handler, page) shape and asserts that its status is "ok" before handing back the trips,
        /// so a failed page fails the test here and not at a later null.
        /// </summary>
        static TripInfo[] Page(Action<Control, TripListResponseHandler, int> list, int page)
        {
            // The handler lambda adapts the done callback to TripListResponseHandler, so the list
            // method sees an ordinary handler.
            TripListResponseEventArgs answer = Helpers.Call<TripListResponseEventArgs>((c, done) => list(c, e => done(e), page));
            Assert.Equal("ok", answer.Status);
            return answer.Results;
        }

        [Fact]
        public void LogInThenOpenTheOwnProfile()
        {
            // A wrong password must come back as a failed login that carries the readable reason,
            // not as an exception.
            LoginEventArgs wrong = Helpers.Login("anna", "wrong1");
            Assert.False(wrong.Succeed);
            Assert.Equal("Wrong user name or password", wrong.Status);
            Assert.True(Helpers.Login("anna", "anna2026").Succeed);
            // The profile call needs no user name, so it reads whoever the successful login above
            // left as the current user.
            ProfileResponseEventArgs profile = Helpers.Call<ProfileResponseEventArgs>((c, done) => Welcome.rrp.GetCurrentProfile(c, e => done(e)));
            Assert.Equal("anna", profile.Profile.Username);
            // The interests must come back in the stored order, since Assert.Equal compares the
            // arrays item by item.
            Assert.Equal(new[] { "music", "hiking" }, profile.Profile.Interests);
            // Every service is reached through TLS.
            Assert.All(new System.Web.Services.Protocols.SoapHttpClientProtocol[] { new WS_SoapLogin.SoapUser(), new SoapTrip(),
                new WS_SoapMessage.SoapMessage(), new WS_GeoRef.SoapGeoRef() }, service => Assert.StartsWith("https://", service.Url));
        }

        [Fact]
        public void SearchThenNextShowsEachTripOnce()
        {
            Helpers.Login("luca", "luca99");
            TripListResponseEventArgs first = null, next = null;
            // The coordinates found for the address keep their decimal point in any culture.
            Helpers.InCommaCulture(() =>
            {
                // The search and the Next call run inside the same comma-decimal culture, so the
                // coordinates computed for the address go through a culture where the decimal
                // point would otherwise become a comma.
                first = Helpers.Call<TripListResponseEventArgs>((c, done) =>
                    Welcome.rrp.SendSearchRequest(c, e => done(e), MilanoToTorino("Piazza del Duomo")));
                next = Helpers.Call<TripListResponseEventArgs>((c, done) => Welcome.rrp.Next(c, e => done(e)));
            });
            Assert.Equal("ok", first.Status);
            // The first answer holds six trips: five to show and a sixth that is repeated as the
            // first trip of the next page.
            Assert.Equal(6, first.Results.Length);
            Assert.Equal("ok", next.Status);
            Assert.Equal(first.Results[5].ID, next.Results[0].ID);
            // Worked count: the first five trips plus the four of the next page make 9 IDs, and 9
            // distinct IDs mean that no trip shows twice across the two pages.
            int[] shown = first.Results.Take(5).Concat(next.Results).Select(t => t.ID).ToArray();
            Assert.Equal(9, shown.Distinct().Count());
            Assert.Equal(9, shown.Length);
        }

        [Fact]
        public void LeavingTheAddressChooserGivesTheSearchItsFormBack()
        {
            Helpers.Login("luca", "luca99");
            TripListResponseEventArgs answer = null;
            using (Form requirer = new Form())
            {
                // Reading Handle creates the window handle, which a control needs before work can
                // be marshalled to it with Invoke or BeginInvoke.
                IntPtr handle = requirer.Handle;
                Welcome.rrp.SendSearchRequest(requirer, e => answer = e, MilanoToTorino(""));
                DisplayAlternativeAddresses chooser = null;
                // The empty street makes the search open a DisplayAlternativeAddresses form;
                // PumpUntil runs the message loop until that form is found among the open forms.
                Assert.True(Helpers.PumpUntil(() => (chooser = Application.OpenForms.OfType<DisplayAlternativeAddresses>().FirstOrDefault()) != null));
                // Closing goes through the chooser's own thread and through Welcome.formBuffer,
                // the path the program uses to close its forms.
                chooser.Invoke(new Action(Welcome.formBuffer.Close));
                // Leaving the chooser must still call the search handler, with no results and a
                // status other than "ok"; if it did not, the waiting search form would get no
                // answer.
                Assert.True(Helpers.PumpUntil(() => answer != null), "the search form stays locked");
            }
            Assert.Null(answer.Results);
            Assert.NotEqual("ok", answer.Status);
        }

        [Fact]
        public void AnAddressChosenInTheChooserIsSearchedFromInAnyCulture()
        {
            Helpers.Login("luca", "luca99");
            TripListResponseEventArgs answer = null;
            Helpers.InCommaCulture(() =>
            {
                using (Form requirer = new Form())
                {
                    IntPtr handle = requirer.Handle;
                    Welcome.rrp.SendSearchRequest(requirer, e => answer = e, MilanoToTorino(""));
                    DisplayAlternativeAddresses chooser = null;
                    Assert.True(Helpers.PumpUntil(() => (chooser = Application.OpenForms.OfType<DisplayAlternativeAddresses>().FirstOrDefault()) != null));
                    // Helpers.Field reads a private field of the form by its name, so renaming
                    // listToDisplay or menuRight breaks this test.
                    ListView places = (ListView)Helpers.Field(chooser, "listToDisplay");
                    MenuItem ok = (MenuItem)Helpers.Field(chooser, "menuRight");
                    // Ok follows the selection: a selection taken back leaves nothing to choose.
                    chooser.Invoke(new Action(() => places.Items[0].Selected = true));
                    Assert.True(ok.Enabled);
                    chooser.Invoke(new Action(() => places.Items[0].Selected = false));
                    Assert.False(ok.Enabled);
                    chooser.Invoke(new Action(() =>
                    {
                        // Choosing the second place and clicking Ok in one Invoke makes the search
                        // run from the chosen address while the comma culture is still in force.
                        places.Items[1].Selected = true;
                        ok.PerformClick();
                    }));
                    Assert.True(Helpers.PumpUntil(() => answer != null));
                }
            });
            Assert.Equal("ok", answer.Status);
            Assert.Equal(new[] { 101, 102, 103 }, answer.Results.Select(t => t.ID).Take(3));
        }

        [Fact]
        public void TripDetailsGiveOwnerAddressesStagesAndTravellers()
        {
            Helpers.Login("luca", "luca99");
            // Trip 101 is asked for as the logged-in user, who is not its owner, so the details
            // also list the other users who booked it.
            DetailsResponseEventArgs answer = Helpers.Call<DetailsResponseEventArgs>((c, done) => Welcome.rrp.GetDetails(c, e => done(e), 101));
            Assert.Equal("marco", answer.Details.Owner.Username);
            // Stage addresses come back as one comma-joined text of street, zip with city and
            // province, and country.
            Assert.Equal("Piazza del Duomo 1,20121 Milano MI,Italia", answer.Details.Stages[0].Origin.Address);
            Assert.Equal("Piazza Castello 1,10122 Torino TO,Italia", answer.Details.Stages[0].Destination.Address);
            Assert.Contains("anna", answer.Details.ReservatedUsers.Select(u => u.Username));
        }

        [Fact]
        public void BookATripThenCancelTheBookingOrReadWhyItIsRefused()
        {
            Helpers.Login("marco", "marco77");
            // The pickup and drop-off points are given as "latitude,longitude" text with a decimal
            // point.
            ReservationRequest request = new ReservationRequest(102, "45.4859,9.2035", "45.0621,7.6786", 2, 5, "with a bag");
            BooleanResponseEventArgs booked = Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendBookingTravelRequest(c, e => done(e), request));
            Assert.True(booked.Succeed);
            // Each check of the bookings reads page 0 again, so the list shows the booking at once
            // and drops it after the cancel.
            Assert.Contains(102, Page(Welcome.rrp.GetAllMyBookings, 0).Select(t => t.ID));
            BooleanResponseEventArgs cancelled = Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendCancelBookingRequest(c, e => done(e), 102));
            Assert.True(cancelled.Succeed);
            Assert.DoesNotContain(102, Page(Welcome.rrp.GetAllMyBookings, 0).Select(t => t.ID));

            // Trip 101 is owned by the user logged in here, as the details test shows, so the
            // service must refuse this booking and give the reason in Status.
            ReservationRequest own = new ReservationRequest(101, "45.4642,9.19", "45.0712,7.6853", 1, 0, "");
            BooleanResponseEventArgs refused = Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendBookingTravelRequest(c, e => done(e), own));
            Assert.False(refused.Succeed);
            Assert.Equal("You cannot book your own trip", refused.Status);
        }

        [Fact]
        public void AddATripToTheFavouritesThenRemoveIt()
        {
            Helpers.Login("marco", "marco77");
            // Each favourites call is checked for Succeed before the list is read, so a failed add
            // or remove fails at its own call.
            Assert.True(Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendAddToFavoritesRequest(c, e => done(e), 106)).Succeed);
            Assert.Equal(new[] { 106 }, Page(Welcome.rrp.GetAllMyFavoritesTravel, 0).Select(t => t.ID));
            Assert.True(Helpers.Call<BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendRemoveFromFavoritesRequest(c, e => done(e), 106)).Succeed);
            Assert.Empty(Page(Welcome.rrp.GetAllMyFavoritesTravel, 0));
        }

        [Fact]
        public void TheFavouritesAndOfferedListsPageThroughEachTripOnce()
        {
            Helpers.Login("anna", "anna2026");
            // Each page holds six trips, and the last trip of page 0 is repeated first on page 1;
            // for example 116 ends page 0 and is all of page 1.
            TripInfo[] first = Page(Welcome.rrp.GetAllMyFavoritesTravel, 0), second = Page(Welcome.rrp.GetAllMyFavoritesTravel, 1);
            Assert.Equal(new[] { 111, 112, 114, 115, 113, 116 }, first.Select(t => t.ID));
            Assert.Equal(new[] { 116 }, second.Select(t => t.ID));
            Helpers.Login("marco", "marco77");
            // The offered trips are listed in the service's own order, not by ID, so the expected
            // arrays fix that order.
            Assert.Equal(new[] { 101, 111, 103, 105, 115, 107 }, Page(Welcome.rrp.GetAllMyOfferedTravel, 0).Select(t => t.ID));
            Assert.Equal(new[] { 107, 113 }, Page(Welcome.rrp.GetAllMyOfferedTravel, 1).Select(t => t.ID));
        }

        /// <summary>
        /// Fills one address box of the offer form: the box's GotFocus handler is called first with
        /// the box as sender, so the street, city, province, zip and nation typed after it and the
        /// OK click go to that box. The two calls in the offer test, one for each box, are both
        /// checked in the saved details.
        /// </summary>
        static void TypeAddress(InsertTravel offer, string box, string street, string city, string province, string zip)
        {
            Helpers.Invoke(offer, box + "_GotFocus", Helpers.Field(offer, box));
            ((TextBox)Helpers.Field(offer, "street")).Text = street;
            ((TextBox)Helpers.Field(offer, "city")).Text = city;
            ((TextBox)Helpers.Field(offer, "province")).Text = province;
            ((TextBox)Helpers.Field(offer, "zipcode")).Text = zip;
            ((TextBox)Helpers.Field(offer, "nation")).Text = "Italia";
            Helpers.Invoke(offer, "btnOk_Click");
        }

        [Fact]
        public void OfferATripFromTheOfferFormWithTheFirstVehicle()
        {
            Helpers.Login("luca", "luca99");
            // A departure three days ahead at 15:20 is later used to find exactly this trip among
            // the offered ones.
            DateTime departure = DateTime.Today.AddDays(3).AddHours(15).AddMinutes(20);
            InsertTravelInfo sent = null;
            using (Welcome welcome = new Welcome())
            {
                welcome.Show();
                InsertTravel offer = null;
                // Each When pairs a condition with an action, and the steps are listed in the
                // order the forms come up: the welcome button, the offer form, the error box, the
                // fixed form and the last box.
                Helpers.Drive(
                    Helpers.When(() => true, () => Helpers.Invoke(welcome, "btn_insert_Click")),
                    Helpers.When(() => (offer = (InsertTravel)Helpers.Open("InsertTravel")) != null, () =>
                    {
                        TypeAddress(offer, "txtBoxDepAddress", "Piazza Maggiore 1", "Bologna", "BO", "40124");
                        TypeAddress(offer, "txtBoxDesAddress", "Piazza De Ferrari 1", "Genova", "GE", "16121");
                        ((DateTimePicker)Helpers.Field(offer, "depDateTime")).Value = departure;
                        ((CheckBox)Helpers.Field(offer, "chkBoxLicensed")).Checked = true;
                        ((DateTimePicker)Helpers.Field(offer, "destEstimatedTime")).Value = DateTime.Today.AddHours(2);
                        // A budget that is no number is told as a failed insert, and the form
                        // stays usable to mend it.
                        ((TextBox)Helpers.Field(offer, "txtBoxEstimatedBudget")).Text = "twenty";
                        ((MenuItem)Helpers.Field(offer, "publishMenuItem")).PerformClick();
                    }),
                    Helpers.CloseMessageBox(),
                    Helpers.When(() => Helpers.Open("MessageBoxForm") == null, () =>
                    {
                        // After the refused insert, menuLeft must still be enabled, so the user
                        // can correct the budget and publish again.
                        Assert.True(((MenuItem)Helpers.Field(offer, "menuLeft")).Enabled);
                        ((TextBox)Helpers.Field(offer, "txtBoxEstimatedBudget")).Text = "20";
                        // formStatus is read before the second publish, so the assertion after the
                        // using block can check the value the form sent.
                        sent = (InsertTravelInfo)Helpers.Field(offer, "formStatus");
                        ((MenuItem)Helpers.Field(offer, "publishMenuItem")).PerformClick();
                    }),
                    Helpers.CloseMessageBox());
            }
            // Two hours and no minutes are a time to send.
            Assert.Equal((short)120, sent.EstimatedTime);
            // The new trip may land on either page, so both are joined and Single requires exactly
            // one trip with this departure time.
            TripInfo saved = Page(Welcome.rrp.GetAllMyOfferedTravel, 0).Concat(Page(Welcome.rrp.GetAllMyOfferedTravel, 1)).Single(t => t.DepartureDate == departure);
            // The saved trip is read back through the service, so these checks cover what was
            // stored, not what the form held.
            DetailsResponseEventArgs details = Helpers.Call<DetailsResponseEventArgs>((c, done) => Welcome.rrp.GetDetails(c, e => done(e), saved.ID));
            Assert.Equal("Piazza Maggiore 1,40124 Bologna BO,Italia", details.Details.Stages[0].Origin.Address);
            Assert.Equal("Piazza De Ferrari 1,16121 Genova GE,Italia", details.Details.Stages[0].Destination.Address);
            // No vehicle is picked in the form, so the stage must carry the model of the user's
            // first vehicle.
            Assert.Equal("Ford Transit", details.Details.Stages[0].Vehicle.Model);
            Assert.True(details.Details.RequireLicensed);
            // The budget typed as "20" must be stored as the decimal 20 after the "twenty" attempt
            // was refused.
            Assert.Equal(20m, details.Details.EstimatedBudget);
        }

        [Fact]
        public void SendAMessageFromItsFormToABuddy()
        {
            Helpers.Login("anna", "anna2026");
            ShowSendMessage form = null;
            Helpers.Drive(
                Helpers.When(() => true, () =>
                {
                    // The dialog is added to Welcome.formBuffer under the name the next step
                    // passes to Helpers.Open, which is how that step finds the form while
                    // ShowDialog blocks.
                    using (ShowSendMessage shown = new ShowSendMessage())
                    {
                        Welcome.formBuffer.Add(shown, "ShowSendMessage");
                        shown.ShowDialog();
                    }
                }),
                Helpers.When(() => (form = (ShowSendMessage)Helpers.Open("ShowSendMessage")) != null, () =>
                {
                    ((ComboBox)Helpers.Field(form, "comboBuddies")).SelectedItem = "marco";
                    ((TextBox)Helpers.Field(form, "txtSubject")).Text = "Tomorrow";
                    ((TextBox)Helpers.Field(form, "txtText")).Text = "Are you driving?";
                    ((MenuItem)Helpers.Field(form, "menuRight")).PerformClick();
                }),
                Helpers.CloseMessageBox());
            // Logging in as the receiver lets the unread list show whether the message arrived
            // with the sender, subject and text typed in the form.
            Helpers.Login("marco", "marco77");
            MessageResponseEventArgs unread = Helpers.Call<MessageResponseEventArgs>((c, done) => Welcome.rrp.GetUnreadMessages(c, e => done(e)));
            WS_SoapMessage.Message received = unread.Messages.Single(m => m.Title == "Tomorrow");
            Assert.Equal("anna", received.Sender);
            Assert.Equal("Are you driving?", received.Text);
        }

        [Fact]
        public void TheNotificationsListIsShownWithTitlesAndTextsAndPaged()
        {
            Helpers.Login("anna", "anna2026");
            using (ViewNotifications view = new ViewNotifications())
            {
                // The list control fills its private travel and commentTravel lists on its own, so
                // the test pumps messages until travel is set before it reads them.
                ListViewTravelControl list = (ListViewTravelControl)Helpers.Field(view, "notifications");
                Assert.True(Helpers.PumpUntil(() => Helpers.Field(list, "travel") != null));
                Assert.Equal(Enumerable.Range(1, 7).Select(i => "Reminder " + i), (System.Collections.Generic.List<string>)Helpers.Field(list, "travel"));
                // Titles go to travel and the texts to commentTravel at the same index, so entry 0
                // of each belongs to the same notification.
                Assert.Equal("Your trip 101 leaves soon", ((System.Collections.Generic.List<string>)Helpers.Field(list, "commentTravel"))[0]);
                view.Show();
                // Once shown, the control sets next to 5; seven reminders then leave two for the
                // second page.
                Assert.True(Helpers.PumpUntil(() => (int)Helpers.Field(list, "next") == 5));
                ((MenuItem)Helpers.Field(view, "menuRight")).PerformClick();
                // One click forward moves to page index 1, which with seven entries is also the
                // last page.
                Assert.True(Helpers.PumpUntil(() => list.ActualNumberPage == 1 && list.NowIsInTheLastPage()));
            }
        }

        [Fact]
        public void TheLanguageAndAnimationSetInConfigComeBackAtTheNextLogin()
        {
            Helpers.Login("marco", "marco77");
            // The settings are remembered at login, as the login form does, before Config changes
            // them, so the next logout has a saved profile to update.
            Welcome.rrp.RememberSettingsAtLoginTime();
            try
            {
                // The choices are made on the Config form, which is then disposed with no other
                // call.
                using (Config config = new Config())
                {
                    ((ComboBox)Helpers.Field(config, "langList")).SelectedItem = "it-IT";
                    ((ComboBox)Helpers.Field(config, "changeAnimationComboBox")).SelectedIndex = 1;
                }
                // After logout the culture is set back to English, and the animation flag is
                // checked to be true again, so the later login has to bring both back itself.
                Helpers.Logout();
                ResourceManager.Instance.Culture = new CultureInfo("en-US");
                Assert.True(AnimationControl.USESTANDARDAPPLICATIONANIMATION);
                using (Login login = new Login())
                {
                    ((TextBox)Helpers.Field(login, "txtBoxUser")).Text = "marco";
                    ((TextBox)Helpers.Field(login, "txtBoxPwd")).Text = "marco77";
                    // The saved credentials already carry the Italian language before the login
                    // runs.
                    Assert.Equal("it-IT", Saved("marco").Language);
                    // menuItem1_Click performs the login as the login form's menu does; the
                    // culture changes afterwards, so the test pumps until it shows.
                    Helpers.Invoke(login, "menuItem1_Click");
                    Assert.True(Helpers.PumpUntil(() => ResourceManager.Instance.Culture.Name == "it-IT"));
                }
                // Animation choice index 1 comes back at login as the flag set to false.
                Assert.False(AnimationControl.USESTANDARDAPPLICATIONANIMATION);
            }
            finally
            {
                // The culture and animation flag are static, so they are restored even on failure
                // to keep later tests on English with standard animation.
                ResourceManager.Instance.Culture = new CultureInfo("en-US");
                AnimationControl.USESTANDARDAPPLICATIONANIMATION = true;
            }
        }

        /// <summary>
        /// Reads a user's saved credentials from the cache in "cacheFolder" through a new
        /// CacheManager, so the test sees what was stored rather than an in-memory copy.
        /// </summary>
        static Credentials Saved(string user)
        {
            return (Credentials)new CacheManager("cacheFolder").GetCriticalData(user, Credentials.getType());
        }

        [Fact]
        public void TheSearchGpsButtonFillsTheDepartureWithTheAddressOfThePosition()
        {
            Helpers.Login("luca", "luca99");
            // The GPS is opened and the test waits for a first position, since the button only has
            // something to look up once a position exists.
            Welcome.gps.Open();
            try
            {
                Assert.True(Helpers.PumpUntil(() => Welcome.gps.Position != null));
                using (SearchTravel search = new SearchTravel(Welcome.MaxnumberOfResult))
                {
                    // The address comes from a lookup of the position and arrives later, so the
                    // test holds the fields object and pumps until its street is set.
                    Helpers.Invoke(search, "btnDepGPS_Click");
                    AddressFields fields = ((SearchCriteria)Helpers.Field(search, "formStatus")).DepartureFields;
                    Assert.True(Helpers.PumpUntil(() => fields.Street != null));
                    Assert.Equal(new[] { "Piazza Duca d Aosta 1", "20124", "Milano", "MI", "Italia" },
                        new[] { fields.Street, fields.ZipCode, fields.City, fields.Province, fields.State });
                }
            }
            finally
            {
                // The GPS is closed in finally, so a failed assertion does not leave it open for
                // the next test.
                Welcome.gps.Close();
            }
        }

        [Fact]
        public void AChangedAvatarIsKeptInTheProfileAtLogoutAndABadFileIsNot()
        {
            // An 8 by 8 PNG under a new GUID name is a real image the avatar code can load.
            string avatar = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
                picture.Save(avatar, System.Drawing.Imaging.ImageFormat.Png);
            // As the login form does, the settings are remembered at login; a first logout saves
            // what earlier logins changed.
            Helpers.Login("luca", "luca99");
            // The first login, remember and logout cycle saves what earlier logins changed, so the
            // second login starts from a known saved profile.
            Welcome.rrp.RememberSettingsAtLoginTime();
            Helpers.Logout();
            Helpers.Login("luca", "luca99");
            Welcome.rrp.RememberSettingsAtLoginTime();
            // The avatar is set between the remember call and the logout, so the logout is what
            // has to store it.
            Welcome.rrp.SetAndLoadCurrentAvatar(avatar);
            // A file that is not an image is refused, and the picture before it stays.
            string text = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // A .png name holding plain text checks that the content, not the extension, decides
            // whether the avatar is accepted.
            File.WriteAllText(text, "not an image");
            Assert.ThrowsAny<Exception>(() => Welcome.rrp.SetAndLoadCurrentAvatar(text));
            Helpers.Logout();
            // The saved path must be the valid image set before the refused file.
            Assert.Equal(avatar, Saved("luca").m_pathAvatar);
        }
    }
}
