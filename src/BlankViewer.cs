namespace LanriRex
{
    using System.Windows.Forms;

    /// <summary>
    /// Empty viewer type; Functions.IsControlResizeSupported accepts it as a resizable control.
    /// </summary>
    public class BlankViewer : UserControl
    {
        public BlankViewer()
        {
        }
    }
}
