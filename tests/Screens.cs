/*
 * Drives the app's screens and list controls through xUnit facts, logging in through Helpers first
 * and then reading non-public fields and calling handlers by name, since the screens expose little
 * publicly. Tests that cross several screens hand Helpers.Drive a chain of Helpers.When steps,
 * each pairing a condition with the action to take for it, and local variables assigned inside the
 * conditions carry the forms found by one step into later ones. Several tests change static state
 * on Welcome (formBuffer, gps, rrp's server data) and put it back in finally blocks. Other tests
 * build ListViewTravelControl instances directly through Trips and compare pictures, page numbers
 * or click-handler counts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TripLOAMobile.InternalEntities;
using Message = TripLOAMobile.WS_SoapMessage.Message;
using Xunit;

namespace TripLOAMobile.Tests
{
    /// <summary>
    /// The rules the screens keep between what they show and what they act on.
    /// </summary>
    public class Screens
    {
        [Fact]
        public void DeletingAMessageLeavesTheOthersUnderTheirRows()
        {
            Helpers.Login("anna", "anna2026");
            using (ShowMessageBox box = new ShowMessageBox())
            {
                // Loading is finished once the messages array is set and the animation is hidden
                // again; PumpUntil's result is asserted, so a condition that never holds fails the
                // test.
                Assert.True(Helpers.PumpUntil(() => Helpers.Field(box, "messages") != null && ((Control)Helpers.Field(box, "animation")).Visible == false));
                ListBox rows = (ListBox)Helpers.Field(box, "listMessages");
                // Each row reads as the sender, " : " and the message title, in the order of the
                // messages array.
                Assert.Equal(new[] { "marco : Thanks", "luca : Luggage" }, rows.Items.Cast<string>());
                // Both are read first, so that no request is left pending when the screen closes.
                rows.SelectedIndex = 1;
                // Waiting for the animation to hide lets the read of the second message finish
                // before the selection moves back to the first.
                Assert.True(Helpers.PumpUntil(() => ((Control)Helpers.Field(box, "animation")).Visible == false));
                rows.SelectedIndex = 0;
                // The answer to the deletion shows a message box, closed as its Ok would.
                Helpers.Drive(
                    Helpers.When(() => true, () => Helpers.Invoke(box, "btnDelete_Click")),
                    Helpers.CloseMessageBox());
                Assert.True(Helpers.PumpUntil(() => ((Control)Helpers.Field(box, "animation")).Visible == false));
                // The deletion has to drop the same entry from the rows and from the messages
                // array, so that index i of one still matches index i of the other.
                Message[] messages = (Message[])Helpers.Field(box, "messages");
                Assert.Equal(new[] { "luca : Luggage" }, rows.Items.Cast<string>());
                Assert.Equal(new[] { "Luggage" }, messages.Select(m => m.Title));
                // A filter that finds nothing, after one that found a message, still lets a new
                // message be written.
                ComboBox filter = (ComboBox)Helpers.Field(box, "comboMessage");
                // With this data, filter entry 1 finds a message and entry 0 finds none.
                filter.SelectedIndex = 1;
                // The array is compared by reference: a finished fetch stores a new array, which
                // ends the wait even when the contents are equal.
                Assert.True(Helpers.PumpUntil(() => Helpers.Field(box, "messages") != messages));
                // The new array is kept so that the next wait can tell when the following fetch
                // has replaced it.
                messages = (Message[])Helpers.Field(box, "messages");
                Assert.NotEmpty(rows.Items);
                filter.SelectedIndex = 0;
                Assert.True(Helpers.PumpUntil(() => Helpers.Field(box, "messages") != messages));
                Assert.Empty(rows.Items);
                // Sending a new message must stay possible even with no row selected or shown.
                Assert.True(((MenuItem)Helpers.Field(box, "menuItemSendNew")).Enabled);
            }
        }

        [Fact]
        public void TheBookedListShowsAPageAndFetchesTheNextWithNext()
        {
            Helpers.Login("anna", "anna2026");
            using (ShowBooked booked = new ShowBooked())
            {
                ListViewTravelControl list = (ListViewTravelControl)Helpers.Field(booked, "travels");
                MenuItem next = (MenuItem)Helpers.Field(booked, "menuRight");
                // Page 1 with Next enabled means the booked trips don't fit on one page.
                Assert.True(Helpers.PumpUntil(() => list.ActualNumberPage == 1 && next.Enabled));
                next.PerformClick();
                Assert.True(Helpers.PumpUntil(() => list.ActualNumberPage == 2));
                Assert.False(next.Enabled);
                // Links with empty text are blank slots of the page; three filled slots are left
                // for the second and last page.
                Assert.Equal(3,
                    list.Controls.OfType<UserLink>().Count(link => link.Text != ""));
            }
        }

        static ListViewTravelControl Travels(Form list)
        {
            return (ListViewTravelControl)Helpers.Field(list, "travels");
        }

        static UserLink[] Links(Form list)
        {
            // Only links with text stand for trips; the blank slots stay among the list's
            // controls.
            return Travels(list).Controls.OfType<UserLink>().Where(link => link.Text != "").ToArray();
        }

        /// <summary>
        /// A tap on a trip's link, as the window delivers it: press, click, release.
        /// </summary>
        static void Tap(UserLink link)
        {
            // Left button, one click, at point (2, 2), with no wheel movement.
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
            // The protected On* methods are called through reflection in the order a real tap
            // raises them, and OnClick gets EventArgs.Empty instead of the mouse arguments.
            foreach (string step in new[] { "OnMouseDown", "OnClick", "OnMouseUp" })
                link.GetType().GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { step == "OnClick" ? EventArgs.Empty : press });
        }

        static MenuItem Menu(Form form, string name)
        {
            return (MenuItem)Helpers.Field(form, name);
        }

        [Fact]
        public void LoggingInFromWelcomeGreetsTheUserByName()
        {
            // Logging in and straight out again leaves Welcome to start logged out, so its login
            // screen is the way in.
            Helpers.Login("luca", "luca99");
            Helpers.Logout();
            using (Welcome welcome = new Welcome())
            {
                Form login = null;
                Helpers.Drive(
                    Helpers.When(() => true, welcome.Show),
                    Helpers.When(() => (login = Helpers.Open("Login")) != null, () =>
                    {
                        ((TextBox)Helpers.Field(login, "txtBoxUser")).Text = "luca";
                        ((TextBox)Helpers.Field(login, "txtBoxPwd")).Text = "luca99";
                        Helpers.Invoke(login, "menuItem1_Click");
                    }));
                // The greeting must show the name typed into the login screen, here "Welcome
                // luca!".
                Assert.True(Helpers.PumpUntil(() => ((Control)Helpers.Field(welcome, "lbl_welcome")).Text == "Welcome luca!"));
            }
        }

        [Fact]
        public void BackOnAListReachedWithBackToLeavesHomeWorking()
        {
            Helpers.Login("anna", "anna2026");
            using (Welcome welcome = new Welcome())
            {
                welcome.Show();
                Form list = null, details = null, profile = null, booked = null;
                // The path runs from Welcome to favourites, to the first trip's details, to its
                // author's profile, then back from the profile, from the favourites list, and from
                // the booked list.
                Helpers.Drive(
                    Helpers.When(() => true, () => Helpers.Invoke(welcome, "btn_favs_Click")),
                    Helpers.When(() => (list = Helpers.Open("ShowFavorites")) != null && Links(list).Any(),
                        () => Tap(Links(list)[0])),
                    Helpers.When(() => (details = Helpers.Open("ShowDetails")) != null && Helpers.Field(details, "actualTrip") != null,
                        () => Helpers.Invoke(details, "fldAuth_Click")),
                    Helpers.When(() => (profile = Helpers.Open("ShowProfileInfo")) != null, () => Menu(profile, "menuItem3").PerformClick()),
                    Helpers.When(() => Helpers.Open("ShowDetails") == null, () => Menu(list, "menuItem1").PerformClick()),
                    Helpers.When(() => Helpers.Open("ShowFavorites") == null && welcome.Enabled, () => Helpers.Invoke(welcome, "btn_booked_Click")),
                    Helpers.When(() => (booked = Helpers.Open("ShowBooked")) != null && Links(booked).Any(), () => Menu(booked, "menuItem1").PerformClick()));
                // After the last back, Welcome must still take input.
                Assert.True(welcome.Enabled);
            }
        }

        [Fact]
        public void RemovingAFavouriteInItsDetailsTakesItOffTheOpenList()
        {
            Helpers.Login("anna", "anna2026");
            // The finally block adds the removed trip back to the favourites; if the steps stop
            // before a trip is picked, that request goes out with 0.
            int removed = 0;
            try
            {
                using (Welcome welcome = new Welcome())
                {
                    welcome.Show();
                    Form list = null, details = null;
                    ListViewTravelControl before = null;
                    Helpers.Drive(
                        Helpers.When(() => true, () => Helpers.Invoke(welcome, "btn_favs_Click")),
                        Helpers.When(() => (list = Helpers.Open("ShowFavorites")) != null && Links(list).Any(), () =>
                        {
                            // The list control is kept so that its replacement by a reloaded one
                            // can be noticed.
                            before = Travels(list);
                            // The tapped link's Index is what the finally block later sends with
                            // the add-to-favourites request.
                            removed = Links(list)[0].Index;
                            Tap(Links(list)[0]);
                        }),
                        Helpers.When(() => (details = Helpers.Open("ShowDetails")) != null && Helpers.Field(details, "actualTrip") != null,
                            () => Menu(details, "favOp").PerformClick()),
                        Helpers.When(() => ((ShowDetails)details).NeedToReloadTheList, () => Menu(details, "menuItem1").PerformClick()),
                        Helpers.When(() => Travels(list) != before && Links(list).Length == 5, () =>
                        {
                            Assert.DoesNotContain(removed, Links(list).Select(link => link.Index));
                            Menu(list, "menuItem1").PerformClick();
                        }));
                }
            }
            finally
            {
                // The call is handed a done callback, and the request's handler passes its event
                // arguments to it.
                Helpers.Call<RemoteResourceProvider.BooleanResponseEventArgs>((c, done) => Welcome.rrp.SendAddToFavoritesRequest(c, e => done(e), removed));
            }
        }

        static ListViewTravelControl Trips(int count)
        {
            ListViewTravelControl list = new ListViewTravelControl();
            list.Size = new System.Drawing.Size(210, 240);
            // Section runs before Load in this helper and in the notification setup as well.
            list.Section();
            int[] ids = Enumerable.Range(1, count).ToArray();
            // Trip ids run from 1 to count, and trip i gets the title "trip i" and the comment
            // "comment i".
            list.Load(ids.Select(i => "trip " + i).ToArray(), ids.Select(i => "comment " + i).ToArray(), ids);
            return list;
        }

        /// <summary>
        /// How many handlers a tap on the link calls.
        /// </summary>
        static int Taps(Control link)
        {
            // The key of the Click event is a static non-public field of Control, and the handlers
            // are stored under that key in Component's non-public Events list.
            object click = typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(link, null);
            // With no handler attached, the entry is null and the count is 0.
            return events[click] == null ? 0 : events[click].GetInvocationList().Length;
        }

        [Fact]
        public void ATripLinkOpensItsDetailsOnceAfterNextAndBack()
        {
            // Two full pages and two trips on the third.
            ListViewTravelControl list = Trips(12);
            list.GoNext();
            list.GoNext();
            list.GoNext();
            Assert.False(list.PageIsFull());
            list.GoBack();
            Assert.True(list.PageIsFull());
            // A link reused for another page has to carry exactly one click handler, or a tap
            // would open the trip's details more than once.
            Assert.All(list.Controls.OfType<UserLink>(), link => Assert.Equal(1, Taps(link)));
            list.GoBack();
            Control first = list.Controls.OfType<UserLink>().First();
            Assert.Equal("trip 1", first.Text);
            Assert.All(list.Controls.OfType<UserLink>(), link => Assert.Equal(1, Taps(link)));
            // Back on the only page, of fewer than five trips, stays on it.
            ListViewTravelControl few = Trips(3);
            few.GoNext();
            few.GoBack();
            // With 3 trips there is only one page, so Back leaves the page number at 1.
            Assert.Equal(1, few.ActualNumberPage);
        }

        [Fact]
        public void TheListsDrawThePageOnScreenAgainWhenRepainted()
        {
            ListViewTravelControl trips = Trips(7);
            trips.GoNext();
            // Taking each picture twice checks that a repaint draws the same page again, not a
            // blank or stale one.
            byte[] first = Helpers.Picture(trips);
            Assert.Equal(first, Helpers.Picture(trips));
            trips.GoNext();
            byte[] second = Helpers.Picture(trips);
            Assert.Equal(second, Helpers.Picture(trips));
            trips.GoBack();
            // Going back must repaint the first page exactly as it was shown before.
            Assert.Equal(first, Helpers.Picture(trips));
            Assert.Equal(first, Helpers.Picture(trips));

            // The constructor taking 0 builds the notification variant, filled here with 12
            // notifications.
            ListViewTravelControl notifications = new ListViewTravelControl(0);
            notifications.Size = new System.Drawing.Size(210, 240);
            notifications.Section();
            notifications.Notifications(Enumerable.Range(1, 12).Select(i => "title " + i).ToArray(), Enumerable.Range(1, 12).Select(i => "text " + i).ToArray());
            byte[] start = Helpers.Picture(notifications);
            Assert.Equal(start, Helpers.Picture(notifications));
            notifications.GoNextNotification();
            byte[] next = Helpers.Picture(notifications);
            Assert.Equal(next, Helpers.Picture(notifications));
            // Moving through notifications doesn't change ActualNumberPage, which stays at 1.
            Assert.Equal(1, notifications.ActualNumberPage);
            notifications.GoBackNotification();
            Assert.Equal(start, Helpers.Picture(notifications));
            Assert.Equal(start, Helpers.Picture(notifications));
        }

        [Fact]
        public void AProfileFourScreensDeepGoesBackToTheList()
        {
            Helpers.Login("anna", "anna2026");
            // A buffer of plain forms, named as the chain of screens, stands in for the stack that
            // the profile reads when it loads; it is reset in the finally block.
            FormBuffer buffer = new FormBuffer(null);
            foreach (string name in new[] { "SearchTravel", "ShowSearchResults", "ShowDetails", "ShowProfileInfo" })
                buffer.Add(new Form(), name);
            Welcome.formBuffer = buffer;
            try
            {
                WS_SoapLogin.ProfileInfo luca = new WS_SoapLogin.ProfileInfo { Username = "luca", Interests = new string[0], Feedbacks = new WS_SoapLogin.Feedback[0] };
                using (ShowProfileInfo profile = new ShowProfileInfo(luca, 0, false))
                {
                    Helpers.Invoke(profile, "ShowProfileInfo_Load");
                    // The parent is not the details screen just below the profile but the results
                    // list below it, so Back leads to the list.
                    Assert.Equal("ShowSearchResults", Helpers.Field(profile, "parent"));
                    Assert.Equal("Back to Search results", ((MenuItem)Helpers.Field(profile, "menuItem3")).Text);
                }
            }
            finally
            {
                Welcome.formBuffer = new FormBuffer(null);
            }
        }
    
        [Fact]
        public void TheDetailsOfATripThatIsNotThereTellWhyAndClose()
        {
            Helpers.Login("anna", "anna2026");
            Helpers.Drive(
                Helpers.When(() => true, () =>
                {
                    // Trip 999 doesn't exist; the details screen goes into the form buffer before
                    // it is shown, as the screen expects to find itself there.
                    using (ShowDetails details = new ShowDetails(999, true))
                    {
                        Welcome.formBuffer.Add(details, "ShowDetails");
                        details.ShowDialog();
                    }
                }),
                Helpers.CloseMessageBox());
            // Once the message box is closed, no details screen may remain open.
            Assert.Null(Helpers.Open("ShowDetails"));
        }

        [Fact]
        public void AGpsEventBeforeTheFirstFixLooksUpNoAddress()
        {
            Helpers.Login("luca", "luca99");
            GPS.GpsPosition before = Welcome.gps.Position;
            // An empty position stands for no fix yet; the earlier position is restored in the
            // finally block.
            Welcome.gps.Position = new GPS.GpsPosition();
            try
            {
                using (InsertTravel offer = new InsertTravel())
                {
                    // Reading Handle creates the window handle, which WinForms needs before calls
                    // can be marshalled to the form's thread.
                    IntPtr handle = offer.Handle;
                    typeof(InsertTravel).GetField("first", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(offer, true);
                    // The receiver tells its state from a thread of its own.
                    Thread receiver = new Thread(() => offer.gps_DepDeviceStateChanged(Welcome.gps, new GPS.DeviceStateChangedEventArgs(
                        new GMMControl.GpsDeviceState("GPS", GpsServiceState.On, GpsServiceState.StartingUp)))) { IsBackground = true };
                    receiver.Start();
                    // Join waits at most five seconds, so a handler that never returns fails with
                    // this message instead of hanging the run.
                    Assert.True(receiver.Join(5000), "the GPS is told available without a fix");
                    // The flag is still true, so the state change without a fix didn't count as
                    // the first fix.
                    Assert.True((bool)Helpers.Field(offer, "first"));
                }
            }
            finally
            {
                Welcome.gps.Position = before;
            }
        }

        [Fact]
        public void PaintingLeavesThePaintGraphicsToTheFramework()
        {
            Helpers.Login("anna", "anna2026");
            using (Welcome welcome = new Welcome())
            using (AddressPanel panel = new AddressPanel())
                foreach (Control painted in new Control[] { welcome, panel })
                    using (Bitmap picture = new Bitmap(20, 20))
                    using (Graphics g = Graphics.FromImage(picture))
                    {
                        // After the control's paint code has run, the Graphics must still be
                        // usable, because the framework goes on drawing with it; Clear would throw
                        // if the Graphics had been disposed.
                        Helpers.Paint(painted, g);
                        // The framework paints on after the control.
                        g.Clear(Color.White);
                    }
        }

        [Fact]
        public void AnAnimationDisposedWhileRunningStopsItsTimer()
        {
            AnimationControl animation = new AnimationControl();
            animation.StartAnimation();
            // The timer is read before Dispose so that it can still be checked afterwards.
            System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)Helpers.Field(animation, "fTimer");
            animation.Dispose();
            Assert.False(timer.Enabled);
        }
    }
}
