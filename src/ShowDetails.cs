/*
 * Shows the details of one trip fetched from a remote provider and lets the user book it, cancel a
 * booking, or add it to or remove it from favorites. The constructor requests the details and
 * starts a wait animation. rrp_DetailsResponse and InitializeInformations then fill the fields
 * through the ActualTrip setter, stop the animation and shape the right-hand menu to the trip's
 * state. Each remote action follows one pattern: startAnimation disables the controls, a request
 * goes out with a callback, and the callback calls stopAnimation, updates the menu and toggles a
 * change flag. NeedToReloadTheList exposes those flags, and painting goes through an off-screen
 * bitmap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CompactFramework.Utilities.Localization;
using TripLOAMobile.InternalEntities.ExtensionsMethods;
using TripLOAMobile.InternalEntities;
using TripLOAMobile.Properties;
using TripLOAMobile.WS_SoapTrip;
using System.Drawing;

namespace TripLOAMobile
{
    public partial class ShowDetails : LocalizedForm
    {
        /// <summary>
        /// Upper bound for the seat picker when the trip has no stages or its first vehicle reports
        /// zero seats.
        /// </summary>
        private const int MAXNUMBERPASSENGERSFORAIRPLANEANDSHIP = 30;
        AnimationControl animation;
        /// <summary>
        /// Off-screen bitmap that OnPaint draws into before copying it to the screen; it is sized
        /// to the client area when the form is built.
        /// </summary>
        private Bitmap m_DoubleBuffer = null;
        /// <summary>
        /// When false, the right-hand menu is removed and the three button-meaning methods return
        /// at once.
        /// </summary>
        private Boolean isBookable;

        string status;
        private delegate void LocalHandler(FullTripInfo details);
        private delegate void animationDel();
        private FullTripInfo actualTrip;
        /// <summary>
        /// True when a booking or favorites change made from this form is still in effect. Each
        /// success toggles its flag, so booking and then cancelling leaves changesAboutBooking
        /// false again, and the property reports no change.
        /// </summary>
        public bool NeedToReloadTheList
        {
            get
            {
                return changesAboutFavorites || changesAboutBooking;
            }
        }

        /// <summary>
        /// Setting this fills every field of the form from the trip; InitializeInformations sets it
        /// once per successful details response, before stopAnimation.
        /// </summary>
        private FullTripInfo ActualTrip
        {
            get
            {
                return actualTrip;
            }
            set
            {
                this.actualTrip = value;
                // The address popups get the full addresses, while the link labels below show only
                // the city.
                depAddressShower.setAddress(this.actualTrip.Departure);
                desAddressShower.setAddress(this.actualTrip.Arrival);
                fldAuthor.Text = value.Owner.Username;
                fldDeparture.Text = value.Departure.getCity();
                fldArrival.Text = value.Arrival.getCity();
                // Dates use day/month/year with two spaces before the 24-hour time, e.g.
                // 05/03/2010  14:30; an absent reservation expiry leaves the field empty.
                fldDepDt.Text = value.DepartureDate.Value.ToString("dd/MM/yyyy  HH:mm");
                fldExpires.Text = value.ReservationExpirationDate.HasValue ? value.ReservationExpirationDate.Value.ToString("dd/MM/yyyy  HH:mm") : "";
                // The F format gives a fixed-point number with the culture's default decimals,
                // e.g. 12.5 becomes 12.50 under a two-decimal culture.
                fldExtimatedCost.Text = string.Format("{0:F}", value.EstimatedBudget);
                fldSmokers.Checked = value.AcceptSmoker.Value;

                if (value.RequireLicensed != null)
                {
                    fldLicensed.Checked = value.RequireLicensed.Value;
                }
                else
                {
                    fldLicensed.Checked = false;
                }

                // Null or empty notes disable the note box instead of showing blank text.
                if (value.Notes != null && !value.Notes.Equals(""))
                {
                    fldNote.Text = value.Notes;
                }
                else
                {
                    fldNote.Enabled = false;
                }

                // With no stages, the stages label and list are hidden and the travellers label
                // and list move up into the place they free.
                if (value.Stages.Length == 0)
                {
                    lblStages.Enabled = false;
                    lblStages.Visible = false;
                    lblStages.Enabled = false;
                    listStages.Visible = false;
                    listStages.Enabled = false;

                    lblTravellers.Location = lblStages.Location;
                    listTravellers.Location = listStages.Location;
                }
                else
                {
                    foreach (StageInfo si in value.Stages)
                    {
                        // Each stage shows as origin city, dash, destination city and distance,
                        // e.g. "A-B 12.50 km".
                        listStages.Items.Add(string.Format("{0}-{1} {2:F} km", si.Origin.Address.getCity(), si.Destination.Address.getCity(), si.Distance));
                    }
                }

                if (value.ReservatedUsers.Length == 0)
                {
                    // Clearing this flag keeps stopAnimation and hidePanel from enabling the
                    // travellers label again once it is hidden.
                    lblTravellersEnabled = false;
                    lblTravellers.Visible = false;
                    lblTravellers.Enabled = false;
                    listTravellers.Visible = false;
                    listTravellers.Enabled = false;

                }
                else
                {
                    foreach (UserInfo ui in value.ReservatedUsers)
                    {
                        listTravellers.Items.Add(ui.Username);
                    }
                }

            }
        }
        #region Initialization
        /// <summary>
        /// Enabled state that stopAnimation and hidePanel give back to the stages and travellers
        /// labels after disabling them; only the ActualTrip setter clears lblTravellersEnabled.
        /// </summary>
        private bool lblStagesEnabled = true;

        private bool lblTravellersEnabled = true;
        public ShowDetails(int id, bool isBookable)
            : base()
        {
            // The wait animation is centered on the form's size as it is at this point and brought
            // in front of the other controls.
            animation = new AnimationControl();
            int xCoordinate = (this.Width / 2) - animation.Width / 2;
            int yCoordinate = (this.Height / 2) - animation.Height / 2;
            animation.Location = new System.Drawing.Point(xCoordinate, yCoordinate);
            this.Controls.Add(animation);
            animation.BringToFront();
            Size cs = this.ClientSize;
            this.m_DoubleBuffer = new Bitmap(cs.Width, cs.Height);
            this.isBookable = isBookable;

            // Asks for the trip with this id; the answer arrives in rrp_DetailsResponse.
            Welcome.rrp.GetDetails(this, new RemoteResourceProvider.DetailsResponseHandler(this.rrp_DetailsResponse), id);
            InitializeComponent();
            // Menus are registered after InitializeComponent, since the menu items are created
            // there, and before UpdateResources.
            AddMenusToDictionary();
            UpdateResources();

            // A booking asks for at least one seat; InitializeInformations sets the maximum later.
            panelNumberSeats.Minimum = 1;
            panelBooking.Visible = false;
            // Offset that centers the booking panel on the form; showPanel adds the scroll
            // position to it.
            panelOffset = new Point(this.Width / 2 - panelBooking.Width / 2, this.Height / 2 - panelBooking.Height / 2);


            fldNote.ScrollBars = ScrollBars.Vertical;
            fldSmokers.Enabled = false;
            fldLicensed.Enabled = false;

            // The controls stay disabled until a details response calls stopAnimation.
            startAnimation();

            // The back-to-search entry is enabled only when a form registered as SearchTravel is
            // in the form buffer.
            if (Welcome.formBuffer.GetFormNames().Contains("SearchTravel")) { menuItem3.Enabled = true; }

            // Both address popups get localized captions for the five address parts.
            depAddressShower.setLabelsText(ResourceManager.Instance.GetString("street"),
                ResourceManager.Instance.GetString("city"),
                ResourceManager.Instance.GetString("province"),
                ResourceManager.Instance.GetString("zipCode"),
                ResourceManager.Instance.GetString("nation"));
            desAddressShower.setLabelsText(ResourceManager.Instance.GetString("street"),
                ResourceManager.Instance.GetString("city"),
                ResourceManager.Instance.GetString("province"),
                ResourceManager.Instance.GetString("zipCode"),
                ResourceManager.Instance.GetString("nation"));
        }

        /// <summary>
        /// Undoes startAnimation: it enables the fields and menus again and restores the two labels
        /// from their flags, so a label hidden for empty data stays disabled.
        /// </summary>
        private void stopAnimation()
        {
            fldAuthor.Enabled = true;
            fldDeparture.Enabled = true;
            fldArrival.Enabled = true;
            fldDepDt.Enabled = true;
            fldExpires.Enabled = true;
            fldExtimatedCost.Enabled = true;
            listStages.Enabled = true;
            lblStages.Enabled = lblStagesEnabled;
            lblTravellers.Enabled = lblTravellersEnabled;

            menuLeft.Enabled = true;
            menuRight.Enabled = true;
            favOp.Enabled = true;
            bookOp.Enabled = true;

            // The note box is left disabled when empty, matching the ActualTrip setter.
            if (fldNote.Text == null || fldNote.Text == "")
            {
                fldNote.Enabled = false;
            }

            animation.StopAnimation();
            // Scrolling is turned off for the animation and turned back on here.
            this.AutoScroll = true;

        }
        /// <summary>
        /// Disables the fields and both menus while a remote request is pending; each callback ends
        /// by calling stopAnimation.
        /// </summary>
        private void startAnimation()
        {
            fldAuthor.Enabled = false;
            fldDeparture.Enabled = false;
            fldArrival.Enabled = false;
            fldDepDt.Enabled = false;
            fldExpires.Enabled = false;
            fldExtimatedCost.Enabled = false;
            listStages.Enabled = false;
            lblStages.Enabled = false;
            lblTravellers.Enabled = false;
            favOp.Enabled = false;
            bookOp.Enabled = false;

            menuLeft.Enabled = false;
            menuRight.Enabled = false;
            animation.StartAnimation();
            this.AutoScroll = false;
        }
        /// <summary>
        /// Aggiunge i MenuItem presenti nel form.
        /// </summary>
        protected override void AddMenusToDictionary()
        {
            // menuItem1 to menuItem3 are registered under the keys menuBack, menuHome and
            // menuSearch rather than under their field names.
            AddMenuToDictionary(bookOp, "bookOp");
            AddMenuToDictionary(favOp, "favOp");
            AddMenuToDictionary(menuLeft, "menuLeft");
            AddMenuToDictionary(menuRight, "menuRight");
            AddMenuToDictionary(menuItem1, "menuBack");
            AddMenuToDictionary(menuItem2, "menuHome");
            AddMenuToDictionary(menuItem3, "menuSearch");
        }
        #endregion
        #region HTTP Response
        /// <summary>
        /// Any status other than "ok" is shown to the user as it is, and the form is closed through
        /// the form buffer.
        /// </summary>
        private void rrp_DetailsResponse(RemoteResourceProvider.DetailsResponseEventArgs e)
        {
            status = e.Status;
            if (e.Status == "ok")
            {
                this.InitializeInformations(e.Details);
            }
            else
            {
                // As when no details come, the form is usable again, tells why and closes.
                stopAnimation();
                MessageBox.Show(e.Status);
                Welcome.formBuffer.Close();
            }
        }
        /// <summary>
        /// A null details object is handled like a failed response. Otherwise the change flags are
        /// reset, the seat limit is set, the fields are filled and the right-hand menu is shaped to
        /// the trip's state.
        /// </summary>
        private void InitializeInformations(FullTripInfo details)
        {
            if (details != null)
            {
                changesAboutFavorites = false;
                changesAboutBooking = false;
                panelNumberSeats.Enabled = true;
                panelNumberSeats.Minimum = 1;
                // With no stages there is no vehicle to count the seats of: the largest number is
                // taken, as for a vehicle with no seat count.
                if (details.Stages.Length == 0 || details.Stages[0].Vehicle.MaxSeatNumber == 0)
                {
                    panelNumberSeats.Maximum = MAXNUMBERPASSENGERSFORAIRPLANEANDSHIP;
                }
                else
                {
                    // Free seats are the first stage's vehicle seats minus its busy seats, with a
                    // null busy count read as 0; e.g. 5 seats with 2 busy give a maximum of 3.
                    int nBusySeats = details.Stages[0].BusySeats != null ? (int)details.Stages[0].BusySeats : 0;
                    panelNumberSeats.Maximum = details.Stages[0].Vehicle.MaxSeatNumber - nBusySeats;
                }

                // The fields are filled before stopAnimation so that its empty-notes check sees
                // the final note text, and the menu entries are set after it, which enables both.
                this.ActualTrip = details;
                this.stopAnimation();

                // Not bookable: the right-hand menu is emptied and removed, so the form offers no
                // book or favorite entries.
                if (!isBookable)
                {
                    menuRight.MenuItems.Clear();
                    mainMenu1.MenuItems.Remove(menuRight);
                }
                else if (details.IsBooked)
                {
                    // Booked trip: the book entry is set to cancel and stays enabled, while the
                    // favorites entry keeps its add meaning but is disabled by
                    // setBookButtonMeaning.
                    setBookButtonMeaning(true);
                    setFavoritesButtonMeaning(false);
                }
                else if (details.IsInFavorites)
                {
                    // Favorite trip: the favorites entry is set to remove and the book entry is
                    // disabled; setBookButtonMeaning(false) then enables the favorites entry
                    // again.
                    setFavoritesButtonMeaning(true);
                    setBookButtonMeaning(false);
                }
                else
                {
                    // Neither booked nor favorite: both entries get their add meanings.
                    setStandardButtonsMeaning();
                }

            }
            else
            {
                stopAnimation();
                MessageBox.Show(ResourceManager.Instance.GetString("NoDetails"));
                Welcome.formBuffer.Close();
            }
        }

        #region Book
        /// <summary>
        /// The book entry in its add meaning only opens the booking panel; buttonOk_Click sends the
        /// request.
        /// </summary>
        private void bookTravel(object sender, EventArgs e)
        {
            showPanel();
        }

        /// <summary>
        /// Callback of the booking request: on success the book entry switches to cancel and the
        /// booking flag toggles, otherwise the localized failure text is shown with the status.
        /// </summary>
        private void rrp_BookResponse(RemoteResourceProvider.BooleanResponseEventArgs e)
        {
            stopAnimation();
            status = e.Status;
            if (e.Succeed)
            {
                setBookButtonMeaning(true);
                changesAboutBooking = !changesAboutBooking;
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("bookFail") + "- (Status=" + e.Status + ")");
            }
        }
        /// <summary>
        /// Cancel entry: sends the cancel request for the current trip, and
        /// rrp_CancelBookingResponse ends the animation.
        /// </summary>
        private void removeBook(object sender, EventArgs e)
        {
            this.startAnimation();
            Welcome.rrp.SendCancelBookingRequest(this, new RemoteResourceProvider.BooleanResponseHandler(this.rrp_CancelBookingResponse), actualTrip.ID);
        }

        void rrp_CancelBookingResponse(RemoteResourceProvider.BooleanResponseEventArgs e)
        {
            stopAnimation();
            status = e.Status;
            if (e.Succeed)
            {
                // On success the entry returns to booking and the flag toggles back, so a booking
                // followed by a cancel leaves the flag as it was.
                setBookButtonMeaning(false);
                changesAboutBooking = !changesAboutBooking;
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("unBookFail") + " - (" + e.Status + ")");
            }
        }

        /// <summary>
        /// Imposta il testo e il funzionamento del pulsante "Book" secondo necessità.
        /// </summary>
        /// <param name="isBooked">true se il pulsante deve essere settato per rimozione, false per aggiunta</param>
        private void setBookButtonMeaning(bool isBooked)
        {

            // Non-bookable forms have no right-hand menu, so nothing is changed.
            if (!this.isBookable)
            {
                return;
            }

            if (isBooked)
            {
                bookOp.Text = ResourceManager.Instance.GetString("ShowDetails_rmBook");
                // Removing before adding keeps exactly one handler on Click however often this
                // runs; removing a handler that is not attached does nothing.
                bookOp.Click -= bookTravel;
                bookOp.Click += removeBook;
                // The favorites entry is disabled while the trip is booked and enabled again
                // otherwise.
                favOp.Enabled = false;
            }
            else
            {
                bookOp.Text = ResourceManager.Instance.GetString("ShowDetails_bookOp");
                bookOp.Click -= removeBook;
                bookOp.Click += bookTravel;
                favOp.Enabled = true;
            }
            // Invalidate followed by Update repaints at once instead of waiting for the next
            // paint.
            this.Invalidate();
            this.Update();
        }
        #endregion



        /// <summary>
        /// Toggled on each successful change and read by NeedToReloadTheList;
        /// InitializeInformations resets both to false.
        /// </summary>
        private bool changesAboutFavorites, changesAboutBooking;

        #region Book Edit
        /// <summary>
        /// Favorites entry in its add meaning; the result comes back to rrp_AddToFavoritesResponse.
        /// </summary>
        private void addFavoritesMenuItem_Click(object sender, EventArgs e)
        {
            startAnimation();
            Welcome.rrp.SendAddToFavoritesRequest(this, new RemoteResourceProvider.BooleanResponseHandler(rrp_AddToFavoritesResponse), this.actualTrip.ID);

        }

        /// <summary>
        /// On success the entry switches to remove and the favorites flag toggles; on failure the
        /// localized text is shown with the status.
        /// </summary>
        private void rrp_AddToFavoritesResponse(RemoteResourceProvider.BooleanResponseEventArgs e)
        {
            stopAnimation();
            this.status = e.Status;
            if (e.Succeed)
            {
                setFavoritesButtonMeaning(true);
                changesAboutFavorites = !changesAboutFavorites;
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("favFail") + "- (Status=" + e.Status + ")");
            }
        }

        /// <summary>
        /// Remove-from-favorites entry; it mirrors removeBook with the favorites request.
        /// </summary>
        private void removeFromFavorites_Click(object sender, EventArgs e)
        {

            this.startAnimation();
            Welcome.rrp.SendRemoveFromFavoritesRequest(this, new RemoteResourceProvider.BooleanResponseHandler(rrp_RemoveFromFavoritesResponse), this.actualTrip.ID);
        }
        private void rrp_RemoveFromFavoritesResponse(RemoteResourceProvider.BooleanResponseEventArgs e)
        {
            this.stopAnimation();
            this.status = e.Status;
            if (e.Succeed)
            {
                setFavoritesButtonMeaning(false);
                changesAboutFavorites = !changesAboutFavorites;
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("unFavFail") + "- (Status=" + e.Status + ")");
            }
        }
        /// <summary>
        /// Imposta il testo e il funzionamento del pulsante "Add to preferred" secondo necessità.
        /// </summary>
        /// <param name="isFavorite">true se il pulsante deve essere settato per rimozione, false per aggiunta</param>
        private void setFavoritesButtonMeaning(bool isFavorite)
        {

            if (!this.isBookable)
            {
                return;
            }

            // Mirrors setBookButtonMeaning: a favorite trip disables the book entry, and any other
            // enables it again.
            if (isFavorite)
            {
                favOp.Text = ResourceManager.Instance.GetString("ShowDetails_rmFav");
                // The same remove-then-add step as for the book entry keeps a single Click
                // handler.
                favOp.Click -= addFavoritesMenuItem_Click;
                favOp.Click += removeFromFavorites_Click;
                bookOp.Enabled = false;
            }
            else
            {
                favOp.Text = ResourceManager.Instance.GetString("ShowDetails_favOp");
                favOp.Click -= removeFromFavorites_Click;
                favOp.Click += addFavoritesMenuItem_Click;
                bookOp.Enabled = true;
            }
            this.Invalidate();
            this.Update();
        }
        #endregion
        #endregion
        #region Painting
        /// <summary>
        /// Left empty so the area is not erased first, which avoids flicker; OnPaint covers it with
        /// its bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Ignore this event
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Everything is drawn into m_DoubleBuffer and then copied in one call, so the screen
            // shows only the finished image.
            using (Graphics gr = Graphics.FromImage(m_DoubleBuffer))
            {
                // Clear the previous rendering
                gr.Clear(this.BackColor);
                //disegno il background
                gr.DrawImage(Resources.circles, 3, this.AutoScrollPosition.Y + 3);
                //disegno il tendone sopra lo sfondo
                Point[] points = new Point[4]{
                  new Point(40,this.AutoScrollPosition.Y+25),
                new Point(195,this.AutoScrollPosition.Y+25),
                  new Point(190,this.AutoScrollPosition.Y+30),
                  new Point(40,this.AutoScrollPosition.Y+30)};
                // The first band is a green strip 5 pixels high under the title, from x 40 to 195
                // at its top and 40 to 190 at its bottom, which slants its right end. Every y adds
                // AutoScrollPosition.Y, which is zero or negative, so the drawing moves up with
                // scrolled content.
                using (Brush br = new SolidBrush(Color.Green))
                {
                    gr.FillPolygon(br, points);
                }

                // The same points move 5 pixels down and the right pair moves 10 pixels left, so
                // the yellow-green strip runs from y 30 to 35 with right ends at 185 and 180,
                // stepped under the first.
                points[0].Y = points[1].Y = this.AutoScrollPosition.Y + 30;
                points[2].Y = points[3].Y = this.AutoScrollPosition.Y + 35;
                points[1].X -= 10;
                points[2].X -= 10;

                using (Brush br2 = new SolidBrush(Color.GreenYellow))
                {
                    gr.FillPolygon(br2, points);
                }
            }

            e.Graphics.DrawImage(m_DoubleBuffer, 0, 0);
        }

        #endregion

        #region PanelRecord
        /// <summary>
        /// Draws a 3-pixel dark green frame around the seats picker, the tolerance picker and the
        /// notes box by filling rectangles 6 pixels larger and centered on each; the controls
        /// themselves cover the middle.
        /// </summary>
        private void panelBooking_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            {
                using (Brush br = new SolidBrush(Color.FromArgb(48, 138, 13)))
                {
                    Rectangle rec = new Rectangle(panelNumberSeats.Location.X - 3, panelNumberSeats.Location.Y - 3
                        , panelNumberSeats.Width + 6, panelNumberSeats.Height + 6);

                    gr.FillRectangle(br, rec);

                    rec.X = panelTolerance.Location.X - 3; rec.Y = panelTolerance.Location.Y - 3;
                    rec.Width = panelTolerance.Width + 6; rec.Height = panelTolerance.Height + 6;

                    gr.FillRectangle(br, rec);

                    rec.X = panelNotes.Location.X - 3; rec.Y = panelNotes.Location.Y - 3;
                    rec.Width = panelNotes.Width + 6; rec.Height = panelNotes.Height + 6;

                    gr.FillRectangle(br, rec);

                }
            }
        }

        /// <summary>
        /// Gives both entries their add meanings with the same remove-then-add handler step,
        /// leaving their Enabled states as stopAnimation set them.
        /// </summary>
        private void setStandardButtonsMeaning()
        {
            if (!this.isBookable)
            {
                return;
            }
            bookOp.Text = ResourceManager.Instance.GetString("ShowDetails_bookOp");
            bookOp.Click -= removeBook;
            bookOp.Click += bookTravel;
            favOp.Text = ResourceManager.Instance.GetString("ShowDetails_favOp");
            favOp.Click -= removeFromFavorites_Click;
            favOp.Click += addFavoritesMenuItem_Click;

        }
        #endregion
        /// <summary>
        /// Clicking the owner's name asks for the owner's profile, and the answer arrives in
        /// rrp_ProfileResponse.
        /// </summary>
        private void fldAuth_Click(object sender, EventArgs e)
        {
            Welcome.rrp.GetProfile(actualTrip.Owner.UserID, this, new RemoteResourceProvider.ProfileResponseHandler(rrp_ProfileResponse));
        }

        private void rrp_ProfileResponse(RemoteResourceProvider.ProfileResponseEventArgs e)
        {
            if (e.Status == "ok")
            {
                // The profile opens as a modal dialog registered in the form buffer and is
                // disposed after it closes; the feedback counts come from the trip's owner, not
                // from the response.
                ShowProfileInfo spi = new ShowProfileInfo(e.Profile, ActualTrip.Owner.NumericFeedbacks, false);
                Welcome.formBuffer.Add(spi, "ShowProfileInfo");
                spi.ShowDialog();
                spi.Dispose();
            }
            else
            {
                MessageBox.Show(e.Status);
            }
        }

        /// <summary>
        /// Books the whole route, from the first stage's origin to the last stage's destination, so
        /// this step needs at least one stage. Seats go as a byte and tolerance as an int.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            hidePanel();
            this.startAnimation();
            ReservationRequest request = new ReservationRequest(
                actualTrip.ID,
                actualTrip.Stages[0].Origin.Coords,
                actualTrip.Stages[actualTrip.Stages.Length - 1].Destination.Coords,
               (byte)panelNumberSeats.Value,
               (int)panelTolerance.Value,
               panelNotes.Text);


            // The full addresses are added to the request after it is built from coordinates.
            request.Departure = actualTrip.Departure;
            request.Arrival = actualTrip.Arrival;

            // rrp_BookResponse ends the animation started above.
            Welcome.rrp.SendBookingTravelRequest(this, new RemoteResourceProvider.BooleanResponseHandler(rrp_BookResponse), request);
        }

        /// <summary>
        /// Cancel only closes the panel; nothing is sent.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            hidePanel();

        }


        /// <summary>
        /// Set in the constructor; it places the panel within the visible area.
        /// </summary>
        private Point panelOffset;

        /// <summary>
        /// Restores the controls that showPanel disabled and hides the panel; the two labels again
        /// follow their flags.
        /// </summary>
        private void hidePanel()
        {
            fldAuthor.Enabled = true;
            fldDeparture.Enabled = true;
            fldArrival.Enabled = true;
            fldDepDt.Enabled = true;
            fldExpires.Enabled = true;
            fldExtimatedCost.Enabled = true;
            listStages.Enabled = true;
            lblStages.Enabled = lblStagesEnabled;
            lblTravellers.Enabled = lblTravellersEnabled;

            menuLeft.Enabled = true;
            menuRight.Enabled = true;
            bookOp.Enabled = true;
            favOp.Enabled = true;
            this.AutoScroll = true;
            panelBooking.Visible = false;
            this.Invalidate();
            this.Update();

        }
        /// <summary>
        /// Disables the form behind the panel and centers the panel in the visible part of the
        /// scrolled form.
        /// </summary>
        private void showPanel()
        {
            fldAuthor.Enabled = false;
            fldDeparture.Enabled = false;
            fldArrival.Enabled = false;
            fldDepDt.Enabled = false;
            fldExpires.Enabled = false;
            fldExtimatedCost.Enabled = false;
            listStages.Enabled = false;
            lblStages.Enabled = false;
            lblTravellers.Enabled = false;
            this.AutoScroll = false;

            menuLeft.Enabled = false;
            menuRight.Enabled = false;
            favOp.Enabled = false;
            bookOp.Enabled = false;




            // AutoScrollPosition is negative when scrolled, so its absolute value is the scrolled
            // distance; e.g. scrolled down 100 pixels with an offset of 43, the panel goes to y
            // 143, in view.
            panelBooking.Location = new Point(this.AutoScrollPosition.X + panelOffset.X, Math.Abs(this.AutoScrollPosition.Y) + panelOffset.Y);
            panelBooking.Enabled = true;
            panelBooking.Visible = true;

            this.Invalidate();
            this.Update();


        }

        /// <summary>
        /// Back closes this form through the form buffer.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Close();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Clear();
        }


        /// <summary>
        /// Enabled only when the constructor found SearchTravel in the buffer.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.GoTo("SearchTravel");
        }

        /// <summary>
        /// The two address popups overlap, so the arrival one is hidden before the departure one is
        /// shown.
        /// </summary>
        private void fldDeparture_Click(object sender, EventArgs e)
        {
            desAddressShower.Hide();

            depAddressShower.Enabled = true;
            depAddressShower.Visible = true;
        }

        private void fldArrival_Click(object sender, EventArgs e)
        {
            depAddressShower.Hide();
            desAddressShower.Enabled = true;
            desAddressShower.Visible = true;
        }

        /// <summary>
        /// A click on the form itself hides both address popups.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            depAddressShower.Hide();
            desAddressShower.Hide();

        }
    }
}
