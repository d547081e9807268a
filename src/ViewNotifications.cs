/*
 * A form that shows notifications fetched from a remote provider in pages. The constructor places
 * a busy animation and the list control, disables the form through startAnimation, then asks
 * Welcome.rrp for the current page. The response handler stops the animation and, on an "ok"
 * status, passes the results to ListOfNotification, which splits each notification's field pairs
 * into titles and texts. The Next, Back and Home menu handlers then move the list between pages
 * and adjust labels and Home availability.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using static TripLOAMobile.RemoteResourceProvider;

using CompactFramework.Utilities.Localization;
using TripLOAMobile.WS_SoapLogin;
using TripLOAMobile.InternalEntities;

namespace TripLOAMobile
{
    public class ViewNotifications : LocalizedForm
	{
        Notification[] ntf;
        AnimationControl animation;
        /// <summary>
        /// Last Next-enabled state chosen by ListOfNotification; stopAnimation reads it to decide
        /// whether to turn Next back on after startAnimation forced it off.
        /// </summary>
        bool menuItemRight;
        delegate void animationDel();

        #region Diseño

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuLeft;
		private System.Windows.Forms.MenuItem menuRight;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MainMenu mainMenu1;
        ListViewTravelControl notifications;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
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
            this.menuLeft.Text = "Back";
            this.menuLeft.Enabled = false;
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
            this.menuRight.Text = "Next";
            this.menuRight.Click += new System.EventHandler(this.menuRight_Click);
            this.menuRight.Enabled = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Menu = this.mainMenu1;
            this.Name = "ViewNotifications";
            this.Text = "ViewNotifications";
            this.ResumeLayout(false);
		}
		#endregion

		public ViewNotifications()
		{
            animation = new AnimationControl();
            // Centers the animation using the form's size at this point, before
            // InitializeComponent sets ClientSize; e.g. Width 240 and animation Width 40 give x =
            // 100.
            int x = this.Width / 2 - animation.Width / 2;
            int y = this.Height / 2 - animation.Height / 2;
            animation.Location = new System.Drawing.Point(x, y);
            this.Controls.Add(animation);
            animation.BringToFront();

            notifications = new ListViewTravelControl(0);
            // 
            // listviewTravel
            // 
            this.SuspendLayout();
            notifications.Location = new System.Drawing.Point(15, 15);
            notifications.Name = "listViewTravel";
            notifications.Size = new System.Drawing.Size(210, 240);
            notifications.TabIndex = 0;
            this.Controls.Add(notifications);
            this.ResumeLayout(false);
            notifications.Section();
			InitializeComponent();
            AddMenusToDictionary();
            UpdateResources();

            // Must run before GetNotification so the response handler's stopAnimation has
            // something to undo; until the reply arrives every control and both top menus are
            // disabled.
            startAnimation();

            GetNotification();
            this.menuItem2.Enabled = false;
		}

        protected override void AddMenusToDictionary()
        {
            AddMenuToDictionary(menuLeft, "menuLeft");
            AddMenuToDictionary(menuRight, "menuRight");
            AddMenuToDictionary(menuItem1, "menuBack");
            AddMenuToDictionary(menuItem2, "menuHome");
        }

        /// <summary>
        /// Element 0 of each inner array is the key and element 1 the value, so every inner array
        /// needs at least two elements; a repeated key keeps its last value because indexer
        /// assignment overwrites where Add would throw.
        /// </summary>
        public Hashtable ToHashtable(object[][] obj)
        {
            Hashtable hash = new Hashtable(obj.Length);
            object key;
            object value;
            foreach (object[] x in obj)
            {
                key = x[0];
                value = x[1];

                hash[key] = value;
            }
            return hash;
        }

        #region Properties
        internal Notification[] ListOfNotification
        {

            #region Set
            set
            {
                // A null list only turns Next off; titles and texts already shown stay in the
                // control.
                if (value == null)
                {
                    menuRight.Enabled = false;
                    return;
                }
                string[] titles = new string[value.Length];
                string[] texts = new string[value.Length];
                int i = 0;
                foreach (Notification x in value)
                {
                    Hashtable fields = ToHashtable(x.Fields);
                    // A missing "Title" or "Text" key, or a non-string value, leaves null in that
                    // slot.
                    titles[i] = fields["Title"] as string;
                    texts[i++] = fields["Text"] as string;
                }
                notifications.Notifications(titles, texts);
                // Next stays off when the list is empty or the control already reports its last
                // page; otherwise Next is turned on.
                if (value.Length == 0 || notifications.NowIsInTheLastPage() || (notifications.NowIsInTheLastPage() && notifications.PageNotificationIsFull()))
                {

                    if (value.Length == 0)
                        MessageBox.Show(ResourceManager.Instance.GetString("EmptyNotificationList"));

                    menuRight.Enabled = false;
                    // Stored so a later stopAnimation respects this choice.
                    menuItemRight = menuRight.Enabled;
                }
                else
                {
                    menuRight.Enabled = true;
                    menuItemRight = menuRight.Enabled;
                }
            }
            #endregion
        }
        #endregion
        private void rrp_NotificationResponse(NotificationListResposeEventArgs e)
        {
            stopAnimation();
            // Any other status string is used as a resource key for the message shown.
            if (e.Status == "ok")
            {
                this.ntf = e.Results;
                this.ListOfNotification = this.ntf;
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString(e.Status));
            }
        }
		public void GetNotification()
		{
            // Requests the list for the page the control currently shows; rrp_NotificationResponse
            // receives the outcome.
            Welcome.rrp.GetNotificationList(this, new NotificationListResposeHandler(rrp_NotificationResponse), notifications.ActualNumberPage);
		}

        private void stopAnimation()
        {
            foreach (Control element in this.Controls)
            {
                element.Enabled = true;
            }
            menuLeft.Enabled = true;
            // Next is restored only if the last listing allowed it, rather than blindly re-enabled
            // like menuLeft.
            if (menuItemRight)
            {
                menuRight.Enabled = true;
            }
            animation.StopAnimation();
        }
        private void startAnimation()
        {
            foreach (Control element in this.Controls)
            {
                element.Enabled = false;
            }
            menuLeft.Enabled = false;
            menuRight.Enabled = false;
            animation.StartAnimation();
        }
        /// <summary>
        /// Pages forward inside the control without a new request, and turns Next off once the
        /// control reports the last page.
        /// </summary>
        private void menuRight_Click(object sender, EventArgs e)
        {
            // Leaving page 0 also enables Home and relabels Back.
            if (notifications.ActualNumberPage == 0 && notifications.TravelsInPage())
            {
                this.menuItem2.Enabled = true;
                this.menuItem1.Text = ResourceManager.Instance.GetString("ShowPrev");
            }
            notifications.GoNextNotification();
            if (notifications.NowIsInTheLastPage())
            {
                this.menuRight.Enabled = false;
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            menuRight.Enabled = true;
            // On page 0 Back closes the form through Welcome.formBuffer. From page 1 the step
            // lands on page 0, so the Back label is restored and Home disabled, undoing what
            // menuRight_Click set when leaving page 0.
            if (notifications.ActualNumberPage < 1)
            {
                Welcome.formBuffer.Close();
            }
            else
            {
                if (notifications.ActualNumberPage == 1)
                {
                    this.menuItem1.Text = ResourceManager.Instance.GetString("ViewNotifications_menuBack");
                    this.menuItem2.Enabled = false;
                }
                notifications.GoBackNotification();
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            // Home clears the whole form buffer rather than closing only this form.
            Welcome.formBuffer.Clear();
        }

	}
}
