/*
 * Shows a user's received feedback on three tabs. The constructor takes a Feedback array, an
 * avatar and a nickname. It appends each record's sender, comment and general vote to the general
 * box, and sends that record's punctuality, reliability and courtesy votes to the driver or
 * passenger box according to feedbackType. It then fills four average fields. The three Paint
 * handlers draw the same header decoration on their tabs, and the two menu items pass navigation
 * to Welcome.formBuffer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CompactFramework.Utilities.Localization;
using GMMControl;
using TripLOAMobile.WS_SoapLogin;

namespace TripLOAMobile
{
    public partial class ShowFeedbacks : LocalizedForm
    {
        public ShowFeedbacks(Feedback[] f,Image avatar,string nickname)
        {
            // InitializeComponent must run first, because every later step writes into controls it
            // creates; menus are then registered with the base form before UpdateResources is
            // called.
            InitializeComponent();
            AddMenusToDictionary();
            UpdateResources();

            // The sums are decimal, so the averages below keep their fractions: general votes 4, 5
            // and 5 give 14 / 3 = 4.666..., not 4.
            decimal generalVote = 0;
            decimal punctualityVote = 0;
            decimal reliabilityVote = 0;
            decimal courtesyVote = 0;

            pictureBox1.Image = avatar;
            fldNickname.Text = nickname;
            
            // Text is still empty from the designer here, so each box starts with its localized
            // header line. The driver and passenger boxes use the same resource key.
            fldGeneral.Text  = fldGeneral.Text + ResourceManager.Instance.GetString("ShowFeedbacks_General") + "\r\n" ;
            fldDriver.Text   = fldDriver.Text  + ResourceManager.Instance.GetString("ShowFeedbacks_Other") + "\r\n";
            fldPassenger.Text= fldPassenger.Text + ResourceManager.Instance.GetString("ShowFeedbacks_Other") + "\r\n";
            
            // f must not be null, since both foreach and f.Length dereference it. Every record is
            // listed in the general box, and each record lands in exactly one of the driver or
            // passenger boxes.
            foreach(Feedback feedback in f)
            {
                generalVote += feedback.generalVote;
                punctualityVote += feedback.punctualityVote;
                reliabilityVote += feedback.reliabilityVote;
                courtesyVote += feedback.courtesyVote;
                
                // Entries end with "\r\n", the line break a multiline TextBox shows as a new line.
                fldGeneral.Text = fldGeneral.Text + feedback.senderNickname + " - " + feedback.commentLeft + " - " + feedback.generalVote.ToString() + "\r\n";
                if (feedback.feedbackType == true)
                {
                    fldDriver.Text = fldDriver.Text + feedback.senderNickname + " - " + feedback.punctualityVote.ToString() + " - " + feedback.reliabilityVote.ToString() + " - " + feedback.courtesyVote.ToString() + "\r\n";
                }
                else
                {
                    fldPassenger.Text = fldPassenger.Text + feedback.senderNickname + " - " + feedback.punctualityVote.ToString() + " - " + feedback.reliabilityVote.ToString() + " - " + feedback.courtesyVote.ToString() + "\r\n";
                }                                
            }
            // With an empty array the four average fields stay blank, and no decimal division by
            // zero (which would throw) takes place.
            if (f.Length != 0)
            {
                fldGeneralVote.Text      = (generalVote/f.Length).ToString();
                fldPunctualityVote.Text  = (punctualityVote/f.Length).ToString();
                fldReliabilityVote.Text  = (reliabilityVote/f.Length).ToString();
                fldCourtesyVote.Text = (courtesyVote/f.Length).ToString();
            }

            // Vertical scroll bars let the fixed-height boxes show lists longer than their visible
            // area.
            fldGeneral.ScrollBars = ScrollBars.Vertical;
            fldDriver.ScrollBars = ScrollBars.Vertical;
            fldPassenger.ScrollBars = ScrollBars.Vertical;
        }

        /// <summary>
        /// Binds the menu items to the localization keys: menuItem1 ("Back") to menuBack, menuItem2
        /// ("Back to Home") to menuHome.
        /// </summary>
        protected override void AddMenusToDictionary()
        {
            AddMenuToDictionary(menuLeft, "menuLeft");
            AddMenuToDictionary(menuItem1, "menuBack");
            AddMenuToDictionary(menuItem2, "menuHome");
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // WinAPI.ShowDoneButton is called with false on every repaint of the form, before the
            // base paint runs.
            WinAPI.ShowDoneButton(this.Handle, false);
            base.OnPaint(e);
        }

        private void tabGeneral_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                // The Graphics of the paint event is not disposed here: the paint still uses it.
                // Offsetting by AutoScrollPosition.Y (zero or negative) keeps the decoration
                // aligned when the form is scrolled.
                g.DrawImage(Properties.Resources.circles, 3, AutoScrollPosition.Y + 3);

                // With AutoScrollPosition.Y = 0 the top band spans x 40 to 195 at y 25, and its
                // right edge slants in to 190 at y 30.
                Point[] points = new Point[]
                        {
                            new Point(40,AutoScrollPosition.Y + 25),
                            new Point(195,AutoScrollPosition.Y +25),
                            new Point(190,AutoScrollPosition.Y +30),
                            new Point(40, AutoScrollPosition.Y +30)                    
                        };

                // top row
                using (Brush brush = new SolidBrush(Color.Green))
                {
                    g.FillPolygon(brush, points);
                }

                // 2nd row
                points[0].Y = points[1].Y = AutoScrollPosition.Y + 30;
                // The same array is reused for the second band. It moves down 5 pixels to y 30 to
                // 35, directly under the first band.
                points[2].Y = points[3].Y = AutoScrollPosition.Y + 35;
                // This trims the right side by 10, so x goes from 195 to 185 and from 190 to 180,
                // which gives a shorter, lighter band.
                points[1].X -= 10;
                points[2].X -= 10;

                using (Brush brush = new SolidBrush(Color.GreenYellow))
                {
                    g.FillPolygon(brush, points);
                }
            }
        }

        /// <summary>
        /// The drawing matches tabGeneral_Paint exactly, and no helper is shared, so a change to
        /// the header must be repeated in all three handlers.
        /// </summary>
        private void tabDriver_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                g.DrawImage(Properties.Resources.circles, 3, AutoScrollPosition.Y + 3);

                Point[] points = new Point[] {
                        new Point(40,AutoScrollPosition.Y +25),
                        new Point(195,AutoScrollPosition.Y +25),
                        new Point(190,AutoScrollPosition.Y +30),
                        new Point(40, AutoScrollPosition.Y +30)
                    };

                // top row
                using (Brush brush = new SolidBrush(Color.Green))
                {
                    g.FillPolygon(brush, points);
                }

                // 2nd row
                points[0].Y = points[1].Y = AutoScrollPosition.Y + 30;
                points[2].Y = points[3].Y = AutoScrollPosition.Y + 35;
                points[1].X -= 10;
                points[2].X -= 10;

                using (Brush brush = new SolidBrush(Color.GreenYellow))
                {
                    g.FillPolygon(brush, points);
                }
            }
        }

        private void tabPassenger_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            {
                g.DrawImage(Properties.Resources.circles, 3, AutoScrollPosition.Y + 3);

                Point[] points = new Point[] {
                        new Point(40,AutoScrollPosition.Y +25),
                        new Point(195,AutoScrollPosition.Y +25),
                        new Point(190,AutoScrollPosition.Y +30),
                        new Point(40, AutoScrollPosition.Y +30)
                    };

                // top row
                using (Brush brush = new SolidBrush(Color.Green))
                {
                    g.FillPolygon(brush, points);
                }

                // 2nd row
                points[0].Y = points[1].Y = AutoScrollPosition.Y + 30;
                points[2].Y = points[3].Y = AutoScrollPosition.Y + 35;
                points[1].X -= 10;
                points[2].X -= 10;

                using (Brush brush = new SolidBrush(Color.GreenYellow))
                {
                    g.FillPolygon(brush, points);
                }
            }
        }

        private void menuItem1_Click(System.Object sender, System.EventArgs e)
        {
            // "Back" hands navigation to Welcome.formBuffer.Close().
            Welcome.formBuffer.Close();
        }

        private void menuItem2_Click(System.Object sender, System.EventArgs e)
        {
            // "Back to Home" hands navigation to Welcome.formBuffer.Clear().
            Welcome.formBuffer.Clear();
        }
    }
}
