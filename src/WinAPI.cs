// Stand-in for the Windows Mobile shell calls (aygshell, coredll) that the forms make.
using System;
using System.Windows.Forms;

namespace TripLOAMobile
{
    /// <summary>
    /// The shell calls the forms make. The desktop shell has no Done (OK) button in the title
    /// bar, so there is nothing to hide; focus moves to the control of the handle.
    /// </summary>
    static class WinAPI
    {
        public static bool ShowDoneButton(IntPtr hWnd, bool show)
        {
            return Control.FromHandle(hWnd) != null;
        }

        public static IntPtr SetFocus(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            if (control != null)
                control.Focus();
            return hWnd;
        }
    }
}
