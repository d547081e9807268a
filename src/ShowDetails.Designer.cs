namespace TripLOAMobile
{
    partial class ShowDetails
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
            this.favOp = new System.Windows.Forms.MenuItem();
            this.bookOp = new System.Windows.Forms.MenuItem();
            this.lblDeparture = new System.Windows.Forms.Label();
            this.lblArrival = new System.Windows.Forms.Label();
            this.lblExtimatedCost = new System.Windows.Forms.Label();
            this.lblSmokers = new System.Windows.Forms.Label();
            this.fldDeparture = new System.Windows.Forms.LinkLabel();
            this.fldArrival = new System.Windows.Forms.LinkLabel();
            this.fldExtimatedCost = new System.Windows.Forms.Label();
            this.fldDepDt = new System.Windows.Forms.Label();
            this.lblDepartureDate = new System.Windows.Forms.Label();
            this.lblOwner = new System.Windows.Forms.Label();
            this.lblLicensed = new System.Windows.Forms.Label();
            this.lblExpires = new System.Windows.Forms.Label();
            this.fldAuthor = new System.Windows.Forms.LinkLabel();
            this.fldSmokers = new System.Windows.Forms.CheckBox();
            this.fldLicensed = new System.Windows.Forms.CheckBox();
            this.fldExpires = new System.Windows.Forms.Label();
            this.lblStages = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.fldNote = new System.Windows.Forms.TextBox();
            this.lblTravellers = new System.Windows.Forms.Label();
            this.listTravellers = new System.Windows.Forms.ListBox();
            this.listStages = new System.Windows.Forms.ListBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelNumberSeats = new System.Windows.Forms.NumericUpDown();
            this.panelTolerance = new System.Windows.Forms.NumericUpDown();
            this.labelNSeats = new System.Windows.Forms.Label();
            this.labelTolerance = new System.Windows.Forms.Label();
            this.labelNotes = new System.Windows.Forms.Label();
            this.panelNotes = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.panelBooking = new System.Windows.Forms.Panel();
            this.desAddressShower = new TripLOAMobile.AddressShower();
            this.depAddressShower = new TripLOAMobile.AddressShower();
            this.panelBooking.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuLeft);
            this.mainMenu1.MenuItems.Add(this.menuRight);
            // 
            // menuLeft
            // 
            this.menuLeft.MenuItems.Add(this.menuItem1);
            this.menuLeft.MenuItems.Add(this.menuItem2);
            this.menuLeft.MenuItems.Add(this.menuItem3);
            this.menuLeft.Text = "Back";
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Back";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Back to home";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = false;
            this.menuItem3.Text = "Back to search";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuRight
            // 
            this.menuRight.MenuItems.Add(this.favOp);
            this.menuRight.MenuItems.Add(this.bookOp);
            this.menuRight.Text = "add to favorites";
            // 
            // favOp
            // 
            this.favOp.Text = "Fav";
            // 
            // bookOp
            // 
            this.bookOp.Text = "Book";
            // 
            // lblDeparture
            // 
            this.lblDeparture.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDeparture.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblDeparture.Location = new System.Drawing.Point(3, 66);
            this.lblDeparture.Name = "lblDeparture";
            this.lblDeparture.Size = new System.Drawing.Size(100, 20);
            this.lblDeparture.Text = "Departure";
            // 
            // lblArrival
            // 
            this.lblArrival.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblArrival.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblArrival.Location = new System.Drawing.Point(3, 86);
            this.lblArrival.Name = "lblArrival";
            this.lblArrival.Size = new System.Drawing.Size(100, 20);
            this.lblArrival.Text = "Arrival";
            // 
            // lblExtimatedCost
            // 
            this.lblExtimatedCost.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblExtimatedCost.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblExtimatedCost.Location = new System.Drawing.Point(3, 146);
            this.lblExtimatedCost.Name = "lblExtimatedCost";
            this.lblExtimatedCost.Size = new System.Drawing.Size(100, 20);
            this.lblExtimatedCost.Text = "Extimated Cost";
            // 
            // lblSmokers
            // 
            this.lblSmokers.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSmokers.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblSmokers.Location = new System.Drawing.Point(3, 166);
            this.lblSmokers.Name = "lblSmokers";
            this.lblSmokers.Size = new System.Drawing.Size(149, 22);
            this.lblSmokers.Text = "Smokers";
            // 
            // fldDeparture
            // 
            this.fldDeparture.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldDeparture.Location = new System.Drawing.Point(110, 66);
            this.fldDeparture.Name = "fldDeparture";
            this.fldDeparture.Size = new System.Drawing.Size(115, 20);
            this.fldDeparture.TabIndex = 102;
            this.fldDeparture.TabStop = false;
            this.fldDeparture.Click += new System.EventHandler(this.fldDeparture_Click);
            // 
            // fldArrival
            // 
            this.fldArrival.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldArrival.Location = new System.Drawing.Point(110, 86);
            this.fldArrival.Name = "fldArrival";
            this.fldArrival.Size = new System.Drawing.Size(115, 20);
            this.fldArrival.TabIndex = 101;
            this.fldArrival.TabStop = false;
            this.fldArrival.Click += new System.EventHandler(this.fldArrival_Click);
            // 
            // fldExtimatedCost
            // 
            this.fldExtimatedCost.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldExtimatedCost.Location = new System.Drawing.Point(110, 146);
            this.fldExtimatedCost.Name = "fldExtimatedCost";
            this.fldExtimatedCost.Size = new System.Drawing.Size(115, 20);
            // 
            // fldDepDt
            // 
            this.fldDepDt.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldDepDt.Location = new System.Drawing.Point(110, 106);
            this.fldDepDt.Name = "fldDepDt";
            this.fldDepDt.Size = new System.Drawing.Size(115, 20);
            // 
            // lblDepartureDate
            // 
            this.lblDepartureDate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDepartureDate.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblDepartureDate.Location = new System.Drawing.Point(3, 106);
            this.lblDepartureDate.Name = "lblDepartureDate";
            this.lblDepartureDate.Size = new System.Drawing.Size(100, 20);
            this.lblDepartureDate.Text = "Departure date";
            // 
            // lblOwner
            // 
            this.lblOwner.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblOwner.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblOwner.Location = new System.Drawing.Point(3, 46);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(100, 20);
            this.lblOwner.Text = "Owner";
            // 
            // lblLicensed
            // 
            this.lblLicensed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblLicensed.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblLicensed.Location = new System.Drawing.Point(3, 186);
            this.lblLicensed.Name = "lblLicensed";
            this.lblLicensed.Size = new System.Drawing.Size(149, 22);
            this.lblLicensed.Text = "License Required";
            // 
            // lblExpires
            // 
            this.lblExpires.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblExpires.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblExpires.Location = new System.Drawing.Point(3, 126);
            this.lblExpires.Name = "lblExpires";
            this.lblExpires.Size = new System.Drawing.Size(100, 20);
            this.lblExpires.Text = "Bookable until";
            // 
            // fldAuthor
            // 
            this.fldAuthor.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldAuthor.Location = new System.Drawing.Point(110, 46);
            this.fldAuthor.Name = "fldAuthor";
            this.fldAuthor.Size = new System.Drawing.Size(115, 20);
            this.fldAuthor.TabIndex = 0;
            this.fldAuthor.TabStop = false;
            this.fldAuthor.Click += new System.EventHandler(this.fldAuth_Click);
            // 
            // fldSmokers
            // 
            this.fldSmokers.Enabled = false;
            this.fldSmokers.Location = new System.Drawing.Point(158, 166);
            this.fldSmokers.Name = "fldSmokers";
            this.fldSmokers.Size = new System.Drawing.Size(24, 20);
            this.fldSmokers.TabIndex = 29;
            // 
            // fldLicensed
            // 
            this.fldLicensed.Enabled = false;
            this.fldLicensed.Location = new System.Drawing.Point(158, 186);
            this.fldLicensed.Name = "fldLicensed";
            this.fldLicensed.Size = new System.Drawing.Size(24, 20);
            this.fldLicensed.TabIndex = 30;
            // 
            // fldExpires
            // 
            this.fldExpires.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldExpires.Location = new System.Drawing.Point(110, 126);
            this.fldExpires.Name = "fldExpires";
            this.fldExpires.Size = new System.Drawing.Size(115, 20);
            // 
            // lblStages
            // 
            this.lblStages.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblStages.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblStages.Location = new System.Drawing.Point(3, 293);
            this.lblStages.Name = "lblStages";
            this.lblStages.Size = new System.Drawing.Size(149, 20);
            this.lblStages.Text = "Stages";
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblNote.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblNote.Location = new System.Drawing.Point(3, 205);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(149, 20);
            this.lblNote.Text = "Note";
            // 
            // fldNote
            // 
            this.fldNote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldNote.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldNote.Location = new System.Drawing.Point(16, 225);
            this.fldNote.Multiline = true;
            this.fldNote.Name = "fldNote";
            this.fldNote.ReadOnly = true;
            this.fldNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fldNote.Size = new System.Drawing.Size(208, 65);
            this.fldNote.TabIndex = 48;
            // 
            // lblTravellers
            // 
            this.lblTravellers.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTravellers.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblTravellers.Location = new System.Drawing.Point(3, 377);
            this.lblTravellers.Name = "lblTravellers";
            this.lblTravellers.Size = new System.Drawing.Size(149, 20);
            this.lblTravellers.Text = "Travellers";
            // 
            // listTravellers
            // 
            this.listTravellers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.listTravellers.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.listTravellers.ForeColor = System.Drawing.Color.GreenYellow;
            this.listTravellers.Location = new System.Drawing.Point(16, 400);
            this.listTravellers.Name = "listTravellers";
            this.listTravellers.Size = new System.Drawing.Size(208, 72);
            this.listTravellers.TabIndex = 68;
            // 
            // listStages
            // 
            this.listStages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.listStages.ForeColor = System.Drawing.Color.GreenYellow;
            this.listStages.Location = new System.Drawing.Point(16, 316);
            this.listStages.Name = "listStages";
            this.listStages.Size = new System.Drawing.Size(208, 58);
            this.listStages.TabIndex = 90;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.Location = new System.Drawing.Point(40, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(160, 20);
            this.lblTitle.Text = "Travel Details";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelNumberSeats
            // 
            this.panelNumberSeats.Location = new System.Drawing.Point(135, 10);
            this.panelNumberSeats.Name = "panelNumberSeats";
            this.panelNumberSeats.Size = new System.Drawing.Size(45, 22);
            this.panelNumberSeats.TabIndex = 0;
            // 
            // panelTolerance
            // 
            this.panelTolerance.Location = new System.Drawing.Point(135, 35);
            this.panelTolerance.Name = "panelTolerance";
            this.panelTolerance.Size = new System.Drawing.Size(45, 22);
            this.panelTolerance.TabIndex = 1;
            // 
            // labelNSeats
            // 
            this.labelNSeats.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNSeats.ForeColor = System.Drawing.Color.Green;
            this.labelNSeats.Location = new System.Drawing.Point(9, 9);
            this.labelNSeats.Name = "labelNSeats";
            this.labelNSeats.Size = new System.Drawing.Size(120, 23);
            this.labelNSeats.Tag = "";
            this.labelNSeats.Text = "Number of seats";
            // 
            // labelTolerance
            // 
            this.labelTolerance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTolerance.ForeColor = System.Drawing.Color.Green;
            this.labelTolerance.Location = new System.Drawing.Point(9, 35);
            this.labelTolerance.Name = "labelTolerance";
            this.labelTolerance.Size = new System.Drawing.Size(120, 22);
            this.labelTolerance.Text = "Tolerance";
            // 
            // labelNotes
            // 
            this.labelNotes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelNotes.ForeColor = System.Drawing.Color.Green;
            this.labelNotes.Location = new System.Drawing.Point(9, 64);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(99, 20);
            this.labelNotes.Text = "Notes";
            // 
            // panelNotes
            // 
            this.panelNotes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelNotes.Location = new System.Drawing.Point(11, 87);
            this.panelNotes.Multiline = true;
            this.panelNotes.Name = "panelNotes";
            this.panelNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.panelNotes.Size = new System.Drawing.Size(160, 54);
            this.panelNotes.TabIndex = 7;
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.Green;
            this.buttonOk.ForeColor = System.Drawing.Color.GreenYellow;
            this.buttonOk.Location = new System.Drawing.Point(100, 150);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(48, 20);
            this.buttonOk.TabIndex = 11;
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.BackColor = System.Drawing.Color.Green;
            this.buttonBack.ForeColor = System.Drawing.Color.GreenYellow;
            this.buttonBack.Location = new System.Drawing.Point(37, 150);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(50, 20);
            this.buttonBack.TabIndex = 15;
            this.buttonBack.Text = " Cancel";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // panelBooking
            // 
            this.panelBooking.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.panelBooking.Controls.Add(this.buttonBack);
            this.panelBooking.Controls.Add(this.buttonOk);
            this.panelBooking.Controls.Add(this.panelNotes);
            this.panelBooking.Controls.Add(this.labelNotes);
            this.panelBooking.Controls.Add(this.labelTolerance);
            this.panelBooking.Controls.Add(this.labelNSeats);
            this.panelBooking.Controls.Add(this.panelTolerance);
            this.panelBooking.Controls.Add(this.panelNumberSeats);
            this.panelBooking.Location = new System.Drawing.Point(20, 200);
            this.panelBooking.Name = "panelBooking";
            this.panelBooking.Size = new System.Drawing.Size(186, 182);
            this.panelBooking.Visible = false;
            this.panelBooking.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBooking_Paint);
            // 
            // desAddressShower
            // 
            this.desAddressShower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.desAddressShower.Location = new System.Drawing.Point(45, 86);
            this.desAddressShower.Name = "desAddressShower";
            this.desAddressShower.Size = new System.Drawing.Size(178, 214);
            this.desAddressShower.TabIndex = 108;
            this.desAddressShower.Visible = false;
            // 
            // depAddressShower
            // 
            this.depAddressShower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.depAddressShower.Location = new System.Drawing.Point(45, 66);
            this.depAddressShower.Name = "depAddressShower";
            this.depAddressShower.Size = new System.Drawing.Size(178, 214);
            this.depAddressShower.TabIndex = 107;
            this.depAddressShower.Visible = false;
            // 
            // ShowDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.desAddressShower);
            this.Controls.Add(this.depAddressShower);
            this.Controls.Add(this.panelBooking);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.listStages);
            this.Controls.Add(this.listTravellers);
            this.Controls.Add(this.lblTravellers);
            this.Controls.Add(this.fldNote);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblStages);
            this.Controls.Add(this.fldLicensed);
            this.Controls.Add(this.fldSmokers);
            this.Controls.Add(this.fldAuthor);
            this.Controls.Add(this.fldExpires);
            this.Controls.Add(this.lblExpires);
            this.Controls.Add(this.lblLicensed);
            this.Controls.Add(this.lblOwner);
            this.Controls.Add(this.fldDepDt);
            this.Controls.Add(this.lblDepartureDate);
            this.Controls.Add(this.fldExtimatedCost);
            this.Controls.Add(this.fldArrival);
            this.Controls.Add(this.fldDeparture);
            this.Controls.Add(this.lblSmokers);
            this.Controls.Add(this.lblExtimatedCost);
            this.Controls.Add(this.lblArrival);
            this.Controls.Add(this.lblDeparture);
            this.ForeColor = System.Drawing.Color.GreenYellow;
            this.Menu = this.mainMenu1;
            this.Name = "ShowDetails";
            this.Text = "TripLOA Mobile";
            this.panelBooking.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDeparture;
        private System.Windows.Forms.Label lblArrival;
        private System.Windows.Forms.Label lblExtimatedCost;
        private System.Windows.Forms.Label lblSmokers;
        private System.Windows.Forms.LinkLabel fldDeparture;
        private System.Windows.Forms.LinkLabel fldArrival;
        private System.Windows.Forms.Label fldExtimatedCost;
        private System.Windows.Forms.Label fldDepDt;
        private System.Windows.Forms.Label lblDepartureDate;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.MenuItem menuRight;
        private System.Windows.Forms.Label lblOwner;
        private System.Windows.Forms.Label lblLicensed;
        private System.Windows.Forms.Label lblExpires;
        private System.Windows.Forms.LinkLabel fldAuthor;
        private System.Windows.Forms.CheckBox fldSmokers;
        private System.Windows.Forms.CheckBox fldLicensed;
        private System.Windows.Forms.Label fldExpires;
        private System.Windows.Forms.Label lblStages;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox fldNote;
        private System.Windows.Forms.Label lblTravellers;
        private System.Windows.Forms.ListBox listTravellers;
        private System.Windows.Forms.ListBox listStages;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.MenuItem favOp;
        private System.Windows.Forms.MenuItem bookOp;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.NumericUpDown panelNumberSeats;
        private System.Windows.Forms.NumericUpDown panelTolerance;
        private System.Windows.Forms.Label labelNSeats;
        private System.Windows.Forms.Label labelTolerance;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.TextBox panelNotes;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Panel panelBooking;
        private System.Windows.Forms.MenuItem menuItem3;
        private AddressShower depAddressShower;
        private AddressShower desAddressShower;
    }
}
