using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CompactFramework.Utilities.Localization;
using System.ComponentModel;
using TripLOAMobile.GPS;

namespace TripLOAMobile
{
    /// <summary>
    /// Settings screen with two tabs: one for language and animation choice, and one with a switch
    /// that opens the shared GPS and shows its live readout.
    /// </summary>
    public class Config : LocalizedForm
    {
        private IContainer components;

        private MainMenu mainMenu1;
        private TabControl configControl;
        private TabPage settingsTab;
		private TabPage gpsTab;
        private Label lblLang;
        private ComboBox langList;
        private CheckBox chkBoxGPS;
        private Label lblLatDD;
        private Label lblTime;
        private Label lblSat;
        private Label lblLongDD;
        private PictureBox pictureBoxAnimationPreview;
        private ComboBox changeAnimationComboBox;
        private Label lblAnim;
        private Label lblSettings;
        private Label lblGPS;
        private Label lblGpsInfo;
        private MenuItem menuLeft;
        private TextBox time;
        private TextBox satCount;
        private TextBox longDD;
        private TextBox latDD;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Created in the constructor, so it is always set by the time the form is disposed.
            if (disposing)
                m_DoubleBuffer.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.configControl = new System.Windows.Forms.TabControl();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.lblSettings = new System.Windows.Forms.Label();
            this.lblAnim = new System.Windows.Forms.Label();
            this.changeAnimationComboBox = new System.Windows.Forms.ComboBox();
            this.pictureBoxAnimationPreview = new System.Windows.Forms.PictureBox();
            this.langList = new System.Windows.Forms.ComboBox();
            this.lblLang = new System.Windows.Forms.Label();
            this.gpsTab = new System.Windows.Forms.TabPage();
            this.time = new System.Windows.Forms.TextBox();
            this.satCount = new System.Windows.Forms.TextBox();
            this.longDD = new System.Windows.Forms.TextBox();
            this.latDD = new System.Windows.Forms.TextBox();
            this.lblGpsInfo = new System.Windows.Forms.Label();
            this.lblGPS = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblSat = new System.Windows.Forms.Label();
            this.lblLongDD = new System.Windows.Forms.Label();
            this.lblLatDD = new System.Windows.Forms.Label();
            this.chkBoxGPS = new System.Windows.Forms.CheckBox();
            this.configControl.SuspendLayout();
            this.settingsTab.SuspendLayout();
            this.gpsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // "mainMenu1"
            // 
            this.mainMenu1.MenuItems.Add(this.menuLeft);
            // 
            // "menuLeft"
            // 
            this.menuLeft.Text = "Back";
            this.menuLeft.Click += new System.EventHandler(this.menuLeft_Click);
            // 
            // "configControl"
            // 
            this.configControl.Controls.Add(this.settingsTab);
            this.configControl.Controls.Add(this.gpsTab);
            this.configControl.Location = new System.Drawing.Point(0, 0);
            this.configControl.Name = "configControl";
            this.configControl.SelectedIndex = 0;
            this.configControl.Size = new System.Drawing.Size(240, 268);
            this.configControl.TabIndex = 0;
            // 
            // "settingsTab"
            // 
            this.settingsTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.settingsTab.Controls.Add(this.lblSettings);
            this.settingsTab.Controls.Add(this.lblAnim);
            this.settingsTab.Controls.Add(this.changeAnimationComboBox);
            this.settingsTab.Controls.Add(this.pictureBoxAnimationPreview);
            this.settingsTab.Controls.Add(this.langList);
            this.settingsTab.Controls.Add(this.lblLang);
            this.settingsTab.Location = new System.Drawing.Point(0, 0);
            this.settingsTab.Name = "settingsTab";
            this.settingsTab.Size = new System.Drawing.Size(240, 245);
            this.settingsTab.Paint += new System.Windows.Forms.PaintEventHandler(this.settingsTab_Paint);
            // 
            // "lblSettings"
            // 
            this.lblSettings.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSettings.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblSettings.Location = new System.Drawing.Point(40, 4);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(160, 20);
            this.lblSettings.Text = "Settings";
            this.lblSettings.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // "lblAnim"
            // 
            this.lblAnim.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblAnim.Location = new System.Drawing.Point(3, 119);
            this.lblAnim.Name = "lblAnim";
            this.lblAnim.Size = new System.Drawing.Size(86, 20);
            // 
            // "changeAnimationComboBox"
            // 
            this.changeAnimationComboBox.Location = new System.Drawing.Point(120, 119);
            this.changeAnimationComboBox.Name = "changeAnimationComboBox";
            this.changeAnimationComboBox.Size = new System.Drawing.Size(110, 22);
            this.changeAnimationComboBox.TabIndex = 5;
            this.changeAnimationComboBox.SelectedIndexChanged += new System.EventHandler(this.changeAnimationComboBox_SelectedIndexChanged);
            // 
            // "pictureBoxAnimationPreview"
            // 
            this.pictureBoxAnimationPreview.Image = TripLOAMobile.Properties.Resources.Win_1b;
            this.pictureBoxAnimationPreview.Location = new System.Drawing.Point(158, 147);
            this.pictureBoxAnimationPreview.Name = "pictureBoxAnimationPreview";
            this.pictureBoxAnimationPreview.Size = new System.Drawing.Size(32, 32);
            // 
            // "langList"
            // 
            this.langList.Items.Add("it-IT");
            this.langList.Items.Add("en-US");
            this.langList.Location = new System.Drawing.Point(120, 45);
            this.langList.Name = "langList";
            this.langList.Size = new System.Drawing.Size(110, 22);
            this.langList.TabIndex = 1;
            this.langList.SelectedIndexChanged += new System.EventHandler(this.langList_SelectedIndexChanged);
            // 
            // "lblLang"
            // 
            this.lblLang.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblLang.Location = new System.Drawing.Point(3, 45);
            this.lblLang.Name = "lblLang";
            this.lblLang.Size = new System.Drawing.Size(86, 22);
            // 
            // "gpsTab"
            // 
            this.gpsTab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.gpsTab.Controls.Add(this.time);
            this.gpsTab.Controls.Add(this.satCount);
            this.gpsTab.Controls.Add(this.longDD);
            this.gpsTab.Controls.Add(this.latDD);
            this.gpsTab.Controls.Add(this.lblGpsInfo);
            this.gpsTab.Controls.Add(this.lblGPS);
            this.gpsTab.Controls.Add(this.lblTime);
            this.gpsTab.Controls.Add(this.lblSat);
            this.gpsTab.Controls.Add(this.lblLongDD);
            this.gpsTab.Controls.Add(this.lblLatDD);
            this.gpsTab.Controls.Add(this.chkBoxGPS);
            this.gpsTab.Location = new System.Drawing.Point(0, 0);
            this.gpsTab.Name = "gpsTab";
            this.gpsTab.Size = new System.Drawing.Size(232, 242);
            this.gpsTab.Paint += new System.Windows.Forms.PaintEventHandler(this.gpsTab_Paint);
            // 
            // "time"
            // 
            this.time.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.time.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.time.ForeColor = System.Drawing.Color.GreenYellow;
            this.time.Location = new System.Drawing.Point(129, 200);
            this.time.Name = "time";
            this.time.ReadOnly = true;
            this.time.Size = new System.Drawing.Size(107, 21);
            this.time.TabIndex = 14;
            // 
            // "satCount"
            // 
            this.satCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.satCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.satCount.ForeColor = System.Drawing.Color.GreenYellow;
            this.satCount.Location = new System.Drawing.Point(129, 179);
            this.satCount.Name = "satCount";
            this.satCount.ReadOnly = true;
            this.satCount.Size = new System.Drawing.Size(107, 21);
            this.satCount.TabIndex = 13;
            // 
            // "longDD"
            // 
            this.longDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.longDD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.longDD.ForeColor = System.Drawing.Color.GreenYellow;
            this.longDD.Location = new System.Drawing.Point(129, 158);
            this.longDD.Name = "longDD";
            this.longDD.ReadOnly = true;
            this.longDD.Size = new System.Drawing.Size(107, 21);
            this.longDD.TabIndex = 12;
            // 
            // "latDD"
            // 
            this.latDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.latDD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.latDD.ForeColor = System.Drawing.Color.GreenYellow;
            this.latDD.Location = new System.Drawing.Point(129, 137);
            this.latDD.Name = "latDD";
            this.latDD.ReadOnly = true;
            this.latDD.Size = new System.Drawing.Size(107, 21);
            this.latDD.TabIndex = 11;
            // 
            // "lblGpsInfo"
            // 
            this.lblGpsInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGpsInfo.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblGpsInfo.Location = new System.Drawing.Point(3, 117);
            this.lblGpsInfo.Name = "lblGpsInfo";
            this.lblGpsInfo.Size = new System.Drawing.Size(233, 20);
            this.lblGpsInfo.Visible = false;
            // 
            // "lblGPS"
            // 
            this.lblGPS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGPS.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblGPS.Location = new System.Drawing.Point(40, 4);
            this.lblGPS.Name = "lblGPS";
            this.lblGPS.Size = new System.Drawing.Size(160, 20);
            this.lblGPS.Text = "GPS settings";
            this.lblGPS.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // "lblTime"
            // 
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTime.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblTime.Location = new System.Drawing.Point(3, 200);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(120, 21);
            this.lblTime.Text = "Time";
            this.lblTime.Visible = false;
            // 
            // "lblSat"
            // 
            this.lblSat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSat.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblSat.Location = new System.Drawing.Point(3, 179);
            this.lblSat.Name = "lblSat";
            this.lblSat.Size = new System.Drawing.Size(120, 21);
            this.lblSat.Text = "Satellites";
            this.lblSat.Visible = false;
            // 
            // "lblLongDD"
            // 
            this.lblLongDD.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblLongDD.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblLongDD.Location = new System.Drawing.Point(3, 158);
            this.lblLongDD.Name = "lblLongDD";
            this.lblLongDD.Size = new System.Drawing.Size(120, 21);
            this.lblLongDD.Text = "Longitude";
            this.lblLongDD.Visible = false;
            // 
            // "lblLatDD"
            // 
            this.lblLatDD.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblLatDD.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblLatDD.Location = new System.Drawing.Point(3, 137);
            this.lblLatDD.Name = "lblLatDD";
            this.lblLatDD.Size = new System.Drawing.Size(120, 21);
            this.lblLatDD.Text = "Latitude";
            this.lblLatDD.Visible = false;
            // 
            // "chkBoxGPS"
            // 
            this.chkBoxGPS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkBoxGPS.ForeColor = System.Drawing.Color.GreenYellow;
            this.chkBoxGPS.Location = new System.Drawing.Point(3, 45);
            this.chkBoxGPS.Name = "chkBoxGPS";
            this.chkBoxGPS.Size = new System.Drawing.Size(233, 20);
            this.chkBoxGPS.TabIndex = 0;
            this.chkBoxGPS.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // "Config"
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.configControl);
            this.Menu = this.mainMenu1;
            this.Name = "Config";
            this.Text = "TripLOA Mobile";
            this.Load += new System.EventHandler(this._Load);
            this.Closed += new System.EventHandler(this._Closed);
            this.configControl.ResumeLayout(false);
            this.settingsTab.ResumeLayout(false);
            this.gpsTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shared by both tab Paint handlers. Each one clears it, draws its header and copies it
        /// onto its tab.
        /// </summary>
        private Bitmap m_DoubleBuffer;
		/// <summary>
		/// Set before updateDS and updateLC are subscribed, because both pass it to Invoke.
		/// </summary>
		private EventHandler updateDataHandler;
		
