using System;
using System.Windows.Forms;
using System.Drawing;
using TripLOAMobile.InternalEntities.ExtensionsMethods;

namespace TripLOAMobile
{
    // summary: This class reppresents the panel used for filling stuffs
    public partial class AddressPanel : UserControl
    {
        /// <summary>
        /// The background is rendered once into this bitmap and copied on every paint. It is sized
        /// from ClientSize in the constructor and does not follow later resizes.
        /// </summary>
        private System.Drawing.Image m_DoubleBuffer;
        private AddressBox m_FillingBox;

        // summary: Constructor of this panel
        public AddressPanel()
        {
            this.InitializeComponent();

            // This must follow InitializeComponent, which sets the 238x200 size and the BackColor
            // the buffer is filled with; 238x200 gives a 238x200 bitmap.
            Size s = this.ClientSize;
            this.m_DoubleBuffer = new System.Drawing.Bitmap(s.Width, s.Height);
            this.FillDoubleBuffer();
        }

        #region Properties for accessing single labels
        // property type: string
        // property visibility set: yes
        // property visibility get: yes
        public string StreetLabel
        {
            get
            {
                // No caption or button text is set in InitializeComponent, so each one stays blank
                // until its property is assigned.
                return this.lblStreet.Text;
            }
            set
            {
                this.lblStreet.Text = value;
            }
        }

        // property type: string
        // property visibility set: yes
        // property visibility get: yes
        public string ZipLabel
        {
            get
            {
                return this.lblZip.Text;
            }
            set
            {
                this.lblZip.Text = value;
            }

        }

        // property type:string
        // property visibility set: yes
        // property visibility get: yes
        public string CityLabel
        {
            get
            {
                return this.lblCity.Text;
            }
            set
            {
                this.lblCity.Text = value;
            }
        }

        // property type:string
        // property visibility set: yes
        // property visibility get: yes
        public string ProvinceLabel
        {
            get
            {
                return this.lblProvince.Text;
            }
            set
            {
                this.lblProvince.Text = value;
            }
        }

        // property type: string
        // property visibility set: yes
        // property visibility get: yes
        public string NationLabel
        {
            get
            {
                return this.lblNation.Text;
            }
            set
            {
                this.lblNation.Text = value;
            }
        }

        // property type: string
        // property visibility set: yes
        // property visibility get: yes
        public string ConfirmBtnLabel
        {
            get
            {
                return this.btnOk.Text;
            }
            set
            {
                this.btnOk.Text = value;
            }
        }

        // property type:string
        // property visibility set: yes
        // property visibility get: yes
        public string CancelBtnLabel
        {
            get
            {
                return this.btnCancel.Text;
            }
            set
            {
                this.btnCancel.Text = value;
            }
        }
        #endregion
        // property type: AddressBox
        // property visibility set: yes
        // property visibility get: yes
        public AddressBox FillingBox
        {
            get
            {
                return this.m_FillingBox;
            }
            set
            {
                // Set this before the confirm button can be clicked, because a null box makes
                // btnOk_Click throw.
                this.m_FillingBox = value;
            }
        }

        #region Overriden methods
        //override: paint this instance
        protected override void OnPaint(PaintEventArgs e)
        {

            // The paint's own Graphics stays open for base.OnPaint and the Paint subscribers.
            Graphics g = e.Graphics;
            {
                g.DrawImage(this.m_DoubleBuffer, 0, 0);
            }
            // Base runs after the buffer is copied, so Paint subscribers draw on top of it.
            base.OnPaint(e);

        }
        #endregion

        #region Private methods
        // void: private method for drawing the double buffer
        private void FillDoubleBuffer()
        {
            using (Graphics g2 = Graphics.FromImage(this.m_DoubleBuffer))
            {
                g2.Clear(this.BackColor);

                using (Pen dPen = new Pen(Color.GreenYellow, 3))
                {
                    // The border is inset so the 3-pixel pen stays inside the bitmap. For 238x200
                    // the rectangle spans 1..235 across and 1..197 down.
                    g2.DrawRectangle(dPen, 1, 1, this.Width - 4, this.Height - 4);
                }

                // draw the circles image	
                g2.DrawImage(TripLOAMobile.Properties.Resources.circles, 202, 155);
            }
        }
        #endregion

        #region  Handled Components events
        // void: event used when cancel btn is clicked
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel only hides the panel: typed text stays in the fields and the filling box is
            // not updated.
            this.Hide();
        }

        // void: event used when Ok btn is clicked
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (m_FillingBox == null)
            {
                throw new InvalidOperationException("No filling box is associated to the panel");
            }
            // The argument order here is street, city, zip code, province, nation, which differs
            // from setAddress on AddressShower.
            m_FillingBox.UpdateAddress(this.fldStreet.Text, this.fldCity.Text, this.fldZipcode.Text, this.fldProvince.Text, this.fldNation.Text);
            // The panel hides only after UpdateAddress returns; if that call throws, the panel
            // stays open.
            this.Hide();

        }

        //void: Method used when a textfield gets focus
        private void txtBox_GotFocus(object sender, EventArgs e)
        {

            // The on-screen keyboard is shown while any of the five fields has focus.
            this.sip.Enabled = true;
        }

        // void: Method used when a textfield looses focus
        private void txtBox_LostFocus(object sender, EventArgs e)
        {

            // Moving from one field to another relies on the next field's GotFocus to turn the
            // keyboard back on.
            this.sip.Enabled = false;

        }
        //void: Method used to handle the event of inputpanel enabling/disabling.
        private void sip_EnabledChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
