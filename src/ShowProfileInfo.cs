/*
 * A read-only profile screen. The three-argument constructor copies a WS_SoapLogin.ProfileInfo
 * into read-only text boxes, picks an avatar and grows the interests box to fit. Load then enables
 * or disables the navigation items according to how many forms Welcome.formBuffer holds. Painting
 * goes through an off-screen bitmap. Child forms for feedbacks and messages are added to
 * formBuffer, shown modally and disposed after they close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CompactFramework.Utilities.Localization;

namespace TripLOAMobile
{
    public class ShowProfileInfo : LocalizedForm
    {
        private IContainer components = null;
		private MainMenu mainMenu1;
        private Label lblGender;
        private Label lblSmoker;
        private Label lblAge;
        private Label lblBirthday;
        private Label lblAddress;
        private Label lblCity;
        private Label lblName;
        private Label lblSurname;
        private Label lblEmail;
        private Label lblPhoneNumber;
        private MenuItem menuLeft;
        private Label lblTitle;
        private PictureBox pictureBox1;
        private Label lblLicense;
        private Label lblInterests;
        private MenuItem menuRight;
        private TextBox fldNickname;
        private TextBox fldName;
        private TextBox fldSurname;
        private TextBox fldGender;
        private TextBox fldAge;
        private TextBox fldBirthday;
        private TextBox fldCity;
        private TextBox fldAddress;
        private TextBox fldEmail;
        private TextBox fldPhoneNumber;
        private TextBox fldSmoker;
        private TextBox fldLicense;
        private TextBox fldInterests;
        private LinkLabel fldFeedback;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private WS_SoapLogin.ProfileInfo profile;
        private Image avatar;
        /// <summary>
        /// Set only by the three-argument constructor. When true, the avatar comes from
        /// Welcome.rrp, the right menu opens the message box, and a different localization key is
        /// registered for it.
        /// </summary>
        private bool current;
        /// <summary>
        /// Off-screen paint surface created before InitializeComponent, so its size is the
        /// ClientSize at that moment, not the 240x268 set later in the designer code.
        /// </summary>
        private Bitmap m_DoubleBuffer;
        /// <summary>
        /// Form name taken from formNames[2] in Load when three or more forms are buffered. It
        /// stays null otherwise, and menuItem3 is then disabled.
        /// </summary>
        private string parent;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The buffer is disposed separately from components because it is created in each
            // constructor rather than by the designer code.
            if (disposing)
                m_DoubleBuffer.Dispose();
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
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
            this.lblGender = new System.Windows.Forms.Label();
            this.lblSmoker = new System.Windows.Forms.Label();
            this.lblAge = new System.Windows.Forms.Label();
            this.lblBirthday = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSurname = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblPhoneNumber = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblInterests = new System.Windows.Forms.Label();
            this.fldNickname = new System.Windows.Forms.TextBox();
            this.fldName = new System.Windows.Forms.TextBox();
            this.fldSurname = new System.Windows.Forms.TextBox();
            this.fldGender = new System.Windows.Forms.TextBox();
            this.fldAge = new System.Windows.Forms.TextBox();
            this.fldBirthday = new System.Windows.Forms.TextBox();
            this.fldCity = new System.Windows.Forms.TextBox();
            this.fldAddress = new System.Windows.Forms.TextBox();
            this.fldEmail = new System.Windows.Forms.TextBox();
            this.fldPhoneNumber = new System.Windows.Forms.TextBox();
            this.fldSmoker = new System.Windows.Forms.TextBox();
            this.fldLicense = new System.Windows.Forms.TextBox();
            this.fldInterests = new System.Windows.Forms.TextBox();
            this.fldFeedback = new System.Windows.Forms.LinkLabel();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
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
            // menuRight
            // 
            this.menuRight.Text = "Send Message";
            this.menuRight.Click += new System.EventHandler(this.menuRight_Click);
            // 
            // lblGender
            // 
            this.lblGender.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGender.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblGender.Location = new System.Drawing.Point(3, 129);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new System.Drawing.Size(100, 21);
            this.lblGender.Text = "Sesso";
            // 
            // lblSmoker
            // 
            this.lblSmoker.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSmoker.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblSmoker.Location = new System.Drawing.Point(3, 276);
            this.lblSmoker.Name = "lblSmoker";
            this.lblSmoker.Size = new System.Drawing.Size(100, 21);
            this.lblSmoker.Text = "Fumatore";
            // 
            // lblAge
            // 
            this.lblAge.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAge.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblAge.Location = new System.Drawing.Point(3, 150);
            this.lblAge.Name = "lblAge";
            this.lblAge.Size = new System.Drawing.Size(100, 21);
            this.lblAge.Text = "Età";
            // 
            // lblBirthday
            // 
            this.lblBirthday.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblBirthday.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblBirthday.Location = new System.Drawing.Point(3, 171);
            this.lblBirthday.Name = "lblBirthday";
            this.lblBirthday.Size = new System.Drawing.Size(100, 21);
            this.lblBirthday.Text = "Data di nascita";
            // 
            // lblAddress
            // 
            this.lblAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAddress.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblAddress.Location = new System.Drawing.Point(3, 213);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(100, 21);
            this.lblAddress.Text = "Indirizzo";
            // 
            // lblCity
            // 
            this.lblCity.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCity.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblCity.Location = new System.Drawing.Point(3, 192);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(100, 21);
            this.lblCity.Text = "Città";
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblName.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblName.Location = new System.Drawing.Point(3, 87);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(100, 21);
            this.lblName.Text = "Nome";
            // 
            // lblSurname
            // 
            this.lblSurname.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSurname.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblSurname.Location = new System.Drawing.Point(3, 108);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Size = new System.Drawing.Size(100, 21);
            this.lblSurname.Text = "Cognome";
            // 
            // lblEmail
            // 
            this.lblEmail.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblEmail.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblEmail.Location = new System.Drawing.Point(3, 234);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(100, 21);
            this.lblEmail.Text = "Email";
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPhoneNumber.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblPhoneNumber.Location = new System.Drawing.Point(3, 255);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(100, 21);
            this.lblPhoneNumber.Text = "Telefono";
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.Location = new System.Drawing.Point(45, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(150, 20);
            this.lblTitle.Text = "Titolo";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblLicense
            // 
            this.lblLicense.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblLicense.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblLicense.Location = new System.Drawing.Point(3, 297);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(100, 21);
            this.lblLicense.Text = "Patente";
            // 
            // lblInterests
            // 
            this.lblInterests.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblInterests.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblInterests.Location = new System.Drawing.Point(3, 318);
            this.lblInterests.Name = "lblInterests";
            this.lblInterests.Size = new System.Drawing.Size(100, 21);
            this.lblInterests.Text = "Interessi";
            // 
            // fldNickname
            // 
            this.fldNickname.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldNickname.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldNickname.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldNickname.Location = new System.Drawing.Point(48, 45);
            this.fldNickname.Name = "fldNickname";
            this.fldNickname.ReadOnly = true;
            this.fldNickname.Size = new System.Drawing.Size(175, 21);
            this.fldNickname.TabIndex = 70;
            this.fldNickname.TabStop = false;
            // 
            // fldName
            // 
            this.fldName.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldName.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldName.Location = new System.Drawing.Point(109, 87);
            this.fldName.Name = "fldName";
            this.fldName.ReadOnly = true;
            this.fldName.Size = new System.Drawing.Size(114, 21);
            this.fldName.TabIndex = 71;
            this.fldName.TabStop = false;
            // 
            // fldSurname
            // 
            this.fldSurname.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldSurname.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldSurname.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldSurname.Location = new System.Drawing.Point(109, 108);
            this.fldSurname.Name = "fldSurname";
            this.fldSurname.ReadOnly = true;
            this.fldSurname.Size = new System.Drawing.Size(114, 21);
            this.fldSurname.TabIndex = 72;
            this.fldSurname.TabStop = false;
            // 
            // fldGender
            // 
            this.fldGender.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldGender.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldGender.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldGender.Location = new System.Drawing.Point(109, 129);
            this.fldGender.Name = "fldGender";
            this.fldGender.ReadOnly = true;
            this.fldGender.Size = new System.Drawing.Size(114, 21);
            this.fldGender.TabIndex = 73;
            this.fldGender.TabStop = false;
            // 
            // fldAge
            // 
            this.fldAge.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldAge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldAge.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldAge.Location = new System.Drawing.Point(109, 150);
            this.fldAge.Name = "fldAge";
            this.fldAge.ReadOnly = true;
            this.fldAge.Size = new System.Drawing.Size(114, 21);
            this.fldAge.TabIndex = 74;
            this.fldAge.TabStop = false;
            // 
            // fldBirthday
            // 
            this.fldBirthday.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldBirthday.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldBirthday.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldBirthday.Location = new System.Drawing.Point(109, 171);
            this.fldBirthday.Name = "fldBirthday";
            this.fldBirthday.ReadOnly = true;
            this.fldBirthday.Size = new System.Drawing.Size(114, 21);
            this.fldBirthday.TabIndex = 75;
            this.fldBirthday.TabStop = false;
            // 
            // fldCity
            // 
            this.fldCity.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldCity.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldCity.Location = new System.Drawing.Point(109, 192);
            this.fldCity.Name = "fldCity";
            this.fldCity.ReadOnly = true;
            this.fldCity.Size = new System.Drawing.Size(114, 21);
            this.fldCity.TabIndex = 76;
            this.fldCity.TabStop = false;
            // 
            // fldAddress
            // 
            this.fldAddress.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldAddress.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldAddress.Location = new System.Drawing.Point(109, 213);
            this.fldAddress.Name = "fldAddress";
            this.fldAddress.ReadOnly = true;
            this.fldAddress.Size = new System.Drawing.Size(114, 21);
            this.fldAddress.TabIndex = 77;
            this.fldAddress.TabStop = false;
            // 
            // fldEmail
            // 
            this.fldEmail.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldEmail.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldEmail.Location = new System.Drawing.Point(109, 234);
            this.fldEmail.Name = "fldEmail";
            this.fldEmail.ReadOnly = true;
            this.fldEmail.Size = new System.Drawing.Size(114, 21);
            this.fldEmail.TabIndex = 78;
            this.fldEmail.TabStop = false;
            // 
            // fldPhoneNumber
            // 
            this.fldPhoneNumber.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldPhoneNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldPhoneNumber.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldPhoneNumber.Location = new System.Drawing.Point(109, 255);
            this.fldPhoneNumber.Name = "fldPhoneNumber";
            this.fldPhoneNumber.ReadOnly = true;
            this.fldPhoneNumber.Size = new System.Drawing.Size(114, 21);
            this.fldPhoneNumber.TabIndex = 79;
            this.fldPhoneNumber.TabStop = false;
            // 
            // fldSmoker
            // 
            this.fldSmoker.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldSmoker.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldSmoker.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldSmoker.Location = new System.Drawing.Point(109, 276);
            this.fldSmoker.Name = "fldSmoker";
            this.fldSmoker.ReadOnly = true;
            this.fldSmoker.Size = new System.Drawing.Size(114, 21);
            this.fldSmoker.TabIndex = 80;
            this.fldSmoker.TabStop = false;
            // 
            // fldLicense
            // 
            this.fldLicense.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldLicense.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldLicense.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldLicense.Location = new System.Drawing.Point(109, 297);
            this.fldLicense.Name = "fldLicense";
            this.fldLicense.ReadOnly = true;
            this.fldLicense.Size = new System.Drawing.Size(114, 21);
            this.fldLicense.TabIndex = 81;
            this.fldLicense.TabStop = false;
            // 
            // fldInterests
            // 
            this.fldInterests.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.fldInterests.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fldInterests.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.fldInterests.Location = new System.Drawing.Point(109, 318);
            this.fldInterests.Multiline = true;
            this.fldInterests.Name = "fldInterests";
            this.fldInterests.ReadOnly = true;
            this.fldInterests.Size = new System.Drawing.Size(114, 21);
            this.fldInterests.TabIndex = 83;
            this.fldInterests.TabStop = false;
            // 
            // fldFeedback
            // 
            this.fldFeedback.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldFeedback.Location = new System.Drawing.Point(48, 66);
            this.fldFeedback.Name = "fldFeedback";
            this.fldFeedback.Size = new System.Drawing.Size(175, 21);
            this.fldFeedback.TabIndex = 115;
            this.fldFeedback.TabStop = false;
            this.fldFeedback.Click += new System.EventHandler(this.fldFeedback_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Back to ...";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // ShowProfileInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.fldFeedback);
            this.Controls.Add(this.fldInterests);
            this.Controls.Add(this.fldLicense);
            this.Controls.Add(this.fldSmoker);
            this.Controls.Add(this.fldPhoneNumber);
            this.Controls.Add(this.fldEmail);
            this.Controls.Add(this.fldAddress);
            this.Controls.Add(this.fldCity);
            this.Controls.Add(this.fldBirthday);
            this.Controls.Add(this.fldAge);
            this.Controls.Add(this.fldGender);
            this.Controls.Add(this.fldSurname);
            this.Controls.Add(this.fldName);
            this.Controls.Add(this.fldNickname);
            this.Controls.Add(this.lblInterests);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblPhoneNumber);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblSurname);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblBirthday);
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.lblSmoker);
            this.Controls.Add(this.lblGender);
            this.Menu = this.mainMenu1;
            this.Name = "ShowProfileInfo";
            this.Text = "TripLOA Mobile";
            this.Load += new System.EventHandler(this.ShowProfileInfo_Load);
            this.ResumeLayout(false);

        }

        #endregion
        
        /// <summary>
        /// Leaves profile null and current false, so every field stays empty and the right menu
        /// uses the send key.
        /// </summary>
        public ShowProfileInfo()
        {
            Size size = ClientSize;
            m_DoubleBuffer = new Bitmap(size.Width, size.Height);

            InitializeComponent();
            AddMenusToDictionary();
            UpdateResources();
        }

        /// <summary>
        /// feedback is shown as a formatted number, and isCurrent decides the avatar source and the
        /// right-menu behaviour.
        /// </summary>
        public ShowProfileInfo(WS_SoapLogin.ProfileInfo up, decimal feedback, bool isCurrent)
        {
            Size size = ClientSize;
            m_DoubleBuffer = new Bitmap(size.Width, size.Height);
            InitializeComponent();
            current = isCurrent;

            profile = up;
            if (profile != null)
            {
                // Kept in a field so fldFeedback_Click can pass the same image to the feedback
                // form.
                avatar = isCurrent ? Welcome.rrp.GetCurrentAvatar() : Properties.Resources.unknownUser;
                pictureBox1.Image = avatar;
                fldNickname.Text = profile.Username;
                // F uses the culture's default decimal count, so with two decimals 4.5 becomes
                // "Feedback: ( 4.50 )".
                fldFeedback.Text = "Feedback: " + String.Format("( {0:F} )", feedback);
                fldName.Text = profile.Name;
                fldSurname.Text = profile.Surname;
                fldAddress.Text = profile.Address;
                // A negative age shows as an empty field.
                fldAge.Text = (profile.Age < 0) ? "" : profile.Age.ToString();
                // A null birthday shows as empty; otherwise the date is formatted with the current
                // culture's short pattern.
                fldBirthday.Text = (profile.Birthday == null) ? "" : profile.Birthday.Value.ToShortDateString();
                fldCity.Text = profile.City;
                fldEmail.Text = profile.Email;
                // The enum value named Unknown is hidden; any other value shows its unlocalized
                // enum name.
                fldGender.Text = (profile.Gender.ToString() == "Unknown") ? "" : profile.Gender.ToString();
                // A null licence flag shows the localized "no", the same as false.
                fldLicense.Text = (profile.DrivingLicense == null) ? ResourceManager.Instance.GetString("no") : (bool)profile.DrivingLicense ? ResourceManager.Instance.GetString("yes") : ResourceManager.Instance.GetString("no");
                fldPhoneNumber.Text = profile.PhoneNumber;
                // Only two Smoker values are handled; any other value leaves fldSmoker empty.
                switch (profile.Smoker)
                {
                    case WS_SoapLogin.Smoker.NotSmoker:
                        fldSmoker.Text = ResourceManager.Instance.GetString("no");
                        break;
                    case WS_SoapLogin.Smoker.Smoker:
                        fldSmoker.Text = ResourceManager.Instance.GetString("yes");
                        break;
                }
                
                // One interest per line in the multiline box.
                fldInterests.Text = String.Join("\r\n", profile.Interests);

                if (profile.Interests.Length > 0)
                {
                    // Grows 16 px for each interest beyond the first; for example, three interests
                    // give 21 + 32 = 53 px, and an empty array keeps 21.
                    fldInterests.Height += 16 * (profile.Interests.Length - 1);
                }
            }

            if (Welcome.formBuffer.GetFormNames().Length == 0)
            {
                menuItem2.Enabled = false;
            }

            // Must run after current is assigned, because the key chosen for menuRight depends on
            // it.
            AddMenusToDictionary();
            UpdateResources();
        }
        
        protected override void AddMenusToDictionary()
        {
            // Registers each menu item with its resource key so that UpdateResources can set its
            // localized text.
            base.AddMenuToDictionary(menuLeft, "menuLeft");
            if (current)
                base.AddMenuToDictionary(menuRight, "menuRightInbox");
            else
                base.AddMenuToDictionary(menuRight, "menuRightSend");
            base.AddMenuToDictionary(menuItem1, "menuBack");
            base.AddMenuToDictionary(menuItem2, "menuHome");
            base.AddMenuToDictionary(menuItem3, "menuBackTo");
        }

        #region Drawing Background

        /// <summary>
        /// Left empty because OnPaint clears the buffer with BackColor, so no separate background
        /// erase is needed.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        { }

        protected override void OnPaint(PaintEventArgs e)
        {
            WinAPI.ShowDoneButton(this.Handle, false);
            base.OnPaint(e);

            // Everything is drawn into the buffer first and then copied in one DrawImage call.
            using (Graphics bufferGraphics = Graphics.FromImage(m_DoubleBuffer))
            {
                bufferGraphics.Clear(BackColor);
                using (Bitmap circles = Properties.Resources.circles)
                    bufferGraphics.DrawImage(circles, 3, AutoScrollPosition.Y + 3);
                
                // First band: rows 25 to 30, running from x 40 to 195 along the top edge and to
                // 190 along the bottom edge.
                Point[] firstPolygon = new Point[]{new Point(40, AutoScrollPosition.Y + 25),
                                          new Point(195, AutoScrollPosition.Y + 25),
                                          new Point(190, AutoScrollPosition.Y + 30),
                                          new Point(40, AutoScrollPosition.Y + 30)};
                using (SolidBrush brush = new SolidBrush(Color.Green))
                    bufferGraphics.FillPolygon(brush, firstPolygon);

                // Reuses the array for a second band at rows 30 to 35, with the right edge moved
                // 10 px left, giving 185 at the top and 180 at the bottom.
                firstPolygon[0].Y = firstPolygon[1].Y = AutoScrollPosition.Y + 30;
                firstPolygon[2].Y = firstPolygon[3].Y = AutoScrollPosition.Y + 35;
                firstPolygon[1].X -= 10;
                firstPolygon[2].X -= 10;

                using (SolidBrush brush = new SolidBrush(Color.GreenYellow))
                    bufferGraphics.FillPolygon(brush, firstPolygon);
            }

            e.Graphics.DrawImage(m_DoubleBuffer, 0, 0);
        }

        #endregion      
        
        /// <summary>
        /// Opens the feedback list with this profile's feedbacks, avatar and username.
        /// </summary>
        private void fldFeedback_Click(object sender, EventArgs e)
        {
            ShowFeedbacks feedbacks = new ShowFeedbacks(profile.Feedbacks, avatar, profile.Username);
            Welcome.formBuffer.Add(feedbacks, ResourceManager.Instance.GetString("ShowFeedbacks"));
            feedbacks.ShowDialog();
            feedbacks.Dispose();
        }

        /// <summary>
        /// When current is set, opens the message box; otherwise it opens a send form addressed to
        /// profile.Username. It does nothing when current is false and profile is null.
        /// </summary>
        private void menuRight_Click(object sender, EventArgs e)
        {
            if (current)
            {
                ShowMessageBox smb = new ShowMessageBox();
                Welcome.formBuffer.Add(smb, ResourceManager.Instance.GetString("ShowMessageBox"));
                smb.ShowDialog();
                smb.Dispose();
            }
            else if (profile != null)
            {
                ShowSendMessage ssm = new ShowSendMessage(profile.Username);
                Welcome.formBuffer.Add(ssm, ResourceManager.Instance.GetString("ShowSendMessage"));
                ssm.ShowDialog();
                ssm.Dispose();
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Back delegates to formBuffer.Close.
            Welcome.formBuffer.Close();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            // Back to home delegates to formBuffer.Clear.
            Welcome.formBuffer.Clear();
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            // Uses the name stored by Load; this item is enabled only when that name was set.
            Welcome.formBuffer.GoTo(parent);
        }

        private void ShowProfileInfo_Load(object sender, EventArgs e)
        {
            UpdateResources();
            string[] formNames = Welcome.formBuffer.GetFormNames();
            // A single buffered form disables both Back to home and Back to ...; this overrides
            // the constructor check, which only covered an empty buffer.
            switch (formNames.Length)
            {
                case 1:
                    menuItem2.Enabled = menuItem3.Enabled = false;
                    break;
                // With two, the form beneath is reached by Back alone.
                case 2:
                    menuItem3.Enabled = false;
                    break;
                // With three or more buffered forms, the one at index 2 becomes the target of
                // "Back to ..." and its localized name is appended to the item.
                default:
                    menuItem3.Text += ResourceManager.Instance.GetString(formNames[2]);
                    parent = formNames[2];
                    break;
            }
        }
    }
}
