/*
 * Shows the user's messages in a list, and shows the selected message's sender, receivers, title
 * and text in read-only fields, talking to the server through Welcome.rrp. Each request (load,
 * mark as read, delete) is sent with a callback and followed by startAnimation, which disables the
 * controls and menus; the matching rrp_ handler calls stopAnimation to enable them again. Setting
 * the combo index in the constructor triggers the first load of unread messages, and the reply
 * fills the list through InitializeInformations. The messages array and the list rows share the
 * same indices, so every handler finds a row's message by the list's selected index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using CompactFramework.Utilities.Localization;
using TripLOAMobile.WS_SoapMessage;
using Message = TripLOAMobile.WS_SoapMessage.Message;

namespace TripLOAMobile
{
    /// <summary>
    /// Description of ShowMessageBox.
    /// </summary>
    public class ShowMessageBox : LocalizedForm
    {
        /// <summary>
        /// Holds the messages shown, one per list row at the same index; InitializeInformations
        /// replaces it and btnDelete_Click drops the deleted entry.
        /// </summary>
        private Message[] messages;
        /// <summary>
        /// Busy indicator laid over the form while a server request is pending; startAnimation and
        /// stopAnimation run it.
        /// </summary>
        private AnimationControl animation;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.ListBox listMessages;
        private System.Windows.Forms.Label lblSender;
        private System.Windows.Forms.Label lblReceiver;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.MenuItem menuItemSendNew;
        private System.Windows.Forms.MenuItem menuItemReply;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.MenuItem menuRight;
        private System.Windows.Forms.TextBox fldText;
        private System.Windows.Forms.TextBox fldSender;
        private System.Windows.Forms.TextBox fldReceiver;
        private System.Windows.Forms.TextBox fldObject;
        private System.Windows.Forms.ComboBox comboMessage;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;

        public ShowMessageBox()
        {
            // Centered from the form's Width and Height as they are here, read before
            // InitializeComponent runs.
            animation = new AnimationControl();
            int x = this.Width / 2 - this.animation.Width / 2;
            int y = this.Height / 2 - this.animation.Height / 2;

            this.animation.Location = new Point(x, y);
            this.Controls.Add(this.animation);
            this.animation.BringToFront();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            AddMenusToDictionary();

            UpdateResources();

            comboMessage.Items.Add(ResourceManager.Instance.GetString("UnreadMessages"));
            comboMessage.Items.Add(ResourceManager.Instance.GetString("AllMessages"));
            fldText.ScrollBars = ScrollBars.Vertical;
            // Setting the index raises comboMessage_SelectedIndexChanged, so this line sends the
            // first request for unread messages and starts the busy animation.
            comboMessage.SelectedIndex = 0;

            //Disable menusasits not fromhome 
            if (Welcome.formBuffer.GetFormNames().Contains("ShowProfileInfo"))
            {
                // Back to Home is enabled only when a form registered as ShowProfileInfo is in the
                // form buffer.
                menuItem4.Enabled = true;
            }
            else
            {
                menuItem4.Enabled = false;
            }
        }

        /// <summary>
        /// Replaces the list with one "Sender : Title" row per message; with 3 messages i ends at 3
        /// and row 0 is selected. Selecting row 0 raises listMessages_SelectedIndexChanged, which
        /// fills the fields and may mark the message as read. With no messages the index stays -1
        /// and Reply is disabled.
        /// </summary>
        void InitializeInformations(Message[] m)
        {
            this.listMessages.Items.Clear();
            this.messages = m;
            int i = 0;
            foreach (Message message in this.messages)
            {
                this.listMessages.Items.Add(message.Sender + " : " + message.Title);
                i++;
            }
            this.listMessages.SelectedIndex = i == 0 ? -1 : 0;
            this.menuItemReply.Enabled = i == 0 ? false : true;

            // With an empty list the list and fields are disabled; otherwise every control of the
            // form is enabled again.
            if (this.listMessages.Items.Count == 0)
            {
                this.listMessages.Enabled = false;
                this.fldSender.Enabled = false;
                this.fldReceiver.Enabled = false;
                this.fldObject.Enabled = false;
                this.fldText.Enabled = false;
                // Clearing the rows disabled it; a new message can be sent all the same.
                this.menuItemSendNew.Enabled = true;
                
            }
            else
            {
                foreach (Control c in this.Controls)
                    c.Enabled = true;

            }
        }

        /// <summary>
        /// Appends to whatever fldReceiver already holds, so callers run Clear first. Each name
        /// gets a trailing ';' and the last one is cut, e.g. {"a","b"} gives "a;b;" then "a;b"; an
        /// empty array leaves the text empty.
        /// </summary>
        void FillReceiver(string[] receiver)
        {
            foreach (string r in receiver)
                this.fldReceiver.Text += (r + ";");
            if (this.fldReceiver.Text.Length > 0)
                this.fldReceiver.Text = this.fldReceiver.Text.Remove(this.fldReceiver.Text.Length-1, 1);
        }
        void Clear()
        {
            this.fldSender.Text = "";
            this.fldReceiver.Text = "";
            this.fldObject.Text = "";
            this.fldText.Text = "";
        }

        /// <summary>
        /// Registers each menu item with the base class under a key; the constructor calls this
        /// before UpdateResources. The keys are not the field names: menuItemSendNew is "menuItem1"
        /// and menuItemReply is "menuItem2".
        /// </summary>
        protected override void AddMenusToDictionary()
        {

            base.AddMenuToDictionary(this.menuLeft, "menuLeft");
            base.AddMenuToDictionary(this.menuRight, "menuRight");
            base.AddMenuToDictionary(this.menuItemSendNew, "menuItem1");
            base.AddMenuToDictionary(this.menuItemReply, "menuItem2");
            base.AddMenuToDictionary(this.menuItem3, "menuBack");
            base.AddMenuToDictionary(this.menuItem4, "menuHome");
        }
        
        #region RemoteResourceProviderManagement
        /// <summary>
        /// Callback for both message loads. It stops the animation first, so the controls are
        /// enabled whatever the outcome; a status other than "ok" is shown to the user as it is,
        /// and any exception while filling the list shows the localized "Exception" string.
        /// </summary>
        void rrp_MessageResponse(RemoteResourceProvider.MessageResponseEventArgs e)
        {
            stopAnimation();
            try
            {
                if (e.Status == "ok")
                {
                    this.InitializeInformations(e.Messages);
                }
                else
                {
                    MessageBox.Show(e.Status);
                }
            }
            catch (ArgumentException)
            {
                MessageBox.Show(ResourceManager.Instance.GetString("Exception"));
            }
            catch (Exception )
            {
                MessageBox.Show(ResourceManager.Instance.GetString("Exception"));
            }

        }

        /// <summary>
        /// Callback for btnDelete_Click. The row and its message were removed locally before the
        /// request, so they stay removed whether the server reports success or not; only the
        /// message box differs.
        /// </summary>
        void rrp_DeleteResponse(RemoteResourceProvider.BooleanResponseEventArgs e)
        {
            if (e.Status == "ok" && e.Succeed == true)
            { 
                MessageBox.Show(ResourceManager.Instance.GetString("MessageDeleted")); 
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("MessageNotDeleted"));
            }

            // First, so that the controls disabled below for an empty list stay so, and a reading
            // started by reselecting the first row keeps its animation.
            stopAnimation();

            if (this.listMessages.Items.Count == 0)
            {
                menuItemSendNew.Enabled = true;
                menuItemReply.Enabled = false;
                listMessages.Enabled = false;
                fldSender.Enabled = false;
                fldReceiver.Enabled = false;
                fldObject.Enabled = false;
                fldText.Enabled = false;
            }
            else
            {
                menuItemSendNew.Enabled = true;
                menuItemReply.Enabled = true;
                // Selecting row 0 shows the next message in the fields, which Clear emptied when
                // the delete was sent.
                listMessages.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Callback for the mark-as-read request from listMessages_SelectedIndexChanged. IsRead was
        /// set locally before the request, so here only a failure is reported, and the animation
        /// stops in both cases.
        /// </summary>
        void rrp_MarkedResponse(RemoteResourceProvider.BooleanResponseEventArgs e)
        {

            if (e.Status == "ok" && e.Succeed == true)
            {
                
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("MessageNotMarked"));
            }

            stopAnimation();
        }

        #endregion

        #region WindowsEventHandling

        /// <summary>
        /// On each paint, calls WinAPI.ShowDoneButton with false, then draws the circles image and
        /// two stacked bands under the title.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            WinAPI.ShowDoneButton(Handle, false);
            base.OnPaint(e);
            // Draws with the Graphics of the paint arguments, which stays open for the paint.
            Graphics g = e.Graphics;
            {
                //the line delimiter
                g.DrawImage(Properties.Resources.circles, 3, this.AutoScrollPosition.Y + 3);

                //A Gradient would look better but wasn't easy to implement
                Point[] p = new Point[]{ new Point(40, this.AutoScrollPosition.Y + 25),
                    new Point(195, this.AutoScrollPosition.Y + 25),
                    new Point(190,this.AutoScrollPosition.Y + 30),
                    new Point(40,this.AutoScrollPosition.Y + 30) };
                // The green band joins (40,25), (195,25), (190,30) and (40,30), each Y offset by
                // AutoScrollPosition.Y, which is zero or negative once the form scrolls, so the
                // drawing moves with the controls.
                using (Brush b = new SolidBrush(Color.Green))
                {
                    g.FillPolygon(b, p);
                }

                // The same points are reused for a second band 5 pixels lower, Y 30 to 35, with
                // its right end shifted 10 to the left: X 185 at the top and 180 at the bottom.
                p[0].Y = p[1].Y = this.AutoScrollPosition.Y + 30;
                p[2].Y = p[3].Y = this.AutoScrollPosition.Y + 35;

                p[1].X -= 10;
                p[2].X -= 10;

                using (Brush b = new SolidBrush(Color.GreenYellow))
                {
                    g.FillPolygon(b, p);
                }
            }
        }
        /// <summary>
        /// Shows the selected message. The text is split on '\n' and each piece is joined again
        /// with "\r\n", since a multiline TextBox breaks lines on CR LF; "a\nb" becomes
        /// "a\r\nb\r\n". An unread message is flagged locally and reported to the server, and the
        /// animation runs until rrp_MarkedResponse.
        /// </summary>
        void listMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = listMessages.SelectedIndex;

            if (i != -1)
            {
                Message mess = this.messages[i];
                this.Clear();
                this.fldSender.Text = mess.Sender;
                this.FillReceiver(mess.Receiver);
                this.fldObject.Text = mess.Title;
                string[] pieces = mess.Text.Split('\n');
                foreach (string s in pieces)
                    this.fldText.Text += (s + "\r\n");
                if (!mess.IsRead)
                {
                    mess.IsRead = true;
                    Welcome.rrp.MarkMessageAsRead(this,
                        new RemoteResourceProvider.BooleanResponseHandler(rrp_MarkedResponse), mess.Id);
                    this.startAnimation();
                }


            }
            // Send new is enabled only while a row is selected; InitializeInformations and
            // rrp_DeleteResponse turn it back on for an empty list.
            menuItemSendNew.Enabled = (i == -1) ? false : true;

        }
        /// <summary>
        /// Sends the delete for the selected message, then removes its row and array entry without
        /// waiting for the reply. With 3 messages and row 1 selected, the Where filter keeps
        /// entries 0 and 2. The animation runs until rrp_DeleteResponse.
        /// </summary>
        void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.listMessages.SelectedIndex != -1)
            {
                Message m = this.messages[this.listMessages.SelectedIndex];
                Welcome.rrp.DeleteMessage(this,
                    new RemoteResourceProvider.BooleanResponseHandler(this.rrp_DeleteResponse), m.Id);
                this.Clear();
               int selected = this.listMessages.SelectedIndex;
                // The message is removed with its row, so the list stays parallel to messages.
                this.listMessages.Items.RemoveAt(selected);
                this.messages = this.messages.Where((message, index) => index != selected).ToArray();
               

                startAnimation();
            }
            else
            {
                MessageBox.Show(ResourceManager.Instance.GetString("NoMessageSelected"));
            }
        }
        /// <summary>
        /// Expects a selected row; InitializeInformations and rrp_DeleteResponse disable Reply when
        /// the list is empty. The new form gets the sender as receiver and "RE: " plus the title,
        /// is registered in Welcome.formBuffer, shown modally and disposed when closed.
        /// </summary>
        void reply_Click(object sender, EventArgs e)
        {
            Message m = this.messages[this.listMessages.SelectedIndex];
            ///Creo newform loading sender, recipient and object
            ///and show it 

            ShowSendMessage f = new ShowSendMessage(m.Sender, "RE: " + m.Title);
            Welcome.formBuffer.Add(f, "ShowSendMessage");
            f.ShowDialog();
            f.Dispose();

        }
        /// <summary>
        /// Opens an empty ShowSendMessage modally. Unlike reply_Click, it registers the form under
        /// the localized string for "ShowSendMessage" rather than under the literal name.
        /// </summary>
        void createNew_Click(object sender, EventArgs e)
        {
            //Show new Message
            ShowSendMessage f = new ShowSendMessage();

            Welcome.formBuffer.Add(f, ResourceManager.Instance.GetString("ShowSendMessage"));
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Index 0 asks for unread messages, and index 1 asks for received messages with the
        /// arguments 0 and 10000; both answer in rrp_MessageResponse. Any other index, such as -1,
        /// sends nothing.
        /// </summary>
        void comboMessage_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboMessage.SelectedIndex;
            switch(selectedIndex)
            {
                case 0 :
                    this.Clear();
                    Welcome.rrp.GetUnreadMessages(this,
                        new RemoteResourceProvider.MessageResponseHandler(rrp_MessageResponse));
                    this.startAnimation();
                    break;
                case 1:
                    this.Clear();
                    Welcome.rrp.GetReceivedMessages(this,
                        new RemoteResourceProvider.MessageResponseHandler(rrp_MessageResponse), 0, 10000);
                    this.startAnimation();
                    break;
            }
        }

        private delegate void animationDel();
        /// <summary>
        /// Undoes startAnimation: enables every control of the form and both top menus, stops the
        /// animation and turns AutoScroll back on. Every rrp_ handler calls it, so the form becomes
        /// usable again once a request answers.
        /// </summary>
        private void stopAnimation()
        {
            foreach (Control c in this.Controls)
            {
                c.Enabled = true;

            }
            menuLeft.Enabled = true;
            menuRight.Enabled = true;

            this.animation.StopAnimation();

            this.AutoScroll = true;

        }
        /// <summary>
        /// Blocks input while a request is pending: disables each control of the form and both top
        /// menus, starts the animation and turns AutoScroll off.
        /// </summary>
        private void startAnimation()
        {
            foreach (Control c in this.Controls)
            {
                c.Enabled = false;

            }
            menuLeft.Enabled = false;
            menuRight.Enabled = false;


            this.animation.StartAnimation();

            this.AutoScroll = false;


        }
        #endregion

        /// <summary>
        /// Back closes this form through Welcome.formBuffer.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Close();
        }

        /// <summary>
        /// Back to Home calls Clear on Welcome.formBuffer.
        /// </summary>
        private void menuItem4_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Clear();
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// class dispose the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menus: the left menu holds Back and Back to Home, and the right menu holds
        /// Send new Message and Reply to selected. Places the controls for a 240 by 268 client area
        /// and wires the click and selection handlers used above.
        /// </summary>
        void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLeft = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuRight = new System.Windows.Forms.MenuItem();
            this.menuItemSendNew = new System.Windows.Forms.MenuItem();
            this.menuItemReply = new System.Windows.Forms.MenuItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.listMessages = new System.Windows.Forms.ListBox();
            this.lblSender = new System.Windows.Forms.Label();
            this.lblReceiver = new System.Windows.Forms.Label();
            this.lblObject = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.fldText = new System.Windows.Forms.TextBox();
            this.fldSender = new System.Windows.Forms.TextBox();
            this.fldReceiver = new System.Windows.Forms.TextBox();
            this.fldObject = new System.Windows.Forms.TextBox();
            this.comboMessage = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuLeft);
            this.mainMenu1.MenuItems.Add(this.menuRight);

            // 
            // menuLeft
            // 
            this.menuLeft.MenuItems.Add(this.menuItem3);
            this.menuLeft.MenuItems.Add(this.menuItem4);
            this.menuLeft.Text = "Back";

            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Back";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);

            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Back to Home";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);

            // 
            // menuRight
            // 
            this.menuRight.MenuItems.Add(this.menuItemSendNew);
            this.menuRight.MenuItems.Add(this.menuItemReply);
            this.menuRight.Text = "Send Message";
            // 
            // menuItemSendNew
            // 
            this.menuItemSendNew.Text = "Send new Message";
            this.menuItemSendNew.Click += new System.EventHandler(this.createNew_Click);
            // 
            // menuItemReply
            // 
            this.menuItemReply.Text = "Reply to selected";
            this.menuItemReply.Click += new System.EventHandler(this.reply_Click);

            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.Location = new System.Drawing.Point(40, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(160, 20);
            this.lblTitle.Text = "La tua Inbox";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listMessages
            // 
            this.listMessages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.listMessages.ForeColor = System.Drawing.Color.GreenYellow;
            this.listMessages.Location = new System.Drawing.Point(4, 71);
            this.listMessages.Name = "listMessages";
            this.listMessages.Size = new System.Drawing.Size(233, 58);
            this.listMessages.TabIndex = 1;
            this.listMessages.TabStop = false;
            this.listMessages.SelectedIndexChanged += new System.EventHandler(this.listMessages_SelectedIndexChanged);
            // 
            // lblSender
            // 
            this.lblSender.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.lblSender.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblSender.Location = new System.Drawing.Point(4, 132);
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size(100, 21);
            this.lblSender.Text = "From:";
            // 
            // lblReceiver
            // 
            this.lblReceiver.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.lblReceiver.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblReceiver.Location = new System.Drawing.Point(4, 153);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new System.Drawing.Size(100, 21);
            this.lblReceiver.Text = "To:";
            // 
            // lblObject
            // 
            this.lblObject.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.lblObject.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblObject.Location = new System.Drawing.Point(4, 174);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(100, 21);
            this.lblObject.Text = "Object:";
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Green;
            this.btnDelete.ForeColor = System.Drawing.Color.GreenYellow;
            this.btnDelete.Location = new System.Drawing.Point(175, 45);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(62, 20);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // fldText
            // 
            this.fldText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fldText.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldText.Location = new System.Drawing.Point(4, 195);
            this.fldText.Multiline = true;
            this.fldText.Name = "fldText";
            this.fldText.ReadOnly = true;
            this.fldText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fldText.Size = new System.Drawing.Size(233, 70);
            this.fldText.TabIndex = 16;
            this.fldText.TabStop = false;
            // 
            // fldSender
            // 
            this.fldSender.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldSender.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldSender.Location = new System.Drawing.Point(111, 132);
            this.fldSender.Name = "fldSender";
            this.fldSender.ReadOnly = true;
            this.fldSender.Size = new System.Drawing.Size(126, 21);
            this.fldSender.TabIndex = 17;
            this.fldSender.TabStop = false;
            // 
            // fldReceiver
            // 
            this.fldReceiver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldReceiver.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldReceiver.Location = new System.Drawing.Point(111, 153);
            this.fldReceiver.Name = "fldReceiver";
            this.fldReceiver.ReadOnly = true;
            this.fldReceiver.Size = new System.Drawing.Size(126, 21);
            this.fldReceiver.TabIndex = 18;
            this.fldReceiver.TabStop = false;
            // 
            // fldObject
            // 
            this.fldObject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.fldObject.ForeColor = System.Drawing.Color.GreenYellow;
            this.fldObject.Location = new System.Drawing.Point(111, 174);
            this.fldObject.Name = "fldObject";
            this.fldObject.ReadOnly = true;
            this.fldObject.Size = new System.Drawing.Size(126, 21);
            this.fldObject.TabIndex = 19;
            this.fldObject.TabStop = false;
            // 
            // comboMessage
            // 
            this.comboMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.comboMessage.ForeColor = System.Drawing.Color.GreenYellow;
            this.comboMessage.Location = new System.Drawing.Point(4, 45);
            this.comboMessage.Name = "comboMessage";
            this.comboMessage.Size = new System.Drawing.Size(165, 22);
            this.comboMessage.TabIndex = 24;
            this.comboMessage.SelectedIndexChanged += new System.EventHandler(this.comboMessage_SelectedIndexChanged);
            // 
            // ShowMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.comboMessage);
            this.Controls.Add(this.fldObject);
            this.Controls.Add(this.fldReceiver);
            this.Controls.Add(this.fldSender);
            this.Controls.Add(this.fldText);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblObject);
            this.Controls.Add(this.lblReceiver);
            this.Controls.Add(this.lblSender);
            this.Controls.Add(this.listMessages);
            this.Controls.Add(this.lblTitle);
            this.Menu = this.mainMenu1;
            this.Name = "ShowMessageBox";
            this.Text = "TripLOA Mobile";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
