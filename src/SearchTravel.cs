/*
 * Collects a departure address, a destination address and an optional time window, then sends a
 * trip search through Welcome.rrp and shows the results in a modal ShowSearchResults dialog. Each
 * address can be typed into the hidden insertAddress overlay, picked on a MapSelection map, or
 * taken from the shared Welcome.gps. Map and GPS points are reverse geocoded, and the reply fills
 * the address fields of the SearchCriteria kept in formStatus. controlSender records which address
 * box opened the overlay, so the OK and Cancel buttons know which fields to update and where focus
 * goes next. While a geocode is pending the right menu is disabled, and during a search every
 * top-level control is disabled behind a centred animation until the response handler runs.
 */
using System;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TripLOAMobile.InternalEntities;
using TripLOAMobile.InternalEntities.ExtensionsMethods;
using TripLOAMobile.GPS;
using TripLOAMobile.WS_GeoRef;
using static TripLOAMobile.RemoteResourceProvider;
using CompactFramework.Utilities.Localization;
using TripLOAMobile.WS_SoapTrip;


namespace TripLOAMobile
{
    /// <summary>
    /// Labels and menu items get no text in InitializeComponent. The constructor registers the two
    /// menu items with the LocalizedForm base and then calls UpdateResources.
    /// </summary>
    public class SearchTravel : LocalizedForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lblDpt;
        private System.Windows.Forms.TextBox txtBoxDepAddress;
        private System.Windows.Forms.Button btnDepMap;
        private System.Windows.Forms.Button btnDepGPS;
        private System.Windows.Forms.Label lblFromDtTm;
        private System.Windows.Forms.Label lblToDtTm;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.MenuItem menuRight;
        private System.Windows.Forms.CheckBox chkFromDtTm;
        private System.Windows.Forms.CheckBox chkToDtTm;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DateTimePicker fromDtTm;
        private System.Windows.Forms.DateTimePicker toDtTm;
        private System.Windows.Forms.Button btnDestMap;
        private System.Windows.Forms.Label lblDest;
        private System.Windows.Forms.Button btnDestGPS;
        private System.Windows.Forms.TextBox txtBoxDesAddress;
        private System.Windows.Forms.Panel insertAddress;
        private System.Windows.Forms.PictureBox circles;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox nation;
        private System.Windows.Forms.TextBox city;
        private System.Windows.Forms.TextBox province;
        private System.Windows.Forms.TextBox street;
        private System.Windows.Forms.Label lblNation;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblProvince;
        private System.Windows.Forms.Label lblStreet;
        private System.Windows.Forms.TextBox zipcode;
        private System.Windows.Forms.Label lblZip;
        /// <summary>
        /// The soft input panel. editableControl_GotFocus raises it only for text boxes, any
        /// LostFocus lowers it, and its EnabledChanged event moves the lower rows when a date
        /// picker has focus.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel sip;
        /// <summary>
        /// The busy indicator is created in the constructor, centred on the form and brought to the
        /// front, so it sits above the overlay panel as well.
        /// </summary>
        private AnimationControl animation;

        public Dispose DelegateDispose;
        private delegate void animationDel ();
        /// <summary>
        /// Used with Invoke so that the GPS handlers start the reverse geocode on the thread that
        /// owns the form.
        /// </summary>
        private delegate void updatePosition();
      
        /// <summary>
        /// Each flag records that one pair of GPS handlers was attached, so _Closed detaches
        /// exactly the pairs this form added.
        /// </summary>
        private bool gpsDepEvent;
        private bool gpsDestEvent;
        /// <summary>
        /// Set to true each time a GPS button opens the device.
        /// </summary>
        private bool first;
        /// <summary>
        /// Holds the address TextBox whose GotFocus opened the overlay. btnOk_Click and
        /// btnCancel_Click cast it to TextBox, so it must be set before either button can be
        /// clicked; the overlay only becomes visible after one of the GotFocus handlers has set it.
        /// </summary>
        private object controlSender;
        /// <summary>
        /// The criteria sent with the search: both sets of address fields, their coordinates and
        /// the time window. It is created once in the constructor and edited in place by every
        /// handler.
        /// </summary>
        private SearchCriteria formStatus;
        /// <summary>
        /// Both are written by rrp_SearchResponse, even when the search fails, and are read through
        /// SearchStatus and ListOfResults.
        /// </summary>
        private String searchStatus;
        private TripInfo[] listOfResults;
        /// <summary>
        /// The last control that fired editableControl_GotFocus. sip_EnabledChanged compares it
        /// with the two date pickers to decide whether to move the layout.
        /// </summary>
        private object focused;
        private int delta;

