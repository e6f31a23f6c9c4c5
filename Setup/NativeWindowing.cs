using System;
using System.Windows.Forms;

public static class NativeWindowing
{
    /// <summary>
    /// Moves a borderless dialog while the left button is held, as MainForm.HandleTitleBarPress does
    /// for the main window.
    /// </summary>
    public static void DragForm(IntPtr handle, int x, int y)
    {
        if (Control.MouseButtons == MouseButtons.Left)
        {
            MainForm.ReleaseCapture();
            MainForm.SendMessage(handle, 161, 2, 0);
        }
    }
}
