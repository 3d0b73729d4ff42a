namespace LanriRex
{
    /// <summary>
    /// Viewer of the library documents (books, dictionaries, commentaries...), for LibraryTreeView.
    /// Nothing in this program constructs it, and no library reader is wired to it.
    /// </summary>
    class LibraryDocumentViewer : DocumentViewer
    {
        /// <summary>
        /// Opening a page would read it with the library's IO manager; there is none here, so a
        /// header open only records the address and page type, and nothing is shown (false).
        /// </summary>
        public bool OpenViewer(string url, int pageType, bool writeDocument, bool privateLibrary, bool recreate)
        {
            if (!writeDocument)
            {
                PageType = pageType;
                PrivateLibrary = privateLibrary;
                DocumentCurrentUrl = DocumentUrl = url.Trim();
            }
            return false;
        }
    }
}
