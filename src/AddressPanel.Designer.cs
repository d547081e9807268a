using System;
using System.Windows.Forms;
using System.Drawing;
using TripLOAMobile.InternalEntities.ExtensionsMethods;

namespace TripLOAMobile
{
    public partial class AddressPanel : UserControl
    {
        // summary:Required component for the formdesigner. If you don't need it, you can dispose of it.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox fldProvince;
        private System.Windows.Forms.Label lblProvince;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox fldNation;
        private System.Windows.Forms.TextBox fldCity;
        private System.Windows.Forms.TextBox fldZipcode;
        private System.Windows.Forms.TextBox fldStreet;
        private System.Windows.Forms.Label lblNation;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.Label lblStreet;
        private Microsoft.WindowsCE.Forms.InputPanel sip;

        // summary: dispose all components used in this control.
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // summary:Required method for designer support - not intended to edit the contents of this method with the code	editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fldProvince = new System.Windows.Forms.TextBox();
            this.lblProvince = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.fldNation = new System.Windows.Forms.TextBox();
            this.fldCity = new System.Windows.Forms.TextBox();
            this.fldZipcode = new System.Windows.Forms.TextBox();
            this.fldStreet = new System.Windows.Forms.TextBox();
            this.lblNation = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblStreet = new System.Windows.Forms.Label();
            this.sip = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // fldProvince
            // 
            this.fldProvince.Location = new System.Drawing.Point(75, 90);
            this.fldProvince.Name = "fldProvince";
            this.fldProvince.Size = new System.Drawing.Size(148, 21);
            this.fldProvince.TabIndex = 3;
            this.fldProvince.GotFocus += new EventHandler(txtBox_GotFocus);
            this.fldProvince.LostFocus += new EventHandler(txtBox_LostFocus);
            // 
            // lblProvince
            // 
            this.lblProvince.ForeColor = System.Drawing.Color.White;
            this.lblProvince.Location = new System.Drawing.Point(15, 92);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Size = new System.Drawing.Size(53, 20);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(210,250,120);
            this.btnCancel.Location = new System.Drawing.Point(30, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 20);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor =Color.FromArgb(210,250,120);
            this.btnOk.Location = new System.Drawing.Point(134, 147);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 20);
            this.btnOk.TabIndex = 5;
            this.btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // fldNation
            // 
            this.fldNation.Location = new System.Drawing.Point(75, 117);
            this.fldNation.Name = "fldNation";
            this.fldNation.Size = new System.Drawing.Size(148, 21);
            this.fldNation.TabIndex = 4;
            this.fldNation.GotFocus += new EventHandler(txtBox_GotFocus);
            this.fldNation.LostFocus += new EventHandler(txtBox_LostFocus);
            // 
            // fldCity
            //                    
            this.fldCity.Location = new System.Drawing.Point(75, 65);
            this.fldCity.Name = "fldCity";
            this.fldCity.Size = new System.Drawing.Size(148, 21);
            this.fldCity.TabIndex = 2;
            this.fldCity.GotFocus += new EventHandler(txtBox_GotFocus);
            this.fldCity.LostFocus += new EventHandler(txtBox_LostFocus);
            // 
            // fldZipcode
            // 
            this.fldZipcode.Location = new System.Drawing.Point(75, 40);
            this.fldZipcode.Name = "fldZipcode";
            this.fldZipcode.Size = new System.Drawing.Size(148, 21);
            this.fldZipcode.TabIndex = 1;
            this.fldZipcode.GotFocus += new EventHandler(txtBox_GotFocus);
            this.fldZipcode.LostFocus += new EventHandler(txtBox_LostFocus);
            // 
            // fldStreet
            // 
            this.fldStreet.Location = new System.Drawing.Point(75, 15);
            this.fldStreet.Name = "fldStreet";
            this.fldStreet.Size = new System.Drawing.Size(148, 21);
            this.fldStreet.TabIndex = 0;
            this.fldStreet.GotFocus += new EventHandler(txtBox_GotFocus);
            this.fldStreet.LostFocus += new EventHandler(txtBox_LostFocus);
            // 
            // lblNation
            // 
            this.lblNation.ForeColor = System.Drawing.Color.White;
            this.lblNation.Location = new System.Drawing.Point(15, 117);
            this.lblNation.Name = "lblNation";
            this.lblNation.Size = new System.Drawing.Size(53, 20);
            // 
            // lblCity
            // 
            this.lblCity.ForeColor = System.Drawing.Color.White;
            this.lblCity.Location = new System.Drawing.Point(15, 65);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(53, 20);
            // 
            // lblZip
            // 
            this.lblZip.ForeColor = System.Drawing.Color.White;
            this.lblZip.Location = new System.Drawing.Point(15, 40);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(53, 20);
            // 
            // lblStreet
            // 
            this.lblStreet.ForeColor = System.Drawing.Color.White;
            this.lblStreet.Location = new System.Drawing.Point(15, 15);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(53, 20);
            // 
            // AddressPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(103,103,103);
            this.Controls.Add(this.fldProvince);
            this.Controls.Add(this.lblProvince);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.fldNation);
            this.Controls.Add(this.fldCity);
            this.Controls.Add(this.fldZipcode);
            this.Controls.Add(this.fldStreet);
            this.Controls.Add(this.lblNation);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lblZip);
            this.Controls.Add(this.lblStreet);
            this.Name = "AddressPanel";
            this.Size = new System.Drawing.Size(238, 200);
            this.ResumeLayout(false);

        }
    }
}
