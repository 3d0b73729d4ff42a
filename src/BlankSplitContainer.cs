namespace LanriRex
{
    using System.Windows.Forms;

    /// <summary>
    /// Plain split container type; Functions.IsControlResizeSupported accepts it as a resizable control.
    /// </summary>
    public class BlankSplitContainer : SplitContainer
    {
        public BlankSplitContainer()
        {
        }
    }
}
