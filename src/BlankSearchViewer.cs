namespace LanriRex
{
    using System.Windows.Forms;

    /// <summary>
    /// Empty search viewer type; Functions.IsControlResizeSupported accepts it as a resizable control.
    /// </summary>
    public class BlankSearchViewer : UserControl
    {
        public BlankSearchViewer()
        {
        }
    }
}
