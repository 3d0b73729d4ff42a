namespace LanriRex
{
    using System.IO;

    /// <summary>
    /// Turns a temporary html file into the export file the user asked for. Each call returns
    /// true only when the output file was written; the caller deletes htmlIn afterwards.
    /// </summary>
    internal static class ExportManager
    {
        /// <summary>
        /// No Word engine is available, so nothing is written.
        /// </summary>
        public static bool ConvertToWord(string htmlIn, string fileNamePath, int pageSize)
        {
            return false;
        }

        /// <summary>
        /// No PDF engine is available, so nothing is written.
        /// </summary>
        public static bool ConvertToPdf(string htmlIn, string fileNamePath, int pageSize)
        {
            return false;
        }

        /// <summary>
        /// The input is already html, so it is copied as is, replacing any existing file;
        /// pageSize has no meaning for html.
        /// </summary>
        public static bool ConvertToHtml(string htmlIn, string fileNamePath, int pageSize)
        {
            try
            {
                File.Copy(htmlIn, fileNamePath, true);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
