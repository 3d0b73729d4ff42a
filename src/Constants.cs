namespace LanriRex
{
    /// <summary>
    /// Attribute names the program writes into the document's tags to mark an address, a note, a
    /// title with its content, and a cross reference.
    /// </summary>
    internal static class Constants
    {
        public const string vbStrUrl = "vburl";
        public const string vbStrNote = "vbnote";
        public const string vbStrTitle = "vbtitle";
        public const string vbStrContent = "vbcontent";
        public const string vbStrRef = "vbref";
    }
}
