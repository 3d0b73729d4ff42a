namespace LanriRex
{
    /// <summary>
    /// Values for a viewer's OpenWindowType. 0 is TypeAndStore.OPEN_WINDOW_TYPE.None and
    /// GeneralForm opens its Bible viewer with 2, so Full takes 1.
    /// </summary>
    internal static class WindowStyle
    {
        /// <summary>
        /// The viewer fills a FullScreenForm.
        /// </summary>
        public const int Full = 1;
    }
}
