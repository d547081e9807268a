namespace TripLOAMobile.InternalEntities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// This class represents a visual control displaying the proposed trips,
    /// five for every page. Every row holds a link with the trip's title and
    /// a comment below it. The rows have alternating colors and are divided
    /// by separator lines. By touching the link of one row, there will be
    /// opened a new Window with the details of the trip.
    /// </summary>
    public class ListViewTravelControl : UserControl
    {
        /// <summary>
        /// The trips, or notifications, shown on a page; the paging arithmetic counts with it.
        /// </summary>
        private const int maxTravelForPage = 5;

        #region Private Attributes

        /// <summary>
        /// Contains all components of this class.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// It's used to show animation. 
        /// </summary>
        private AnimationControl animation;

        /// <summary>
        /// Height of this class.
        /// </summary>
        private int customHeight;

        /// <summary>
        /// Width of this class.
        /// </summary>
        private int customWidth;

        /// <summary>
        /// Count the travels in buffer.
        /// </summary>
        private int count;

        /// <summary>
        /// Number of a page. This control contains five travels
        /// for every page.
        /// </summary>
        private int numberOfPage;

        /// <summary>
        /// Height of one travel in the compotation control
        /// </summary>
        private int rectangleHeight;

        /// <summary>
        /// It's used to read the links of travels.
        /// </summary>
        private int next;

        /// <summary>
        /// It's used to read the comment's travels.
        /// </summary>
        private int next_Comment;

        /// <summary>
        /// Position on y-axis to show the travels.
        /// </summary>
        private int pointLabel;

        /// <summary>
        /// Position on y-axis to show the comment of travels.
        /// </summary>
        private int pointComment;

        /// <summary>
        /// Ddefined travels.
        /// </summary>
        private List<UserLink> listTravel;

        /// <summary>
        /// Comment of travels.
        /// </summary>
        private List<string> commentTravel;

        /// <summary>
        /// Travels to show.
        /// </summary>
        private List<string> travel;

        /// <summary>
        /// Indexes with ID travels.
        /// </summary>
        private List<int> indexTravel;

        /// <summary>
        /// Array color.
        /// </summary>
        private List<bool> arrayBool;

        /// <summary>
        /// Value true to show the travels.
        /// </summary>
        private bool load;

        /// <summary>
        /// Value to show the comment's travel.
        /// </summary>
        private bool loadComment;

        /// <summary>
        /// Value to show the separitor line.
        /// </summary>
        private bool loadSeparator;

        /// <summary>
        /// Value to control the initialize of the travels
        /// </summary>
        private bool initializes;

        /// <summary>
        /// Value to control the actual page to travels.
        /// </summary>
        private bool modify;

        /// <summary>
        /// Value to control the first access in this page
        /// to load the comments travel.
        /// </summary>
        private bool firstLoad;

        /// <summary>
        /// Value true to show the notifications.
        /// </summary>
        private bool notification;

        /// <summary>
        /// Value to control load the comment travels.
        /// </summary>
        private bool flag;

        /// <summary>
        /// Value to control the previous notification page.
        /// </summary>
        public bool backNot;

        /// <summary>
        /// Value to control the next notification page.
        /// </summary>
        public bool nextNot;

        /// <summary>
        /// Color separitor line.
        /// </summary>
        private Color colorSeparator;

        /// <summary>
        /// Color odd rows
        /// </summary>
        private Color colorOddRows;

        /// <summary>
        /// Color even rows
        /// </summary>
        private Color colorEvenRows;

        #endregion

        #region Clean up resources

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.SuspendLayout();

            // create in the designer the control
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "listViewTravelControl";
            this.Size = new System.Drawing.Size(146, 130);

            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initilizes all the components of this control
        /// according to the design. It also initializes all the private
        /// variables.
        /// </summary>
        public ListViewTravelControl() : base()
        {
            InitializeComponent();

            flag = false;
            load = false;
            loadComment = false;
            modify = false;
            initializes = false;
            firstLoad = false;
            loadSeparator = false;
            notification = false;
            colorEvenRows = Color.FromArgb(222, 243, 123);
            colorOddRows = Color.White;
            colorSeparator = Color.GreenYellow;

            count = 0;

            next = 0;
            next_Comment = 0;
            // The capacity of 5 bounds every slot loop that uses listTravel.Capacity.
            listTravel = new List<UserLink>(maxTravelForPage);
            // Titles start 7 pixels and comments 23 pixels below the top of a row.
            pointLabel = 7;
            pointComment = 23;
            numberOfPage = 0;

            this.animation = new AnimationControl();
            // Reads the size set during InitializeComponent, so the animation is centred on the
            // control.
            int pointX = this.Width / 2 - this.animation.Width / 2;
            int pointY = this.Height / 2 - this.animation.Height / 2;
            this.animation.Location = new Point(pointX, pointY);
            Controls.Add(this.animation);
            this.animation.BringToFront();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ide">Id</param>
        public ListViewTravelControl(int ide)
        {
            colorEvenRows = Color.FromArgb(222, 243, 123);
            colorOddRows = Color.White;
            colorSeparator = Color.GreenYellow;
            count = 0;
            next = 0;
            // This constructor serves the notification list: notification makes the first paint
            // call LoadNotifications.
            notification = true;
            flag = false;
            load = false;
            loadComment = false;
            backNot = false;
            nextNot = false;

            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets the backcolor odd rows
        /// </summary>
        public Color SetBackColorOddRows
        {
            set
            {
                colorOddRows = value;
        }
        }

        /// <summary>
        /// Sets the backcolor even rows.
        /// </summary>
        public Color SetBackColorEvenRows
        {
            set
            {
                colorEvenRows = value;
            }
        }

        /// <summary>
        /// Loads separator.
        /// </summary>
        public bool Separator
        {
            set
            {
                loadSeparator = value;
            }
        } 

        /// <summary>
        /// Sets the separator color.
        /// </summary>
        public Color SetColorSeparator
        {
            set
            {
                colorSeparator = value;
            }
        }

        public bool TravelsAreBookable { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the trips' id.
        /// </summary>
        private int[] Ide
        {
            set
            {
                if (indexTravel == null)
                {
                    indexTravel = new List<int>();
                }

                foreach (int s in value)
                {
                    // Appends, so each Load adds its ids after the earlier ones. Ids, links and
                    // comments must come in arrays of equal length to stay aligned by index.
                    indexTravel.Add(s);
                }
            }
        }

        public int MaxTravelsForPage
        {
            get
            {
                return maxTravelForPage;
            }
        }

        public int ActualNumberPage
        {
            get
            {
                return numberOfPage;
            }
        }

        /// <summary>
        /// Array of the links of travels.
        /// </summary>
        private string[] Links
        {
            set
            {
                if (travel == null)
                {
                    travel = new List<string>();
                    arrayBool = new List<bool>();
                }

                foreach (string s in value)
                {
                    travel.Add(s);
                    // Each link gets a matching opened flag, initially false, so arrayBool stays
                    // the same length as travel.
                    arrayBool.Add(false);
                }
            }
        }

        /// <summary>
        /// Array of comments
        /// </summary>
        public string[] Comments
        {
            set
            {
                if (commentTravel == null)
                {
                    commentTravel = new List<string>();
                }

                foreach (string s in value)
                {
                    // Appends rather than replaces, like Links and Ide.
                    commentTravel.Add(s);
                }
            }
        }

        /// <summary>
        /// Checks if there is more than one page.
        /// </summary>
        /// <returns>true if more than one page true else false</returns>
        public bool TravelsInPage()
        {
            if (travel.Count > maxTravelForPage)
            {
                return true;
            }

            return false;
        }

        public bool PageIsFull()
        {
            // The links of the page that hold a trip; the others are blank.
            return (listTravel.Count(link => link.Text != "") % maxTravelForPage == 0);
        }

        /// <summary>
        /// Checks if this is the last page.
        /// </summary>
        /// <returns>true if this is the last page else false</returns>
        public bool NowIsInTheLastPage()
        {
            // Holds once the final trip is on screen. With 7 trips this is after the second
            // GoNext, when next is 7.
            return next >= travel.Count;
        }

        /// <summary>
        /// Sets control's color.
        /// </summary>
        /// <param name="evenRows">color for even rows</param>
        /// <param name="OddRows">color for odd rows</param>
        /// <param name="Separator">color for separator row</param>
        public void MultiColorsControl(Color evenRows, Color OddRows, Color Separator)
        {
            this.SetBackColorEvenRows = evenRows;
            this.SetBackColorOddRows = OddRows;
            this.SetColorSeparator = Separator;
        }

        /// <summary>
        /// Controlles init controls
        /// </summary>
        public void InitializesControls()
        {
            /* intializes links of travels on the current page. the current page has 5 travels */
            for (int i = 0; i < listTravel.Capacity; i++)
            {
                // Capacity is the 5 given in the constructor and Count starts at 0, so five links
                // are created. With 48-pixel rows they sit at y = 7, 55, 103, 151 and 199.
                listTravel.Add(new UserLink());    
                listTravel.ElementAt(i).Width = this.Width - 6;
                // Count - 1 is the index of the link just added, so slots 0, 2 and 4 take the even
                // colour and 1 and 3 the odd one, matching the bands drawn in OnPaint.
                listTravel.ElementAt(i).BackColor = (listTravel.Count - 1) % 2 == 0 ? colorEvenRows : colorOddRows;
                listTravel.ElementAt(i).Location = new Point(4, pointLabel);
                Controls.Add(listTravel.ElementAt(i));

                pointLabel += rectangleHeight;
            }
        }

        /// <summary>
        /// This method makes the table for displaying the elements
        /// </summary>
        public void Section()
        {
            customHeight = 0;
            customWidth = this.Width;
            // With the size fixed by OnResize this is 240 / 5 = 48. Until this runs
            // rectangleHeight is 0 and every row is placed at the same height.
            rectangleHeight = this.Size.Height / maxTravelForPage;
        }

        /// <summary>
        /// Load links traveles, comments and ids.
        /// </summary>
        /// <param name="travel">link</param>
        /// <param name="commentTravel">comment</param>
        /// <param name="idTravel">id travel</param>
        public void Load(string[] travel, string[] commentTravel, int[] idTravel)
        {
            this.Links = travel;
            this.Comments = commentTravel;
            this.Ide = idTravel;
        }

        /// <summary>
        /// Loads the links, comments and ids travels.
        /// </summary>
        public void GoNext()
        {
            count = 0;
            loadComment = true;
            int i;
            int x = 0;

            if (!initializes)
            {
                // The five links are created on the first call only. Section must have run before
                // this so that rectangleHeight gives them distinct positions.
                this.InitializesControls();
                initializes = true;
            }

            /* saves the position for the links */
            if (count != 0)
            {
                x = count;
            }

            /* loads the new travels */
            for (i = x; i < listTravel.Capacity && next <= travel.Count - 1; i++)
            {
                // next is the position in travel of the trip put in this slot. It is left one past
                // the last trip loaded, which GoBack, NowIsInTheLastPage and addEventClick rely
                // on.
                listTravel.ElementAt(i).Text = travel.ElementAt(next);
                listTravel.ElementAt(i).Index = indexTravel.ElementAt(next);
                if (arrayBool[next])
                {
                    listTravel.ElementAt(i).ForeColor = Color.Red;
                }
                else
                {
                    listTravel.ElementAt(i).ForeColor = Color.Blue;
                }
                next++;
            }

            addEventClick();

            // i is the number of slots filled. When no trip was left to load it is 0, the page
            // number stays and the previous texts remain. With 7 trips, the second call fills two
            // slots, blanks slots 2 to 4 and moves to page 2.
            x = i;
            if (x != 0)
            {
                modify = true;
            }

            /* if the page isn't full, the other it's empty */
            if (modify)
            {
                numberOfPage++;
                while (x < listTravel.Capacity)
                {
                    listTravel.ElementAt(x).Text = "";
                    x++;
                    count++;
                }
            }

            load = true;
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Loads the links, comments and ids of previous page.
        /// </summary>
        public void GoBack()
        {
            if (load)
            {
                load = true;
            }
            
            loadComment = false;

            /* the list is empty, or all on the first page */
            if (next <= maxTravelForPage)
            {
                return;
            }

            numberOfPage--;

            // Rounds next down to the first trip of the current page and then steps one page back:
            // 7 goes to 5 and then 0, and 15 goes to 10 and then 5.
            if (next % maxTravelForPage == 0)
            {
                next -= maxTravelForPage;
            }

            while (next % maxTravelForPage != 0)
            {
                next--;
            }
            
            if (next == 0)
            {
                return;
            }
            else
            {
                next -= maxTravelForPage;
            }

            // Every page before the last holds five trips, so this loop fills all five slots and
            // no blanking is needed, unlike in GoNext.
            for (int i = 0; i < listTravel.Capacity && next <= travel.Count - 1; i++)
            {
                listTravel.ElementAt(i).Text = travel[next];
                listTravel.ElementAt(i).Index = indexTravel[next];
                if (arrayBool[next])
                {
                    listTravel.ElementAt(i).ForeColor = Color.Red;
                }
                else
                {
                    listTravel.ElementAt(i).ForeColor = Color.Blue;
                }

                next++;

            }

            load = true;
            this.addEventClick();
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Loads the comments.
        /// </summary>
        /// <param name="g">Graphics</param>
        private void LoadComments(Graphics g)
        {
            // firstLoad lets ModifyComments rewind only after comments have been drawn forward at
            // least once.
            if (!firstLoad)
            {
                firstLoad = true;
            }

            if (flag)
            {
                flag = false;
            }

            pointComment = 23;
            int i;

            for (i = 0; i < listTravel.Capacity && next_Comment <= commentTravel.Count - 1; i++)
            {
                // Titles sit at 7 plus a multiple of rectangleHeight, and each comment is drawn 16
                // pixels lower: at 23, 71, 119, 167 and 215 for 48-pixel rows.
                g.DrawString(commentTravel[next_Comment], new System.Drawing.Font(FontFamily.GenericMonospace,
                    9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4,
                    pointComment, this.Width - 2, 25));

                pointComment += rectangleHeight;
                next_Comment++;
            }

            if (modify)
            {
                for (; i < listTravel.Capacity; i++)
                {
                    g.DrawString("", new System.Drawing.Font(FontFamily.GenericMonospace,
                        9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4,
                        pointComment, this.Width - 2, 25));
                }
            }
        }

        /// <summary>
        /// Checks if the last notification page is full.
        /// </summary>
        /// <returns>true if the last page is full else false</returns>
        public bool PageNotificationIsFull()
        {
            // Zero entries also gives true.
            return (travel.Count % maxTravelForPage == 0);
        }

        /// <summary>
        /// Go to next notification
        /// </summary>
        public void GoNextNotification()
        {
            // Clearing notification makes OnPaint call NextNotification instead of
            // LoadNotifications. Update paints at once rather than waiting for the message loop.
            nextNot = true;
            backNot = false;
            notification = false;
            load = true;
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Loads the next notificaction.
        /// </summary>
        /// <param name="g">Graphics</param>
        private void NextNotification(Graphics g)
        {
            // position from where to write on y-axis (title of notification)
            int pos_Label = 7;

            // position from where to write on y-axis (text of notification)
            int pos_Comment = 23;

            int count = 0;
            
            bool flag = false;
            // Draws up to five entries from next and counts a page only if at least one was drawn.
            while (next < travel.Count && count < maxTravelForPage)
            {
                // write on X-axis
                g.DrawString(travel[next], new System.Drawing.Font(FontFamily.GenericMonospace,
                    9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pos_Label,
                    this.Width - 2, 25));

                // write on X-axis
                g.DrawString(commentTravel[next], new System.Drawing.Font(FontFamily.GenericMonospace,
                    9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pos_Comment,
                    this.Width - 2, 25));

                pos_Label += rectangleHeight;
                pos_Comment += rectangleHeight;
                next++;
                count++;
                flag = true;
            }

            if (flag)
            {
                numberOfPage++;
                // if the list isn't full
                while (count < MaxTravelsForPage)
                {
                    // empty list on X-axis
                    g.DrawString("", new System.Drawing.Font(FontFamily.GenericMonospace,
                        9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pos_Label,
                        this.Width - 2, 25));

                    // empty list on X-axis
                    g.DrawString("", new System.Drawing.Font(FontFamily.GenericMonospace,
                        9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pos_Comment,
                        this.Width - 2, 25));

                    pos_Label += rectangleHeight;
                    pos_Comment += rectangleHeight;
                    count++;
                }
            }
        }

        /// <summary>
        /// Loads the previous notification.
        /// </summary>
        public void GoBackNotification()
        {
            // As in GoNextNotification, but OnPaint calls BackNotification.
            backNot = true;
            nextNot = false;
            notification = false;
            load = true;
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Loads the previous notification
        /// </summary>
        /// <param name="g">Graphics</param>
        private void BackNotification(Graphics g)
        {
            int label = 7;
            int comment = 23;
            int i = 0;

            // Same rewind as GoBack: up to 5 means there is no earlier page, and 7 goes to 5 and
            // then 0.
            if (next <= maxTravelForPage)
            {
                return;
            }

            numberOfPage--;

            if (next % maxTravelForPage == 0)
            {
                next -= maxTravelForPage;
            }

            while (next % maxTravelForPage != 0)
            {
                next--;
            }

            if (next == 0)
            {
                return;
            }
            else
            {
                next -= maxTravelForPage;
            }

            // loads the title's notification
            while (next <= travel.Count && i < maxTravelForPage)
            {
                g.DrawString(travel[next], new System.Drawing.Font(FontFamily.GenericMonospace,
                    9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, label,
                    this.Width - 2, 25));

                g.DrawString(commentTravel[next], new System.Drawing.Font(FontFamily.GenericMonospace,
                    9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, comment,
                    this.Width - 2, 25));

                label += rectangleHeight;
                comment += rectangleHeight;
                next++;
                i++;
            }

            //empty list
            while (i < MaxTravelsForPage)
            {
                g.DrawString("", new System.Drawing.Font(FontFamily.GenericMonospace,
                    9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, label,
                    this.Width - 2, 25));

                g.DrawString("", new System.Drawing.Font(FontFamily.GenericMonospace,
                    9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, comment,
                    this.Width - 2, 25));

                label += rectangleHeight;
                comment += rectangleHeight;
                i++;
            }
        }

        /// <summary>
        /// Loads the notifications.
        /// </summary>
        /// <param name="arrayTitle">Array of titles</param>
        /// <param name="arrayComment">Array of comments</param>
        public void Notifications(string[] arrayTitle, string[] arrayComment)
        {
            this.Links = arrayTitle;
            this.Comments = arrayComment;            
            this.Invalidate();
            this.Update();
        }

        /// <summary>
        /// Show the last notification
        /// </summary>
        /// <param name="g">Graphics</param>
        private void LoadNotifications(Graphics g)
        {
            if (travel != null)
            {
                // position from where to write on y-axis (title of notification)
                int pos_Label = 7;

                // position from where to write on y-axis (text of notification)
                int pos_Comment = 23;

                // Here next counts the notifications drawn, capped at 5, from 0 at every paint. It
                // is also where NextNotification starts, so after the first paint with 7
                // notifications the next page begins at index 5.
                next = 0;
                for (int i = 0; i < travel.Count && next < maxTravelForPage; i++)
                {
                    // write on X-axis
                    g.DrawString(travel[i], new System.Drawing.Font(FontFamily.GenericMonospace,
                        9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pos_Label,
                        this.Width - 2, 25));

                    // write on X-axis
                    g.DrawString(commentTravel[i], new System.Drawing.Font(FontFamily.GenericMonospace,
                        9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pos_Comment,
                        this.Width - 2, 25));

                    pos_Label += rectangleHeight;
                    pos_Comment += rectangleHeight;
                    next++;
                }
            }
        }

        /// <summary>
        /// Loads the comments
        /// </summary>
        /// <param name="g">Graphics.</param>
        private void ModifyComments(Graphics g)
        {
            if (firstLoad)
            {
                // As in GoBack, 0 means no comment has been drawn yet and 5 means the first page.
                // Otherwise next_Comment is rounded down to the page start and moved one page
                // back: 10 goes to 5 and then 0.
                if (next_Comment == 0 || next_Comment == maxTravelForPage)
                {
                    return;
                }

                if (next_Comment % maxTravelForPage == 0)
                {
                    next_Comment -= maxTravelForPage;
                }

                while (next_Comment % maxTravelForPage != 0)
                {
                    next_Comment--;
                }

                if (next_Comment == 0)
                {
                    return;
                }
                else
                {
                    next_Comment -= maxTravelForPage;
                }

                pointComment = 23;
                int i;

                for (i = 0; i < listTravel.Capacity && next_Comment <= commentTravel.Count - 1; i++)
                {
                    g.DrawString(commentTravel[next_Comment], new System.Drawing.Font(FontFamily.GenericMonospace,
                        9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pointComment,
                        this.Width - 2, 25));

                    pointComment += rectangleHeight;
                    next_Comment++;
                }
            }

            if (this.flag)
            {
                pointComment = 23;
                int i;

                for (i = 0; i < listTravel.Capacity && next_Comment <= commentTravel.Count - 1; i++)
                {
                    g.DrawString(commentTravel[next_Comment], new System.Drawing.Font(FontFamily.GenericMonospace,
                        9, FontStyle.Regular), new SolidBrush(Color.Black), new RectangleF(4, pointComment,
                        this.Width - 2, 25));

                    pointComment += rectangleHeight;
                    next_Comment++;
                    this.flag = false;
                }
            }
        }

        private void addEventClick()
        {
            // Handlers are attached only while next is at most 5, that is while the first page is
            // being loaded, or shown again by GoBack; one already attached is not added twice.
            // Later pages reuse the same five links.
            int x = this.next;
            if (x <= maxTravelForPage)
            {
                for (int i = 0; i < x; i++)
                {
                    this.listTravel[i].Click -= new EventHandler(this.link_Label_Click);
                    this.listTravel[i].Click += new EventHandler(this.link_Label_Click);
                }
                return;
            }

            // This reduces next to the number of trips on the current page. For next = 7 it gives
            // 2, and slots 2 to 4, which GoNext left blank, lose their handler. For a full page
            // such as next = 10 it gives 5 and nothing is removed.
            while (x > maxTravelForPage)
            {
                x -= maxTravelForPage;
            }

            // The slots that hold a trip have their handler again, once, after a partial page.
            for (int i = 0; i < x; i++)
            {
                this.listTravel[i].Click -= new EventHandler(this.link_Label_Click);
                this.listTravel[i].Click += new EventHandler(this.link_Label_Click);
            }

            for (int i = x; i < this.listTravel.Count; i++)
            {
                this.listTravel[i].Click -= new EventHandler(this.link_Label_Click);
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// This function changes the sizes according to the needs
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The size is pinned to 210 by 240. Setting Height or Width here raises Resize again,
            // and these checks stop that second pass from changing anything.
            if (this.Height != 240)
            {
                this.Height = 240;
            }

            if (this.Width != 210)
            {
                this.Width = 210;
            }            
        }

        /// <summary>
        /// This class colors the section and need a Paint event.
        /// This method colors five elements. Three with the color
        /// of the even rows, whith the SetBackColorEvenRows value, and
        /// two with the  color of the odd rows, with the SetBackColorOddRows value.
        /// This method also paint the lines for separating the travels.
        /// As there is a white line on the right of every element the odd's color
        /// has another size that the colo of the even's. This is the reason
        /// for which the even's color is used for painting the white lines
        /// on the right , after the elements is painted.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            // A paint that shows no other page, as when the control is uncovered, draws the page
            // on screen again: the trips' comments as after a tap on a trip, a later page of
            // notifications as after Next, from its first one, and the first page as at first.
            if (!this.load && this.next_Comment > 0)
            {
                this.flag = true;
                this.loadComment = true;
            }
            else if (!this.load && (this.nextNot || this.backNot) && this.numberOfPage > 0)
            {
                this.backNot = false;
                this.nextNot = true;
                this.next = this.numberOfPage * maxTravelForPage;
                this.numberOfPage--;
            }
            else if (!this.load && this.backNot)
            {
                this.notification = true;
            }

            // Until a page is loaded, a trip is opened or a notification mode is set, no row
            // background is drawn.
            if (this.load || this.flag || this.notification || this.nextNot || this.backNot)
            {
                using (SolidBrush brush = new SolidBrush(colorEvenRows))
                {
                    // colors the first even line
                    Rectangle box = new Rectangle(0, customHeight, this.Width, rectangleHeight);
                    // Even rows are 0, 2 and 4, so the step is two rows. With 48-pixel rows the
                    // bands start at y = 0, 96 and 192.
                    customHeight += 2 * rectangleHeight;
                    g.FillRectangle(brush, box);

                    // colors the second even line
                    box = new Rectangle(0, customHeight, this.Width, rectangleHeight);
                    customHeight += 2 * rectangleHeight;
                    g.FillRectangle(brush, box);

                    // colors the third even line
                    box = new Rectangle(0, customHeight, this.Width, rectangleHeight);
                    g.FillRectangle(brush, box);
                }

                // colors the odd lines
                using (SolidBrush brush = new SolidBrush(colorOddRows))
                {
                    // Odd rows 1 and 3 start at 48 and 144.
                    customHeight = rectangleHeight;
                    Rectangle box = new Rectangle(0, customHeight, this.Width, rectangleHeight);
                    customHeight += 2 * rectangleHeight;
                    g.FillRectangle(brush, box);

                    box = new Rectangle(0, customHeight, this.Width, rectangleHeight);
                    g.FillRectangle(brush, box);
                }

                // draws the horizontal lines
                using (SolidBrush brush = new SolidBrush(colorSeparator))
                {
                    customHeight = rectangleHeight;
                    Rectangle box = new Rectangle(0, 0, this.Width, 2);
                    g.FillRectangle(brush, box);

                    // Separators sit one pixel above each row boundary, at 47, 95, 143 and 191.
                    // The last one is moved up two pixels to 238 so it stays inside the control.
                    for (int i = 0; i < 4; i++)
                    {
                        box = new Rectangle(0, customHeight - 1, this.Width, 2);
                        g.FillRectangle(brush, box);
                        customHeight += rectangleHeight;
                    }

                    box = new Rectangle(0, customHeight - 2, this.Width, 2);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(0, 0, 2, this.Height);
                    g.FillRectangle(brush, box);

                    box = new Rectangle(this.Width - 2, 0, 2, this.Height);
                    g.FillRectangle(brush, box);
                }

                /* colors the odd element on the right with 5 pixels as there are two white lines on the right */
                using (SolidBrush brush = new SolidBrush(colorOddRows))
                {
                    // These 5-pixel strips lie just inside the top and bottom of rows 0, 2 and 4,
                    // at y = 2, 42, 97, 138, 193 and 233, between the 2-pixel side borders.
                    customHeight = rectangleHeight;
                    Rectangle box = new Rectangle(2, 2, this.Width - 4, 5);
                    g.FillRectangle(brush, box);

                    box = new Rectangle(2, customHeight - 1 - 5, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(2, customHeight + 1, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(2, customHeight - 1 - 5, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(2, customHeight + 1, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(2, customHeight - 2 - 5, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                }

                /* colors the elements with odd position on the right with 5 pixels */
                using (SolidBrush brush = new SolidBrush(colorEvenRows))
                {
                    // The same strips for rows 1 and 3, at y = 49, 90, 145 and 186.
                    customHeight = rectangleHeight;
                    Rectangle box = new Rectangle(2, customHeight + 1, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(2, customHeight - 1 - 5, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(2, customHeight + 1, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                    customHeight += rectangleHeight;

                    box = new Rectangle(2, customHeight - 1 - 5, this.Width - 4, 5);
                    g.FillRectangle(brush, box);
                }

                // A later paint repaints the background only if one of the other conditions above
                // still holds.
                this.load = false;

                // Opening a trip sets flag. Comments are painted straight onto the control and
                // every draw moves next_Comment forward. So before this paint redraws them,
                // next_Comment is taken back to the first comment of the current page: 7 becomes
                // 5, and 10 becomes 5 as well.
                if (flag)
                {
                    if (next_Comment % maxTravelForPage == 0)
                    {
                        next_Comment -= maxTravelForPage;
                    }

                    while (next_Comment % maxTravelForPage != 0)
                    {
                        next_Comment--;
                    }

                    this.firstLoad = false;
                }
            }

            // Only one notification mode is drawn per paint, and the initial list takes precedence
            // over paging.
            if (notification)
            {
                this.LoadNotifications(g);
            }
            else
                if (backNot)
                {
                    this.BackNotification(g);
                }
                else
                    if (nextNot)
                    {
                        this.NextNotification(g);
                    }

            /* comments */
            if (this.loadComment)
            {
                this.LoadComments(g);
            }
            else
            {
                this.ModifyComments(g);
            }
            // customHeight is a running offset during painting and must be 0 when the next paint
            // begins.
            customHeight = 0;
            modify = false;
        }

        /// <summary>
        /// Function to stop animation
        /// </summary>
        private void stopAnimation()
        {
            this.animation.StopAnimation();
        }

        /// <summary>
        /// Function to start animation
        /// </summary>
        private void startAnimation()
        {
            this.animation.StartAnimation();
        }

        /// <summary>
        /// This function realizes the "Click" event in order to have
        /// the links activated. The elements which are links will
        /// open a new from where the data of the travel will be
        /// displayed. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void link_Label_Click(object sender, EventArgs e)
        {
            startAnimation();
            UserLink link = (UserLink)sender;
            link.ForeColor = Color.Red;
            // The search starts at the first trip of the page on screen, for example index 5 on
            // page 2. It walks forward to the entry whose id equals the link's Index, so that id
            // must occur at or after this start or the index runs past the list.
            int i = (this.numberOfPage - 1) * maxTravelForPage;
            while (link.Index != indexTravel[i])
            {
                i++;
            }
            // Marks the trip as opened. GoNext and GoBack draw marked trips in red and the rest in
            // blue.
            this.arrayBool[i] = true;
            ShowDetails showDetails = new ShowDetails(indexTravel[i], TravelsAreBookable);
            Welcome.formBuffer.Add(showDetails, "ShowDetails");
            // Set before the dialog is shown, so the repaint on return draws this page's comments
            // again instead of the ones that follow.
            flag = true;
            stopAnimation();
            showDetails.ShowDialog();
            ((ShowTravelList)FindForm()).DetailsClosed(showDetails);
            showDetails.Dispose();
        }

        #endregion
    } 
}
