/*
 * Shows an address as five read-only parts (street, city, province, zip code and nation), each in
 * a text box under a caption label. Every constructor builds the layout through
 * InitializeComponent. Two constructors then fill the boxes, either from five separate strings or
 * from one address string passed through the getStreet, getCity, getProvince, getZipCodeRGeoCoded
 * and getState extension methods. setLabelsText changes the captions without touching the values.
 * Clicking the control itself hides it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TripLOAMobile.InternalEntities.ExtensionsMethods;

namespace TripLOAMobile
{
    // summary:Questo controllo mi visualizza un indirizzo scomponendolo in pi¨ parti
    public class AddressShower : UserControl
    {
        // summary: Required component for the formdesigner. 
        // If you don't need it, you can dispose of it.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The five text boxes are ReadOnly, so their values change only through setAddress; until
        /// then each holds the one-letter placeholder text set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TextBox street;
        private System.Windows.Forms.Label streetLabel;
        private System.Windows.Forms.Label citylabel;
        private System.Windows.Forms.TextBox city;
        private System.Windows.Forms.Label zipCodeLabel;
        private System.Windows.Forms.TextBox zipCode;
        private System.Windows.Forms.Label provinceLabel;
        private System.Windows.Forms.TextBox province;
        private System.Windows.Forms.Label nationlabel;
        private System.Windows.Forms.TextBox nation;

        // summary: Dispose all componnets used in this control.
        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so it is null here and only
            // base.Dispose runs, which disposes the child controls added to Controls.
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // summary: Required method for designer support - not intended to edit.
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.street = new System.Windows.Forms.TextBox();
            this.streetLabel = new System.Windows.Forms.Label();
            this.citylabel = new System.Windows.Forms.Label();
            this.city = new System.Windows.Forms.TextBox();
            this.zipCodeLabel = new System.Windows.Forms.Label();
            this.zipCode = new System.Windows.Forms.TextBox();
            this.provinceLabel = new System.Windows.Forms.Label();
            this.province = new System.Windows.Forms.TextBox();
            this.nationlabel = new System.Windows.Forms.Label();
            this.nation = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // street
            // 
            this.street.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.street.BackColor = System.Drawing.Color.FromArgb(222, 241, 126);
            this.street.Location = new System.Drawing.Point(22, 24);
            this.street.Name = "street";
            this.street.ReadOnly = true;
            this.street.Size = new System.Drawing.Size(143, 21);
            this.street.TabIndex = 9;
            this.street.Text = "s";
            // 
            // streetLabel
            // 
            this.streetLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.streetLabel.Location = new System.Drawing.Point(6, 4);
            this.streetLabel.Name = "streetLabel";
            this.streetLabel.Size = new System.Drawing.Size(100, 20);
            this.streetLabel.Text = "Street:";
            // 
            // citylabel
            // 
            this.citylabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.citylabel.Location = new System.Drawing.Point(6, 45);
            this.citylabel.Name = "citylabel";
            this.citylabel.Size = new System.Drawing.Size(100, 20);
            this.citylabel.Text = "City:";
            // 
            // city
            // 
            this.city.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.city.BackColor = System.Drawing.Color.FromArgb(222, 241, 126);
            this.city.Location = new System.Drawing.Point(22, 65);
            this.city.Name = "city";
            this.city.ReadOnly = true;
            this.city.Size = new System.Drawing.Size(143, 21);
            this.city.TabIndex = 7;
            this.city.Text = "c";
            // 
            // zipCodeLabel
            // 
            this.zipCodeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.zipCodeLabel.Location = new System.Drawing.Point(6, 127);
            this.zipCodeLabel.Name = "zipCodeLabel";
            this.zipCodeLabel.Size = new System.Drawing.Size(100, 20);
            this.zipCodeLabel.Text = "ZipCode:";
            // 
            // zipCode
            // 
            this.zipCode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.zipCode.BackColor = System.Drawing.Color.FromArgb(222, 241, 126);
            this.zipCode.Location = new System.Drawing.Point(22, 147);
            this.zipCode.Name = "zipCode";
            this.zipCode.ReadOnly = true;
            this.zipCode.Size = new System.Drawing.Size(143, 21);
            this.zipCode.TabIndex = 3;
            this.zipCode.Text = "z";
            // 
            // provinceLabel
            // 
            this.provinceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.provinceLabel.Location = new System.Drawing.Point(6, 86);
            this.provinceLabel.Name = "provinceLabel";
            this.provinceLabel.Size = new System.Drawing.Size(100, 20);
            this.provinceLabel.Text = "Province:";
            // 
            // province
            // 
            this.province.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.province.BackColor = System.Drawing.Color.FromArgb(222, 241, 126);
            this.province.Location = new System.Drawing.Point(22, 106);
            this.province.Name = "province";
            this.province.ReadOnly = true;
            this.province.Size = new System.Drawing.Size(143, 21);
            this.province.TabIndex = 5;
            this.province.Text = "p";
            // 
            // nationlabel
            // 
            this.nationlabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nationlabel.BackColor = System.Drawing.Color.FromArgb(222, 241, 126);
            this.nationlabel.Location = new System.Drawing.Point(6, 168);
            this.nationlabel.Name = "nationlabel";
            this.nationlabel.Size = new System.Drawing.Size(100, 20);
            this.nationlabel.Text = "Nation:";
            // 
            // nation
            // 
            this.nation.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nation.BackColor = System.Drawing.Color.FromArgb(222, 241, 126);
            this.nation.Location = new System.Drawing.Point(22, 188);
            this.nation.Name = "nation";
            this.nation.ReadOnly = true;
            this.nation.Size = new System.Drawing.Size(143, 21);
            this.nation.TabIndex = 1;
            this.nation.Text = "n";
            // 
            // AddressShower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(222, 241, 126);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.nationlabel);
            this.Controls.Add(this.nation);
            this.Controls.Add(this.zipCodeLabel);
            this.Controls.Add(this.zipCode);
            this.Controls.Add(this.provinceLabel);
            this.Controls.Add(this.province);
            this.Controls.Add(this.citylabel);
            this.Controls.Add(this.city);
            this.Controls.Add(this.streetLabel);
            this.Controls.Add(this.street);
            this.Name = "AddressShower";
            this.Size = new System.Drawing.Size(178, 214);
            this.ResumeLayout(false);

        }

        // void: Create this AddressShower instance	
        public AddressShower()
        {
            this.InitializeComponent();
        }

        // param name="street":The street 
        // param name="city": The city
        // param name="province": The province
        // param name="zipCode":The zipCode
        // param name="nation": The nation
        // void: Create this AddressShower instance and set its properties to given
        //values.	
        public AddressShower(string street, string city, string province, string zipCode, string nation)
        {
            this.InitializeComponent();
            // InitializeComponent must run first because setAddress writes to the text boxes it
            // creates; before that call those fields are null.
            setAddress(street, city, province, zipCode, nation);
        }


        // param name="address": The address
        // void: Cretae this AddressShower instanc and set its properties to given
        //value.	
        public AddressShower(string address) :
            this(address.getStreet(), address.getCity(), address.getProvince(), address.getZipCodeRGeoCoded(), address.getState())
        {
        }


        // param name="street":The street 
        // param name="city": The city
        // param name="province": The province
        // param name="zipCode":The zipCode
        // param name="nation":The nation
        // void: Set this instance properties to given values	
        public void setAddress(string street, string city, string province, string zipCode, string nation)
        {
            this.street.Text = street;
            this.city.Text = city;
            this.province.Text = province;
            this.zipCode.Text = zipCode;
            this.nation.Text = nation;

        }

        // param name="address":The address
        // void: Set this instance properties to given value
        public void setAddress(string address)
        {
            // Forwards to the five-string overload; the zip code comes from getZipCodeRGeoCoded
            // and the nation from getState, so both follow whatever those extension methods return
            // for this string.
            this.setAddress(address.getStreet(), address.getCity(), address.getProvince(), address.getZipCodeRGeoCoded(), address.getState());
        }


        // param name="street":The text for streetLabel. 
        // param name="city": The text for citylabel
        // param name="province": The text for provinceLabel
        // param name="zipCode":The text for zipCodeLabel
        // param name="nation":The text for nationlabel
        //void: Set the "title" labels of this control	
        public void setLabelsText(string street, string city, string province, string zipCode, string nation)
        {

            // Only the captions change here; the values shown in the text boxes stay as they are.
            this.streetLabel.Text = street;
            this.citylabel.Text = city;
            this.provinceLabel.Text = province;
            this.zipCodeLabel.Text = zipCode;
            this.nationlabel.Text = nation;
        }

        // Override methods 
        protected override void OnClick(EventArgs e)
        {
            // base.OnClick runs first so Click subscribers are notified before the control hides
            // itself.
            base.OnClick(e);
            this.Hide();
        }


    }
}
