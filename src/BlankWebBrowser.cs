namespace LanriRex
{
    using System.Windows.Forms;

    /// <summary>
    /// The browser inside BlankPage. Functions.IsControlResizeSupported accepts it as a resizable control.
    /// </summary>
    public class BlankWebBrowser : WebBrowser
    {
        public BlankWebBrowser()
        {
        }
    }
}
