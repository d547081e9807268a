/*
 * A login form for Windows CE. On first activation it fills a user combo box from the saved
 * profiles, then lets the user pick or type a name and password and sends a login request through
 * Welcome.rrp. While the request runs, startAnimation disables the controls and a one-second timer
 * appends dots to the status label. The response callback stops the animation, then either applies
 * the user's animation theme and culture and closes, or shows an error. ReorganizePresentation
 * draws the logo into an off-screen bitmap and shifts the controls when the soft input panel is
 * up, and OnPaint copies that bitmap to the screen.
 */
using System;
using Microsoft.WindowsCE.Forms;
using CompactFramework.Utilities.Localization;
using System.Web.Services.Description;
using System.Windows.Forms;
using System.Drawing;

namespace TripLOAMobile
{
	public class Login : LocalizedForm
	{
		
		/// <summary>
		/// Parallel to arePwdSaved: both come from GetProfiles, and userNames is the combo's
		/// DataSource, so a combo index also indexes arePwdSaved.
		/// </summary>
		private string[] userNames;
		private bool [] arePwdSaved;
		/// <summary>
		/// Set in the constructor and after a successful login, so the next OnActivated reloads the
		/// profiles once.
		/// </summary>
		bool loadUserNames;

		System.ComponentModel.IContainer components;

		AnimationControl animation = null;

		private delegate void animationDel();

		/// <summary>
		/// Off-screen image sized to the input panel's visible desktop; ReorganizePresentation
		/// draws into it, OnPaint shows it and Dispose releases it.
		/// </summary>
		Bitmap doubleBuffer;

		private Timer myTimer;
		/// <summary>
		/// Number of dots appended to the sending text since it was last reset; it runs from 0 to
		/// 4.
		/// </summary>
		private int textualAnimation;
		
		private MainMenu menu;
		private MenuItem menuItem1;
		private Label lblUser;
		private Label lblPwd;
		private TextBox txtBoxPwd;
		private MenuItem menuItem2;
		private ComboBox listaUserName;
		private TextBox txtBoxUser;
		private CheckBox chkBoxPwd;
		private Label statusLabel;
		private InputPanel sip;

		private void ReorganizePresentation()
		{
			using (Graphics doubleBufferGraphics = Graphics.FromImage(doubleBuffer))
			using (Bitmap logo = Properties.Resources.logoVespa)
			{
				Rectangle src = new Rectangle(0, 0, logo.Width, logo.Height);
				Rectangle dest = new Rectangle(3, 2, src.Width, src.Height);
				if (sip.Enabled)
				{
					// How far the bottom control reaches past the area left free by the input
					// panel. For example, chkBoxPwd.Bottom of 247 with a visible height of 188
					// gives delta 59, so every input moves up 59 pixels and the logo is drawn 59
					// pixels shorter.
					int delta = chkBoxPwd.Bottom - sip.VisibleDesktop.Height;
					if (delta > 0)
					{
						lblUser.Top -= delta;
						txtBoxUser.Top -= delta;
						listaUserName.Top -= delta;
						lblPwd.Top -= delta;
						txtBoxPwd.Top -= delta;
						chkBoxPwd.Top -= delta;
                        dest.Height = src.Height - delta;
                        // The same part of the logo is taken, so it is clipped and not squashed.
                        src.Height = dest.Height;

					}
				}
				else
				{
					// These are the same positions InitializeComponent sets, so hiding the panel
					// undoes any earlier shift.
					lblUser.Location = new Point(2, 175);
					lblPwd.Location = new Point(2, 202);
					txtBoxPwd.Location = new Point(95, 202);
					listaUserName.Location = new Point(95, 175);
					txtBoxUser.Location = new Point(97, 176);
					chkBoxPwd.Location = new Point(66, 227);
				}
				// First, clear the back of the DoubleBuffer
				doubleBufferGraphics.Clear(this.BackColor);
				doubleBufferGraphics.DrawImage(logo,
				dest,
				src,
				GraphicsUnit.Pixel);
			}
		}

		public Login()
		{		
			this.InitializeComponent();
		
			// The buffer must exist before ReorganizePresentation, which draws into it.
			this.doubleBuffer = new Bitmap(this.sip.VisibleDesktop.Width, this.sip.VisibleDesktop.Height);

			ReorganizePresentation();
			
			this.myTimer = new Timer();

			// Hook up the Tick event for the timer.
			this.myTimer.Tick += new System.EventHandler (this.TimerEvent);

			// Set the Interval to 1 second.
			this.myTimer.Interval = 1000;
			// The timer stays off until setStatusLabel(0) starts the dot animation.
			this.myTimer.Enabled = false;

			textualAnimation=0;



			animation = new AnimationControl();
			// Centres the animation control on the form and keeps it above the other controls.
			int animationX = (this.Width / 2) - (animation.Width / 2);
			int animationY = (this.Height / 2) - (animation.Height / 2);
			animation.Location = new Point(animationX, animationY);
			this.Controls.Add(animation);
			animation.BringToFront();

            // Profiles are loaded in OnActivated rather than here.
            loadUserNames = true;
			
			this.UpdateResources();
		}
		
