using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CompactFramework.Utilities.Localization;
using TripLOAMobile.WS_GeoRef;

namespace TripLOAMobile
{
    /// <summary>
    /// Form for displaying alternative geolocation

    /// </summary>
    public class DisplayAlternativeAddresses : LocalizedForm
    {
        /// <summary>
        /// Filled only by the Ok handler. Both stay 0 when the form is left by Back or Back to
        /// home.
        /// </summary>
        public double LatSelected { get; set; }
        public double LngSelected { get; set; }
        private string latLongSelected;
        /// <summary>
        /// Set only by the LatLongSelected setter. Selected and the LatLongSelected getter rely on
        /// it.
        /// </summary>
        private Boolean setted = false;
        public Boolean Selected { get { return setted; } }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.ListView listToDisplay;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.MenuItem menuRight;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;

        /// <summary>
        /// Gets the selected geoloc

        /// </summary>
        public string LatLongSelected { get { if (setted) return latLongSelected; else return null; } set { latLongSelected = value; setted = true; } }

        /// <summary>
        /// Default constructor

        /// </summary>
        public DisplayAlternativeAddresses()
        {
            // This constructor adds no columns and no items, so the list stays empty.
            InitializeComponent();
            AddMenusToDictionary();
            this.UpdateResources();
        }

        /// <summary>
        /// Constructor with list.

        /// If <code>listOfAlternatives</code> is null, then the Displayer is blank with 0 results.

        /// </summary>
        /// <param name="listOfAlternatives">List of GeoLoc as returned by the webservice wsgr.main.citta

        /// or null.</param>
        public DisplayAlternativeAddresses(GeoLoc[] listOfAlternatives)
        {
            InitializeComponent();
            listToDisplay.View = View.Details;
            listToDisplay.FullRowSelect = true;
            listToDisplay.CheckBoxes = false;
            // A 1-pixel first column hides the item's empty text, which is SubItems[0].
            listToDisplay.Columns.Add("", 1, HorizontalAlignment.Left);
            listToDisplay.Columns.Add("Alternative Addresses", 240, HorizontalAlignment.Left);
            if (listOfAlternatives != null)
            {
                foreach (GeoLoc newItem in listOfAlternatives)
                {
                    // Subitem order is fixed: 1 Address, 2 Description, 3 Lat, 4 Lng. Only Address
                    // has a visible column. menuRight_Click reads 3 and 4, so keep this order.
                    System.Windows.Forms.ListViewItem item = new ListViewItem();

                    item.SubItems.Add(newItem.Address);
                    item.SubItems.Add(newItem.Description);
                    item.SubItems.Add(newItem.Lat.ToString(CultureInfo.InvariantCulture));
                    item.SubItems.Add(newItem.Lng.ToString(CultureInfo.InvariantCulture));

                    listToDisplay.Items.Add(item);

                }
            }
            // In both constructors, menus are registered under their resource keys before
            // UpdateResources runs.
            AddMenusToDictionary();
            this.UpdateResources();
        }

        /// <summary>
        /// Adds menus to dictionary.

        /// </summary>
        private void AddMenusToDictionary()
        {
            this.AddMenuToDictionary(menuLeft, "menuLeft");
            this.AddMenuToDictionary(menuRight, "menuRight");
            // The keys differ from the field names: menuItem3 is Back and menuItem4 is Back to
            // home.
            this.AddMenuToDictionary(menuItem3, "menuBack");
            this.AddMenuToDictionary(menuItem4, "menuHome");
        }

        /// <summary>
        /// Implements the behaviour of the System.Windows.Forms.ListView.

        /// Enables the Right menu.

        /// </summary>
        /// <param name="sender">System.Windows.Forms.ListView</param>
        /// <param name="e">e</param>
        private void listToDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ok starts disabled in InitializeComponent and follows the selection: it is enabled
            // while an address is selected.
            menuRight.Enabled = listToDisplay.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Implements the behaviour of the right (Ok).

        /// </summary>
        /// <param name="sender">this.menuRight</param>
        /// <param name="e">e</param>
        private void menuRight_Click(object sender, EventArgs e)
        {
            ListViewItem myitem;
            myitem = listToDisplay.Items[listToDisplay.SelectedIndices[0]];
            // Setting LatLongSelected also makes Selected true. Example: Lat 45.07 and Lng 7.68
            // give "45.07,7.68", with '.' as decimal separator in every culture.
            LatLongSelected = myitem.SubItems[3].Text + "," + myitem.SubItems[4].Text;
            LatSelected = Convert.ToDouble(myitem.SubItems[3].Text, CultureInfo.InvariantCulture);
            LngSelected = Convert.ToDouble(myitem.SubItems[4].Text, CultureInfo.InvariantCulture);

            // All three outputs are set before the form is closed through Welcome.formBuffer.
            Welcome.formBuffer.Close();

        }

        /// <summary>
        /// Implements the back behaviour in the menu.

        /// </summary>
        /// <param name="sender">this.menuItem3</param>
        /// <param name="e">e</param>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Close();
        }

        /// <summary>
        /// Implements the backHome behaviour in the menu.

        /// </summary>
        /// <param name="sender">this.menuItem4</param>
        /// <param name="e">e</param>
        private void menuItem4_Click(object sender, EventArgs e)
        {
            // Unlike Back, this calls Clear on the buffer. No selection is recorded, so Selected
            // stays false.
            Welcome.formBuffer.Clear();
        }


        /// <summary>
        /// Clean up any resources being used.

        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.listToDisplay = new System.Windows.Forms.ListView();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.menuLeft);
            this.mainMenu1.MenuItems.Add(this.menuRight);
            this.menuLeft.MenuItems.Add(this.menuItem3);
            this.menuLeft.MenuItems.Add(this.menuItem4);
            this.menuLeft.Text = "Back";
            this.menuItem3.Text = "Back";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            this.menuItem4.Text = "Back to home";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            //
            // menuRight
            //
            this.menuRight.Enabled = false;
            this.menuRight.Text = "Ok";
            this.menuRight.Click += new System.EventHandler(this.menuRight_Click);
            //
            // listToDisplay
            //
            this.listToDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listToDisplay.Location = new System.Drawing.Point(0, 0);
            this.listToDisplay.Name = "listToDisplay";
            this.listToDisplay.Size = new System.Drawing.Size(240, 268);
            this.listToDisplay.TabIndex = 0;
            this.listToDisplay.SelectedIndexChanged += new EventHandler(listToDisplay_SelectedIndexChanged);

            //
            // DisplayAlternativeAdresses
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.listToDisplay);
            this.Menu = this.mainMenu1;
            this.Text = "Choose an alternative";

            this.Name = "DisplayAlternativeAddresses";
            this.ResumeLayout(false);



        }

        #endregion
    }
}
