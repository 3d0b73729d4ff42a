namespace LanriRex
{
    using System.Windows.Forms;

    /// <summary>
    /// Plain panel type; Functions.IsControlResizeSupported accepts it as a resizable control.
    /// </summary>
    public class BlankPanel : Panel
    {
        public BlankPanel()
        {
        }
    }
}
