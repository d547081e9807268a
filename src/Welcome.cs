/*
 * Implements the application's main menu form: a grid of six picture-box buttons, each opening its
 * own modal dialog, plus an avatar, a greeting link and message and bell icons in the header. A
 * static constructor creates one Gps and one RemoteResourceProvider, shared through internal
 * static fields, and the provider's login state decides what every paint does. While no one is
 * logged in, painting opens the login dialog; once someone is, painting only copies a background
 * bitmap that was drawn once in the constructor. Each dialog is registered in the shared
 * FormBuffer under its name, shown modally and disposed when it returns.
 */
#region References

using System;
using System.Windows.Forms;
using CompactFramework.Utilities.Localization;
using System.Globalization;
using System.Drawing;
using TripLOAMobile;
using TripLOAMobile.GPS;

#endregion

namespace TripLOAMobile
{
    /// <summary>
    /// Main menu form; its look depends on RemoteResourceProvider.IsLogged, which is checked on
    /// every paint, focus and activation.
    /// </summary>
    public class Welcome : LocalizedForm
    {
        #region Designer

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox btn_search;
        private System.Windows.Forms.PictureBox btn_insert;
        private System.Windows.Forms.PictureBox btn_favs;
        private System.Windows.Forms.PictureBox btn_offered;
        private System.Windows.Forms.PictureBox btn_booked;
        private System.Windows.Forms.PictureBox btn_config;
        private System.Windows.Forms.Label lbl_search;
        private System.Windows.Forms.Label lbl_insert;
        private System.Windows.Forms.Label lbl_config;
        private System.Windows.Forms.Label lbl_offered;
        private System.Windows.Forms.Label lbl_booked;
        private System.Windows.Forms.Label lbl_favs;
        private System.Windows.Forms.PictureBox btn_avatar;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.LinkLabel lbl_welcome;
        private System.Windows.Forms.PictureBox pictureMessage;
        private System.Windows.Forms.PictureBox pictureBell;