		private void stopAnimation()
		{
			foreach (System.Windows.Forms.Control c in this.Controls)
			{
				c.Enabled = true;
			}
			menuItem1.Enabled = true;
			animation.StopAnimation();	
		}

		private void startAnimation()
		{
			foreach (System.Windows.Forms.Control c in this.Controls)
			{
				c.Enabled = false;
			}
            this.statusLabel.Enabled = true;
			menuItem1.Enabled = false;
			animation.StartAnimation();
			this.AutoScroll = false;
		}

        protected override void OnActivated(EventArgs e)
        {
            if (loadUserNames)
            {
                loadUserNames = false;
                // Fills both arrays; the data-bound combo then supplies the starting user name.
                Welcome.rrp.GetProfiles(out userNames, out arePwdSaved);
                listaUserName.DataSource = userNames;
                // txtBoxUser is a borderless box placed over the combo's text area, so it mirrors
                // the combo's selection.
                txtBoxUser.Text = listaUserName.Text;
           }
          
            base.OnActivated(e);
        }

		protected override void OnPaint(PaintEventArgs e)
		{
			// Called on every paint so the Done button stays hidden.
			WinAPI.ShowDoneButton(this.Handle, false);
			Graphics graphics = e.Graphics;
			{
				graphics.DrawImage(doubleBuffer, 0, 0);
			}
			base.OnPaint(e);
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Shows the sending text and starts the dot timer before any validation; a failed
			// check then replaces it with status 5.
			this.setStatusLabel(0);
			// standardPassword ("******") is the placeholder shown for a profile whose password is
			// saved, so this branch sends the name alone and the saved password is used; a typed
			// password of six asterisks on such a profile takes this path too.
			if (txtBoxPwd.Text == RemoteResourceProvider.standardPassword && listaUserName.SelectedIndex != -1 && arePwdSaved[listaUserName.SelectedIndex])
			{
				startAnimation();
				Welcome.rrp.SendLoginRequest(txtBoxUser.Text, this,
					new RemoteResourceProvider.LoginResponseHandler(rrp_LoginResponseReceived));
			}
			else
			{
				// Only typed credentials that pass CheckTexture.CheckLogIn are sent, together with
				// the save-password choice.
				if (CheckTexture.CheckLogIn(this.txtBoxUser, this.txtBoxPwd))
				{
					startAnimation();
					Welcome.rrp.SendLoginRequest(txtBoxUser.Text, txtBoxPwd.Text, chkBoxPwd.Checked, this,
						new RemoteResourceProvider.LoginResponseHandler(rrp_LoginResponseReceived));
				}
				else
				{
					this.setStatusLabel(5);
				}
			}
		}

		private void rrp_LoginResponseReceived(RemoteResourceProvider.LoginEventArgs e)
		{
			// Re-enables the controls whether or not the login succeeded.
			this.stopAnimation();

			if (e.Succeed)
			{
				this.setStatusLabel(1);
                loadUserNames = true;
				// Theme and culture are read from Welcome.rrp only after a successful login,
				// before the settings are remembered and the form closes.
				AnimationControl.USESTANDARDAPPLICATIONANIMATION = Welcome.rrp.GetUserAnimationTheme();
				if (Welcome.rrp.GetUserLanguage() != null)
				{
					ResourceManager.Instance.Culture = new System.Globalization.CultureInfo(Welcome.rrp.GetUserLanguage());
				}
				Welcome.rrp.RememberSettingsAtLoginTime();
				this.Close();
				
			}
			else
			{
				// Connection and server failures arrive as localized strings; any other failure is
				// treated as bad credentials, so both fields are tinted red and cleared.
				if (e.Status ==  ResourceManager.Instance.GetString("ConnErr") || e.Status == ResourceManager.Instance.GetString("ServerErr"))
					this.setStatusLabel(2);
				else
				{
					this.setStatusLabel(3);
					this.txtBoxUser.BackColor = Color.FromArgb(255, 98, 102);
					this.txtBoxPwd.BackColor = Color.FromArgb(255, 98, 102);
					this.txtBoxUser.Text = "";
					this.txtBoxPwd.Text = "";
				}
			}
		}