        public Config()
        {
            InitializeComponent();

            // Read after InitializeComponent so the buffer matches the designer client size,
            // 240x268.
            Size clientSize = ClientSize;
            m_DoubleBuffer = new Bitmap(clientSize.Width, clientSize.Height);

            //Inizialize Combo lists
            changeAnimationComboBox.Items.Add(ResourceManager.Instance.GetString("comboBoxAnimation_StdAppl"));
            // Order matters: index 0 is the standard application animation and index 1 the mobile
            // one. The constructor and changeAnimationComboBox_SelectedIndexChanged rely on this
            // order.
            changeAnimationComboBox.Items.Add(ResourceManager.Instance.GetString("comboBoxAnimation_StdMob"));

            AddMenusToDictionary();
            UpdateResources();

            // langList holds "it-IT" at 0 and "en-US" at 1, so any other culture shows as en-US.
            // Setting the index raises langList_SelectedIndexChanged, which sets the culture and
            // saves it through Welcome.rrp. This runs before the animation is selected, so the
            // relabel there restores index -1.
            if (ResourceManager.Instance.Culture.Name == "it-IT") // Italian
            {
                langList.SelectedIndex = 0;
            }
            else // other
            {
                langList.SelectedIndex = 1;
            }
            if (Welcome.gps.Opened)
            {	
				// Raises checkBox1_CheckStateChanged, which shows the readout, calls Open and
				// subscribes all four handlers. _Load then removes the extra updateDS and
				// updateLC.
				chkBoxGPS.Checked = true;
            }
			
			// Animation saved settings
            if (AnimationControl.USESTANDARDAPPLICATIONANIMATION) // true - standard animation
            {
                // Raises changeAnimationComboBox_SelectedIndexChanged, which saves the theme
                // again.
                changeAnimationComboBox.SelectedIndex = 0;
            }
            else // false - mobile animation
            {
                changeAnimationComboBox.SelectedIndex = 1;
				pictureBoxAnimationPreview.Image = Properties.Resources.Win_1;
            }
			latDD.Visible = false;
			longDD.Visible = false;
			satCount.Visible = false;
			time.Visible = false;
        }

