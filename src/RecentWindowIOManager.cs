/*
 * Keeps a newest-first list of entries in Data\PRI\GEN\ALL.rwn under the inherited
 * m_CurrentDirectory, one '#'-separated line per entry. Write puts a new line at the top and caps
 * the list at RECENT_WINDOW_MAXIMUM, Delete removes a line, and ReadAllRecentWindowInfos turns
 * lines into DOCUMENT_ENTRY values. File access goes through the inherited _ReadPlanLines,
 * _WriteLine and _WriteText.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LanriRex
{
    internal class RecentWindowIOManager : IOManger
    {
        private const int RECENT_WINDOW_MAXIMUM = 20;

        public RecentWindowIOManager()
        {
            
        }

        /// <summary>
        /// Appends to the caller's list rather than replacing it, and returns true whenever the
        /// list ends non-empty, even if every entry was there before the call.
        /// </summary>
        public bool ReadAllRecentWindowInfos(ref List<TypeAndStore.DOCUMENT_ENTRY> recentBlock)
        {
            string fileName = m_CurrentDirectory+ "\\Data\\PRI\\GEN\\ALL.rwn";
            string[] lines = _ReadPlanLines(fileName);

            if(lines!=null)
            {
                foreach(string line in lines)
                {
                    // Only the first three fields are used: for Home#PRI_x#a, Text is Home, Url
                    // PRI_x and Address a; lines with fewer than three fields are skipped.
                    string[] items = line.Split("#".ToCharArray());

                    if (items.Length > 2)
                    {
                        TypeAndStore.DOCUMENT_ENTRY document;

                        document.Text = items[0];
                        document.Url = items[1];
                        document.Address = items[2];
                        document.AllowCopy = true;

                        recentBlock.Add(document);
                    }
                }
            }

            return (recentBlock.Count > 0);
        }


        public bool Write(string item)
        {
            try
            {
                string directory = m_CurrentDirectory+ "\\Data\\PRI\\GEN";
                if (!Directory.Exists(directory)){Directory.CreateDirectory(directory);}

                if (Directory.Exists(directory))
                {
                    string fileName = directory + "\\ALL.rwn";
                    string[] lines = _ReadPlanLines(fileName);

                    // A null result from _ReadPlanLines starts the file with this item alone.
                    if (lines != null)
                    {
                        List<string> linesList = new List<string>(lines);

                        // The duplicate check is exact and case-sensitive; an existing line is not
                        // moved to the top, and the method still returns true.
                        if (!linesList.Contains(item))
                        {
                            // With exactly 20 lines, the insert makes 21 and RemoveAt(20) drops
                            // the last, oldest line, leaving 20.
                            if (linesList.Count >= RECENT_WINDOW_MAXIMUM)
                            {
                                linesList.Insert(0, item);
                                linesList.RemoveAt(RECENT_WINDOW_MAXIMUM);
                            }
                            else
                                linesList.Insert(0, item);

                            _WriteLine(fileName, linesList.ToArray());
                        }
                    }
                    else
                        _WriteText(fileName, item);
                    
                    return true;
                }
            }
            catch
            {
            }

            // Any exception from directory or file work ends here as false.
            return false;
        }


        public bool Write(string text, string url, string address, bool privateLibrary)
        {
            // Builds text#PRI_url#address or text#LIB_url#address; a '#' inside a field shifts the
            // fields when ReadAllRecentWindowInfos splits the line.
            string item = text + "#" + ((privateLibrary) ? "PRI_" : "LIB_") + url + "#" + address; 
            return Write(item);
        }


        /// <summary>
        /// Matching ignores case and removes only the first equal line; the file is rewritten only
        /// on a match, and no match or no file returns false.
        /// </summary>
        public bool Delete(string item)
        {
            try
            {
                string directory = m_CurrentDirectory+ "\\Data\\PRI\\GEN";
                if (!Directory.Exists(directory)) { Directory.CreateDirectory(directory); }

                if (Directory.Exists(directory))
                {
                    item = item.ToUpper();
                    string fileName = directory + "\\ALL.rwn";
                    string[] lines = _ReadPlanLines(fileName);

                    if (lines != null)
                    {
                        List<string> linesList = new List<string>(lines);

                        for (int i = 0; i < linesList.Count; i++)
                        {
                            if (linesList[i].ToUpper() == item)
                            {
                                linesList.RemoveAt(i);
                                _WriteLine(fileName, linesList.ToArray());

                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }
    }
}