		/// <summary>
		/// Codes: 0 sending, 1 success, 2 connection error, 3 bad credentials, 4 timer tick, 5
		/// invalid characters. Every case except 4 sets the timer state.
		/// </summary>
		private void setStatusLabel(int what)
		{
			switch (what)
			{
				case 0://Richiesta in corso!
					this.statusLabel.ForeColor = Color.Black;
					this.statusLabel.Text = ResourceManager.Instance.GetString("Login_status_sending");
					this.statusLabel.Visible = true;
					textualAnimation=0;
					myTimer.Enabled=true;
					break;
				case 1://Richiesta andata a buon fine
					this.statusLabel.Visible = false;
					myTimer.Enabled = false;
					break;
				case 2://errore di connessione
					myTimer.Enabled = false;
					this.statusLabel.ForeColor = Color.FromArgb(254, 98, 102);
					this.statusLabel.Text = ResourceManager.Instance.GetString("Login_status_connErr");
					this.statusLabel.Visible = true;
					break;
				case 3://utente o password non validi
					this.statusLabel.ForeColor = Color.FromArgb(254, 98, 102);
					myTimer.Enabled = false;
					this.statusLabel.Text = ResourceManager.Instance.GetString("Login_status_failed");
					this.statusLabel.Visible = true;
					break;
				case 4:
					// After case 0 the counter is 0. Ticks one to four add a dot each, giving four
					// dots, and the fifth tick restores the plain text and resets the counter.
					if (textualAnimation == 4)
					{
						statusLabel.Text = ResourceManager.Instance.GetString("Login_status_sending");
						textualAnimation = 0;
					}
					else
					{
						statusLabel.Text += ".";
						textualAnimation++;
					}
					break;
				case 5:
					this.statusLabel.ForeColor = Color.FromArgb(254, 98, 102);
					myTimer.Enabled = false;
					this.statusLabel.Text = ResourceManager.Instance.GetString("Login_status_chars");
					this.statusLabel.Visible = true;
					break;
				default:
					break;
			}
			
			// Forces an immediate repaint so the text shows even while the form is busy.
			this.statusLabel.Invalidate();
			this.statusLabel.Update();
           
        }

		 private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		 {
			    txtBoxUser.ForeColor=Color.Black;
                txtBoxUser.BackColor = Color.White;
			    this.txtBoxUser.Text=this.listaUserName.Text;
				// A profile with a saved password shows the placeholder and locks both the
				// password box and the checkbox, so the saved-password branch of menuItem1_Click
				// is taken.
				if (this.arePwdSaved[listaUserName.SelectedIndex])
				{
					this.txtBoxPwd.Text = RemoteResourceProvider.standardPassword;
					this.txtBoxPwd.Enabled = false;
					this.chkBoxPwd.Checked = true;
					this.chkBoxPwd.Enabled = false;
				}
				else
				{
					this.txtBoxPwd.Enabled = true;
					this.chkBoxPwd.Enabled = true;
					this.txtBoxPwd.Text = "";
				}
		 }

		 private void txtBoxUser_TextChanged(object sender, EventArgs e)
		 {
			 // A typed name that matches a profile selects it; setting SelectedIndex can also
			 // raise comboBox1_SelectedIndexChanged.
			 if (this.listaUserName.Items.Contains(this.txtBoxUser.Text))
			 {
				 this.listaUserName.SelectedIndex = listaUserName.Items.IndexOf(this.txtBoxUser.Text);
				 if (this.arePwdSaved[listaUserName.SelectedIndex])
				 {
				     this.txtBoxPwd.BackColor = Color.White;
					 this.txtBoxPwd.Text = RemoteResourceProvider.standardPassword;
					 this.txtBoxPwd.Enabled = false;
					 this.chkBoxPwd.Checked = true;
					 this.chkBoxPwd.Enabled = false;
				 }
				 else
				 {
					 this.txtBoxPwd.Text = "";
					 this.txtBoxPwd.Enabled = true;
					 this.chkBoxPwd.Checked = false;
					 this.chkBoxPwd.Enabled = true;
				 }
			 }
			 else
			 {
				 this.txtBoxPwd.Enabled = true;
				 this.chkBoxPwd.Enabled = true;
				 this.txtBoxPwd.Text = "";
			 }
		 }

		 private void txtBoxUser_GotFocus(Object sender, System.EventArgs e)
		 {
			 // Focusing the user box clears it, so the user types a fresh name.
			 this.txtBoxUser.Text = "";
             this.txtBoxUser.ForeColor = Color.Black;
             this.txtBoxUser.BackColor = Color.White;
			 // Enabling the panel raises sip_EnabledChanged, which re-lays out the form.
			 sip.Enabled = true;		
		 }

		 private void txtBoxPwd_GotFocus(Object sender, System.EventArgs e)
		 {
			 this.txtBoxPwd.PasswordChar = '*';
			 this.txtBoxPwd.ForeColor = Color.Black;
			 this.txtBoxPwd.BackColor = Color.White;		 
			 sip.Enabled = true;		
		 }
		 private void txtBox_LostFocus(object sender, System.EventArgs e)
		{
			// Both text boxes share this handler, so leaving either one hides the panel and
			// restores the layout.
			sip.Enabled = false;	
		}