        protected override void AddMenusToDictionary()
        {
            base.AddMenuToDictionary(menuLeft, "menuLeft");
        }

        /// <summary>
        /// Runs after the constructor and acts only when the GPS was already open.
        /// </summary>
        private void _Load(object sender, EventArgs e)
        {
            if (Welcome.gps.Opened)
            {
                updateDataHandler = new EventHandler(UpdateData);
                // Checking the GPS box in the constructor has subscribed them already: once is
                // enough, as leaving removes them once.
                Welcome.gps.DeviceStateChanged -= new Gps.DeviceStateChangedEventHandler(updateDS);
                // A fresh delegate for the same method on this form equals the subscribed one,
                // which is what lets -= find it. Removing an absent one changes nothing.
                Welcome.gps.LocationChanged -= new Gps.LocationChangedEventHandler(updateLC);
                Welcome.gps.DeviceStateChanged += new Gps.DeviceStateChangedEventHandler(updateDS);
                Welcome.gps.LocationChanged += new Gps.LocationChangedEventHandler(updateLC);
            }
        }

        /// <summary>
        /// updateDS and updateLC Invoke on this form, so they are removed when it closes.
        /// </summary>
        private void _Closed(object sender, EventArgs e)
        {
            if (Welcome.gps.Opened)
            {
                Welcome.gps.DeviceStateChanged -= new Gps.DeviceStateChangedEventHandler(updateDS);
                Welcome.gps.LocationChanged -= new Gps.LocationChangedEventHandler(updateLC);
            }
        }

