/*
 * Lets a user enter a trip and send it, published or as a draft, through Welcome.rrp, using two
 * tab pages of required and optional fields. Departure and destination can be set by a map pick, a
 * GPS fix or the hand-typed address panel. A map pick or GPS fix stores coordinates in formStatus
 * and asks for a reverse geocode, whose response fills the address parts and text box and
 * re-enables the right menu disabled before the request. The vehicle list loaded at construction
 * sets the seat range and whether publish and draft are allowed. Sending copies the remaining
 * controls into formStatus while an animation disables the form, and focus handlers move controls
 * when the soft input panel appears.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using CompactFramework.Utilities.Localization;
using TripLOAMobile.WS_GeoRef;
using TripLOAMobile.InternalEntities;
using TripLOAMobile.WS_SoapLogin;
using TripLOAMobile.InternalEntities.ExtensionsMethods;

namespace TripLOAMobile
{
    public partial class InsertTravel : LocalizedForm
    {
        public delegateDispose DelegateDispose;


        private delegate void animationDel();
        /// <summary>
        /// Holds every value sent with the insert request. The map, GPS, geocode and address panel
        /// handlers and prepareRemoteRequest all write into it, and the address panel reads it back
        /// each time it opens.
        /// </summary>
        private InsertTravelInfo formStatus;
        private AnimationControl animation;
        /// <summary>
        /// Set only when the departure GPS button opened the receiver and attached this form's
        /// departure handlers, so _Closed knows which handlers to detach.
        /// </summary>
        private bool gpsDepEvent;
        private bool gpsDestEvent;
        /// <summary>
        /// Armed when a GPS button opens the receiver; the first GPS event that sees a valid fix
        /// clears it, so only one fix is used. It is shared by the departure and destination
        /// handlers.
        /// </summary>
        private bool first;
        /// <summary>
        /// The address text box whose focus opened the address panel; btnOk_Click uses its name to
        /// decide whether to write the departure or the destination fields.
        /// </summary>
        private Object controlSender;
        /// <summary>
        /// Kept in the same order as comboVehicle's items, so a combo index picks the matching
        /// VehicleInfo.
        /// </summary>
        private List<VehicleInfo> listOfVehicles;
        private string status;
        /// <summary>
        /// Last editable control that got focus; sip_EnabledChanged uses it to choose which layout
        /// change to make.
        /// </summary>
        private object focused;
        private int delta;

        /// <summary>
        /// Builds the designer controls first, then the animation, the vehicle list and the
        /// localized menu texts; Welcome.rrp is used here, so it has to exist before this form is
        /// created.
        /// </summary>
        public InsertTravel()
        {
            InitializeComponent();
            this.formStatus = new InsertTravelInfo();
            // See sip_EnabledChanged: the destination row is 51 px below the departure row.
            this.delta = 51;
            // FormBuffer.Clear ends the dialog through it; Welcome, which showed it, disposes it.
            this.DelegateDispose = new delegateDispose(this.Close);

            // Centers the animation on the form: a 240 px wide form and a 60 px wide animation
            // give x = 120 - 30 = 90. It is added last and brought to front so it draws over the
            // tab control.
            this.animation = new AnimationControl();
            int x = this.Width / 2 - this.animation.Width / 2;
            int y = this.Height / 2 - this.animation.Height / 2;
            this.animation.Location = new Point(x, y);
            this.Controls.Add(this.animation);
            this.animation.BringToFront();

            // The combo is filled with the models in list order, and the first vehicle is selected
            // when the list is not empty.
            this.listOfVehicles = Welcome.rrp.GetListOfVehicles();
            foreach (VehicleInfo vehicle in this.listOfVehicles)
                this.comboVehicle.Items.Add(vehicle.Model);
            if (this.listOfVehicles.Count > 0)
                this.comboVehicle.SelectedIndex = 0;
            // The handler is attached after SelectedIndex is set, so it is called once by hand to
            // set the seat range and menu state for the starting selection. With an empty list the
            // index stays -1 and publish and draft start disabled.
            this.comboVehicle.SelectedIndexChanged += new EventHandler(this.comboVehicle_SelectedIndexChanged);
            this.comboVehicle_SelectedIndexChanged(this.comboVehicle, EventArgs.Empty);

            // The designer leaves every menu text empty, so the menu keys are registered before
            // UpdateResources runs.
            this.AddMenusToDictionary();
            this.UpdateResources();
        }

        /// <summary>
        /// Method to stop and remove the animation control
        /// </summary>
        private void stopAnimation()
        {
            // Counterpart of startAnimation: re-enables the top-level controls and both menus,
            // stops the animation and restores scrolling. It is reached through
            // rrp_InsertTravelRensponse, including the local call made for a number that does not
            // parse.
            foreach (Control c in this.Controls)
                c.Enabled = true;
            this.menuLeft.Enabled = true;
            this.menuRight.Enabled = true;
            this.animation.StopAnimation();
            this.AutoScroll = true;
        }

        /// <summary>
        /// Method to start the animation control
        /// </summary>
        private void startAnimation()
        {
            // Disables the top-level controls (the tab control and the animation) and both menus,
            // so nothing can be edited or sent again while a request is in flight. Scrolling is
            // turned off too.
            foreach (Control c in this.Controls)
                c.Enabled = false;
            this.menuLeft.Enabled = false;
            this.menuRight.Enabled = false;
            this.animation.StartAnimation();
            this.AutoScroll = false;
        }

        private void comboVehicle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A missing selection or an index past the vehicle list locks the seat picker at 0, so
            // no seat count can be chosen without a real vehicle, and no trip can be published or
            // saved without one.
            this.publishMenuItem.Enabled = this.draftMenuItem.Enabled = this.comboVehicle.SelectedIndex != -1;
            if (this.comboVehicle.SelectedIndex == -1 || 
                this.comboVehicle.SelectedIndex >= this.listOfVehicles.Count)
            {
                this.numSeats.Enabled = false;
                this.numSeats.Minimum = 0;
                this.numSeats.Maximum = 0;
            }
            else
            {
                // A vehicle whose MaxSeatNumber is 0 leaves the picker disabled. Minimum and Value
                // are set to 1 before Maximum, so a vehicle with MaxSeatNumber 4 gives the range 1
                // to 4 starting at 1.
                this.numSeats.Enabled = (this.listOfVehicles[this.comboVehicle.SelectedIndex].MaxSeatNumber == 0 ? false : true);
                this.numSeats.Minimum = 1;
                this.numSeats.Value = 1;
                this.numSeats.Maximum = this.listOfVehicles[this.comboVehicle.SelectedIndex].MaxSeatNumber;
            }
        }


        #region Helpers

        /// <summary>
        /// This method is used to inizialize the dictionary
        /// who maps the menus and their captions used in the class.
        /// 
        /// </summary>
        /// 
        /// If you want to provide new localizable menu
        /// you must call the method base.AddMenuToDictionary();
        protected override void AddMenusToDictionary()
        {
            // Publish and draft are the two children of the right menu; each menu is paired with
            // the resource key for its caption.
            this.AddMenuToDictionary(this.menuLeft, "menuLeft");
            this.AddMenuToDictionary(this.menuRight, "menuRight");
            this.AddMenuToDictionary(this.publishMenuItem, "menuPublish");
            this.AddMenuToDictionary(this.draftMenuItem, "menuDraft");
        }

        /// <summary>
        /// Removes the GPS handlers attached by the GPS buttons, because Welcome.gps is shared by
        /// the application and would otherwise keep calling into this closed form.
        /// </summary>
        private void _Closed(object sender, EventArgs e)
        {
            if (this.gpsDepEvent)
            {
                Welcome.gps.DeviceStateChanged -= new TripLOAMobile.GPS.Gps.DeviceStateChangedEventHandler(this.gps_DepDeviceStateChanged);
                Welcome.gps.LocationChanged -= new TripLOAMobile.GPS.Gps.LocationChangedEventHandler(this.gps_DepLocationChanged);
                this.gpsDepEvent = false;
            }
            if (this.gpsDestEvent)
            {
                Welcome.gps.DeviceStateChanged -= new TripLOAMobile.GPS.Gps.DeviceStateChangedEventHandler(this.gps_DestDeviceStateChanged);
                Welcome.gps.LocationChanged -= new TripLOAMobile.GPS.Gps.LocationChangedEventHandler(this.gps_DestLocationChanged);
            }
        }

        /// <summary>
        /// Handles the Click event of the left menu,
        /// closing the current form.
        /// </summary>
        /// 
        private void menuBack_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Close();
        }

        /// <summary>
        /// Method to handle the event raised from the rrp when an insert travel response arrives.
        /// It lead the removal of the animation control (and then the actication of all controls)
        /// </summary>
        /// <param name="e">Argument that must be passed to the event</param>
        private void rrp_InsertTravelRensponse(RemoteResourceProvider.InsertTravelResponseEventArgs e)
        {
            // Runs both for the remote reply and for the local FormatException raised in
            // prepareRemoteRequest. The animation is stopped first, so the form is usable again
            // whatever the status. Only the exact status "ok" counts as success; any other status
            // is appended in parentheses to the localized failure text.
            this.stopAnimation();
            this.status = e.Status;
            if (e.Status == "ok")
            {
                MessageBox.Show(ResourceManager.Instance.GetString("InsertOk"));
                // On success this form is closed through formBuffer once the message is dismissed.
                Welcome.formBuffer.Close();
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("InsertFail") + " (" + e.Status + ")");
            }
        }

        #endregion

        #region Paint method

        protected override void OnPaint(PaintEventArgs e)
        {
            // Calls WinAPI.ShowDoneButton with false on every paint of the form, before the base
            // painting runs.
            WinAPI.ShowDoneButton(this.Handle, false);
            base.OnPaint(e);
        }

        /// <summary>
        /// Methot to print decorations in the insert address panel
        /// </summary>
        private void insertAddress_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                // A 4 px pen is drawn on a rectangle inset by 2 px. The 238 by 222 panel gets the
                // rectangle (2, 2, 234, 218), so the stroke covers the outer 4 px of each side.
                using (Pen decoPen = new Pen(System.Drawing.Color.GreenYellow, 4))
                {
                    Rectangle decoRect = new Rectangle(2, 2, this.insertAddress.Width - 4, this.insertAddress.Height - 4);
                    g.DrawRectangle(decoPen, decoRect);
                }
            }
        }

        /// <summary>
        /// Got focus handler for dep text box.
        /// Update the field in the insert address panel and makes it visible.
        /// </summary>
        private void txtBoxDepAddress_GotFocus(object sender, EventArgs e)
        {
            // Remembers which box opened the panel for btnOk_Click, then loads the stored
            // departure parts into the shared panel fields. The panel covers the tab until OK,
            // Cancel or a tab click hides it.
            this.controlSender = sender;
            this.city.Text          =   this.formStatus.DepartureFields.City;
            this.province.Text      =   this.formStatus.DepartureFields.Province;
            this.zipcode.Text       =   this.formStatus.DepartureFields.ZipCode;
            this.nation.Text        =   this.formStatus.DepartureFields.State;
            this.street.Text        =   this.formStatus.DepartureFields.Street;
            this.insertAddress.Visible = true;
        }

        /// <summary>
        /// Got focus handler for destination text box.
        /// Update the field in the insert address panel and makes it visible.
        /// </summary>
        private void txtBoxDesAddress_GotFocus(object sender, EventArgs e)
        {
            // Same as the departure handler but reads DestinationFields. Both handlers share the
            // one panel, so controlSender decides which side OK writes to.
            this.controlSender = sender;
            this.city.Text          =   this.formStatus.DestinationFields.City;
            this.province.Text      =   this.formStatus.DestinationFields.Province;
            this.zipcode.Text       =   this.formStatus.DestinationFields.ZipCode;
            this.nation.Text        =   this.formStatus.DestinationFields.State;
            this.street.Text        =   this.formStatus.DestinationFields.Street;
            this.insertAddress.Visible = true;
        }

        /// <summary>
        /// Click event handler for the travel tab.
        /// Hides the insert address panel.
        /// </summary>
        private void tabTravel_Click(object sender, EventArgs e)
        {
            // Hides the panel without copying its fields into formStatus. Unconfirmed edits are
            // lost on the next open, because that open reloads all five fields from formStatus.
            this.insertAddress.Visible = false;
        }

        /// <summary>
        /// Print decorations when it is needed to re-paint.
        /// </summary>
        private void tabTravel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                // Title underline: a green bar from y 25 to y 30 whose right end slants in from x
                // 195 to x 190.
                Point[] poly = new Point[]{ 
                    new Point(40, 25), new Point(195, 25),
                    new Point(190, 30), new Point(40, 30)};

                using (Brush fill = new SolidBrush(Color.Green))
                    g.FillPolygon(fill, poly);

                // The same points are reused for a second bar 5 px lower, with the right end
                // pulled 10 px left (185 and 180), filled in a lighter green.
                poly[0].Y = poly[1].Y = 30;
                poly[2].Y = poly[3].Y = 35;
                poly[1].X -= 10;
                poly[2].X -= 10;
                using (Brush fill = new SolidBrush(Color.GreenYellow))
                    g.FillPolygon(fill, poly);

                g.DrawImage(TripLOAMobile.Properties.Resources.circles, 8, 5);
                // Two rounded panels sit behind the controls. The first spans the departure and
                // destination rows; with the designer positions its bounds are left 2, right 238,
                // top 45 and bottom 154. The second wraps the date, seats and vehicle rows.
                this.PrintDecorations(g, this.lblDpt.Left - 6, this.btnDepGPS.Right + 6, this.lblDpt.Top - 6, this.btnDestMap.Bottom + 6);
                this.PrintDecorations(g, this.lblDepDateTime.Left - 6, this.numSeats.Right + 6, this.lblDepDateTime.Top - 6, this.comboVehicle.Bottom + 9);
                
                using (Brush fill = new SolidBrush(Color.FromArgb(48,138,13)))
                {
                    // Each input gets a dark green 3 px frame by filling a rectangle 6 px larger
                    // than the control behind it: txtBoxDepAddress at (11, 68), sized 183 by 21,
                    // gets (8, 65, 189, 27). Positions are read at paint time, so the frames
                    // follow the controls that sip_EnabledChanged moves.
                    Rectangle r = new Rectangle(this.txtBoxDepAddress.Location.X - 3, this.txtBoxDepAddress.Location.Y - 3, this.txtBoxDepAddress.Width + 6, this.txtBoxDepAddress.Height + 6);
                    g.FillRectangle(fill, r);
                    r.X = this.btnDepGPS.Location.X - 3; r.Y = this.btnDepGPS.Location.Y - 3; r.Width = this.btnDepGPS.Width + 6; r.Height = this.btnDepGPS.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.btnDepMap.Location.X - 3; r.Y = this.btnDepMap.Location.Y - 3; r.Width = this.btnDepMap.Width + 6; r.Height = this.btnDepMap.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.depDateTime.Location.X - 3; r.Y = this.depDateTime.Location.Y - 3; r.Width = this.depDateTime.Width + 6; r.Height = this.depDateTime.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.numSeats.Location.X - 3; r.Y = this.numSeats.Location.Y - 3; r.Width = this.numSeats.Width + 6; r.Height = this.numSeats.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.txtBoxDesAddress.Location.X - 3; r.Y = this.txtBoxDesAddress.Location.Y - 3; r.Width = this.txtBoxDesAddress.Width + 6; r.Height = this.txtBoxDesAddress.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.btnDestGPS.Location.X - 3; r.Y = this.btnDestGPS.Location.Y - 3; r.Width = this.btnDestGPS.Width + 6; r.Height = this.btnDestGPS.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.btnDestMap.Location.X - 3; r.Y = this.btnDestMap.Location.Y - 3; r.Width = this.btnDestMap.Width + 6; r.Height = this.btnDestMap.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.comboVehicle.Location.X - 3; r.Y = this.comboVehicle.Location.Y - 3; r.Width = this.comboVehicle.Width + 6; r.Height = this.comboVehicle.Height + 6;
                    g.FillRectangle(fill, r);
                }
            }
        }

        /// <summary>
        /// Draws the same title bars and image as the travel tab, with one rounded panel from
        /// lblEstimatedTime to chkBoxLicensed and frames around the four optional inputs.
        /// </summary>
        private void tabOptional_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                Point[] poly = new Point[]{ 
                    new Point(40, 25), new Point(195, 25),
                    new Point(190, 30), new Point(40, 30)};

                using (Brush fill = new SolidBrush(Color.Green))
                    g.FillPolygon(fill, poly);

                poly[0].Y = poly[1].Y = 30;
                poly[2].Y = poly[3].Y = 35;
                poly[1].X -= 10;
                poly[2].X -= 10;
                using (Brush fill = new SolidBrush(Color.GreenYellow))
                    g.FillPolygon(fill, poly);

                g.DrawImage(TripLOAMobile.Properties.Resources.circles, 8, 5);
                this.PrintDecorations(g, this.lblEstimatedTime.Left - 6, this.chkBoxLicensed.Right + 6, this.lblEstimatedTime.Top - 6, this.chkBoxLicensed.Bottom + 6);

                using (Brush fill = new SolidBrush(Color.FromArgb(48, 138, 13)))
                {
                    Rectangle r = new Rectangle(this.destEstimatedTime.Location.X - 3, this.destEstimatedTime.Location.Y - 3, this.destEstimatedTime.Width + 6, this.destEstimatedTime.Height + 6);
                    g.FillRectangle(fill, r);
                    r.X = this.txtBoxDeviation.Location.X - 3; r.Y = this.txtBoxDeviation.Location.Y - 3; r.Width = this.txtBoxDeviation.Width + 6; r.Height = this.txtBoxDeviation.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.txtBoxEstimatedBudget.Location.X - 3; r.Y = this.txtBoxEstimatedBudget.Location.Y - 3; r.Width = this.txtBoxEstimatedBudget.Width + 6; r.Height = this.txtBoxEstimatedBudget.Height + 6;
                    g.FillRectangle(fill, r);
                    r.X = this.txtBoxNote.Location.X - 3; r.Y = this.txtBoxNote.Location.Y - 3; r.Width = this.txtBoxNote.Width + 6; r.Height = this.txtBoxNote.Height + 6;
                    g.FillRectangle(fill, r);
                }
            }
        }

        /// <summary>
        /// Print decorations around the control passed.
        /// </summary>
        /// <param name="g">Parent's graphics</param>
        /// <param name="left">Left side of the element</param>
        /// <param name="right">Right side of the element</param>
        /// <param name="top">Top side of the element</param>
        /// <param name="bottom">Bottom side of the element</param>
        private void PrintDecorations(Graphics g, int left, int right, int top, int bottom)
        {
            // Fills a rounded rectangle with corner radius width/2 = 5, made of four 10 px corner
            // circles, a full-height band between them and two 5 px side strips. With left 0,
            // right 100, top 0 and bottom 50, the circles sit at x 0 and 89 and y 0 and 39, the
            // band covers x 5 to 95, and the strips cover x 0 to 5 and x 95 to 100 between y 5 and
            // 45.
            int width = 10;    //width is the size of the decorations
            Rectangle r = new Rectangle(left, top, width, width);
            using (Brush fill = new SolidBrush(Color.FromArgb(222, 241, 126)))
            {
                g.FillEllipse(fill, r);
                r.X = right - width - 1;
                g.FillEllipse(fill, r);
                r.Y = bottom - width - 1;
                g.FillEllipse(fill, r);
                r.X = left;
                g.FillEllipse(fill, r);
                r.X = left + width / 2;	//offset :)
                r.Y = top;	//reset position
                r.Width = right - left - width;
                r.Height = bottom - top;
                g.FillRectangle(fill, r);
                r.X = left;
                r.Y = top + width / 2;
                r.Width = width / 2;
                r.Height = bottom - top - width;
                g.FillRectangle(fill, r);
                r.X = right - width / 2;
                g.FillRectangle(fill, r);
            }
        }

        #endregion
        
        #region Map events

        /// <summary>
        /// Dep map button click event handler.
        /// It shows the map and when exiting updates the text box.
        /// </summary>
        private void btnDepMap_Click(object sender, EventArgs e)
        {
            MapSelection map;
            // If the box holds "lat,long" written in invariant culture, such as "45.07,7.68", the
            // map opens at that point. Text that does not parse as numbers opens the default map.
            if (this.txtBoxDepAddress.Text.Equals(""))
                map = new MapSelection();
            else
            {
                string[] latLong = this.txtBoxDepAddress.Text.Split(new char[] { ',' });
                try
                {
                    map = new MapSelection(Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture), Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture));
                }
                catch (FormatException)
                {
                    map = new MapSelection();
                }

            }
            // The map is registered with formBuffer under its localized title and shown modally;
            // the code after ShowDialog runs only once it closes.
            Welcome.formBuffer.Add(map, ResourceManager.Instance.GetString("MapSelection"));
            map.ShowDialog();
            if (map.AddressAcquired)
            {
                // After a pick the coordinates are stored at once, and the right menu stays
                // disabled until rrp_DepGeocodeResponse fills the address and re-enables it. The
                // map is disposed whether or not a point was chosen.
                this.formStatus.setDepLatLong(map.Latitude, map.Longitude);
                this.menuRight.Enabled = false;
                Welcome.rrp.SendReverseGeoCodingRequest(this, this.rrp_DepGeocodeResponse, new GeoPoint() { Lat = this.formStatus.LatDep, Lng = this.formStatus.LongDep });
            }
            map.Dispose();
        }

        /// <summary>
        /// Destinatio map button click event handler.
        /// It shows the map and when exiting updates the text box.
        /// </summary>
        private void btnDestMap_Click(object sender, EventArgs e)
        {
            // Same flow as btnDepMap_Click, but it reads txtBoxDesAddress and stores destination
            // coordinates.
            MapSelection map;
            if (this.txtBoxDesAddress.Text.Equals(""))
                map = new MapSelection();
            else
            {
                string[] latLong = this.txtBoxDesAddress.Text.Split(new char[] { ',' });
                try
                {
                    map = new MapSelection(Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture), Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture));
                }
                catch (FormatException)
                {
                    map = new MapSelection();
                }
            }
            Welcome.formBuffer.Add(map, ResourceManager.Instance.GetString("MapSelection"));
            map.ShowDialog();
            if (map.AddressAcquired)
            {
                this.formStatus.setDesLatLong(map.Latitude, map.Longitude);
                this.menuRight.Enabled = false;
                Welcome.rrp.SendReverseGeoCodingRequest(this, this.rrp_DestGeocodeResponse, new GeoPoint() { Lat = this.formStatus.LatDes, Lng = this.formStatus.LongDes });
            }
            map.Dispose();
        }

        private delegate void updatePosition();

        public void gps_DepLocationChanged(object sender, TripLOAMobile.GPS.LocationChangedEventArgs args)
        {
            Welcome.gps.Position = args.Position;
            // The first event after opening that finds a valid fix is announced once and then sent
            // to updateDepPosition through Invoke, which runs it on the form's thread where the
            // controls and menu can be touched.
            if (this.first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                this.first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition d = new updatePosition(this.updateDepPosition);
                this.Invoke(d);
            }
        }

        /// <summary>
        /// Runs the same check as the location handler but is triggered by a device state change.
        /// Whichever of the two events first sees a valid position uses it, and both clear the
        /// shared first flag.
        /// </summary>
        public void gps_DepDeviceStateChanged(object sender, TripLOAMobile.GPS.DeviceStateChangedEventArgs args)
        {
            Welcome.gps.DeviceState = args.DeviceState;
            if (this.first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                this.first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition d = new updatePosition(this.updateDepPosition);
                this.Invoke(d);
            }
        }

        /// <summary>
        /// Destination twin of gps_DepLocationChanged; it hands the fix to updateDestPosition.
        /// </summary>
        public void gps_DestLocationChanged(object sender, TripLOAMobile.GPS.LocationChangedEventArgs args)
        {
            Welcome.gps.Position = args.Position;
            if (this.first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                this.first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition d = new updatePosition(this.updateDestPosition);
                this.Invoke(d);
            }
        }

        /// <summary>
        /// Destination twin of gps_DepDeviceStateChanged.
        /// </summary>
        public void gps_DestDeviceStateChanged(object sender, TripLOAMobile.GPS.DeviceStateChangedEventArgs args)
        {
            Welcome.gps.DeviceState = args.DeviceState;
            if (this.first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                this.first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition d = new updatePosition(this.updateDestPosition);
                this.Invoke(d);
            }
        }

        /// <summary>
        /// Request to GeoCode the current GPS position
        /// </summary>
        private void updateDepPosition()
        {
            // Uses the fix already stored in Welcome.gps.Position by the event handler and follows
            // the same path as a map pick: store the coordinates, disable the right menu, then
            // request the reverse geocode.
            this.formStatus.setDepLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
            this.menuRight.Enabled = false;
            Welcome.rrp.SendReverseGeoCodingRequest(this, this.rrp_DepGeocodeResponse, new GeoPoint() { Lat = Welcome.gps.Position.Latitude, Lng = Welcome.gps.Position.Longitude});
        }

        /// <summary>
        /// Request to GeoCode the current GPS position
        /// </summary>
        private void updateDestPosition()
        {
            // Destination counterpart; its response goes to rrp_DestGeocodeResponse.
            this.formStatus.setDesLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
            this.menuRight.Enabled = false;
            Welcome.rrp.SendReverseGeoCodingRequest(this, this.rrp_DestGeocodeResponse, new GeoPoint() { Lat = Welcome.gps.Position.Latitude, Lng = Welcome.gps.Position.Longitude });
        }

        /// <summary>
        /// Dep GPS button click event handler.
        /// In the first access shows a dialog requesting the user to turn on GPS.
        /// Then update the dep postion according to GPS or a message error when GPS not available.
        /// </summary>
        private void btnDepGPS_Click(object sender, EventArgs e)
        {
            // While the receiver is closed, the click only opens it (if the user agrees) and
            // attaches the departure handlers. The position then arrives later through those
            // events, not during this click.
            if (!Welcome.gps.Opened)
            {
                DialogResult res = MessageBox.Show(ResourceManager.Instance.GetString("wantGpsOn"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res == DialogResult.Yes)
                {
                    Welcome.gps.Open();
                    this.gpsDepEvent = true;
                    this.first = true;
                    Welcome.gps.DeviceStateChanged += new TripLOAMobile.GPS.Gps.DeviceStateChangedEventHandler(this.gps_DepDeviceStateChanged);
                    Welcome.gps.LocationChanged += new TripLOAMobile.GPS.Gps.LocationChangedEventHandler(this.gps_DepLocationChanged);
                }
            }
            else
            {
                // With the receiver open, the current fix is used at once. A null Position raises
                // NullReferenceException, which shows the same unavailable message as an invalid
                // fix.
                try
                {
                    if (Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
                    {
                        this.formStatus.setDepLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
                        this.menuRight.Enabled = false;
                        Welcome.rrp.SendReverseGeoCodingRequest(this, this.rrp_DepGeocodeResponse, new GeoPoint() { Lat = Welcome.gps.Position.Latitude, Lng = Welcome.gps.Position.Longitude});
                    }
                    else
                    {
                        MessageBox.Show(ResourceManager.Instance.GetString("gpsNotAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    }
                }
                catch (NullReferenceException)
                {
                    MessageBox.Show(ResourceManager.Instance.GetString("gpsNotAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
            }
        }

        /// <summary>
        /// Destination GPS button click event handler.
        /// </summary>
        private void btnDestGPS_Click(object sender, EventArgs e)
        {
            // Destination twin of btnDepGPS_Click: it attaches the destination handlers and sets
            // gpsDestEvent for _Closed.
            if (!Welcome.gps.Opened)
            {
                DialogResult res = MessageBox.Show(ResourceManager.Instance.GetString("wantGpsOn"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res == DialogResult.Yes)
                {
                    Welcome.gps.Open();
                    this.gpsDestEvent = true;
                    this.first = true;
                    Welcome.gps.DeviceStateChanged += new TripLOAMobile.GPS.Gps.DeviceStateChangedEventHandler(this.gps_DestDeviceStateChanged);
                    Welcome.gps.LocationChanged += new TripLOAMobile.GPS.Gps.LocationChangedEventHandler(this.gps_DestLocationChanged);
                }
            }
            else
            {
                try
                {
                    if (Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
                    {
                        this.formStatus.setDesLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
                        this.menuRight.Enabled = false;
                        Welcome.rrp.SendReverseGeoCodingRequest(this, this.rrp_DestGeocodeResponse, new GeoPoint() { Lat = Welcome.gps.Position.Latitude, Lng = Welcome.gps.Position.Longitude });
                    }
                    else
                    {
                        MessageBox.Show(ResourceManager.Instance.GetString("gpsNotAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    }
                }
                catch (NullReferenceException)
                {
                    MessageBox.Show(ResourceManager.Instance.GetString("gpsNotAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
            }
        }

        /// <summary>
        /// Method to handle the event raised from the rrp when a geocode response arrives for the departure point.
        /// </summary>
        /// <param name="e">Argument that must be passed to the event</param>
        private void rrp_DepGeocodeResponse(RemoteResourceProvider.GeoCodeResponseEventArgs e)
        {
            // Only the exact status "ok" fills the five departure parts from the reply and
            // rebuilds the text box from them; any other status is shown as it is.
            if (e.Status == "ok")
            {
                this.formStatus.DepartureFields.City = e.Address.getCityRGeoCoded();
                this.formStatus.DepartureFields.Province = e.Address.getProvinceRGeoCoded();
                this.formStatus.DepartureFields.ZipCode = e.Address.getZipCodeRGeoCoded();
                this.formStatus.DepartureFields.State = e.Address.getStateRGeoCoded();
                this.formStatus.DepartureFields.Street = e.Address.getStreetRGeoCoded();
                this.txtBoxDepAddress.Text = this.formStatus.DepartureFields.getReadableString();
            }
            else
            {
                MessageBox.Show(e.Status);
            }
            // Re-enabled on both branches, which undoes the disable made before every reverse
            // geocode request.
            this.menuRight.Enabled = true;
        }

        /// <summary>
        /// Method to handle the event raised from the rrp when a geocode response arrives for the destination point.
        /// </summary>
        /// <param name="e">Argument that must be passed to the event</param>
        private void rrp_DestGeocodeResponse(RemoteResourceProvider.GeoCodeResponseEventArgs e)
        {
            // Destination counterpart: it writes DestinationFields and txtBoxDesAddress.
            if (e.Status == "ok")
            {
                this.formStatus.DestinationFields.City = e.Address.getCityRGeoCoded();
                this.formStatus.DestinationFields.Province = e.Address.getProvinceRGeoCoded();
                this.formStatus.DestinationFields.ZipCode = e.Address.getZipCodeRGeoCoded();
                this.formStatus.DestinationFields.State = e.Address.getStateRGeoCoded();
                this.formStatus.DestinationFields.Street = e.Address.getStreetRGeoCoded();
                this.txtBoxDesAddress.Text = this.formStatus.DestinationFields.getReadableString();
            }
            else
            {
                MessageBox.Show(e.Status);
            }
            this.menuRight.Enabled = true;
        }

        #endregion
        
        #region insert address

        /// <summary>
        /// Click event handler for the cancel button.
        /// Clears all the text box of the insert address panel and hide it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears only the TextBox children. formStatus keeps its stored address, so the next
            // open shows the stored values again.
            foreach (Control c in this.insertAddress.Controls)
                if (c is TextBox)
                    c.Text = "";
            this.insertAddress.Visible = false;
        }

        /// <summary>
        /// Click event handler for the ok button.
        /// Updates the dep or the destination text box according to the sender field and then hide the panel.
        /// It tries to discriminate to which control it has to update. So any modification will be referred
        /// to the only control in which the panel has been shown.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            AddressFields af;
            bool isDeparture = true;
            bool edited = false;
            // controlSender is set only by the two address box focus handlers. Any name other than
            // the departure box's is taken as the destination.
            TextBox textBox = (TextBox)this.controlSender;
            if (textBox.Name == "txtBoxDepAddress")
                af = this.formStatus.DepartureFields;
            else
            {
                af = this.formStatus.DestinationFields;
                isDeparture = false;
            }
            // Each panel field is compared with the stored part and copied when it differs; edited
            // records whether any of the five changed.
            if (af.City != this.city.Text)
            {
                af.City = this.city.Text;
                edited = true;
            }
            if (af.State != this.nation.Text)
            {
                af.State = this.nation.Text;
                edited = true;
            }
            if (af.Street != this.street.Text)
            {
                af.Street = this.street.Text;
                edited = true;
            }
            if (af.Province != this.province.Text)
            {
                af.Province = this.province.Text;
                edited = true;
            }
            if (af.ZipCode != this.zipcode.Text)
            {
                af.ZipCode = this.zipcode.Text;
                edited = true;
            }
            // Only a real change rewrites the summary text and marks that side's coordinates as
            // not defined. An OK with no changes keeps both the text and the coordinates.
            if (edited)
            {
                textBox.Text = af.getReadableString();
                if (isDeparture)
                    this.formStatus.setDepLatLongNOTDefined();
                else
                    this.formStatus.setDesLatLongNOTDefined();
            }
            this.insertAddress.Visible = false;
        }

        #endregion

        #region Publish and draft

        private bool prepareRemoteRequest()
        {
            // The animation starts before any field is read, so the form stays disabled until the
            // response handler stops it.
            this.startAnimation();
            this.formStatus.DepartureTime = this.depDateTime.Value;
            this.formStatus.Smoker = this.chkBoxSmoker.Checked;
            this.formStatus.Comment = this.txtBoxNote.Text;
            // numSeats.Value is a decimal within the vehicle's seat range; Convert.ToByte turns 3
            // into the byte 3.
            this.formStatus.FreeSeats = Convert.ToByte(this.numSeats.Value);
            try
            {
                // An empty deviation or budget leaves the existing formStatus value. Non-empty
                // text is parsed in the current culture by Convert.ToSingle and Convert.ToDecimal.
                if (this.txtBoxDeviation.Text != null
                    && this.txtBoxDeviation.Text != "")
                    this.formStatus.MaxDeviation = Convert.ToSingle(this.txtBoxDeviation.Text);
                if (this.txtBoxEstimatedBudget.Text != null
                    && this.txtBoxEstimatedBudget.Text != "")
                    this.formStatus.EstimatedBudget = Convert.ToDecimal(this.txtBoxEstimatedBudget.Text);
            }
            catch (FormatException error)
            {
                // A deviation or budget that is not a number is told as a failed insert: the form
                // is usable again and nothing is sent.
                this.rrp_InsertTravelRensponse(new RemoteResourceProvider.InsertTravelResponseEventArgs(-1, error.Message));
                return false;
            }
            // The estimated time is sent only when the picker is not at zero hours and minutes; its
            // designer default is midnight.
            if (this.destEstimatedTime.Value.Hour != 0 || this.destEstimatedTime.Value.Minute != 0)
                this.formStatus.EstimatedTime = this.destEstimatedTime.Value.getHoursAndMinutesInMinutes();
            // The vehicle is read through the combo index into listOfVehicles; publish and draft
            // are enabled only while that index is not -1.
            this.formStatus.LicenseRequired = this.chkBoxLicensed.Checked;
            this.formStatus.Veichle = this.listOfVehicles[this.comboVehicle.SelectedIndex].VehicleClass;
            this.formStatus.VehicleID = this.listOfVehicles[this.comboVehicle.SelectedIndex].Id;
            return true;
        }

        /// <summary>
        /// Publish button event handler, prepare the remote request and calls the RRP to send it.
        /// </summary>
        private void publishMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.prepareRemoteRequest())
                return;
            // Publish and draft differ only in this flag, which is set after preparation and
            // before sending; both share rrp_InsertTravelRensponse.
            this.formStatus.Draft = false;
            Welcome.rrp.SendInsertTravelRequest(this, this.rrp_InsertTravelRensponse, this.formStatus);
        }

        /// <summary>
        /// Draft button event handler, prepare the remote request and calls the RRP to send it.
        /// </summary>
        private void draftMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.prepareRemoteRequest())
                return;
            this.formStatus.Draft = true;
            Welcome.rrp.SendInsertTravelRequest(this, this.rrp_InsertTravelRensponse, this.formStatus);
        }
        #endregion

        #region Keyboard Management
        private void editableControl_GotFocus(object sender, EventArgs e)
        {
            // Records the control for sip_EnabledChanged. The departure and arrival date pickers
            // and the seat picker do not raise the input panel; the other editable controls do.
            this.focused = sender;
            if (sender != this.depDateTime && sender != this.numSeats && sender != this.destEstimatedTime)
                this.sip.Enabled = true;
        }

        private void editableControl_LostFocus(object sender, EventArgs e)
        {
            // Any editable control losing focus hides the input panel, which fires
            // sip_EnabledChanged.
            this.sip.Enabled = false;
        }

        private void sip_EnabledChanged(object sender, EventArgs e)
        {
            // With the note box focused, it stretches down to 3 px above the bottom of the visible
            // area while the panel shows. It shrinks back when the panel hides: chkBoxLicensed.Top
            // 213 - 6 - Top 132 gives the designer height of 75.
            if (this.focused == this.txtBoxNote)
            {
                if (this.sip.Enabled)
                    this.txtBoxNote.Height = this.sip.VisibleDesktop.Height - 3 - txtBoxNote.Top;
                else
                    this.txtBoxNote.Height = this.chkBoxLicensed.Top - 6 - this.txtBoxNote.Top;
            }
            else  //depDateTime o numSeats
            {
                // For the date or seat picker, the destination row is moved onto the departure
                // row, and the date, seat and vehicle rows move up by delta. depDateTime goes from
                // 183 to 132, comboVehicle from 212 to 161, and txtBoxDesAddress from 119 to 68;
                // the other branch adds delta back, taking 68 to 119.
                if (this.focused == this.depDateTime || this.focused == this.numSeats)
                {
                    if (this.sip.Enabled)
                    {
                        this.lblDest.Top = this.lblDpt.Top;
                        this.txtBoxDesAddress.Top = this.txtBoxDepAddress.Top;
                        this.btnDestGPS.Top = this.btnDepGPS.Top;
                        this.btnDestMap.Top = this.btnDepMap.Top;

                        this.lblDepDateTime.Top -= this.delta;
                        this.depDateTime.Top -= this.delta;
                        this.lblSeats.Top -= this.delta;
                        this.numSeats.Top -= this.delta;

                        this.lblVehicle.Top -= this.delta;
                        this.comboVehicle.Top -= this.delta;
                    }
                    else
                    {
                        this.lblDest.Top += this.delta;
                        this.txtBoxDesAddress.Top += this.delta;
                        this.btnDestGPS.Top += this.delta;
                        this.btnDestMap.Top += this.delta;

                        this.lblDepDateTime.Top += this.delta;
                        this.depDateTime.Top += this.delta;
                        this.lblSeats.Top += this.delta;
                        this.numSeats.Top += this.delta;

                        this.lblVehicle.Top += this.delta;
                        this.comboVehicle.Top += this.delta;
                    }
                    // The tab is repainted at once because its decorations are computed from the
                    // controls' current positions.
                    this.tabTravel.Invalidate();
                    this.tabTravel.Update();
                }
            }
        }
        #endregion
    }
}
