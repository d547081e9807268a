namespace TripLOAMobile
{
    partial class ShowFeedbacks
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.TabControl tabFeedback;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Label lblGeneralTitle;
        private System.Windows.Forms.TabPage tabDriver;
        private System.Windows.Forms.TabPage tabPassenger;
        private System.Windows.Forms.Label lblDriverTitle;
        private System.Windows.Forms.Label lblPassengerTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblCourtesyVote;
        private System.Windows.Forms.Label lblReliabilityVote;
        private System.Windows.Forms.Label lblPunctualityVote;
        private System.Windows.Forms.Label lblGeneralVote;
        private System.Windows.Forms.TextBox fldCourtesyVote;
        private System.Windows.Forms.TextBox fldReliabilityVote;
        private System.Windows.Forms.TextBox fldNickname;
        private System.Windows.Forms.TextBox fldPunctualityVote;
        private System.Windows.Forms.TextBox fldGeneralVote;
        private System.Windows.Forms.TextBox fldGeneral;
        private System.Windows.Forms.TextBox fldDriver;
        private System.Windows.Forms.TextBox fldPassenger;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;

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
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.tabFeedback = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.fldGeneral = new System.Windows.Forms.TextBox();
            this.fldCourtesyVote = new System.Windows.Forms.TextBox();
            this.fldReliabilityVote = new System.Windows.Forms.TextBox();
            this.fldNickname = new System.Windows.Forms.TextBox();
            this.fldPunctualityVote = new System.Windows.Forms.TextBox();
            this.fldGeneralVote = new System.Windows.Forms.TextBox();
            this.lblCourtesyVote = new System.Windows.Forms.Label();
            this.lblReliabilityVote = new System.Windows.Forms.Label();
            this.lblPunctualityVote = new System.Windows.Forms.Label();
            this.lblGeneralVote = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblGeneralTitle = new System.Windows.Forms.Label();
            this.tabDriver = new System.Windows.Forms.TabPage();
            this.fldDriver = new System.Windows.Forms.TextBox();
            this.lblDriverTitle = new System.Windows.Forms.Label();
            this.tabPassenger = new System.Windows.Forms.TabPage();
            this.fldPassenger = new System.Windows.Forms.TextBox();
            this.lblPassengerTitle = new System.Windows.Forms.Label();
            this.tabFeedback.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabDriver.SuspendLayout();
            this.tabPassenger.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuLeft);
            // 
            // menuLeft
            // 
            this.menuLeft.MenuItems.Add(this.menuItem1);
            this.menuLeft.MenuItems.Add(this.menuItem2);
            this.menuLeft.Text = "";
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Back";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Back to Home";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // tabFeedback
            // 
            this.tabFeedback.Controls.Add(this.tabGeneral);
            this.tabFeedback.Controls.Add(this.tabDriver);
            this.tabFeedback.Controls.Add(this.tabPassenger);
            this.tabFeedback.Location = new System.Drawing.Point(0, 0);
            this.tabFeedback.Name = "tabFeedback";
            this.tabFeedback.SelectedIndex = 0;
            this.tabFeedback.Size = new System.Drawing.Size(240, 268);
            this.tabFeedback.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.tabGeneral.Controls.Add(this.fldGeneral);
            this.tabGeneral.Controls.Add(this.fldCourtesyVote);
            this.tabGeneral.Controls.Add(this.fldReliabilityVote);
            this.tabGeneral.Controls.Add(this.fldNickname);
            this.tabGeneral.Controls.Add(this.fldPunctualityVote);
            this.tabGeneral.Controls.Add(this.fldGeneralVote);
            this.tabGeneral.Controls.Add(this.lblCourtesyVote);
            this.tabGeneral.Controls.Add(this.lblReliabilityVote);
            this.tabGeneral.Controls.Add(this.lblPunctualityVote);
            this.tabGeneral.Controls.Add(this.lblGeneralVote);
            this.tabGeneral.Controls.Add(this.pictureBox1);
            this.tabGeneral.Controls.Add(this.lblGeneralTitle);
            this.tabGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(240, 245);
            this.tabGeneral.Paint += new System.Windows.Forms.PaintEventHandler(this.tabGeneral_Paint);
            // 
            // fldGeneral
            // 
            this.fldGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldGeneral.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fldGeneral.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldGeneral.Location = new System.Drawing.Point(3, 172);
            this.fldGeneral.Multiline = true;
            this.fldGeneral.Name = "fldGeneral";
            this.fldGeneral.ReadOnly = true;
            this.fldGeneral.Size = new System.Drawing.Size(234, 73);
            this.fldGeneral.TabIndex = 83;
            // 
            // fldCourtesyVote
            // 
            this.fldCourtesyVote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldCourtesyVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldCourtesyVote.Location = new System.Drawing.Point(109, 151);
            this.fldCourtesyVote.Name = "fldCourtesyVote";
            this.fldCourtesyVote.ReadOnly = true;
            this.fldCourtesyVote.Size = new System.Drawing.Size(128, 21);
            this.fldCourtesyVote.TabIndex = 76;
            // 
            // fldReliabilityVote
            // 
            this.fldReliabilityVote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldReliabilityVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldReliabilityVote.Location = new System.Drawing.Point(109, 130);
            this.fldReliabilityVote.Name = "fldReliabilityVote";
            this.fldReliabilityVote.ReadOnly = true;
            this.fldReliabilityVote.Size = new System.Drawing.Size(128, 21);
            this.fldReliabilityVote.TabIndex = 75;
            // 
            // fldNickname
            // 
            this.fldNickname.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldNickname.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldNickname.Location = new System.Drawing.Point(45, 54);
            this.fldNickname.Name = "fldNickname";
            this.fldNickname.ReadOnly = true;
            this.fldNickname.Size = new System.Drawing.Size(192, 21);
            this.fldNickname.TabIndex = 74;
            // 
            // fldPunctualityVote
            // 
            this.fldPunctualityVote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldPunctualityVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldPunctualityVote.Location = new System.Drawing.Point(109, 109);
            this.fldPunctualityVote.Name = "fldPunctualityVote";
            this.fldPunctualityVote.ReadOnly = true;
            this.fldPunctualityVote.Size = new System.Drawing.Size(128, 21);
            this.fldPunctualityVote.TabIndex = 73;
            // 
            // fldGeneralVote
            // 
            this.fldGeneralVote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldGeneralVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldGeneralVote.Location = new System.Drawing.Point(109, 88);
            this.fldGeneralVote.Name = "fldGeneralVote";
            this.fldGeneralVote.ReadOnly = true;
            this.fldGeneralVote.Size = new System.Drawing.Size(128, 21);
            this.fldGeneralVote.TabIndex = 72;
            // 
            // lblCourtesyVote
            // 
            this.lblCourtesyVote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCourtesyVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblCourtesyVote.Location = new System.Drawing.Point(3, 151);
            this.lblCourtesyVote.Name = "lblCourtesyVote";
            this.lblCourtesyVote.Size = new System.Drawing.Size(100, 20);
            this.lblCourtesyVote.Text = "Courtesy";
            // 
            // lblReliabilityVote
            // 
            this.lblReliabilityVote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblReliabilityVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblReliabilityVote.Location = new System.Drawing.Point(3, 130);
            this.lblReliabilityVote.Name = "lblReliabilityVote";
            this.lblReliabilityVote.Size = new System.Drawing.Size(100, 20);
            this.lblReliabilityVote.Text = "Reliability";
            // 
            // lblPunctualityVote
            // 
            this.lblPunctualityVote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPunctualityVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblPunctualityVote.Location = new System.Drawing.Point(3, 109);
            this.lblPunctualityVote.Name = "lblPunctualityVote";
            this.lblPunctualityVote.Size = new System.Drawing.Size(100, 20);
            this.lblPunctualityVote.Text = "Punctuality";
            // 
            // lblGeneralVote
            // 
            this.lblGeneralVote.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGeneralVote.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblGeneralVote.Location = new System.Drawing.Point(3, 88);
            this.lblGeneralVote.Name = "lblGeneralVote";
            this.lblGeneralVote.Size = new System.Drawing.Size(100, 20);
            this.lblGeneralVote.Text = "General Vote";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblGeneralTitle
            // 
            this.lblGeneralTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGeneralTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblGeneralTitle.Location = new System.Drawing.Point(45, 4);
            this.lblGeneralTitle.Name = "lblGeneralTitle";
            this.lblGeneralTitle.Size = new System.Drawing.Size(150, 20);
            // 
            // tabDriver
            // 
            this.tabDriver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.tabDriver.Controls.Add(this.fldDriver);
            this.tabDriver.Controls.Add(this.lblDriverTitle);
            this.tabDriver.Location = new System.Drawing.Point(0, 0);
            this.tabDriver.Name = "tabDriver";
            this.tabDriver.Size = new System.Drawing.Size(232, 242);
            this.tabDriver.Paint += new System.Windows.Forms.PaintEventHandler(this.tabDriver_Paint);
            // 
            // fldDriver
            // 
            this.fldDriver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldDriver.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fldDriver.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldDriver.Location = new System.Drawing.Point(3, 45);
            this.fldDriver.Multiline = true;
            this.fldDriver.Name = "fldDriver";
            this.fldDriver.ReadOnly = true;
            this.fldDriver.Size = new System.Drawing.Size(234, 197);
            this.fldDriver.TabIndex = 84;
            // 
            // lblDriverTitle
            // 
            this.lblDriverTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDriverTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblDriverTitle.Location = new System.Drawing.Point(45, 4);
            this.lblDriverTitle.Name = "lblDriverTitle";
            this.lblDriverTitle.Size = new System.Drawing.Size(192, 20);
            // 
            // tabPassenger
            // 
            this.tabPassenger.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.tabPassenger.Controls.Add(this.fldPassenger);
            this.tabPassenger.Controls.Add(this.lblPassengerTitle);
            this.tabPassenger.Location = new System.Drawing.Point(0, 0);
            this.tabPassenger.Name = "tabPassenger";
            this.tabPassenger.Size = new System.Drawing.Size(232, 242);
            this.tabPassenger.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPassenger_Paint);
            // 
            // fldPassenger
            // 
            this.fldPassenger.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldPassenger.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fldPassenger.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldPassenger.Location = new System.Drawing.Point(3, 45);
            this.fldPassenger.Multiline = true;
            this.fldPassenger.Name = "fldPassenger";
            this.fldPassenger.ReadOnly = true;
            this.fldPassenger.Size = new System.Drawing.Size(234, 197);
            this.fldPassenger.TabIndex = 85;
            // 
            // lblPassengerTitle
            // 
            this.lblPassengerTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPassengerTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblPassengerTitle.Location = new System.Drawing.Point(45, 4);
            this.lblPassengerTitle.Name = "lblPassengerTitle";
            this.lblPassengerTitle.Size = new System.Drawing.Size(192, 20);
            // 
            // ShowFeedbacks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabFeedback);
            this.Menu = this.mainMenu1;
            this.Name = "ShowFeedbacks";
            this.Text = "TripLOA Mobile";
            this.tabFeedback.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabDriver.ResumeLayout(false);
            this.tabPassenger.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
