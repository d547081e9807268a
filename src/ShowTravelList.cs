using System;
using System.Linq;
using System.Windows.Forms;

using CompactFramework.Utilities.Localization;
using TripLOAMobile.WS_SoapTrip;
using TripLOAMobile.InternalEntities;
using TripLOAMobile.InternalEntities.ExtensionsMethods;

namespace TripLOAMobile
{
    /// <summary>
    /// A list of trips on a ListViewTravelControl, five a page. Each answer of the service holds
    /// the trips of one page plus the first trip of the next one, which tells that Next can ask
    /// for more; that trip is listed with the next answer. A tap on a trip opens ShowDetails.
    /// </summary>
    public class ShowTravelList : LocalizedForm
    {
        /// <summary>
        /// Asks the service for the numberOfRequest-th answer of the list.
        /// </summary>
        protected delegate void TravelListRequest(Control requirer, RemoteResourceProvider.TripListResponseHandler callback, int numberOfRequest);

        private TravelListRequest request;
        private int numberOfRequest;
        private bool moreTravels;
        private int reloadToPage;
        AnimationControl animation;

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuItem menuLeft;
        private System.Windows.Forms.MenuItem menuRight;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MainMenu mainMenu1;
        ListViewTravelControl travels;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            this.menuRight.Enabled = false;
            this.menuRight.Click += new System.EventHandler(this.menuRight_Click);
            // 
            // ShowTravelList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Menu = this.mainMenu1;
            this.Name = "ShowTravelList";
            this.Text = "TripLOA Mobile";
            this.ResumeLayout(false);
        }
        #endregion

        /// <param name="request">Asks for an answer of the list.</param>
        /// <param name="bookable">Whether the details of a trip offer booking and favourites.</param>
        protected ShowTravelList(TravelListRequest request, bool bookable)
        {
            this.request = request;

            animation = new AnimationControl();
            int x = this.Width / 2 - animation.Width / 2;
            int y = this.Height / 2 - animation.Height / 2;
            animation.Location = new System.Drawing.Point(x, y);
            this.Controls.Add(animation);
            animation.BringToFront();

            AddTravelList(bookable);

            InitializeComponent();
            AddMenusToDictionary();
            UpdateResources();
        }

        private void AddTravelList(bool bookable)
        {
            travels = new ListViewTravelControl();
            // 
            // listViewTravel
            // 
            this.SuspendLayout();
            travels.Location = new System.Drawing.Point(15, 15);
            travels.Name = "listViewTravel";
            travels.Size = new System.Drawing.Size(210, 240);
            travels.TabIndex = 0;
            travels.TravelsAreBookable = bookable;
            this.Controls.Add(travels);
            this.ResumeLayout(false);
            travels.Section();
        }

        /// <summary>
        /// Called when the details of a trip of the list close. When they changed a booking or a
        /// favourite, the list is asked again from its first answer up to the page on screen, once
        /// the tap that opened them has been handled. The search results stay as found, and a list
        /// that is closing too asks nothing.
        /// </summary>
        internal void DetailsClosed(ShowDetails details)
        {
            if (!details.NeedToReloadTheList || this is ShowSearchResults
                || Welcome.formBuffer.GetFormNames().FirstOrDefault() != GetType().Name)
                return;
            BeginInvoke(new MethodInvoker(() =>
            {
                ListViewTravelControl shown = travels;
                reloadToPage = shown.ActualNumberPage;
                AddTravelList(shown.TravelsAreBookable);
                Controls.Remove(shown);
                shown.Dispose();
                numberOfRequest = 0;
                RequestTravels();
            }));
        }

        protected override void AddMenusToDictionary()
        {
            AddMenuToDictionary(menuLeft, "menuLeft");
            AddMenuToDictionary(menuRight, "menuRight");
            AddMenuToDictionary(menuItem1, "menuBack");
            AddMenuToDictionary(menuItem2, "menuHome");
        }

        /// <summary>
        /// Asks for the next answer of the list; the response handler shows it.
        /// </summary>
        protected void RequestTravels()
        {
            startAnimation();
            request(this, new RemoteResourceProvider.TripListResponseHandler(rrp_TripListResponse), numberOfRequest);
        }

        /// <summary>
        /// Adds the trips of an answer to the list and shows the next page.
        /// </summary>
        protected void ShowTravels(TripInfo[] results)
        {
            numberOfRequest++;
            moreTravels = results.Length > Welcome.MaxnumberOfResult;
            int count = moreTravels ? Welcome.MaxnumberOfResult : results.Length;
            if (count == 0 && travels.ActualNumberPage == 0)
            {
                MessageBox.Show(ResourceManager.Instance.GetString("EmptyElementList"));
                return;
            }
            string[] links = new string[count];
            string[] comments = new string[count];
            int[] ids = new int[count];
            for (int i = 0; i < count; i++)
            {
                links[i] = results[i].Departure.getCity() + " - " + results[i].Arrival.getCity();
                comments[i] = (results[i].DepartureDate.HasValue ? results[i].DepartureDate.Value.ToString("dd/MM/yyyy HH:mm") : "")
                    + " " + results[i].Owner.Username;
                ids[i] = results[i].ID;
            }
            travels.Load(links, comments, ids);
            if (count > 0)
                travels.GoNext();
            menuRight.Enabled = CanGoNext();
        }

        /// <summary>
        /// Next shows the trips already loaded after this page, or asks for more.
        /// </summary>
        private bool CanGoNext()
        {
            return moreTravels || (travels.ActualNumberPage > 0 && !travels.NowIsInTheLastPage());
        }

        private void rrp_TripListResponse(RemoteResourceProvider.TripListResponseEventArgs e)
        {
            stopAnimation();
            if (e.Status == "ok" && e.Results != null)
            {
                ShowTravels(e.Results);
                if (moreTravels && travels.ActualNumberPage < reloadToPage)
                    RequestTravels();
            }
            else
                MessageBox.Show(e.Status);
        }

        private void stopAnimation()
        {
            foreach (Control element in this.Controls)
            {
                element.Enabled = true;
            }
            menuLeft.Enabled = true;
            menuRight.Enabled = CanGoNext();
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

        private void menuRight_Click(object sender, EventArgs e)
        {
            // Trips already loaded are shown first; the service is asked only after the last one.
            if (!travels.NowIsInTheLastPage())
            {
                travels.GoNext();
                menuRight.Enabled = CanGoNext();
            }
            else
                RequestTravels();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (travels.ActualNumberPage <= 1)
            {
                Welcome.formBuffer.Close();
            }
            else
            {
                travels.GoBack();
                menuRight.Enabled = true;
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Welcome.formBuffer.Clear();
        }
    }
}