        /// <summary>
        /// Lays the six menu buttons out as two rows of three 50x50 images at y=78 and y=152, with
        /// their captions 50 pixels lower at y=128 and y=202. FillDoubleBuffer later reads these
        /// positions to size its frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lbl_search = new System.Windows.Forms.Label();
            this.lbl_insert = new System.Windows.Forms.Label();
            this.lbl_config = new System.Windows.Forms.Label();
            this.lbl_offered = new System.Windows.Forms.Label();
            this.lbl_booked = new System.Windows.Forms.Label();
            this.lbl_favs = new System.Windows.Forms.Label();
            this.btn_avatar = new System.Windows.Forms.PictureBox();
            this.btn_config = new System.Windows.Forms.PictureBox();
            this.btn_booked = new System.Windows.Forms.PictureBox();
            this.btn_offered = new System.Windows.Forms.PictureBox();
            this.btn_favs = new System.Windows.Forms.PictureBox();
            this.btn_insert = new System.Windows.Forms.PictureBox();
            this.btn_search = new System.Windows.Forms.PictureBox();
            this.lbl_welcome = new System.Windows.Forms.LinkLabel();
            this.pictureMessage = new System.Windows.Forms.PictureBox();
            this.pictureBell = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItem2);
            this.mainMenu.MenuItems.Add(this.menuItem1);
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = false;
            this.menuItem2.Text = "";
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Logout";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Location = new System.Drawing.Point(18, 57);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0, 0);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(36, 45);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            // 
            // lbl_search
            // 
            this.lbl_search.BackColor = System.Drawing.Color.FromArgb(222, 243, 123);
            this.lbl_search.ForeColor = System.Drawing.Color.Black;
            this.lbl_search.Location = new System.Drawing.Point(12, 128);
            this.lbl_search.Name = "lbl_search";
            this.lbl_search.Size = new System.Drawing.Size(59, 20);
            this.lbl_search.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_insert
            // 
            this.lbl_insert.BackColor = System.Drawing.Color.FromArgb(222, 243, 123);
            this.lbl_insert.ForeColor = System.Drawing.Color.Black;
            this.lbl_insert.Location = new System.Drawing.Point(77, 128);
            this.lbl_insert.Name = "lbl_insert";
            this.lbl_insert.Size = new System.Drawing.Size(65, 20);
            this.lbl_insert.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_config
            // 
            this.lbl_config.BackColor = System.Drawing.Color.FromArgb(222, 243, 123);
            this.lbl_config.ForeColor = System.Drawing.Color.Black;
            this.lbl_config.Location = new System.Drawing.Point(142, 128);
            this.lbl_config.Name = "lbl_config";
            this.lbl_config.Size = new System.Drawing.Size(74, 20);
            this.lbl_config.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_offered
            // 
            this.lbl_offered.BackColor = System.Drawing.Color.FromArgb(222, 243, 123);
            this.lbl_offered.ForeColor = System.Drawing.Color.Black;
            this.lbl_offered.Location = new System.Drawing.Point(10, 202);
            this.lbl_offered.Name = "lbl_offered";
            this.lbl_offered.Size = new System.Drawing.Size(64, 30);
            this.lbl_offered.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_booked
            // 
            this.lbl_booked.BackColor = System.Drawing.Color.FromArgb(222, 243, 123);
            this.lbl_booked.ForeColor = System.Drawing.Color.Black;
            this.lbl_booked.Location = new System.Drawing.Point(77, 202);
            this.lbl_booked.Name = "lbl_booked";
            this.lbl_booked.Size = new System.Drawing.Size(66, 30);
            this.lbl_booked.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_favs
            // 
            this.lbl_favs.BackColor = System.Drawing.Color.FromArgb(222, 243, 123);
            this.lbl_favs.ForeColor = System.Drawing.Color.Black;
            this.lbl_favs.Location = new System.Drawing.Point(150, 202);
            this.lbl_favs.Name = "lbl_favs";
            this.lbl_favs.Size = new System.Drawing.Size(59, 20);
            this.lbl_favs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btn_avatar
            // 
            this.btn_avatar.Image = Properties.Resources.unknownUser;
            this.btn_avatar.Location = new System.Drawing.Point(3, 3);
            this.btn_avatar.Name = "btn_avatar";
            this.btn_avatar.Size = new System.Drawing.Size(40, 40);
            this.btn_avatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_avatar.Click += new System.EventHandler(this.btn_avatar_Click);
            // 
            // btn_config
            // 
            this.btn_config.Image = Properties.Resources.configup;
            this.btn_config.Location = new System.Drawing.Point(154, 78);
            this.btn_config.Name = "btn_config";
            this.btn_config.Size = new System.Drawing.Size(50, 50);
            this.btn_config.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_config.Click += new System.EventHandler(this.btn_config_Click);
            // 
            // btn_booked
            // 
            this.btn_booked.Image = Properties.Resources.bookedup;
            this.btn_booked.Location = new System.Drawing.Point(84, 152);
            this.btn_booked.Name = "btn_booked";
            this.btn_booked.Size = new System.Drawing.Size(50, 50);
            this.btn_booked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_booked.Click += new System.EventHandler(this.btn_booked_Click);
            // 
            // btn_offered
            // 
            this.btn_offered.Image = Properties.Resources.offeredup;
            this.btn_offered.Location = new System.Drawing.Point(16, 152);
            this.btn_offered.Name = "btn_offered";
            this.btn_offered.Size = new System.Drawing.Size(50, 50);
            this.btn_offered.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_offered.Click += new System.EventHandler(this.btn_offered_Click);
            // 
            // btn_favs
            // 
            this.btn_favs.Image = Properties.Resources.favsup;
            this.btn_favs.Location = new System.Drawing.Point(154, 152);
            this.btn_favs.Name = "btn_favs";
            this.btn_favs.Size = new System.Drawing.Size(50, 50);
            this.btn_favs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_favs.Click += new System.EventHandler(this.btn_favs_Click);
            // 
            // btn_insert
            // 
            this.btn_insert.Image = Properties.Resources.insertup;
            this.btn_insert.Location = new System.Drawing.Point(84, 78);
            this.btn_insert.Name = "btn_insert";
            this.btn_insert.Size = new System.Drawing.Size(50, 50);
            this.btn_insert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_insert.Click += new System.EventHandler(this.btn_insert_Click);
            // 
            // btn_search
            // 
            this.btn_search.Image = Properties.Resources.searchup;
            this.btn_search.Location = new System.Drawing.Point(16, 78);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(50, 50);
            this.btn_search.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // lbl_welcome
            // 
            this.lbl_welcome.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.lbl_welcome.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lbl_welcome.ForeColor = System.Drawing.Color.White;
            this.lbl_welcome.Location = new System.Drawing.Point(49, 3);
            this.lbl_welcome.Name = "lbl_welcome";
            this.lbl_welcome.Size = new System.Drawing.Size(188, 20);
            this.lbl_welcome.TabIndex = 0;
            this.lbl_welcome.TabStop = false;
            this.lbl_welcome.Click += new System.EventHandler(this.lbl_welcome_Click);
            // 
            // pictureMessage
            // 
            this.pictureMessage.Image = Properties.Resources.mail;
            this.pictureMessage.Location = new System.Drawing.Point(58, 23);
            this.pictureMessage.Name = "pictureMessage";
            this.pictureMessage.Size = new System.Drawing.Size(20, 20);
            this.pictureMessage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureMessage.Click += new System.EventHandler(this.pictureMessage_Click);
            // 
            // pictureBell
            // 
            this.pictureBell.Image = Properties.Resources.bell;
            this.pictureBell.Location = new System.Drawing.Point(84, 23);
            this.pictureBell.Name = "pictureBell";
            this.pictureBell.Size = new System.Drawing.Size(20, 20);
            this.pictureBell.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBell.Click += new System.EventHandler(this.pictureBell_Click);
            // 
            // Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pictureBell);
            this.Controls.Add(this.pictureMessage);
            this.Controls.Add(this.lbl_welcome);
            this.Controls.Add(this.btn_avatar);
            this.Controls.Add(this.lbl_favs);
            this.Controls.Add(this.lbl_booked);
            this.Controls.Add(this.lbl_offered);
            this.Controls.Add(this.lbl_config);
            this.Controls.Add(this.lbl_insert);
            this.Controls.Add(this.lbl_search);
            this.Controls.Add(this.btn_config);
            this.Controls.Add(this.btn_booked);
            this.Controls.Add(this.btn_offered);
            this.Controls.Add(this.btn_favs);
            this.Controls.Add(this.btn_insert);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "Welcome";
            this.Text = "TripLOA Mobile";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region my-code
        /// <summary>
        /// Passed to SearchTravel's constructor as its result count, 5.
        /// </summary>
        internal const int MaxnumberOfResult = 5;
        private delegate void animationDel();
        /// <summary>
        /// Shared provider for login, user name, avatar, profile and logout calls; the static
        /// constructor creates it before any Welcome instance exists.
        /// </summary>
        internal static RemoteResourceProvider rrp;        
        /// <summary>
        /// Created once by the static constructor and shared through the class.
        /// </summary>
        internal static Gps gps;
        /// <summary>
        /// Set in the constructor to wrap this form's own Activate method.
        /// </summary>
        public Activate DelegateActivate;
        /// <summary>
        /// Overlay shown centred over the form while a profile request is pending; startAnimation
        /// and stopAnimation control it.
        /// </summary>
        private AnimationControl animation;
        /// <summary>
        /// Image the designer put on btn_avatar, captured before any login so logout can put it
        /// back.
        /// </summary>
        private Image standardAvatar;
        /// <summary>
        /// Static and replaced by each new Welcome; every dialog opened here is added to it under
        /// its class name before it is shown.
        /// </summary>
        internal static FormBuffer formBuffer;
        /// <summary>
        /// One Login instance, reused by every ShowDialog call in OnPaint.
        /// </summary>
        private Login m_LoginForm;
        /// <summary>
        /// True only while the login dialog is open, so repaints during that time do not open a
        /// second one.
        /// </summary>
        private bool loginShown;
        #region Buffer Grafico
        /// <summary>
        /// Off-screen copy of the form's background, the same size as the client area; it is filled
        /// once and copied in OnPaint.
        /// </summary>
        System.Drawing.Bitmap m_DoubleBuffer; // buffer grafico
        #endregion
      