        /// <summary>
        /// components owns the InputPanel, which is created with this.components, so disposing it
        /// also disposes the input panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The overlay panel starts hidden. The "from" box starts checked and the "to" box
        /// unchecked with its picker disabled, the same state stopAnimation restores from the check
        /// boxes. insertAddress is added to the form first, which puts it on top of the later
        /// controls in z-order, so when shown it covers the address and date groups.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
            this.lblDpt = new System.Windows.Forms.Label();
            this.txtBoxDepAddress = new System.Windows.Forms.TextBox();
            this.btnDepMap = new System.Windows.Forms.Button();
            this.btnDepGPS = new System.Windows.Forms.Button();
            this.lblFromDtTm = new System.Windows.Forms.Label();
            this.lblToDtTm = new System.Windows.Forms.Label();
            this.chkFromDtTm = new System.Windows.Forms.CheckBox();
            this.chkToDtTm = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.fromDtTm = new System.Windows.Forms.DateTimePicker();
            this.toDtTm = new System.Windows.Forms.DateTimePicker();
            this.btnDestMap = new System.Windows.Forms.Button();
            this.lblDest = new System.Windows.Forms.Label();
            this.btnDestGPS = new System.Windows.Forms.Button();
            this.txtBoxDesAddress = new System.Windows.Forms.TextBox();
            this.insertAddress = new System.Windows.Forms.Panel();
            this.zipcode = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.circles = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.nation = new System.Windows.Forms.TextBox();
            this.city = new System.Windows.Forms.TextBox();
            this.province = new System.Windows.Forms.TextBox();
            this.street = new System.Windows.Forms.TextBox();
            this.lblNation = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblProvince = new System.Windows.Forms.Label();
            this.lblStreet = new System.Windows.Forms.Label();
            this.sip = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.insertAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuLeft);
            this.mainMenu1.MenuItems.Add(this.menuRight);
            // 
            // menuLeft
            // 
            this.menuLeft.Text = "";
            this.menuLeft.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuRight
            // 
            this.menuRight.Text = "";
            this.menuRight.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // lblDpt
            // 
            this.lblDpt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblDpt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDpt.Location = new System.Drawing.Point(8, 53);
            this.lblDpt.Name = "lblDpt";
            this.lblDpt.Size = new System.Drawing.Size(80, 15);
            // 
            // txtBoxDepAddress
            // 
            this.txtBoxDepAddress.Location = new System.Drawing.Point(11, 73);
            this.txtBoxDepAddress.Name = "txtBoxDepAddress";
            this.txtBoxDepAddress.Size = new System.Drawing.Size(177, 21);
            this.txtBoxDepAddress.TabIndex = 3;
            this.txtBoxDepAddress.GotFocus += new System.EventHandler(this.txtBoxDepAddress_GotFocus);
            // 
            // btnDepMap
            // 
            this.btnDepMap.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDepMap.Location = new System.Drawing.Point(194, 84);
            this.btnDepMap.Name = "btnDepMap";
            this.btnDepMap.Size = new System.Drawing.Size(32, 20);
            this.btnDepMap.TabIndex = 2;
            this.btnDepMap.Text = "Map";
            this.btnDepMap.Click += new System.EventHandler(this.btnDepMap_Click);
            // 
            // btnDepGPS
            // 
            this.btnDepGPS.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDepGPS.Location = new System.Drawing.Point(194, 58);
            this.btnDepGPS.Name = "btnDepGPS";
            this.btnDepGPS.Size = new System.Drawing.Size(32, 20);
            this.btnDepGPS.TabIndex = 1;
            this.btnDepGPS.Text = "Gps";
            this.btnDepGPS.Click += new System.EventHandler(this.btnDepGPS_Click);
            // 
            // lblFromDtTm
            // 
            this.lblFromDtTm.ForeColor = System.Drawing.Color.White;
            this.lblFromDtTm.Location = new System.Drawing.Point(8, 193);
            this.lblFromDtTm.Name = "lblFromDtTm";
            this.lblFromDtTm.Size = new System.Drawing.Size(57, 20);
            this.lblFromDtTm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblToDtTm
            // 
            this.lblToDtTm.ForeColor = System.Drawing.Color.White;
            this.lblToDtTm.Location = new System.Drawing.Point(8, 221);
            this.lblToDtTm.Name = "lblToDtTm";
            this.lblToDtTm.Size = new System.Drawing.Size(57, 20);
            this.lblToDtTm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkFromDtTm
            // 
            this.chkFromDtTm.Checked = true;
            this.chkFromDtTm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFromDtTm.Location = new System.Drawing.Point(203, 193);
            this.chkFromDtTm.Name = "chkFromDtTm";
            this.chkFromDtTm.Size = new System.Drawing.Size(23, 20);
            this.chkFromDtTm.TabIndex = 8;
            this.chkFromDtTm.CheckStateChanged += new System.EventHandler(this.checkFromDtTm_CheckStateChanged);
            // 
            // chkToDtTm
            // 
            this.chkToDtTm.Location = new System.Drawing.Point(203, 219);
            this.chkToDtTm.Name = "chkToDtTm";
            this.chkToDtTm.Size = new System.Drawing.Size(23, 20);
            this.chkToDtTm.TabIndex = 10;
            this.chkToDtTm.CheckStateChanged += new System.EventHandler(this.checkToDtTm_CheckStateChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.Location = new System.Drawing.Point(40, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(160, 20);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // fromDtTm
            // 
            this.fromDtTm.CustomFormat = "dd/MM/yyyy - HH:mm";
            this.fromDtTm.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.fromDtTm.Location = new System.Drawing.Point(68, 191);
            this.fromDtTm.Name = "fromDtTm";
            this.fromDtTm.Size = new System.Drawing.Size(129, 22);
            this.fromDtTm.TabIndex = 7;
            this.fromDtTm.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.fromDtTm.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // toDtTm
            // 
            this.toDtTm.CustomFormat = "dd/MM/yyyy - HH:mm";
            this.toDtTm.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.toDtTm.Location = new System.Drawing.Point(68, 219);
            this.toDtTm.Enabled = false;
            this.toDtTm.Name = "toDtTm";
            this.toDtTm.Size = new System.Drawing.Size(129, 22);
            this.toDtTm.TabIndex = 9;
            this.toDtTm.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.toDtTm.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // btnDestMap
            // 
            this.btnDestMap.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDestMap.Location = new System.Drawing.Point(194, 152);
            this.btnDestMap.Name = "btnDestMap";
            this.btnDestMap.Size = new System.Drawing.Size(32, 20);
            this.btnDestMap.TabIndex = 5;
            this.btnDestMap.Text = "Map";
            this.btnDestMap.Click += new System.EventHandler(this.btnDestMap_Click);
            // 
            // lblDest
            // 
            this.lblDest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblDest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDest.Location = new System.Drawing.Point(8, 122);
            this.lblDest.Name = "lblDest";
            this.lblDest.Size = new System.Drawing.Size(80, 15);
            // 
            // btnDestGPS
            // 
            this.btnDestGPS.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDestGPS.Location = new System.Drawing.Point(194, 126);
            this.btnDestGPS.Name = "btnDestGPS";
            this.btnDestGPS.Size = new System.Drawing.Size(32, 20);
            this.btnDestGPS.TabIndex = 4;
            this.btnDestGPS.Text = "Gps";
            this.btnDestGPS.Click += new System.EventHandler(this.btnDestGPS_Click);
            // 
            // txtBoxDesAddress
            // 
            this.txtBoxDesAddress.Location = new System.Drawing.Point(11, 141);
            this.txtBoxDesAddress.Name = "txtBoxDesAddress";
            this.txtBoxDesAddress.Size = new System.Drawing.Size(177, 21);
            this.txtBoxDesAddress.TabIndex = 6;
            this.txtBoxDesAddress.GotFocus += new System.EventHandler(this.txtBoxDesAddress_GotFocus);
            // 
            // insertAddress
            // 
            this.insertAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.insertAddress.Controls.Add(this.zipcode);
            this.insertAddress.Controls.Add(this.lblZip);
            this.insertAddress.Controls.Add(this.circles);
            this.insertAddress.Controls.Add(this.btnCancel);
            this.insertAddress.Controls.Add(this.btnOk);
            this.insertAddress.Controls.Add(this.nation);
            this.insertAddress.Controls.Add(this.city);
            this.insertAddress.Controls.Add(this.province);
            this.insertAddress.Controls.Add(this.street);
            this.insertAddress.Controls.Add(this.lblNation);
            this.insertAddress.Controls.Add(this.lblCity);
            this.insertAddress.Controls.Add(this.lblProvince);
            this.insertAddress.Controls.Add(this.lblStreet);
            this.insertAddress.Location = new System.Drawing.Point(1, 23);
            this.insertAddress.Name = "insertAddress";
            this.insertAddress.Size = new System.Drawing.Size(238, 222);
            this.insertAddress.Visible = false;
            this.insertAddress.Paint += new System.Windows.Forms.PaintEventHandler(this.insertAddress_Paint);
            // 
            // zipcode
            // 
            this.zipcode.Location = new System.Drawing.Point(75, 97);
            this.zipcode.Name = "zipcode";
            this.zipcode.Size = new System.Drawing.Size(148, 21);
            this.zipcode.TabIndex = 14;
            this.zipcode.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.zipcode.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // lblZip
            // 
            this.lblZip.ForeColor = System.Drawing.Color.White;
            this.lblZip.Location = new System.Drawing.Point(15, 99);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(53, 20);
            // 
            // circles
            // 
            this.circles.Image = Properties.Resources.circles;
            this.circles.Location = new System.Drawing.Point(203, 178);
            this.circles.Name = "circles";
            this.circles.Size = new System.Drawing.Size(31, 36);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(30, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 20);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(134, 154);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 20);
            this.btnOk.TabIndex = 16;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // nation
            // 
            this.nation.Location = new System.Drawing.Point(75, 124);
            this.nation.Name = "nation";
            this.nation.Size = new System.Drawing.Size(148, 21);
            this.nation.TabIndex = 15;
            this.nation.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.nation.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // city
            // 
            this.city.Location = new System.Drawing.Point(75, 72);
            this.city.Name = "city";
            this.city.Size = new System.Drawing.Size(148, 21);
            this.city.TabIndex = 13;
            this.city.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.city.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // province
            // 
            this.province.Location = new System.Drawing.Point(75, 47);
            this.province.Name = "province";
            this.province.Size = new System.Drawing.Size(148, 21);
            this.province.TabIndex = 12;
            this.province.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.province.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // street
            // 
            this.street.Location = new System.Drawing.Point(75, 22);
            this.street.Name = "street";
            this.street.Size = new System.Drawing.Size(148, 21);
            this.street.TabIndex = 11;
            this.street.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.street.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // lblNation
            // 
            this.lblNation.ForeColor = System.Drawing.Color.White;
            this.lblNation.Location = new System.Drawing.Point(15, 124);
            this.lblNation.Name = "lblNation";
            this.lblNation.Size = new System.Drawing.Size(53, 20);
            // 
            // lblCity
            // 
            this.lblCity.ForeColor = System.Drawing.Color.White;
            this.lblCity.Location = new System.Drawing.Point(15, 72);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(53, 20);
            // 
            // lblProvince
            // 
            this.lblProvince.ForeColor = System.Drawing.Color.White;
            this.lblProvince.Location = new System.Drawing.Point(15, 47);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Size = new System.Drawing.Size(53, 20);
            // 
            // lblStreet
            // 
            this.lblStreet.ForeColor = System.Drawing.Color.White;
            this.lblStreet.Location = new System.Drawing.Point(15, 22);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(53, 20);
            // 
            // sip
            // 
            this.sip.EnabledChanged += new System.EventHandler(this.sip_EnabledChanged);
            // 
            // SearchTravel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.insertAddress);
            this.Controls.Add(this.btnDestMap);
            this.Controls.Add(this.lblDest);
            this.Controls.Add(this.btnDestGPS);
            this.Controls.Add(this.txtBoxDesAddress);
            this.Controls.Add(this.toDtTm);
            this.Controls.Add(this.fromDtTm);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.chkToDtTm);
            this.Controls.Add(this.chkFromDtTm);
            this.Controls.Add(this.lblFromDtTm);
            this.Controls.Add(this.btnDepGPS);
            this.Controls.Add(this.txtBoxDepAddress);
            this.Controls.Add(this.lblToDtTm);
            this.Controls.Add(this.btnDepMap);
            this.Controls.Add(this.lblDpt);
            this.Menu = this.mainMenu1;
            this.Name = "SearchTravel";
            this.Text = "TripLOA Mobile";
            this.Closed += new System.EventHandler(this._Closed);
            this.Click += new System.EventHandler(this._Click);
            this.insertAddress.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public SearchTravel(int maxNumberOfResults)
        {
            // Runs first because every statement below refers to controls it creates.
            InitializeComponent();
            this.MaxNumberOfResults = maxNumberOfResults;
            this.formStatus = new SearchCriteria();
            // The destination group sits 68 px below the departure group, which is the shift the
            // input panel layout needs to bring it back.
            this.delta = 68;
            // FormBuffer.Clear ends the dialog through it; Welcome, which showed it, disposes it.
            this.DelegateDispose = new Dispose(this.Close);

            animation = new AnimationControl();
            // Centres the animation. For example, a form 240 wide and an animation 60 wide give x
            // = 120 - 30 = 90.
            int x = this.Width / 2 - animation.Width / 2;
            int y = this.Height / 2 - animation.Height / 2;
            animation.Location = new Point(x, y);
            this.Controls.Add(animation);
            animation.BringToFront();

            AddMenusToDictionary();
            UpdateResources();
        }

        /// <summary>
        /// Null until the first search response arrives; afterwards it holds that response's status
        /// text.
        /// </summary>
        public string SearchStatus { 
            get{
                return this.searchStatus;
            }
        }


        /// <summary>
        /// Set from the constructor argument.
        /// </summary>
        public int MaxNumberOfResults { get; set; }
        

        /// <summary>
        /// The result array of the last search response. It is null before any search and may be
        /// null after one.
        /// </summary>
        internal TripLOAMobile.WS_SoapTrip.TripInfo[] ListOfResults
        {
            get
            {
                return this.listOfResults;
            }
        }

        /// <summary>
        /// Registers both soft-key items with the base class under their field names.
        /// </summary>
        protected override void AddMenusToDictionary()
        {
            AddMenuToDictionary(this.menuLeft, "menuLeft");
            AddMenuToDictionary(this.menuRight, "menuRight");
        }

        /// <summary>
        /// The right menu item starts the search. An unchecked "from" box means the window starts
        /// now, and an unchecked "to" box gives DateTime.MaxValue, leaving the window open-ended.
        /// The times are written into formStatus before validation, so they stay stored even when
        /// the check fails. The form is locked by startAnimation before sending, and
        /// rrp_SearchResponse unlocks it.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.formStatus.FromTime = chkFromDtTm.Checked ? fromDtTm.Value : DateTime.Now;
            this.formStatus.ToTime = chkToDtTm.Checked ? toDtTm.Value : DateTime.MaxValue;
            if (CheckTexture.CheckSearchTravel(txtBoxDepAddress, txtBoxDesAddress)) {
                startAnimation();
                Welcome.rrp.SendSearchRequest(this, new TripListResponseHandler(rrp_SearchResponse), this.formStatus);
            }
        }

        /// <summary>
        /// Unlocks the form first so that every branch leaves it usable, then stores the results
        /// and status whatever the outcome. An "ok" status with an empty array shows the
        /// EmptyElementList message. With a non-empty array, the results dialog is registered in
        /// Welcome.formBuffer, shown modally and disposed once it closes. Any other status, and
        /// also "ok" with a null array, is shown as raw text in a message box.
        /// </summary>
        private void rrp_SearchResponse(TripListResponseEventArgs e)
        {
            stopAnimation();
            this.listOfResults = e.Results;
            this.searchStatus = e.Status;
            if (e.Status == "ok" && e.Results != null)
            {
                if (listOfResults.Length == 0)
                {
                    MessageBox.Show(ResourceManager.Instance.GetString("EmptyElementList"));
                    return;
                }
                ShowSearchResults s = new ShowSearchResults(listOfResults, searchStatus);
                Welcome.formBuffer.Add(s, "ShowSearchResults");
                s.ShowDialog();
                s.Dispose();
                return;
            }
            MessageBox.Show(e.Status);
        }

        /// <summary>
        /// Reverses startAnimation. Enabling every top-level control also enables toDtTm and
        /// fromDtTm regardless of their boxes, which is why the pickers are set again from the
        /// check boxes just after. Children of insertAddress follow the panel.
        /// </summary>
        private void stopAnimation() {
            foreach (Control c in this.Controls)
            {
                c.Enabled = true;
            }
            // The date pickers follow their check boxes, as when these are changed.
            fromDtTm.Enabled = chkFromDtTm.Checked;
            toDtTm.Enabled = chkToDtTm.Checked;
            menuLeft.Enabled = true;
            menuRight.Enabled = true;
            this.animation.StopAnimation();
        }

        /// <summary>
        /// Disables every top-level control and both soft keys, so nothing else can be started
        /// until the response handler calls stopAnimation.
        /// </summary>
        private void startAnimation() {
            foreach (Control c in this.Controls)
            {
                c.Enabled = false;
            }
            menuLeft.Enabled = false;
            menuRight.Enabled = false;
            this.animation.StartAnimation();    
        }

        /// <summary>
        /// The left menu item leaves the form through the shared Welcome.formBuffer rather than by
        /// closing it directly.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Close();
        }

        /// <summary>
        /// Draws the header decoration under the title. A dark green band runs from y 25 to 30 and
        /// slants in on the right. After the edits below, the points become (40,30), (185,30),
        /// (180,35), (40,35), giving a lighter band 10 px shorter just beneath. The circles image,
        /// the two address group backgrounds and a call to WinAPI.ShowDoneButton with false follow
        /// on every paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                //Rettangolo per la freccetta
                Point[] rp = { new Point(40, 25), new Point(195, 25), new Point(190, 30), new Point(40, 30) };

                using (Brush darkGreenBrush = new SolidBrush(Color.Green))
                {
                    g.FillPolygon(darkGreenBrush, rp);
                }

                rp[0].Y = rp[1].Y = 30;
                rp[2].Y = rp[3].Y = 35;
                rp[1].X -= 10;
                rp[2].X -= 10;

                using (Brush lightGreenBrush = new SolidBrush(Color.GreenYellow))
                {
                    g.FillPolygon(lightGreenBrush, rp);
                }

                g.DrawImage(Properties.Resources.circles, 8, 5);

                DecorateGroup(g, txtBoxDepAddress, btnDepGPS, btnDepMap, 3, 10);
                DecorateGroup(g, txtBoxDesAddress, btnDestGPS, btnDestMap, 3, 10);
            }

            WinAPI.ShowDoneButton(this.Handle, false);

            base.OnPaint(e);
        }

        /// <summary>
        /// Paints a light rounded rectangle around a text box and its two buttons, then dark frames
        /// behind the box and behind the buttons. Departure example with offset 3 and diameter 10:
        /// left = 11 - 6 = 5, right = 226 + 6 = 232, top = 58 - 6 = 52, bottom = 104 + 6 = 110.
        /// Corner discs are drawn at x 5 and 221, y 52 and 99, and a centre rectangle spans x 10 to
        /// 227. Strips 5 wide fill both sides. Everything is computed from the controls' current
        /// positions, so moving them needs a repaint.
        /// </summary>
        private void DecorateGroup(Graphics g, TextBox txtbox, Button upperButton, Button lowerButton, int offset, int roundDiameter)
        {
            using (Brush lightYellowBrush = new SolidBrush(Color.FromArgb(222, 241, 126)))
            {
                int leftUpper = txtbox.Left - (2 * offset);
                int rightLower = upperButton.Right + (2 * offset);
                int topUpper = upperButton.Top - (2 * offset);
                int bottomLower = lowerButton.Bottom + (2 * offset);

                Rectangle r = new Rectangle(leftUpper, topUpper, roundDiameter, roundDiameter);
                g.FillEllipse(lightYellowBrush, r);

                r.X = rightLower - roundDiameter - 1;
                g.FillEllipse(lightYellowBrush, r);

                r.Y = bottomLower - roundDiameter - 1;
                g.FillEllipse(lightYellowBrush, r);

                r.X = leftUpper;
                g.FillEllipse(lightYellowBrush, r);


                r.X = leftUpper + roundDiameter / 2;
                r.Y = topUpper;
                r.Width = rightLower - leftUpper - roundDiameter;
                r.Height = bottomLower - topUpper;
                g.FillRectangle(lightYellowBrush, r);

                r.X = leftUpper;
                r.Y = topUpper + roundDiameter / 2;
                r.Width = roundDiameter / 2;
                r.Height = bottomLower - topUpper - roundDiameter;
                g.FillRectangle(lightYellowBrush, r);

                r.X = rightLower - (roundDiameter / 2);
                g.FillRectangle(lightYellowBrush, r);
            }

            using (Brush darkGreenBrush = new SolidBrush(Color.FromArgb(48, 138, 13)))
            {
                // Frame around the text box, running from three pixels left of it up to the
                // buttons' left edge. For departure that is x 8 to 194 and y 70 to 97.
                g.FillRectangle(darkGreenBrush, txtbox.Left - offset, txtbox.Top - offset, upperButton.Left - txtbox.Left + offset, txtbox.Height + 2 * offset);
                // Frame around both buttons together. For departure that is x 191 to 229 and y 55
                // to 107.
                g.FillRectangle(darkGreenBrush, upperButton.Left - offset, upperButton.Top - offset, upperButton.Width + 2 * offset, lowerButton.Bottom - upperButton.Top + 2 * offset);
            }
        }

        /// <summary>
        /// Detaches only the handler pairs this form attached. Removing with a new delegate works
        /// because delegates compare equal when target and method match. The GPS device itself is
        /// left open.
        /// </summary>
        private void _Closed(object sender, EventArgs e)
        {
            if (gpsDepEvent)
            {
                Welcome.gps.DeviceStateChanged -= new Gps.DeviceStateChangedEventHandler(this.gps_DepDeviceStateChanged);
                Welcome.gps.LocationChanged -= new Gps.LocationChangedEventHandler(this.gps_DepLocationChanged);
                this.gpsDepEvent = false;
            }
            if (gpsDestEvent)
            {
                Welcome.gps.DeviceStateChanged -= new Gps.DeviceStateChangedEventHandler(this.gps_DestDeviceStateChanged);
                Welcome.gps.LocationChanged -= new Gps.LocationChangedEventHandler(this.gps_DestLocationChanged);
            }
            
        }
        /// <summary>
        /// The picker is editable only while its box is checked; menuItem2_Click ignores an
        /// unchecked picker's value.
        /// </summary>
        private void checkFromDtTm_CheckStateChanged(object sender, EventArgs e)
        {
            fromDtTm.Enabled = this.chkFromDtTm.Checked ? true : false;
        }

        private void checkToDtTm_CheckStateChanged(object sender, EventArgs e)
        {
            toDtTm.Enabled = this.chkToDtTm.Checked ? true : false;
        }


        /// <summary>
        /// The one-line box is not typed into. Taking focus opens the overlay, filled from the
        /// stored departure fields (State goes into the nation box), and moves focus to the street
        /// box. controlSender is set first so OK and Cancel act on this box.
        /// </summary>
        private void txtBoxDepAddress_GotFocus(object sender, EventArgs e)
        {
            this.controlSender = sender;
            city.Text = formStatus.DepartureFields.City;
            province.Text = formStatus.DepartureFields.Province;
            zipcode.Text = formStatus.DepartureFields.ZipCode;
            nation.Text = formStatus.DepartureFields.State;
            street.Text = formStatus.DepartureFields.Street;
            this.insertAddress.Visible = true;
            WinAPI.SetFocus(this.street.Handle);

        }
        /// <summary>
        /// Destination counterpart of txtBoxDepAddress_GotFocus, filled from DestinationFields.
        /// </summary>
        private void txtBoxDesAddress_GotFocus(object sender, EventArgs e)
        {
            this.controlSender = sender;
            city.Text = formStatus.DestinationFields.City;
            province.Text = formStatus.DestinationFields.Province;
            zipcode.Text = formStatus.DestinationFields.ZipCode;
            nation.Text = formStatus.DestinationFields.State;
            street.Text = formStatus.DestinationFields.Street;
            this.insertAddress.Visible = true;
            WinAPI.SetFocus(this.street.Handle);
        }
        /// <summary>
        /// If the box holds text of the form "lat,lon", for example "45.5,9.2", the map opens
        /// centred there, parsed with the invariant culture so the dot is always the decimal
        /// separator. Any exception, including a text without a comma, falls back to a map with no
        /// start point. Only an acquired point is stored; the search menu then stays disabled until
        /// rrp_DepGeocodeResponse answers. The map form is disposed in every case.
        /// </summary>
        private void btnDepMap_Click(object sender, EventArgs e)
        {
            MapSelection form;
            if (this.txtBoxDepAddress.Text.Equals(""))
            {
                form = new MapSelection();
            }
            else
            {
                string[] point = txtBoxDepAddress.Text.Split(',');
                try
                {
                    double lat = Convert.ToDouble(point[0], CultureInfo.InvariantCulture);
                    double lon = Convert.ToDouble(point[1], CultureInfo.InvariantCulture);
                    form = new MapSelection(lat, lon);                    
                }
                catch (Exception )
                {
                    form = new MapSelection();
                }
            }
            Welcome.formBuffer.Add(form, ResourceManager.Instance.GetString("MapSelection"));
            form.ShowDialog();
            if (form.AddressAcquired)
            {

                this.formStatus.setDepLatLong(form.Latitude, form.Longitude);
                this.menuRight.Enabled = false;
                GeoPoint point = new GeoPoint();
                point.Lat = formStatus.LatDep;
                point.Lng = formStatus.LongDep;
                Welcome.rrp.SendReverseGeoCodingRequest(this, new GeoCodeResponseHandler(rrp_DepGeocodeResponse), point);
            }
            form.Dispose();
        }
        
        /// <summary>
        /// Destination counterpart of btnDepMap_Click. Here a FormatException from either number
        /// falls back to a map with no start point.
        /// </summary>
        private void btnDestMap_Click(object sender, EventArgs e)
        {
            MapSelection form;
            if (this.txtBoxDesAddress.Text.Equals(""))
            {
                form = new MapSelection();
            }
            else
            {
                string[] point = txtBoxDesAddress.Text.Split(',');
                try
                {
                    double lat = Convert.ToDouble(point[0], CultureInfo.InvariantCulture);
                    double lon = Convert.ToDouble(point[1], CultureInfo.InvariantCulture);
                    form = new MapSelection(lat, lon);
                }
                catch (FormatException)
                {
                    form = new MapSelection();
                }
            }
            Welcome.formBuffer.Add(form, ResourceManager.Instance.GetString("MapSelection"));
            form.ShowDialog();
            if (form.AddressAcquired)
            {
                this.formStatus.setDesLatLong(form.Latitude, form.Longitude);
                this.menuRight.Enabled = false;
                GeoPoint point = new GeoPoint();
                point.Lat = formStatus.LatDes;
                point.Lng = formStatus.LongDes;
                Welcome.rrp.SendReverseGeoCodingRequest(this, new GeoCodeResponseHandler(rrp_DestGeocodeResponse), point);
            }
            form.Dispose();
        }



        /// <summary>
        /// The `first` flag makes only the first event after the GPS is opened that finds a valid
        /// fix show the notice and start a reverse geocode. Later events only update the shared
        /// position. Both handlers of a pair share `first`, so whichever event arrives first wins.
        /// </summary>
        public void gps_DepLocationChanged(object sender, LocationChangedEventArgs args)
        {
            // Every event updates the shared position, even after the one-shot branch has fired.
            Welcome.gps.Position = args.Position;
            if (first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition upPos = new updatePosition(this.updateDepPosition);
                Invoke(upPos);
            }
        }

        /// <summary>
        /// Same one-shot logic as the location handler, triggered by a device state change instead.
        /// Welcome.gps.Position may hold no fix yet at that point, and then the next event tries.
        /// </summary>
        public void gps_DepDeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            // This stores only the device state, but it tests the position that the location event
            // last stored.
            Welcome.gps.DeviceState = args.DeviceState;
            if (first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition upPos = new updatePosition(this.updateDepPosition);
                Invoke(upPos);
            }
        }

        /// <summary>
        /// Destination twin of gps_DepLocationChanged; only btnDestGPS_Click attaches it.
        /// </summary>
        public void gps_DestLocationChanged(object sender, LocationChangedEventArgs args)
        {
            Welcome.gps.Position = args.Position;
            if (first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition upPos = new updatePosition(this.updateDestPosition);
                Invoke(upPos);
            }
        }

        /// <summary>
        /// Destination twin of gps_DepDeviceStateChanged; only btnDestGPS_Click attaches it.
        /// </summary>
        public void gps_DestDeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            Welcome.gps.DeviceState = args.DeviceState;
            if (first && Welcome.gps.Position != null && Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
            {
                first = false;
                MessageBox.Show(ResourceManager.Instance.GetString("gpsAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                updatePosition upPos = new updatePosition(this.updateDestPosition);
                Invoke(upPos);
            }
        }

        /// <summary>
        /// Runs through Invoke on the form's thread. It stores the current fix as departure
        /// coordinates, locks the search menu and asks for the address; rrp_DepGeocodeResponse
        /// unlocks it.
        /// </summary>
        private void updateDepPosition()
        {
            formStatus.setDepLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
            menuRight.Enabled = false;
            TripLOAMobile.WS_GeoRef.GeoPoint point = new WS_GeoRef.GeoPoint();
            point.Lat = Welcome.gps.Position.Latitude;
            point.Lng = Welcome.gps.Position.Longitude;
            Welcome.rrp.SendReverseGeoCodingRequest(this, new GeoCodeResponseHandler(rrp_DepGeocodeResponse), point);
        }

        /// <summary>
        /// Same as updateDepPosition, for the destination coordinates and rrp_DestGeocodeResponse.
        /// </summary>
        private void updateDestPosition()
        {
            formStatus.setDesLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
            menuRight.Enabled = false;
            TripLOAMobile.WS_GeoRef.GeoPoint point = new WS_GeoRef.GeoPoint();
            point.Lat = Welcome.gps.Position.Latitude;
            point.Lng = Welcome.gps.Position.Longitude;
            Welcome.rrp.SendReverseGeoCodingRequest(this, new GeoCodeResponseHandler(rrp_DestGeocodeResponse), point);
        }

        /// <summary>
        /// With the GPS closed, the user is asked first; on yes the device is opened and handlers
        /// are attached, and the position arrives later through those events. With the GPS already
        /// open, the current fix is used at once. A null Position throws a NullReferenceException,
        /// which is reported the same way as an invalid fix.
        /// </summary>
        private void btnDepGPS_Click(object sender, EventArgs e)
        {
            if (!Welcome.gps.Opened) {
                DialogResult dr = MessageBox.Show(ResourceManager.Instance.GetString("wantGpsOn"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    Welcome.gps.Open();
                    this.gpsDepEvent = true;
                    this.first = true;
                    Welcome.gps.DeviceStateChanged += new Gps.DeviceStateChangedEventHandler(this.gps_DepDeviceStateChanged);
                    Welcome.gps.LocationChanged += new Gps.LocationChangedEventHandler(this.gps_DepLocationChanged);
                    
                }
            }
            else {
                try
                {
                    if (Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
                    {
                        formStatus.setDepLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
                        this.menuRight.Enabled = false;
                        WS_GeoRef.GeoPoint point = new WS_GeoRef.GeoPoint();
                        point.Lat = Welcome.gps.Position.Latitude;
                        point.Lng = Welcome.gps.Position.Longitude;
                        Welcome.rrp.SendReverseGeoCodingRequest(this, new GeoCodeResponseHandler(rrp_DepGeocodeResponse), point);

                    }
                    else
                    {
                        MessageBox.Show(ResourceManager.Instance.GetString("gpsNotAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    }
                }
                catch (NullReferenceException) {
                    MessageBox.Show(ResourceManager.Instance.GetString("gpsNotAvailable"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                }
            }
        }

        /// <summary>
        /// Destination counterpart of btnDepGPS_Click, attaching the destination handlers and
        /// setting gpsDestEvent.
        /// </summary>
        private void btnDestGPS_Click(object sender, EventArgs e)
        {
            if (!Welcome.gps.Opened)
            {
                DialogResult dr = MessageBox.Show(ResourceManager.Instance.GetString("wantGpsOn"), ResourceManager.Instance.GetString("gpsCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    Welcome.gps.Open();
                    this.gpsDestEvent = true;
                    this.first = true;
                    Welcome.gps.DeviceStateChanged += new Gps.DeviceStateChangedEventHandler(this.gps_DestDeviceStateChanged);
                    Welcome.gps.LocationChanged += new Gps.LocationChangedEventHandler(this.gps_DestLocationChanged);
                }
            }
            else
            {
                try
                {
                    if (Welcome.gps.Position.LatitudeValid && Welcome.gps.Position.LongitudeValid)
                    {
                        formStatus.setDesLatLong(Welcome.gps.Position.Latitude, Welcome.gps.Position.Longitude);
                        this.menuRight.Enabled = false;
                        WS_GeoRef.GeoPoint point = new WS_GeoRef.GeoPoint();
                        point.Lat = Welcome.gps.Position.Latitude;
                        point.Lng = Welcome.gps.Position.Longitude;
                        Welcome.rrp.SendReverseGeoCodingRequest(this, new GeoCodeResponseHandler(rrp_DestGeocodeResponse), point);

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
        /// On "ok", the five geocoded parts replace the departure fields and the box shows their
        /// readable form, while the coordinates already stored are kept. On any other status the
        /// text is shown and the fields stay as they were. The search menu is re-enabled in both
        /// cases, ending the lock set by the caller.
        /// </summary>
        private void rrp_DepGeocodeResponse(GeoCodeResponseEventArgs e)
        {
            if (e.Status == "ok")
            {
                formStatus.DepartureFields.City = e.Address.getCityRGeoCoded();
                formStatus.DepartureFields.Province = e.Address.getProvinceRGeoCoded();
                formStatus.DepartureFields.ZipCode = e.Address.getZipCodeRGeoCoded();
                formStatus.DepartureFields.State = e.Address.getStateRGeoCoded();
                formStatus.DepartureFields.Street = e.Address.getStreetRGeoCoded();
                txtBoxDepAddress.Text = formStatus.DepartureFields.getReadableString();
               
            }
            else 
            {
                MessageBox.Show(e.Status);
            }
            menuRight.Enabled = true;
        }

        /// <summary>
        /// Destination counterpart of rrp_DepGeocodeResponse.
        /// </summary>
        private void rrp_DestGeocodeResponse(GeoCodeResponseEventArgs e)
        {
            if (e.Status == "ok")
            {
                formStatus.DestinationFields.City = e.Address.getCityRGeoCoded();
                formStatus.DestinationFields.Province = e.Address.getProvinceRGeoCoded();
                formStatus.DestinationFields.ZipCode = e.Address.getZipCodeRGeoCoded();
                formStatus.DestinationFields.State = e.Address.getStateRGeoCoded();
                formStatus.DestinationFields.Street = e.Address.getStreetRGeoCoded();
                txtBoxDesAddress.Text = formStatus.DestinationFields.getReadableString();
            }
            else
            {
                MessageBox.Show(e.Status);
            }
            menuRight.Enabled = true;
        }
       
        /// <summary>
        /// Clears only the overlay boxes. The stored fields are untouched, and the next GotFocus
        /// refills the overlay from them.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            foreach (Control c in this.insertAddress.Controls)
            {
                if (c is TextBox)
                {
                    c.Text = "";
                }
            }
            this.insertAddress.Visible = false;
            this.resetTabIndex((TextBox)this.controlSender);
        }

        /// <summary>
        /// The target is chosen by the sender's Name: "txtBoxDepAddress" means departure, anything
        /// else means destination. Each of the five boxes is copied into the selected AddressFields
        /// only when it differs. If any part changed, the box text is rebuilt and that end's
        /// coordinates are marked undefined, because they no longer match the typed address. For
        /// example, editing just the zip code clears the coordinates, while pressing OK with no
        /// edits keeps those from an earlier map or GPS pick.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool differentAdd = false;
            bool depParam = true;
            AddressFields fields;
            TextBox control = (TextBox)controlSender;
            if (control.Name == "txtBoxDepAddress")
            {
                fields = formStatus.DepartureFields;
            }
            else
            {
                fields = formStatus.DestinationFields;
                depParam = false;
            }
            if (fields.City != city.Text)
            {
                fields.City = city.Text;
                differentAdd = true;
            }
            if (fields.State != nation.Text)
            {
                fields.State = nation.Text;
                differentAdd = true;
            }
            if (fields.Street != street.Text)
            {
                fields.Street = street.Text;
                differentAdd = true;
            }
            if (fields.Province != province.Text)
            {
                fields.Province = province.Text;
                differentAdd = true;
            }
            if (fields.ZipCode != zipcode.Text)
            {
                fields.ZipCode = zipcode.Text;
                differentAdd = true;
            }
            if (differentAdd)
            {
                control.Text = fields.getReadableString();
                if (depParam)
                    this.formStatus.setDepLatLongNOTDefined();
                else this.formStatus.setDesLatLongNOTDefined();
            }
            this.insertAddress.Visible = false;
            this.resetTabIndex((TextBox)this.controlSender);
        }

        /// <summary>
        /// Moves focus to the next useful control. An empty departure box goes to its GPS button,
        /// and a filled one to the destination GPS button. An empty destination box goes to its GPS
        /// button, and a filled one to the "from" picker.
        /// </summary>
        private void resetTabIndex(TextBox field)
        {
            if (field == this.txtBoxDepAddress)
            {
                if (field.Text.Length == 0)
                {
                    WinAPI.SetFocus(btnDepGPS.Handle);
                }
                else
                {
                    WinAPI.SetFocus(btnDestGPS.Handle);
                }
            }
            else
            {
                if (field.Text.Length == 0)
                {
                    WinAPI.SetFocus(btnDestGPS.Handle);
                }
                else
                {
                    WinAPI.SetFocus(fromDtTm.Handle);
                }
            }
        }

        private void insertAddress_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                using (Pen p = new Pen(Color.GreenYellow, 4))
                {
                    // Insetting by 2 keeps the 4-pixel pen, which is centred on the outline,
                    // inside the panel. For the 238 by 222 panel the rectangle is (2, 2, 234,
                    // 218).
                    Rectangle r = new Rectangle(2, 2, insertAddress.Width - 4, insertAddress.Height - 4);
                    g.DrawRectangle(p,r);
                }
            }
        }

        private void _Click(object sender, EventArgs e)
        {
            // Tapping the form background hides the overlay without saving. Unlike Cancel, it
            // leaves the overlay text and focus as they are.
            this.insertAddress.Visible = false;
        }

        /// <summary>
        /// Wired to the overlay text boxes and both date pickers. All of them record focus, but
        /// only the text boxes raise the input panel.
        /// </summary>
        private void editableControl_GotFocus(object sender, EventArgs e)
        {
            this.focused = sender;
            if (sender != this.fromDtTm && sender != this.toDtTm)
            {
                this.sip.Enabled = true;
            }
        }

        private void editableControl_LostFocus(object sender, EventArgs e)
        {
            // Moving between two overlay boxes lowers the panel here, and the next GotFocus raises
            // it again.
            this.sip.Enabled = false;
        }

        /// <summary>
        /// Acts only while a date picker holds focus. When the panel rises, the destination group
        /// moves onto the departure group's rows and covers it, and the date rows move up by delta.
        /// For example, fromDtTm goes from 191 to 123 and txtBoxDesAddress from 141 to 73. When the
        /// panel drops, all of these move down by delta.
        /// </summary>
        private void sip_EnabledChanged(object sender, EventArgs e)
        {
            if (this.focused == this.fromDtTm || this.focused == this.toDtTm)
            {
                if (this.sip.Enabled)
                {
                    lblDest.Top = lblDpt.Top;
                    txtBoxDesAddress.Top = txtBoxDepAddress.Top;
                    btnDestGPS.Top = btnDepGPS.Top;
                    btnDestMap.Top = btnDepMap.Top;
                    lblFromDtTm.Top -= delta;
                    fromDtTm.Top -= delta;
                    chkFromDtTm.Top -= delta;
                    lblToDtTm.Top -= delta;
                    toDtTm.Top -= delta;
                    chkToDtTm.Top -= delta;
                }
                else
                {
                    lblDest.Top += delta;
                    txtBoxDesAddress.Top += delta;
                    btnDestGPS.Top += delta;
                    btnDestMap.Top += delta;
                    lblFromDtTm.Top += delta;
                    fromDtTm.Top += delta;
                    chkFromDtTm.Top += delta;
                    lblToDtTm.Top += delta;
                    toDtTm.Top += delta;
                    chkToDtTm.Top += delta;
                }
                // The group backgrounds painted by DecorateGroup depend on control positions, so
                // the form is invalidated and repainted at once.
                this.Invalidate();
                this.Update();
            }
        }

     


    }
}
