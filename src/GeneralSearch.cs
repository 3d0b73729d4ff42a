namespace LanriRex
{
    using System.Windows.Forms;

    /// <summary>
    /// Empty search host type; Functions.IsControlResizeSupported accepts it as a resizable control.
    /// </summary>
    public class GeneralSearch : UserControl
    {
        public GeneralSearch()
        {
        }
    }
}