        #endregion

        /// <summary>
        /// The background bitmap is disposed whether or not disposing is true, before the designer
        /// components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_DoubleBuffer.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs before the first Welcome is built, so rrp and gps already exist when the instance
        /// constructor and OnPaint use them.
        /// </summary>
        static Welcome()
        {
            gps = new Gps();
            rrp = new RemoteResourceProvider();
        }

        /// <summary>
        /// Order matters: the culture is set before the controls are built and the resources are
        /// applied, and the controls must exist before handlers are wired and the buffer reads
        /// their positions.
        /// </summary>
        public Welcome()
        {
            //Inizialization
            ResourceManager.Instance.Culture = new CultureInfo("en-US");
            // Must come first: InternalEventManaging, FillDoubleBuffer and the avatar capture
            // below all read the designer's controls.
            InitializeComponent();
            //Internal event-user event Managing
            InternalEventManaging();
            // Created after InitializeComponent, so it refers to the fully built form.
            DelegateActivate = new Activate(this.Activate);

            // Inizializziamo il buffer grafico  
            Size dimensione = this.ClientSize;
            // Sized from ClientSize (240x268 in the designer), so drawing it at 0,0 covers the
            // whole client area.
            m_DoubleBuffer = new Bitmap(dimensione.Width, dimensione.Height);

            // The background is drawn only here; later paints copy the finished bitmap and do not
            // redraw the shapes.
            FillDoubleBuffer();
          
           
            animation = new AnimationControl();
            // Centring uses the whole form size, not ClientSize: for example, a 240-wide form and
            // a 40-wide control give startX = 120 - 20 = 100.
            int startX = (this.Width / 2) - (animation.Width / 2);
            int startY = (this.Height / 2) - (animation.Height / 2);
            animation.Location = new Point(startX, startY);
            // Added after the designer controls, and BringToFront keeps it drawn above the buttons
            // it covers.
            this.Controls.Add(animation);
            animation.BringToFront();

            formBuffer = new FormBuffer(this);
            m_LoginForm = new Login();
            // Read before any login can replace btn_avatar's image in OnPaint.
            standardAvatar = btn_avatar.Image;
            menuItem2.Enabled = false;
            this.UpdateResources();
           
        }
        /// <summary>
        /// Enables every direct child control, whatever its state was before startAnimation, so a
        /// control that was disabled on purpose comes back enabled. Menu items are not in Controls
        /// and are not affected.
        /// </summary>
        private void stopAnimation()
        {
            animation.StopAnimation();
            foreach (Control control in Controls)
                control.Enabled = true;
        }

