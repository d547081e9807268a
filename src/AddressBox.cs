/*
 * Shows an address as read-only text and keeps its five parts in an array indexed by Fields. When
 * the inner text box gets focus, the attached AddressPanel is given this control and shown.
 * UpdateAddress, reachable inside the assembly, stores new parts and rebuilds the shown text.
 * TextFormat and FullFormat accept names such as CTY in place of numbered placeholders. TextFormat
 * also splits its value on '|' into blocks, and a block is left out of the shown text whenever it
 * refers to an empty part, while FullText formats all five parts without dropping any.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TripLOAMobile
{
    public class AddressBox : UserControl
    {
        private const string EMPTY_STRING = "";
        /// <summary>
        /// Each value is both the String.Format placeholder index and the m_fields slot, and each
        /// name is the token written in TextFormat and FullFormat; placeholders are built from a
        /// single digit, so values must stay within 0 to 9.
        /// </summary>
        private enum Fields { SRT = 0, CTY = 1, ZIP = 2, PVC = 3, NTN = 4 };
        private String m_FullFormat = "{0}, {1}, {2}, {3}, {4}";
        /// <summary>
        /// Used only as the initial single block; after TextFormat is set it holds one placeholder
        /// per block, such as "{0}{1}{2}", and nothing else reads it.
        /// </summary>
        private String m_ViewFormat = "{0}, {2} {1} {3}, {4}";
        /// <summary>
        /// Each entry is a format string over m_fields; UpdateAddress appends the kept ones in
        /// order.
        /// </summary>
        private String [] m_Blocks;
        private String[] m_fields;
        /// <summary>
        /// Must be set before the text box gets focus, or the focus handler throws.
        /// </summary>
        private AddressPanel m_Filler;
        private IContainer components;
        private TextBox textBox;

        public AddressBox()
        {
            InitializeComponent();
            // Entries stay null until UpdateAddress runs; the part getters turn null into an empty
            // string.
            m_fields = new String[5];
            // Until TextFormat is set, the whole default view format is one block.
            m_Blocks = new String[] { m_ViewFormat };
        }

        #region Set Property

        protected Size DefaultSize
        {
            get { return new System.Drawing.Size(100, 21); }
        }

        public String Street
        {
            get { return m_fields[(int)Fields.SRT] == null ? EMPTY_STRING : m_fields[(int)Fields.SRT]; }
        }

        public String City
        {
            get { return m_fields[(int)Fields.CTY] == null ? EMPTY_STRING : m_fields[(int)Fields.CTY]; }
        }

        public String ZipCode
        {
            get { return m_fields[(int)Fields.ZIP] == null ? EMPTY_STRING : m_fields[(int)Fields.ZIP]; }
        }

        public String Province
        {
            get { return m_fields[(int)Fields.PVC] == null ? EMPTY_STRING : m_fields[(int)Fields.PVC]; }
        }

        public String Nation
        {
            get { return m_fields[(int)Fields.NTN] == null ? EMPTY_STRING : m_fields[(int)Fields.NTN]; }
        }

        public override String Text
        {
            // Read-only here: the shown text comes only from UpdateAddress.
            get { return textBox.Text; }
        }

        public String TextFormat
        {
            get { return Format2String(); }
            set { m_ViewFormat = String2Format(value); }
        }

        public String FullText
        {
            // A part never set formats as empty here.
            get { return String.Format(m_FullFormat, m_fields); }
        }

        public String FullFormat
        {
            // Placeholders are turned back into names, so a value set as "SRT, CTY" reads back
            // unchanged.
            get { return FullFormat2String(m_FullFormat); }
            set { m_FullFormat = String2FullFormat(value); }
        }

        public AddressPanel FillPanel
        {
            get { return m_Filler; }
            set { m_Filler = value; }
        }

        public override Color BackColor
        {
            get
            {
                // InitializeComponent's BackColor assignment lands on the text box through this
                // override.
                return textBox.BackColor;
            }
            set
            {
                textBox.BackColor = value;
            }
        }
        public override Color ForeColor
        {
            get
            {
                return textBox.ForeColor;
            }
            set
            {
                textBox.ForeColor = value;
            }
        }
        public override Font Font
        {
            get
            {
                return textBox.Font;
            }
            set
            {
                textBox.Font = value;
            }
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Every occurrence of each name is replaced wherever it appears, so "ZIP CTY" becomes "{2}
        /// {1}".
        /// </summary>
        private String String2FullFormat(String str)
        {
            StringBuilder sb = new StringBuilder(str);
            StringBuilder tar = new StringBuilder("{ }");

            for (Fields type = Fields.SRT; type <= Fields.NTN; type++)
            {
                // Puts the digit in the middle slot, giving "{0}" through "{4}".
                tar[1] = ((int)type).ToString()[0];
                sb = sb.Replace(type.ToString(), tar.ToString());
            }

            return sb.ToString();
        }

        private String FullFormat2String(String format)
        {
            StringBuilder sb = new StringBuilder(format);
            StringBuilder tar = new StringBuilder("{ }");
            for (Fields type = Fields.SRT; type <= Fields.NTN; type++)
            {
                tar[1] = ((int)type).ToString()[0];
                sb = sb.Replace(tar.ToString(), type.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Example: "SRT|, CTY|ZIP" becomes "{0}|, {1}|{2}", is split into blocks "{0}", ", {1}"
        /// and "{2}", and returns "{0}{1}{2}".
        /// </summary>
        private String String2Format(String str)
        {
            StringBuilder sb = new StringBuilder(str);
            StringBuilder tar = new StringBuilder("{ }");
            for (Fields type = Fields.SRT; type <= Fields.NTN; type++)
            {
                tar[1] = ((int)type).ToString()[0];
                sb = sb.Replace(type.ToString(), tar.ToString());
            }
            // Storing the blocks is the part UpdateAddress depends on; the returned string is not
            // used for display.
            m_Blocks = sb.ToString().Split('|');
            sb.Remove(0, sb.Length);
            int i = 0;
            for (; i < m_Blocks.Length; i++)
            {
                sb.Append('{').Append(i).Append('}');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds the '|'-separated named form from m_Blocks, so the getter reflects the blocks
        /// rather than m_ViewFormat.
        /// </summary>
        private String Format2String()
        {
            StringBuilder sb = new StringBuilder(64);
            if (m_Blocks.Length != 0)
            {
                sb.Append(String.Join("|", m_Blocks));
                StringBuilder tar = new StringBuilder("{ }");

                for (Fields type = Fields.SRT; type <= Fields.NTN; type++)
                {
                    tar[1] = ((int)type).ToString()[0];
                    sb = sb.Replace(tar.ToString(), type.ToString());
                }
            }
            return sb.ToString();
        }
        #endregion

        #region Internal Events
        /// <summary>
        /// With blocks "{0}", ", {1}" and "{2}" and an empty city, the middle block is skipped and
        /// the text is the street directly followed by the zip code. With the default single block,
        /// one empty part leaves the whole text empty.
        /// </summary>
        internal void UpdateAddress(String street, String city, String zipcode, String province, String nation)
        {
            m_fields[0] = street;
            m_fields[1] = city;
            m_fields[2] = zipcode;
            m_fields[3] = province;
            m_fields[4] = nation;

            StringBuilder sb = new StringBuilder(64);
            StringBuilder tar = new StringBuilder("{ }");
            bool isSkipThis = false;
            for (int i = 0; i < m_Blocks.Length; i++)
            {
                isSkipThis = false;
                for (Fields type = Fields.SRT; type <= Fields.NTN; type++)
                {
                    tar[1] = ((int)type).ToString()[0];
                    // One empty part referenced by the block is enough to drop the whole block.
                    if (m_Blocks[i].Contains(tar.ToString()) &&
                        m_fields[(int)type].Length == 0)
                    {
                        isSkipThis = true;
                        break;
                    }
                }
                if (!isSkipThis)
                    sb.Append(String.Format(m_Blocks[i], this.m_fields));
            }
            textBox.Text = sb.ToString();
        }
        #endregion

        #region View Events
        /// <summary>
        /// The panel is told which box to fill before it is shown; base.OnGotFocus then raises this
        /// control's own GotFocus event.
        /// </summary>
        private void textBox_OnGotFocus(object sender, EventArgs e)
        {
            if (m_Filler == null)
            {
                throw new InvalidOperationException("No fill panel is associated to this control");
            }
            m_Filler.FillingBox = this;
            m_Filler.Show();
            m_Filler.Focus();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Since the height is reset to the text box height, only horizontal resizing takes effect.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.textBox.Width = this.Width; //Makes the littlebox "responsive" horizontally to size changes
            Height = this.textBox.Height; //Sets littlebox's height
            base.OnResize(e);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the read-only text box and wires its focus handler, which is the only way the
        /// fill panel gets opened.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.Size = new System.Drawing.Size(100, 21);
            this.textBox.TabIndex = 0;
            this.textBox.GotFocus += new System.EventHandler(this.textBox_OnGotFocus);
            // 
            // AddressBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.textBox);
            this.Name = "AddressBox";
            this.Size = new System.Drawing.Size(100, 21);
            this.ResumeLayout(false);
        }
    }
}
