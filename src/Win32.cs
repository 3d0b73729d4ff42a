namespace LanriRex
{
    /// <summary>
    /// Window message numbers compared against Message.Msg in key handling.
    /// </summary>
    internal static class Win32
    {
        public const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Sent instead of WM_KEYDOWN for keys pressed with Alt, and for F10.
        /// </summary>
        public const int WM_SYSKEYDOWN = 0x0104;
    }
}
