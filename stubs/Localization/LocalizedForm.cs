// Stand-in for CompactFramework.Utilities.Localization.LocalizedForm, an outside library.
// UpdateResources sets the form's text from the key "<Form>", each control's from
// "<Form>_<Control>" and each registered menu's from "<Form>_<key>", where the key exists.
using System.Collections.Generic;
using System.Windows.Forms;

namespace CompactFramework.Utilities.Localization
{
    public class LocalizedForm : Form
    {
        private readonly Dictionary<MenuItem, string> menus = new Dictionary<MenuItem, string>();

        /// <summary>
        /// As on the Compact Framework, the window exists from construction: a response that a
        /// constructor asked for can be invoked on the form before it is shown.
        /// </summary>
        public LocalizedForm()
        {
            CreateHandle();
        }

        protected virtual void AddMenusToDictionary() { }

        protected void AddMenuToDictionary(MenuItem menuItem, string name)
        {
            menus[menuItem] = name;
        }

        protected void UpdateResources()
        {
            string text = ResourceManager.Instance.GetString(GetType().Name);
            if (text != null)
                Text = text;
            foreach (Control control in Controls)
                UpdateControls(control);
            foreach (KeyValuePair<MenuItem, string> menu in menus)
            {
                text = ResourceManager.Instance.GetString(GetType().Name + "_" + menu.Value);
                if (text != null)
                    menu.Key.Text = text;
            }
        }

        protected void UpdateControls(Control control)
        {
            string text = ResourceManager.Instance.GetString(GetType().Name + "_" + control.Name);
            if (text != null)
                control.Text = text;
            foreach (Control child in control.Controls)
                UpdateControls(child);
        }
    }
}