        /// <summary>
        /// Disables every direct child control, including the animation itself, so no button can
        /// open a dialog while a profile request is pending.
        /// </summary>
        private void startAnimation()
        {
            foreach (Control control in Controls)
                control.Enabled = false;
            animation.StartAnimation();
        }
        /// <summary>
        /// Wires the pressed-look behaviour for all six menu buttons. MouseDown swaps in the "down"
        /// image, and MouseMove restores the "up" image once the pointer leaves the button. The
        /// Click handlers also restore it.
        /// </summary>
        private void InternalEventManaging()
        {
            btn_search.MouseMove += new MouseEventHandler(btn_search_MouseMove);
            btn_search.MouseDown += new MouseEventHandler(btn_search_MouseDown);
            btn_insert.MouseMove += new MouseEventHandler(btn_insert_MouseMove);
            btn_insert.MouseDown += new MouseEventHandler(btn_insert_MouseDown);
            btn_favs.MouseMove += new MouseEventHandler(btn_favs_MouseMove);
            btn_favs.MouseDown += new MouseEventHandler(btn_favs_MouseDown);
            btn_offered.MouseMove += new MouseEventHandler(btn_offered_MouseMove);
            btn_offered.MouseDown += new MouseEventHandler(btn_offered_MouseDown);
            btn_booked.MouseMove += new MouseEventHandler(btn_booked_MouseMove);
            btn_booked.MouseDown += new MouseEventHandler(btn_booked_MouseDown);
            btn_config.MouseMove += new MouseEventHandler(btn_config_MouseMove);
            btn_config.MouseDown += new MouseEventHandler(btn_config_MouseDown);

        }
        //user events managing
        #region buttons
        private void btn_search_MouseDown(object sender, EventArgs e)
        {

            // Invalidate followed by Update forces the form to repaint now, through OnPaint,
            // instead of waiting for the message queue.
            btn_search.Image = Properties.Resources.searchdown;
            Invalidate();
            Update();
        }
        private void btn_insert_MouseDown(object sender, EventArgs e)
        {
            btn_insert.Image = Properties.Resources.insertdown;
            Invalidate();
            Update();
        }
        private void btn_booked_MouseDown(object sender, EventArgs e)
        {
            btn_booked.Image = Properties.Resources.bookeddown;
            Invalidate();
            Update();
        }

        private void btn_offered_MouseDown(object sender, EventArgs e)
        {
            btn_offered.Image = Properties.Resources.offereddown;
            Invalidate();
            Update();
        }

        private void btn_config_MouseDown(object sender, EventArgs e)
        {
            btn_config.Image = Properties.Resources.configdown;
            Invalidate();
            Update();
        }

        private void btn_favs_MouseDown(object sender, EventArgs e)
        {
            btn_favs.Image = Properties.Resources.favsdown;
            Invalidate();
            Update();
        }

