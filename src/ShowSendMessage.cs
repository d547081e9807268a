/*
 * Lets the user write a message to one or more receivers and sends it through
 * Welcome.rrp.SendMessage. While the request runs, a busy animation keeps the form disabled until
 * the answer reaches rrp_SendResponse. The receiver box is filled by typing or by picking buddies,
 * which are appended comma-separated. On Send, the text is split on commas and semicolons and each
 * piece is trimmed. A successful answer closes the form through Welcome.formBuffer; a failure
 * shows the status and leaves the form open for another try.
 */
using System;
using System.Windows.Forms;

using CompactFramework.Utilities.Localization;
using TripLOAMobile.WS_SoapLogin;
using Message = TripLOAMobile.WS_SoapMessage.Message;

namespace TripLOAMobile
{
    /// <summary>
    /// Composes a message and sends it through Welcome.rrp.SendMessage. The receivers are typed,
    /// separated by commas, or picked from the buddy list.
    /// </summary>
    public class ShowSendMessage : LocalizedForm
    {
        AnimationControl animation;

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.MenuItem menuRight;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.ComboBox comboBuddies;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox txtText;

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
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.comboBuddies = new System.Windows.Forms.ComboBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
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
            this.menuRight.Text = "Send";
            this.menuRight.Click += new System.EventHandler(this.menuRight_Click);
            // 
            // lblTo
            // 
            this.lblTo.ForeColor = System.Drawing.Color.White;
            this.lblTo.Location = new System.Drawing.Point(5, 8);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(60, 20);
            this.lblTo.Text = "To:";
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(70, 6);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(165, 21);
            this.txtTo.TabIndex = 0;
            // 
            // comboBuddies
            // 
            this.comboBuddies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBuddies.Location = new System.Drawing.Point(70, 32);
            this.comboBuddies.Name = "comboBuddies";
            this.comboBuddies.Size = new System.Drawing.Size(165, 22);
            this.comboBuddies.TabIndex = 1;
            this.comboBuddies.SelectedIndexChanged += new System.EventHandler(this.comboBuddies_SelectedIndexChanged);
            // 
            // lblSubject
            // 
            this.lblSubject.ForeColor = System.Drawing.Color.White;
            this.lblSubject.Location = new System.Drawing.Point(5, 62);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(60, 20);
            this.lblSubject.Text = "Subject:";
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(70, 60);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(165, 21);
            this.txtSubject.TabIndex = 2;
            // 
            // lblText
            // 
            this.lblText.ForeColor = System.Drawing.Color.White;
            this.lblText.Location = new System.Drawing.Point(5, 88);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(230, 20);
            this.lblText.Text = "Text:";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(5, 108);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(230, 150);
            this.txtText.TabIndex = 3;
            // 
            // ShowSendMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.comboBuddies);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.lblTo);
            this.Menu = this.mainMenu1;
            this.Name = "ShowSendMessage";
            this.Text = "TripLOA Mobile";
            this.ResumeLayout(false);
        }
        #endregion

        public ShowSendMessage()
        {
            InitializeComponent();

            // Centred from the form's size at construction time and brought to front so it draws
            // over the fields that startAnimation disables.
            animation = new AnimationControl();
            int x = this.Width / 2 - animation.Width / 2;
            int y = this.Height / 2 - animation.Height / 2;
            animation.Location = new System.Drawing.Point(x, y);
            this.Controls.Add(animation);
            animation.BringToFront();

            // A null buddy list is treated as empty, which leaves the combo without items.
            foreach (UserInfo buddy in Welcome.rrp.GetBuddyList() ?? new System.Collections.Generic.List<UserInfo>())
                comboBuddies.Items.Add(buddy.Username);

            AddMenusToDictionary();
            UpdateResources();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the buddy list and resources load first, then
        /// pre-fills the receiver.
        /// </summary>
        public ShowSendMessage(string receiver)
            : this()
        {
            txtTo.Text = receiver;
        }

        public ShowSendMessage(string receiver, string subject)
            : this(receiver)
        {
            txtSubject.Text = subject;
        }

        protected override void AddMenusToDictionary()
        {
            AddMenuToDictionary(menuLeft, "menuLeft");
            AddMenuToDictionary(menuRight, "menuRight");
        }

        private void comboBuddies_SelectedIndexChanged(object sender, EventArgs e)
        {
            string buddy = (string)comboBuddies.SelectedItem;
            // SelectedItem is null when nothing is selected. An empty To box gets the buddy alone;
            // otherwise trailing spaces and commas are trimmed before appending, so "x, " plus "y"
            // gives "x, y".
            if (buddy != null)
                txtTo.Text = txtTo.Text.Trim().Length == 0 ? buddy : txtTo.Text.TrimEnd(' ', ',') + ", " + buddy;
        }

        private void menuRight_Click(object sender, EventArgs e)
        {
            // RemoveEmptyEntries drops the empty pieces between adjacent separators, so "a;b,,c"
            // yields a, b and c once trimmed below.
            string[] receivers = txtTo.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < receivers.Length; i++)
                receivers[i] = receivers[i].Trim();
            // Checked after the split, so a box holding only commas or semicolons also counts as
            // having no receiver.
            if (receivers.Length == 0)
            {
                MessageBox.Show(ResourceManager.Instance.GetString("NoReceiver"));
                return;
            }
            Message m = new Message();
            m.Sender = Welcome.rrp.GetCurrentUserName();
            m.Receiver = receivers;
            m.Title = txtSubject.Text;
            m.Text = txtText.Text;
            // The form is disabled before the request so Send cannot be clicked again until the
            // answer re-enables it.
            startAnimation();
            Welcome.rrp.SendMessage(this, new RemoteResourceProvider.BooleanResponseHandler(this.rrp_SendResponse), m, receivers);
        }

        private void rrp_SendResponse(RemoteResourceProvider.BooleanResponseEventArgs e)
        {
            stopAnimation();
            // Both the "ok" status and the Succeed flag must hold; otherwise the status text
            // itself is shown as the error.
            if (e.Status == "ok" && e.Succeed)
            {
                MessageBox.Show(ResourceManager.Instance.GetString("MessageSent"));
                Welcome.formBuffer.Close();
            }
            else
                MessageBox.Show(e.Status);
        }

        private void menuLeft_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Close();
        }

        private void stopAnimation()
        {
            // Every child control is re-enabled, then both menus, since menu items are not in
            // Controls.
            foreach (Control c in this.Controls)
                c.Enabled = true;
            menuLeft.Enabled = true;
            menuRight.Enabled = true;
            animation.StopAnimation();
        }

        private void startAnimation()
        {
            foreach (Control c in this.Controls)
                c.Enabled = false;
            menuLeft.Enabled = false;
            menuRight.Enabled = false;
            animation.StartAnimation();
        }
    }
}