		private void sip_EnabledChanged(object sender, System.EventArgs e)
		{
			// Rebuilds the buffer and repaints at once so the shifted layout and clipped logo
			// appear together.
			this.ReorganizePresentation();
			this.Invalidate();
			this.Update();
		}
		/// <summary>
		/// Runs once a second while the timer is enabled to advance the dot animation.
		/// </summary>
		public void TimerEvent(System.Object source, EventArgs e)
		{
			setStatusLabel(4);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null)
				{
					this.components.Dispose();
				}
				// The bitmap is not in components, so it is released separately.
				this.doubleBuffer.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menu = new System.Windows.Forms.MainMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblPwd = new System.Windows.Forms.Label();
			this.txtBoxPwd = new System.Windows.Forms.TextBox();
			this.listaUserName = new System.Windows.Forms.ComboBox();
			this.txtBoxUser = new System.Windows.Forms.TextBox();
			this.chkBoxPwd = new System.Windows.Forms.CheckBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.sip = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.SuspendLayout();

		
			// 
			// menu
			// 
			this.menu.MenuItems.Add(this.menuItem2);
			this.menu.MenuItems.Add(this.menuItem1);

			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = false;
			this.menuItem2.Text = "";
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Login";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			
			// 
			// lblUser
			// 
			this.lblUser.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
			this.lblUser.ForeColor = System.Drawing.Color.White;
			this.lblUser.Location = new System.Drawing.Point(2, 175);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(87, 20);
			
			// 
			// lblPwd
			// 
			this.lblPwd.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
			this.lblPwd.ForeColor = System.Drawing.Color.White;
			this.lblPwd.Location = new System.Drawing.Point(2, 202);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(60, 20);
			
			// 
			// txtBoxPwd
			// 
			this.txtBoxPwd.Location = new System.Drawing.Point(95, 202);
			this.txtBoxPwd.Name = "txtBoxPwd";
			this.txtBoxPwd.PasswordChar = '*';
			this.txtBoxPwd.Size = new System.Drawing.Size(133, 21);
			this.txtBoxPwd.TabIndex = 2;
			this.txtBoxPwd.GotFocus += new System.EventHandler(this.txtBoxPwd_GotFocus);
			this.txtBoxPwd.LostFocus += new System.EventHandler(this.txtBox_LostFocus);

			// 
			// listaUserName
			// 
			this.listaUserName.Location = new System.Drawing.Point(95, 175);
			this.listaUserName.Name = "listaUserName";
			this.listaUserName.Size = new System.Drawing.Size(133, 22);
			this.listaUserName.TabIndex = 0;
			this.listaUserName.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);

			// 
			// txtBoxUser
			// 
			this.txtBoxUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtBoxUser.Location = new System.Drawing.Point(97, 176);
			this.txtBoxUser.Multiline = true;
			this.txtBoxUser.Name = "txtBoxUser";
			this.txtBoxUser.Size = new System.Drawing.Size(116, 18);
			this.txtBoxUser.TabIndex = 1;
			this.txtBoxUser.TextChanged += new System.EventHandler(this.txtBoxUser_TextChanged);
			this.txtBoxUser.GotFocus  += new System.EventHandler(this.txtBoxUser_GotFocus);
			this.txtBoxUser.LostFocus += new System.EventHandler(this.txtBox_LostFocus);

			// 
			// chkBoxPwd
			// 
			this.chkBoxPwd.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
			this.chkBoxPwd.ForeColor = System.Drawing.Color.White;
			this.chkBoxPwd.Location = new System.Drawing.Point(66, 227);
			this.chkBoxPwd.Name = "chkBoxPwd";
			this.chkBoxPwd.Size = new System.Drawing.Size(162, 20);
			this.chkBoxPwd.TabIndex = 3;
			
			// 
			// statusLabel
			// 
			this.statusLabel.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
			this.statusLabel.ForeColor = System.Drawing.Color.White;
			this.statusLabel.Location = new System.Drawing.Point(6, 248);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(225, 20);
			this.statusLabel.Visible = false;
			
			// 
			// inputPanel
			// 
			this.sip.EnabledChanged += new System.EventHandler(this.sip_EnabledChanged);
			// 
			// Login
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(103, 103, 103);
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.chkBoxPwd);
			this.Controls.Add(this.txtBoxUser);
			this.Controls.Add(this.listaUserName);
			this.Controls.Add(this.txtBoxPwd);
			this.Controls.Add(this.lblPwd);
			this.Controls.Add(this.lblUser);
			this.KeyPreview = true;
			this.Menu = this.menu;
			this.Name = "Login";
			this.Text = "TripLOA Mobile";
			this.ResumeLayout(false);
		}
		#endregion

	
	}
}
