/*
 * Shows a map centred on a given point, or on the default point, and lets the user tap to select a
 * point there. Select is enabled only while the map reports a selection. Select sets
 * addressAcquired before closing the form through Welcome.formBuffer, while Back closes it without
 * setting the flag. So a caller reads AddressAcquired after the form has closed to decide whether
 * Latitude and Longitude, which read the map's current selection, hold a chosen point.
 */
using System;
using System.Windows.Forms;

using CompactFramework.Utilities.Localization;
using GMMControl;

namespace TripLOAMobile
{
    /// <summary>
    /// Lets the user pick a point on the map. AddressAcquired tells whether a point was chosen
    /// with Select; Latitude and Longitude are that point.
    /// </summary>
    public class MapSelection : LocalizedForm
    {
        /// <summary>
        /// Where the map opens when no point is given.
        /// </summary>
        private const double defaultLatitude = 45.4642, defaultLongitude = 9.19;

        /// <summary>
        /// Set only by Select and never cleared; it stays false when the form is left with Back.
        /// </summary>
        private bool addressAcquired;

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.MenuItem menuRight;
        private GMMControl.MapView map;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
            this.map = new GMMControl.MapView();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuLeft);
            this.mainMenu1.MenuItems.Add(this.menuRight);
            // 
            // menuLeft
            // 
            this.menuLeft.Text = "Back";
            this.menuLeft.Click += new System.EventHandler(this.menuLeft_Click);
            // 
            // menuRight
            // 
            this.menuRight.Enabled = false;
            this.menuRight.Text = "Select";
            this.menuRight.Click += new System.EventHandler(this.menuRight_Click);
            // 
            // map
            // 
            this.map.Location = new System.Drawing.Point(0, 0);
            this.map.Name = "map";
            this.map.Size = new System.Drawing.Size(240, 268);
            this.map.Tapped += new System.EventHandler(this.map_Tapped);
            // 
            // MapSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.map);
            this.Menu = this.mainMenu1;
            this.Name = "MapSelection";
            this.Text = "TripLOA Mobile";
            this.ResumeLayout(false);
        }
        #endregion

        public MapSelection()
        {
            InitializeComponent();
            // The default centre is set here; the two-argument overload replaces it after this
            // constructor has run.
            map.CenterLatitude = defaultLatitude;
            map.CenterLongitude = defaultLongitude;
            AddMenusToDictionary();
            UpdateResources();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so menus and resources are set up first and the
        /// given point then overrides the default centre.
        /// </summary>
        public MapSelection(double lat, double lon)
            : this()
        {
            map.CenterLatitude = lat;
            map.CenterLongitude = lon;
        }

        public bool AddressAcquired
        {
            get { return addressAcquired; }
        }

        public double Latitude
        {
            // Read from the map when asked rather than stored at Select, so it reflects whatever
            // the map holds at that moment.
            get { return map.SelectedLatitude; }
        }

        public double Longitude
        {
            get { return map.SelectedLongitude; }
        }

        protected override void AddMenusToDictionary()
        {
            AddMenuToDictionary(menuLeft, "menuLeft");
            AddMenuToDictionary(menuRight, "menuRight");
        }

        private void map_Tapped(object sender, EventArgs e)
        {
            // Follows the map on every tap, so a tap that leaves no selection disables Select
            // again.
            menuRight.Enabled = map.HasSelection;
        }

        private void menuRight_Click(object sender, EventArgs e)
        {
            addressAcquired = true;
            // The flag is set before closing so it already reads true once the form is gone.
            Welcome.formBuffer.Close();
        }

        private void menuLeft_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Close();
        }
    }
}