        // Waits for events from the latest position and device state

        public void gps_LocationChanged(object sender, LocationChangedEventArgs args)
        {
            // Cached on the shared Welcome.gps, and UpdateData reads it from there rather than
            // from the event args.
            Welcome.gps.Position = args.Position;
        }

        public void gps_DeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            Welcome.gps.DeviceState = args.DeviceState;
			
        }
        /// <summary>
        /// Invoke runs UpdateData on the thread that owns the form and waits for it to finish.
        /// updateDataHandler must be set by then.
        /// </summary>
        protected void updateDS(object sender, DeviceStateChangedEventArgs args)
        {
            Invoke(updateDataHandler);
        }

        protected void updateLC(object sender, LocationChangedEventArgs args)
        {
            Invoke(updateDataHandler);
        }
		
        /// <summary>
        /// Each field is overwritten only when its value is flagged valid, so the last good value
        /// stays shown. Satellites read "in solution/in view (count)": 5 used of 8 seen with a
        /// count of 8 gives "5/8 (8)".
        /// </summary>
        private void UpdateData(object sender, EventArgs args)
        {
            if (Welcome.gps.Opened)
            {
                // Null until the first device state event has been cached.
                if (Welcome.gps.DeviceState != null)
                {
                    lblGpsInfo.Text = Welcome.gps.DeviceState.FriendlyName + 
								  " " + Welcome.gps.DeviceState.ServiceState +
                                  ", " + Welcome.gps.DeviceState.DeviceState;
                    
                }

                if (Welcome.gps.Position != null)
                {
                    if (Welcome.gps.Position.LatitudeValid)
                    {
                        latDD.Text = Welcome.gps.Position.Latitude.ToString();
                    }
                    if (Welcome.gps.Position.LongitudeValid)
                    {
                        longDD.Text = Welcome.gps.Position.Longitude.ToString();
                    }
                    if (Welcome.gps.Position.SatellitesInSolutionValid &&
                        Welcome.gps.Position.SatellitesInViewValid &&
                        Welcome.gps.Position.SatelliteCountValid)
                    {
                        satCount.Text = Welcome.gps.Position.GetSatellitesInSolution().Length + "/" +
                              Welcome.gps.Position.GetSatellitesInView().Length +
                              " (" + Welcome.gps.Position.SatelliteCount + ")";
                    }
                    if (Welcome.gps.Position.TimeValid)
                    {
                        time.Text = Welcome.gps.Position.Time.ToString();
                    }
                }
            }
        }

        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
			if (chkBoxGPS.Checked)
			{
				lblLatDD.Visible = true;
                lblLongDD.Visible = true;
                lblSat.Visible = true;
                lblTime.Visible = true;
				latDD.Visible = true;
				longDD.Visible = true;
				satCount.Visible = true;
				time.Visible = true;
				
				Welcome.gps.Open();
				
                // Created before updateDS and updateLC are added, since they Invoke it.
                updateDataHandler = new EventHandler(UpdateData);
				// The gps_ handlers are added before updateDS and updateLC. When handlers run in
				// subscription order, the cached state is therefore current when UpdateData reads
				// it.
				Welcome.gps.DeviceStateChanged += new Gps.DeviceStateChangedEventHandler(gps_DeviceStateChanged);
                Welcome.gps.LocationChanged += new Gps.LocationChangedEventHandler(gps_LocationChanged);
                Welcome.gps.DeviceStateChanged += new Gps.DeviceStateChangedEventHandler(updateDS);
                Welcome.gps.LocationChanged += new Gps.LocationChangedEventHandler(updateLC);
			}
			else
			{
				lblGpsInfo.Text = "";
                lblLatDD.Visible = false;
                lblLongDD.Visible = false;
                lblSat.Visible = false;
                lblTime.Visible = false;
                latDD.Visible = false;
                longDD.Visible = false;
                satCount.Visible = false;
                time.Visible = false;
                
                Welcome.gps.Close();

                Welcome.gps.DeviceStateChanged -= new Gps.DeviceStateChangedEventHandler(gps_DeviceStateChanged);
                Welcome.gps.LocationChanged -= new Gps.LocationChangedEventHandler(gps_LocationChanged);
                Welcome.gps.DeviceStateChanged -= new Gps.DeviceStateChangedEventHandler(updateDS);
                Welcome.gps.LocationChanged -= new Gps.LocationChangedEventHandler(updateLC);
			}
        }

        private void langList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item text is parsed as a culture name, so the list must hold valid names.
            ResourceManager.Instance.Culture = new System.Globalization.CultureInfo(((ComboBox)sender).SelectedItem.ToString());
            // Replacing the items may move the selection, so the index is kept and restored.
            // Restoring raises changeAnimationComboBox_SelectedIndexChanged, which saves the theme
            // again. Exactly two items are assumed.
            int index = changeAnimationComboBox.SelectedIndex;
            changeAnimationComboBox.Items[0] = ResourceManager.Instance.GetString("comboBoxAnimation_StdAppl");
            changeAnimationComboBox.Items[1] = ResourceManager.Instance.GetString("comboBoxAnimation_StdMob");
            changeAnimationComboBox.SelectedIndex = index;
            Welcome.rrp.SetUserLanguage(((ComboBox)sender).SelectedItem.ToString());
            
        }

        /// <summary>
        /// Any index other than 0 or 1, such as -1, leaves the flag as it was but still saves it.
        /// </summary>
        private void changeAnimationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Change the animation
            ComboBox s = (ComboBox)sender;
            if (s.SelectedIndex == 0)
            {
                AnimationControl.USESTANDARDAPPLICATIONANIMATION = true;
                pictureBoxAnimationPreview.Image = Properties.Resources.Win_1b;
            }
            else if (s.SelectedIndex == 1)
            {
                pictureBoxAnimationPreview.Image = Properties.Resources.Win_1;
                AnimationControl.USESTANDARDAPPLICATIONANIMATION = false;
            }
            Welcome.rrp.SetUserAnimationTheme(AnimationControl.USESTANDARDAPPLICATIONANIMATION);
        }

        /// <summary>
        /// Removes only the handlers that touch this form. When _Closed removes them again later,
        /// nothing changes.
        /// </summary>
        private void menuLeft_Click(object sender, EventArgs e)
        {
            Welcome.gps.DeviceStateChanged -= new Gps.DeviceStateChangedEventHandler(updateDS);
           Welcome.gps.LocationChanged -= new Gps.LocationChangedEventHandler(updateLC);
            Welcome.formBuffer.Close();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            WinAPI.ShowDoneButton(this.Handle, false);
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws two headers into the buffer, each a circles image with a two-tone bar beside it,
        /// then copies the buffer to the tab.
        /// </summary>
        private void gpsTab_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics graphics = Graphics.FromImage(m_DoubleBuffer))
            {
                // The buffer still holds the other tab's drawing, so it must be cleared first.
                graphics.Clear(gpsTab.BackColor);
                graphics.DrawImage(Properties.Resources.circles, 3, AutoScrollPosition.Y + 3);
                Point[] points = new Point[4];
                // The green bar runs from x 40 to 195 on top and to 190 at the bottom: 5 px high
                // with a slanted right end. AutoScrollPosition is the form's, and it is 0 while
                // unscrolled.
                points[0] = new Point(40, AutoScrollPosition.Y + 25);
                points[1] = new Point(195, AutoScrollPosition.Y + 25);
                points[2] = new Point(190, AutoScrollPosition.Y + 30);
                points[3] = new Point(40, AutoScrollPosition.Y + 30);
                using (Brush brush = new SolidBrush(Color.Green))
                {
                    graphics.FillPolygon(brush, points);
                }
                // Reused for the second band, 5 px lower, with both right corners 10 px further
                // left: (40,30) (185,30) (180,35) (40,35).
                points[0].Y = points[1].Y = AutoScrollPosition.Y + 30;
                points[2].Y = points[3].Y = AutoScrollPosition.Y + 35;
                points[1].X -= 10;
                points[2].X -= 10;
                using (Brush brush = new SolidBrush(Color.GreenYellow))
                {
                    graphics.FillPolygon(brush, points);
                }
                graphics.DrawImage(Properties.Resources.circles, 3, AutoScrollPosition.Y + 75);
                points = new Point[] { new Point(40, AutoScrollPosition.Y + 97), new Point(195, AutoScrollPosition.Y + 97), new Point(190, AutoScrollPosition.Y + 102), new Point(40, AutoScrollPosition.Y + 102) };
                using (Brush brush = new SolidBrush(Color.Green))
                {
                    graphics.FillPolygon(brush, points);
                }
                points[0].Y = points[1].Y = AutoScrollPosition.Y + 102;
                points[2].Y = points[3].Y = AutoScrollPosition.Y + 107;
                points[1].X -= 10;
                points[2].X -= 10;
                using (Brush brush = new SolidBrush(Color.GreenYellow))
                {
                    graphics.FillPolygon(brush, points);
                }
            }
            // The buffer is the form's client size, 240x268, which is larger than the tab, so the
            // excess is clipped.
            e.Graphics.DrawImage(m_DoubleBuffer, 0, 0);
        }
        /// <summary>
        /// Same drawing as gpsTab_Paint, except that the second header sits 2 px lower, at 77.
        /// </summary>
        private void settingsTab_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics graphics = Graphics.FromImage(m_DoubleBuffer))
            {
                graphics.Clear(settingsTab.BackColor);
                graphics.DrawImage(Properties.Resources.circles, 3, AutoScrollPosition.Y + 3);
                Point[] points = new Point[4];
                points[0] = new Point(40, AutoScrollPosition.Y + 25);
                points[1] = new Point(195, AutoScrollPosition.Y + 25);
                points[2] = new Point(190, AutoScrollPosition.Y + 30);
                points[3] = new Point(40, AutoScrollPosition.Y + 30);
                using (Brush brush = new SolidBrush(Color.Green))
                {
                    graphics.FillPolygon(brush, points);
                }
                points[0].Y = points[1].Y = AutoScrollPosition.Y + 30;
                points[2].Y = points[3].Y = AutoScrollPosition.Y + 35;
                points[1].X -= 10;
                points[2].X -= 10;
                using (Brush brush = new SolidBrush(Color.GreenYellow))
                {
                    graphics.FillPolygon(brush, points);
                }
                graphics.DrawImage(Properties.Resources.circles, 3, AutoScrollPosition.Y + 77);
                points = new Point[] { new Point(40, AutoScrollPosition.Y + 99), new Point(195, AutoScrollPosition.Y + 99), new Point(190, AutoScrollPosition.Y + 104), new Point(40, AutoScrollPosition.Y + 104) };
                using (Brush brush = new SolidBrush(Color.Green))
                {
                    graphics.FillPolygon(brush, points);
                }
                points[0].Y = points[1].Y = AutoScrollPosition.Y + 104;
                points[2].Y = points[3].Y = AutoScrollPosition.Y + 109;
                points[1].X -= 10;
                points[2].X -= 10;
                using (Brush brush = new SolidBrush(Color.GreenYellow))
                {
                    graphics.FillPolygon(brush, points);
                }
            }
            e.Graphics.DrawImage(m_DoubleBuffer, 0, 0);
        }
        
    }
}
