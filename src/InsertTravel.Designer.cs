namespace TripLOAMobile
{
    partial class InsertTravel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;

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
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
            this.draftMenuItem = new System.Windows.Forms.MenuItem();
            this.publishMenuItem = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabTravel = new System.Windows.Forms.TabPage();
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
            this.comboVehicle = new System.Windows.Forms.ComboBox();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.lblSeats = new System.Windows.Forms.Label();
            this.numSeats = new System.Windows.Forms.NumericUpDown();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnDestMap = new System.Windows.Forms.Button();
            this.btnDestGPS = new System.Windows.Forms.Button();
            this.depDateTime = new System.Windows.Forms.DateTimePicker();
            this.txtBoxDesAddress = new System.Windows.Forms.TextBox();
            this.lblDepDateTime = new System.Windows.Forms.Label();
            this.lblDest = new System.Windows.Forms.Label();
            this.btnDepMap = new System.Windows.Forms.Button();
            this.btnDepGPS = new System.Windows.Forms.Button();
            this.lblDpt = new System.Windows.Forms.Label();
            this.txtBoxDepAddress = new System.Windows.Forms.TextBox();
            this.tabOptional = new System.Windows.Forms.TabPage();
            this.destEstimatedTime = new System.Windows.Forms.DateTimePicker();
            this.lblOptionalTitle = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtBoxNote = new System.Windows.Forms.TextBox();
            this.chkBoxLicensed = new System.Windows.Forms.CheckBox();
            this.lblEstimatedBudget = new System.Windows.Forms.Label();
            this.txtBoxEstimatedBudget = new System.Windows.Forms.TextBox();
            this.txtBoxDeviation = new System.Windows.Forms.TextBox();
            this.lblDeviation = new System.Windows.Forms.Label();
            this.lblEstimatedTime = new System.Windows.Forms.Label();
            this.chkBoxSmoker = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.sip = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.tabControl1.SuspendLayout();
            this.tabTravel.SuspendLayout();
            this.insertAddress.SuspendLayout();
            this.tabOptional.SuspendLayout();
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
            this.menuLeft.Click += new System.EventHandler(this.menuBack_Click);
            // 
            // menuRight
            // 
            this.menuRight.MenuItems.Add(this.draftMenuItem);
            this.menuRight.MenuItems.Add(this.publishMenuItem);
            this.menuRight.Text = "";
            // 
            // draftMenuItem
            // 
            this.draftMenuItem.Text = "";
            this.draftMenuItem.Click += new System.EventHandler(this.draftMenuItem_Click);
            // 
            // publishMenuItem
            // 
            this.publishMenuItem.Text = "";
            this.publishMenuItem.Click += new System.EventHandler(this.publishMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTravel);
            this.tabControl1.Controls.Add(this.tabOptional);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // tabTravel
            // 
            this.tabTravel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.tabTravel.Controls.Add(this.insertAddress);
            this.tabTravel.Controls.Add(this.comboVehicle);
            this.tabTravel.Controls.Add(this.lblVehicle);
            this.tabTravel.Controls.Add(this.lblSeats);
            this.tabTravel.Controls.Add(this.numSeats);
            this.tabTravel.Controls.Add(this.lblTitle);
            this.tabTravel.Controls.Add(this.btnDestMap);
            this.tabTravel.Controls.Add(this.btnDestGPS);
            this.tabTravel.Controls.Add(this.depDateTime);
            this.tabTravel.Controls.Add(this.txtBoxDesAddress);
            this.tabTravel.Controls.Add(this.lblDepDateTime);
            this.tabTravel.Controls.Add(this.lblDest);
            this.tabTravel.Controls.Add(this.btnDepMap);
            this.tabTravel.Controls.Add(this.btnDepGPS);
            this.tabTravel.Controls.Add(this.lblDpt);
            this.tabTravel.Controls.Add(this.txtBoxDepAddress);
            this.tabTravel.Location = new System.Drawing.Point(0, 0);
            this.tabTravel.Name = "tabTravel";
            this.tabTravel.Size = new System.Drawing.Size(240, 245);
            this.tabTravel.Paint += new System.Windows.Forms.PaintEventHandler(this.tabTravel_Paint);
            this.tabTravel.Click += new System.EventHandler(this.tabTravel_Click);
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
            this.insertAddress.Location = new System.Drawing.Point(1, 19);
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
            this.zipcode.TabIndex = 3;
            this.zipcode.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.zipcode.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // lblZip
            // 
            this.lblZip.ForeColor = System.Drawing.Color.White;
            this.lblZip.Location = new System.Drawing.Point(15, 97);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(53, 20);
            // 
            // circles
            // 
            this.circles.Image = TripLOAMobile.Properties.Resources.circles;
            this.circles.Location = new System.Drawing.Point(203, 178);
            this.circles.Name = "circles";
            this.circles.Size = new System.Drawing.Size(31, 36);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(30, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 20);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(134, 154);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 20);
            this.btnOk.TabIndex = 5;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // nation
            // 
            this.nation.Location = new System.Drawing.Point(75, 124);
            this.nation.Name = "nation";
            this.nation.Size = new System.Drawing.Size(148, 21);
            this.nation.TabIndex = 4;
            this.nation.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.nation.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // city
            // 
            this.city.Location = new System.Drawing.Point(75, 72);
            this.city.Name = "city";
            this.city.Size = new System.Drawing.Size(148, 21);
            this.city.TabIndex = 2;
            this.city.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.city.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // province
            // 
            this.province.Location = new System.Drawing.Point(75, 47);
            this.province.Name = "province";
            this.province.Size = new System.Drawing.Size(148, 21);
            this.province.TabIndex = 1;
            this.province.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.province.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // street
            // 
            this.street.Location = new System.Drawing.Point(75, 22);
            this.street.Name = "street";
            this.street.Size = new System.Drawing.Size(148, 21);
            this.street.TabIndex = 0;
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
            // comboVehicle
            // 
            this.comboVehicle.Location = new System.Drawing.Point(81, 212);
            this.comboVehicle.Name = "comboVehicle";
            this.comboVehicle.Size = new System.Drawing.Size(151, 22);
            this.comboVehicle.TabIndex = 9;
            // 
            // lblVehicle
            // 
            this.lblVehicle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblVehicle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblVehicle.Location = new System.Drawing.Point(8, 215);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(70, 14);
            // 
            // lblSeats
            // 
            this.lblSeats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblSeats.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSeats.Location = new System.Drawing.Point(171, 166);
            this.lblSeats.Name = "lblSeats";
            this.lblSeats.Size = new System.Drawing.Size(52, 14);
            // 
            // numSeats
            // 
            this.numSeats.Location = new System.Drawing.Point(180, 183);
            this.numSeats.Name = "numSeats";
            this.numSeats.Size = new System.Drawing.Size(52, 22);
            this.numSeats.TabIndex = 8;
            this.numSeats.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.numSeats.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.Location = new System.Drawing.Point(40, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(197, 20);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnDestMap
            // 
            this.btnDestMap.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDestMap.Location = new System.Drawing.Point(200, 128);
            this.btnDestMap.Name = "btnDestMap";
            this.btnDestMap.Size = new System.Drawing.Size(32, 20);
            this.btnDestMap.TabIndex = 5;
            this.btnDestMap.Text = "Map";
            this.btnDestMap.Click += new System.EventHandler(this.btnDestMap_Click);
            // 
            // btnDestGPS
            // 
            this.btnDestGPS.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDestGPS.Location = new System.Drawing.Point(200, 106);
            this.btnDestGPS.Name = "btnDestGPS";
            this.btnDestGPS.Size = new System.Drawing.Size(32, 20);
            this.btnDestGPS.TabIndex = 4;
            this.btnDestGPS.Text = "GPS";
            this.btnDestGPS.Click += new System.EventHandler(this.btnDestGPS_Click);
            // 
            // depDateTime
            // 
            this.depDateTime.CustomFormat = "dd/MM/yyyy - HH:mm";
            this.depDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.depDateTime.Location = new System.Drawing.Point(11, 183);
            this.depDateTime.Name = "depDateTime";
            this.depDateTime.Size = new System.Drawing.Size(132, 22);
            this.depDateTime.TabIndex = 7;
            this.depDateTime.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.depDateTime.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // txtBoxDesAddress
            // 
            this.txtBoxDesAddress.Location = new System.Drawing.Point(11, 119);
            this.txtBoxDesAddress.Name = "txtBoxDesAddress";
            this.txtBoxDesAddress.Size = new System.Drawing.Size(183, 21);
            this.txtBoxDesAddress.TabIndex = 6;
            this.txtBoxDesAddress.GotFocus += new System.EventHandler(this.txtBoxDesAddress_GotFocus);
            // 
            // lblDepDateTime
            // 
            this.lblDepDateTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblDepDateTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDepDateTime.Location = new System.Drawing.Point(8, 166);
            this.lblDepDateTime.Name = "lblDepDateTime";
            this.lblDepDateTime.Size = new System.Drawing.Size(80, 14);
            // 
            // lblDest
            // 
            this.lblDest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblDest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDest.Location = new System.Drawing.Point(8, 102);
            this.lblDest.Name = "lblDest";
            this.lblDest.Size = new System.Drawing.Size(80, 14);
            // 
            // btnDepMap
            // 
            this.btnDepMap.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDepMap.Location = new System.Drawing.Point(200, 77);
            this.btnDepMap.Name = "btnDepMap";
            this.btnDepMap.Size = new System.Drawing.Size(32, 20);
            this.btnDepMap.TabIndex = 2;
            this.btnDepMap.Text = "Map";
            this.btnDepMap.Click += new System.EventHandler(this.btnDepMap_Click);
            // 
            // btnDepGPS
            // 
            this.btnDepGPS.BackColor = System.Drawing.Color.GreenYellow;
            this.btnDepGPS.Location = new System.Drawing.Point(200, 55);
            this.btnDepGPS.Name = "btnDepGPS";
            this.btnDepGPS.Size = new System.Drawing.Size(32, 20);
            this.btnDepGPS.TabIndex = 1;
            this.btnDepGPS.Text = "GPS";
            this.btnDepGPS.Click += new System.EventHandler(this.btnDepGPS_Click);
            // 
            // lblDpt
            // 
            this.lblDpt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblDpt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDpt.Location = new System.Drawing.Point(8, 51);
            this.lblDpt.Name = "lblDpt";
            this.lblDpt.Size = new System.Drawing.Size(71, 14);
            // 
            // txtBoxDepAddress
            // 
            this.txtBoxDepAddress.Location = new System.Drawing.Point(11, 68);
            this.txtBoxDepAddress.Name = "txtBoxDepAddress";
            this.txtBoxDepAddress.Size = new System.Drawing.Size(183, 21);
            this.txtBoxDepAddress.TabIndex = 3;
            this.txtBoxDepAddress.GotFocus += new System.EventHandler(this.txtBoxDepAddress_GotFocus);
            // 
            // tabOptional
            // 
            this.tabOptional.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.tabOptional.Controls.Add(this.destEstimatedTime);
            this.tabOptional.Controls.Add(this.lblOptionalTitle);
            this.tabOptional.Controls.Add(this.lblNote);
            this.tabOptional.Controls.Add(this.txtBoxNote);
            this.tabOptional.Controls.Add(this.chkBoxLicensed);
            this.tabOptional.Controls.Add(this.lblEstimatedBudget);
            this.tabOptional.Controls.Add(this.txtBoxEstimatedBudget);
            this.tabOptional.Controls.Add(this.txtBoxDeviation);
            this.tabOptional.Controls.Add(this.lblDeviation);
            this.tabOptional.Controls.Add(this.lblEstimatedTime);
            this.tabOptional.Controls.Add(this.chkBoxSmoker);
            this.tabOptional.Location = new System.Drawing.Point(0, 0);
            this.tabOptional.Name = "tabOptional";
            this.tabOptional.Size = new System.Drawing.Size(232, 242);
            this.tabOptional.Paint += new System.Windows.Forms.PaintEventHandler(this.tabOptional_Paint);
            // 
            // destEstimatedTime
            // 
            this.destEstimatedTime.CustomFormat = "HH:mm";
            this.destEstimatedTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.destEstimatedTime.Location = new System.Drawing.Point(167, 50);
            this.destEstimatedTime.Name = "destEstimatedTime";
            this.destEstimatedTime.ShowUpDown = true;
            this.destEstimatedTime.Size = new System.Drawing.Size(64, 22);
            this.destEstimatedTime.TabIndex = 67;
            this.destEstimatedTime.Value = new System.DateTime(2008, 5, 9, 0, 0, 0, 0);
            this.destEstimatedTime.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.destEstimatedTime.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // lblOptionalTitle
            // 
            this.lblOptionalTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblOptionalTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblOptionalTitle.Location = new System.Drawing.Point(40, 4);
            this.lblOptionalTitle.Name = "lblOptionalTitle";
            this.lblOptionalTitle.Size = new System.Drawing.Size(197, 20);
            this.lblOptionalTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblNote
            // 
            this.lblNote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblNote.Location = new System.Drawing.Point(8, 132);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(63, 14);
            // 
            // txtBoxNote
            // 
            this.txtBoxNote.AcceptsReturn = true;
            this.txtBoxNote.Location = new System.Drawing.Point(81, 132);
            this.txtBoxNote.Multiline = true;
            this.txtBoxNote.Name = "txtBoxNote";
            this.txtBoxNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxNote.Size = new System.Drawing.Size(151, 75);
            this.txtBoxNote.TabIndex = 62;
            this.txtBoxNote.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.txtBoxNote.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // chkBoxLicensed
            // 
            this.chkBoxLicensed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.chkBoxLicensed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkBoxLicensed.Location = new System.Drawing.Point(99, 213);
            this.chkBoxLicensed.Name = "chkBoxLicensed";
            this.chkBoxLicensed.Size = new System.Drawing.Size(133, 20);
            this.chkBoxLicensed.TabIndex = 61;
            // 
            // lblEstimatedBudget
            // 
            this.lblEstimatedBudget.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblEstimatedBudget.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblEstimatedBudget.Location = new System.Drawing.Point(8, 105);
            this.lblEstimatedBudget.Name = "lblEstimatedBudget";
            this.lblEstimatedBudget.Size = new System.Drawing.Size(143, 14);
            // 
            // txtBoxEstimatedBudget
            // 
            this.txtBoxEstimatedBudget.Location = new System.Drawing.Point(167, 105);
            this.txtBoxEstimatedBudget.Name = "txtBoxEstimatedBudget";
            this.txtBoxEstimatedBudget.Size = new System.Drawing.Size(64, 21);
            this.txtBoxEstimatedBudget.TabIndex = 57;
            this.txtBoxEstimatedBudget.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.txtBoxEstimatedBudget.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // txtBoxDeviation
            // 
            this.txtBoxDeviation.Location = new System.Drawing.Point(167, 78);
            this.txtBoxDeviation.Name = "txtBoxDeviation";
            this.txtBoxDeviation.Size = new System.Drawing.Size(64, 21);
            this.txtBoxDeviation.TabIndex = 35;
            this.txtBoxDeviation.GotFocus += new System.EventHandler(this.editableControl_GotFocus);
            this.txtBoxDeviation.LostFocus += new System.EventHandler(this.editableControl_LostFocus);
            // 
            // lblDeviation
            // 
            this.lblDeviation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblDeviation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDeviation.Location = new System.Drawing.Point(8, 78);
            this.lblDeviation.Name = "lblDeviation";
            this.lblDeviation.Size = new System.Drawing.Size(143, 14);
            // 
            // lblEstimatedTime
            // 
            this.lblEstimatedTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.lblEstimatedTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblEstimatedTime.Location = new System.Drawing.Point(8, 50);
            this.lblEstimatedTime.Name = "lblEstimatedTime";
            this.lblEstimatedTime.Size = new System.Drawing.Size(143, 14);
            // 
            // chkBoxSmoker
            // 
            this.chkBoxSmoker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(243)))), ((int)(((byte)(123)))));
            this.chkBoxSmoker.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkBoxSmoker.Location = new System.Drawing.Point(8, 213);
            this.chkBoxSmoker.Name = "chkBoxSmoker";
            this.chkBoxSmoker.Size = new System.Drawing.Size(85, 20);
            this.chkBoxSmoker.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 20);
            this.label1.Text = "Address:";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(57, 113);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(161, 22);
            this.dateTimePicker1.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 20);
            this.label2.Text = "Date:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(198, 82);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(20, 20);
            this.button1.TabIndex = 2;
            this.button1.Text = "...";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(57, 81);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(133, 21);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = "Map Position";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(22, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 20);
            this.label3.Text = "Map:";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(198, 50);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(20, 20);
            this.button2.TabIndex = 4;
            this.button2.Text = "...";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(57, 50);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(133, 21);
            this.textBox2.TabIndex = 3;
            this.textBox2.Text = "GPS Position";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(23, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 20);
            this.label4.Text = "GPS:";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(57, 19);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(161, 21);
            this.textBox3.TabIndex = 1;
            this.textBox3.Text = "Address";
            // 
            // sip
            // 
            this.sip.EnabledChanged += new System.EventHandler(this.sip_EnabledChanged);
            // 
            // InsertTravel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "InsertTravel";
            this.Text = "TripLOA Mobile";
            this.Closed += new System.EventHandler(this._Closed);
            this.tabControl1.ResumeLayout(false);
            this.tabTravel.ResumeLayout(false);
            this.insertAddress.ResumeLayout(false);
            this.tabOptional.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabTravel;
        private System.Windows.Forms.Label lblDpt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.MenuItem menuRight;
        private System.Windows.Forms.Label lblDest;
        private System.Windows.Forms.Button btnDestMap;
        private System.Windows.Forms.Button btnDestGPS;
        private System.Windows.Forms.TextBox txtBoxDesAddress;
        private System.Windows.Forms.DateTimePicker depDateTime;
        private System.Windows.Forms.Label lblDepDateTime;
        private System.Windows.Forms.Button btnDepMap;
        private System.Windows.Forms.Button btnDepGPS;
        private System.Windows.Forms.TextBox txtBoxDepAddress;
        private System.Windows.Forms.TabPage tabOptional;
        private System.Windows.Forms.CheckBox chkBoxSmoker;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblEstimatedTime;
        private System.Windows.Forms.TextBox txtBoxDeviation;
        private System.Windows.Forms.Label lblDeviation;
        private System.Windows.Forms.Label lblSeats;
        private System.Windows.Forms.NumericUpDown numSeats;
        private System.Windows.Forms.Label lblEstimatedBudget;
        private System.Windows.Forms.TextBox txtBoxEstimatedBudget;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox txtBoxNote;
        private System.Windows.Forms.CheckBox chkBoxLicensed;
        private System.Windows.Forms.Label lblOptionalTitle;
        private System.Windows.Forms.DateTimePicker destEstimatedTime;
        private System.Windows.Forms.MenuItem draftMenuItem;
        private System.Windows.Forms.MenuItem publishMenuItem;
        private System.Windows.Forms.ComboBox comboVehicle;
        private System.Windows.Forms.Label lblVehicle;
        private System.Windows.Forms.Panel insertAddress;
        private System.Windows.Forms.TextBox zipcode;
        private System.Windows.Forms.Label lblZip;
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
        private Microsoft.WindowsCE.Forms.InputPanel sip;
    }
}