        /// <summary>
        /// MouseMove coordinates are relative to the picture box, so the test is against 0..50 on
        /// each axis. For example, e.X = 60 falls outside and restores the up image, and moving
        /// back inside does not press it again.
        /// </summary>
        private void btn_search_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(btn_search.ClientRectangle.Contains(e.X, e.Y)))
                btn_search.Image = Properties.Resources.searchup;
        }

        private void btn_booked_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(btn_booked.ClientRectangle.Contains(e.X, e.Y)))
                btn_booked.Image = Properties.Resources.bookedup;
        }

        private void btn_insert_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(btn_insert.ClientRectangle.Contains(e.X, e.Y)))
                btn_insert.Image = Properties.Resources.insertup;
        }
        private void btn_offered_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(btn_offered.ClientRectangle.Contains(e.X, e.Y)))
                btn_offered.Image = Properties.Resources.offeredup;
        }
        private void btn_config_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(btn_config.ClientRectangle.Contains(e.X, e.Y)))
                btn_config.Image = Properties.Resources.configup;
        }
        private void btn_favs_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(btn_favs.ClientRectangle.Contains(e.X, e.Y)))
                btn_favs.Image = Properties.Resources.favsup;
        }

        #endregion
        #region Form
        /// <summary>
        /// base.OnActivated is called only while someone is logged in, so Activated subscribers are
        /// not raised before login.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if (rrp.IsLogged())
            base.OnActivated(e);
        }

        /// <summary>
        /// Appends the current user's name and "!" to the greeting, for example text T becomes T +
        /// name + "!". The Contains check keeps later focus events from appending it again, but it
        /// only looks for the current name as a substring.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
           
            if (rrp.IsLogged())
            {
                if(!this.lbl_welcome.Text.Contains(rrp.GetCurrentUserName()))
                    lbl_welcome.Text += rrp.GetCurrentUserName() + "!";
                base.OnGotFocus(e);
            }
           
        }
  

        /// <summary>
        /// overridable per la ridisegnatura dello sfondo
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // non faccio nulla
        }
        /// <summary>
        /// overridable per la gestione del paint del controllo
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is what triggers login. While nobody is logged in, the buffer is not drawn;
            // the login dialog opens modally instead, once: the repaints that come while it opens
            // do not open it again. After it closes, the avatar is replaced only if a login
            // happened and the provider returned an avatar, so the default image stays otherwise.
            if (rrp.IsLogged())
            {
                Graphics g = e.Graphics;
                {
                    // Since OnPaintBackground erases nothing, this copy of the full-size bitmap is
                    // the only thing that fills the form's background.
                    g.DrawImage(m_DoubleBuffer, 0, 0);
                }
                base.OnPaint(e);
            }
            else if (!loginShown)
            {
                loginShown = true;
                // Blocks until the login dialog closes; loginShown stays true for the whole time,
                // and any paint that arrives meanwhile falls through both branches.
                m_LoginForm.ShowDialog();
                loginShown = false;
                // The greeting gets the user's name here too: neither focus nor activation
                // reaches this form when the login dialog closes.
                OnGotFocus(e);
                // Checked again after the dialog closes, because the user may have cancelled; if
                // no avatar comes back, the current image stays.
                if (rrp.IsLogged() && rrp.GetCurrentAvatar() != null)
                    btn_avatar.Image = rrp.GetCurrentAvatar();
            }    
        }

        /// <summary>
        /// metodo per riempire il nostro buffer
        /// </summary>
        private void FillDoubleBuffer()
        {
            // Pen width for the frame and circles, also used to push the frame outward from the
            // buttons.
            int thickness = 4;
            int offsetTopSearch = 5;
            int offsetLeftSearch = 3;
            int offsetRightConfig = 9;
            int offsetBottomElements = 5;
            // coordinate per delimitare il nostro rettangolo
            int rectangleTop = btn_search.Top - thickness - offsetTopSearch;
            // With the designer layout: top = 78-4-5 = 69, left = 16-4-3 = 9, right = (154+50)+4+9
            // = 217, bottom = (202+30)+4+5 = 241, so the frame spans 208x172 around both button
            // rows.
            int rectangleLeft = btn_search.Left - thickness - offsetLeftSearch;
            int rectangleRight = btn_config.Right + thickness + offsetRightConfig;
            int rectangleBottom = lbl_offered.Bottom + thickness + offsetBottomElements;
            //mi occupo del buffer
            using (Graphics g = Graphics.FromImage(m_DoubleBuffer))
            {
                // Clears to the form's BackColor so the area outside the shapes matches the header
                // and the form edges.
                g.Clear(BackColor);
                //contorno
                using (Pen pen = new Pen(Color.FromArgb(133, 186, 2), thickness))
                {
                    //circonferenza grande
                    g.DrawEllipse(pen, rectangleRight - 66, rectangleBottom - 30, 50, 50);
                    //circonferenza media
                    g.DrawEllipse(pen, rectangleRight - 107, rectangleBottom - 22, 44, 44);
                    //circonferenza piccola
                    g.DrawEllipse(pen, rectangleRight - 132, rectangleBottom - 27, 31, 31);
                    //rettangolo
                    g.DrawRectangle(pen, rectangleLeft, rectangleTop, rectangleRight - rectangleLeft, rectangleBottom - rectangleTop);
                    //occhio
                    g.DrawEllipse(pen, rectangleRight - 21, rectangleBottom - 11, 26, 26);
                    //pupilla
                    g.DrawEllipse(pen, rectangleRight + 2, rectangleBottom - 14, 12, 12);
                    //sopracciglio
                    g.DrawEllipse(pen, rectangleRight - 5, rectangleBottom - 42, 24, 24);

                }
                //Righe di riempimento
                using (Brush brushSfondo = new SolidBrush(Color.FromArgb(222, 241, 126)))
                {
                    // Fills are painted in order, each over the last. Inside each circle,
                    // successively smaller ellipses are inset by half the size difference so they
                    // stay centred; for example, the large circle is 50 wide at right-66, and the
                    // next fill is 42 wide at right-62, a 4-pixel inset.
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(79, 105, 1)))
                    {
                        //circonferenza piccola
                        g.FillEllipse(brushPen, rectangleRight - 132, rectangleBottom - 27, 31, 31);
                    }
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(133, 186, 2)))
                    {
                        //circonferenza piccola
                        g.FillEllipse(brushPen2, rectangleRight - 130, rectangleBottom - 25, 27, 27);
                    }
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(133, 185, 2)))
                    {
                        //circonferenza media
                        g.FillEllipse(brushPen, rectangleRight - 107, rectangleBottom - 22, 44, 44);

                    }
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(200, 251, 0)))
                    {
                        //circonferenza media
                        g.FillEllipse(brushPen2, rectangleRight - 105, rectangleBottom - 20, 40, 40);
                    }
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(141, 191, 19)))
                    {
                        //circonferenza media
                        g.FillEllipse(brushPen, rectangleRight - 101, rectangleBottom - 16, 32, 32);
                    }
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(253, 253, 249)))
                    {
                        //circonferenza media
                        g.FillEllipse(brushPen2, rectangleRight - 99, rectangleBottom - 14, 28, 28);
                    }
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(141, 191, 19)))
                    {
                        //circonferenza media
                        g.FillEllipse(brushPen, rectangleRight - 94, rectangleBottom - 9, 18, 18);

                    }
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(56, 59, 48)))
                    {
                        //circonferenza media
                        g.FillEllipse(brushPen2, rectangleRight - 92, rectangleBottom - 7, 14, 14);
                    }
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(141, 191, 19)))
                    {
                        //circonferenza media
                        g.FillEllipse(brushPen, rectangleRight - 89, rectangleBottom - 4, 8, 8);
                    }
                    // The large circle extends from bottom-30 to bottom+20, across the frame's
                    // bottom edge, as the medium and small circles also do.
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(80, 106, 0)))
                    {
                        //circonferenza grande
                        g.FillEllipse(brushPen, rectangleRight - 66, rectangleBottom - 30, 50, 50);
                    }
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(133, 186, 2)))
                    {
                        //circonferenza grande
                        g.FillEllipse(brushPen2, rectangleRight - 62, rectangleBottom - 26, 42, 42);
                    }
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(5, 105, 0)))
                    {
                        //circonferenza grande
                        g.FillEllipse(brushPen, rectangleRight - 59, rectangleBottom - 23, 36, 36);

                    }
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(254, 254, 254)))
                    {
                        //circonferenza grande
                        g.FillEllipse(brushPen2, rectangleRight - 55, rectangleBottom - 19, 28, 28);
                    }
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(133, 186, 2)))
                    {
                        //circonferenza grande
                        g.FillEllipse(brushPen, rectangleRight - 52, rectangleBottom - 16, 22, 22);

                    }
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(248, 254, 170)))
                    {
                        //circonferenza grande
                        g.FillEllipse(brushPen2, rectangleRight - 47, rectangleBottom - 11, 12, 12);
                    }

                    // evitando cosě di disegnare con il pennello bordo non corrono il rischio di vedere il bordo strisciato

                    g.FillRectangle(brushSfondo, rectangleLeft + 1, rectangleTop + 1, rectangleRight - rectangleLeft - 1, rectangleBottom - rectangleTop - 1);
                    // The eye shapes are filled after the frame's interior fill, so they stay
                    // visible where they cross the frame's right edge (right-21 to right+5). The
                    // circle fills painted before the interior fill are covered wherever they lie
                    // inside the frame, so only their parts below the bottom edge remain.
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(3, 99, 3)))
                        //occhio
                        g.FillEllipse(brushPen, rectangleRight - 21, rectangleBottom - 11, 26, 26);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(194, 246, 0)))
                        //occhio
                        g.FillEllipse(brushPen2, rectangleRight - 17, rectangleBottom - 7, 18, 18);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(250, 253, 249)))
                        //occhio
                        g.FillEllipse(brushPen, rectangleRight - 13, rectangleBottom - 3, 10, 10);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(102, 103, 100)))
                        //occhio
                        g.FillEllipse(brushPen2, rectangleRight - 10, rectangleBottom, 4, 4);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(105, 110, 93)))
                        //occhio
                        g.FillEllipse(brushPen, rectangleRight - 9, rectangleBottom + 1, 2, 2);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(3, 99, 3)))
                        //pupilla
                        g.FillEllipse(brushPen2, rectangleRight + 2, rectangleBottom - 14, 12, 12);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(194, 246, 0)))
                        //occhio
                        g.FillEllipse(brushPen, rectangleRight + 4, rectangleBottom - 12, 8, 8);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(250, 253, 249)))
                        //occhio
                        g.FillEllipse(brushPen2, rectangleRight + 6, rectangleBottom - 10, 4, 4);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(102, 103, 100)))
                        //occhio
                        g.FillEllipse(brushPen, rectangleRight + 7, rectangleBottom - 9, 2, 2);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(3, 99, 3)))
                        //sopracciglio
                        g.FillEllipse(brushPen, rectangleRight - 5, rectangleBottom - 42, 24, 24);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(194, 246, 0)))
                        //occhio
                        g.FillEllipse(brushPen2, rectangleRight - 1, rectangleBottom - 38, 16, 16);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(250, 253, 249)))
                        //occhio
                        g.FillEllipse(brushPen, rectangleRight + 3, rectangleBottom - 34, 8, 8);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(102, 103, 100)))
                        //occhio
                        g.FillEllipse(brushPen2, rectangleRight + 5, rectangleBottom - 32, 4, 4);

                    using (Brush brushPen = new SolidBrush(Color.FromArgb(3, 99, 3)))
                        //Secondo sopracciglio
                        g.FillEllipse(brushPen, rectangleRight - 7, rectangleBottom - 18, 9, 9);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(194, 246, 0)))
                        //Secondo sopracciglio
                        g.FillEllipse(brushPen2, rectangleRight - 6, rectangleBottom - 17, 7, 7);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(250, 253, 249)))
                        //Secondo sopracciglio
                        g.FillEllipse(brushPen, rectangleRight - 5, rectangleBottom - 16, 5, 5);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(102, 103, 100)))
                        //Secondo sopracciglio
                        g.FillEllipse(brushPen2, rectangleRight - 4, rectangleBottom - 15, 3, 3);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(3, 99, 3)))
                        //Secondo sopracciglio
                        g.FillEllipse(brushPen, rectangleRight, rectangleBottom - 24, 9, 9);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(194, 246, 0)))
                        //sopracciglio
                        g.FillEllipse(brushPen2, rectangleRight + 1, rectangleBottom - 23, 7, 7);
                    using (Brush brushPen = new SolidBrush(Color.FromArgb(250, 253, 249)))
                        //Secondo sopracciglio
                        g.FillEllipse(brushPen, rectangleRight + 2, rectangleBottom - 22, 5, 5);
                    using (Brush brushPen2 = new SolidBrush(Color.FromArgb(102, 103, 100)))
                        //Secondo sopracciglio
                        g.FillEllipse(brushPen2, rectangleRight + 3, rectangleBottom - 21, 3, 3);

                }
            }
        }
        #endregion

        #region Click btn_avatar

        /// <summary>
        /// Lets the user choose an image file as the avatar. Cancelling changes nothing, and any
        /// exception from the dialog or from loading the image shows one message and leaves the
        /// avatar as it was.
        /// </summary>
        private void btn_avatar_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                // The filter has one entry: the description before the bar, then the
                // semicolon-separated patterns the dialog matches.
                ofd.Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.bmp; *.png)|*.jpg; *.jpeg; *.gif; *.bmp; *.png;";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The provider loads and stores the file first; the button then shows the
                    // image the provider holds. If loading throws, the second line is skipped.
                    rrp.SetAndLoadCurrentAvatar(ofd.FileName);
                    btn_avatar.Image = rrp.GetCurrentAvatar();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Failed loading image");
                
            }
        }
        #endregion

        #region Click btn buttons
        /// <summary>
        /// Opens the search dialog modally. The up image is restored by hand because MouseMove only
        /// restores it when the pointer leaves the button, and a tap ends inside it.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
           
            SearchTravel txoDlg = new SearchTravel(MaxnumberOfResult);
            formBuffer.Add(txoDlg, "SearchTravel");
            btn_search.Image = Properties.Resources.searchup;
            txoDlg.ShowDialog();
            // The dialog is disposed as soon as ShowDialog returns, while it is still registered
            // in formBuffer.
            txoDlg.Dispose();
        }
        /// <summary>
        /// Same pattern as search: reset the image, register the dialog, show it modally, then
        /// dispose it.
        /// </summary>
        private void btn_booked_Click(object sender, EventArgs e)
        {
            btn_booked.Image = Properties.Resources.bookedup;
            ShowBooked txoDlg = new ShowBooked();
            formBuffer.Add(txoDlg, "ShowBooked");
            txoDlg.ShowDialog();
            txoDlg.Dispose();
        }
        /// <summary>
        /// Same pattern as search, for the insert dialog.
        /// </summary>
        private void btn_insert_Click(object sender, EventArgs e)
        {
            InsertTravel txoDlg = new InsertTravel();
            formBuffer.Add(txoDlg, "InsertTravel");
            btn_insert.Image = Properties.Resources.insertup;
            txoDlg.ShowDialog();
            txoDlg.Dispose();


        }

        /// <summary>
        /// Same pattern as search, for the offered dialog.
        /// </summary>
        private void btn_offered_Click(object sender, EventArgs e)
        {
            btn_offered.Image = Properties.Resources.offeredup;
            ShowOffered txoDlg = new ShowOffered();
            formBuffer.Add(txoDlg, "ShowOffered");
            txoDlg.ShowDialog();
            txoDlg.Dispose();
        }

        /// <summary>
        /// Same pattern as search, for the config dialog.
        /// </summary>
        private void btn_config_Click(object sender, EventArgs e)
        {
            btn_config.Image = Properties.Resources.configup;
            Config txoDlg = new Config();
            formBuffer.Add(txoDlg, "Config");
            txoDlg.ShowDialog();
            txoDlg.Dispose();

        }

        /// <summary>
        /// Same pattern as search, for the favourites dialog.
        /// </summary>
        private void btn_favs_Click(object sender, EventArgs e)
        {
            btn_favs.Image = Properties.Resources.favsup;
            ShowFavorites txoDlg = new ShowFavorites();
            formBuffer.Add(txoDlg, "ShowFavorites");
            txoDlg.ShowDialog();
            txoDlg.Dispose();
        
        }
        #endregion



        /// <summary>
        /// Puts back the default avatar, resets the greeting label, then logs out. The forced
        /// repaint finds no logged-in user, so OnPaint at once opens the login dialog again.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            btn_avatar.Image = standardAvatar;
            this.UpdateControls(lbl_welcome);
            rrp.Logout();
            Invalidate();
            Update();


        }
        /// <summary>
        /// Passes this form and rrp_ProfileResponse to the provider, then locks the controls and
        /// shows the animation until the callback calls stopAnimation.
        /// </summary>
        private void lbl_welcome_Click(object sender, EventArgs e)
        {
            rrp.GetCurrentProfile(this, rrp_ProfileResponse);
            startAnimation();
           
        }
        /// <summary>
        /// stopAnimation runs first, so the controls are enabled again on both the success and the
        /// error path.
        /// </summary>
        private void rrp_ProfileResponse(RemoteResourceProvider.ProfileResponseEventArgs e)
        {    
            stopAnimation();
            // Only the exact, case-sensitive string "ok" counts as success; any other status is
            // shown as it is in a message box.
            if (e.Status == "ok")
            {   //Show the user profile info in a popup mode.             
                // Opens the profile dialog with the returned profile and the current user's
                // feedbacks; it is registered, shown modally and disposed like the menu dialogs.
                ShowProfileInfo txoDlg = new ShowProfileInfo(e.Profile, rrp.GetCurrentFeedbacks(), true);
                formBuffer.Add(txoDlg, "ShowProfileInfo");
                txoDlg.ShowDialog();	
                txoDlg.Dispose();
            }
            else
                MessageBox.Show(e.Status);

        }

        /// <summary>
        /// Opens the message box dialog, with the same register, show and dispose pattern as the
        /// menu buttons.
        /// </summary>
        private void pictureMessage_Click(object sender, EventArgs e)
        {
            ShowMessageBox txoDlg = new ShowMessageBox();
            formBuffer.Add(txoDlg, "ShowMessageBox");
            txoDlg.ShowDialog();
            txoDlg.Dispose();
            
        }
        /// <summary>
        /// Opens the notifications dialog, with the same register, show and dispose pattern as the
        /// menu buttons.
        /// </summary>
        private void pictureBell_Click(object sender, EventArgs e)
        {
            ViewNotifications txoDlg = new ViewNotifications();
            formBuffer.Add(txoDlg, "ViewNotifications");
            txoDlg.ShowDialog();
            txoDlg.Dispose();
        }
      
       
    }
}
