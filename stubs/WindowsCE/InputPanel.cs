// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the soft input panel (on-screen keyboard)
// of Windows Mobile. A desktop has no such panel: this one only keeps its state, raises
// EnabledChanged and reports the part of a QVGA screen that the panel leaves visible.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        // A QVGA device below its title bar; the open panel covers the bottom 80 pixels.
        private const int screenWidth = 240, screenHeight = 294, panelHeight = 80;

        private bool enabled;

        public event EventHandler EnabledChanged;

        public InputPanel(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        public Rectangle VisibleDesktop
        {
            get { return new Rectangle(0, 0, screenWidth, enabled ? screenHeight - panelHeight : screenHeight); }
        }
    }
}
