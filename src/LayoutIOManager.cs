/*
 * Stores and reads picture layouts under Data\PRI\LAY below the current directory. ALL.lay is a
 * line-based XML index that groups <item> entries inside dated <layout> elements, each layout's
 * content goes to its own .lay file in CONTENT, and pictures sit in IMG. The six-argument
 * SaveLayout writes the content file and adds an item to the index, while the three-argument
 * overload rewrites an item's title in place. DeleteLayout, DeleteContentFile and DeletePicture
 * each remove one of these parts. The index is edited as plain text lines, so these methods rely
 * on each element sitting on its own line, as this class writes it; parsing entries for reading is
 * handed to BlockManager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;

namespace LanriRex
{
    /// <summary>
    /// Every path is built from the inherited m_CurrentDirectory, which this class reads but never
    /// sets, so it must hold the base folder before any call.
    /// </summary>
    class LayoutIOManager:IOManger
    {
        private const int WIDTH_SIZE = 125;

        private string m_DataFileName = "";
        public string DataFileName
        {
            get { return m_DataFileName; }
            set { m_DataFileName = value; }
        }
        //---------------------
        public LayoutIOManager()
        {
        }
        //-----------------------
        public Image LoadPicture(string picName)
        {
            // Image.FromFile keeps the file open until the returned image is disposed, so
            // DeletePicture on the same name can fail while that image is alive.
            string filePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\IMG\\" + picName;

            if(File.Exists(filePath))
            {
                return Image.FromFile(filePath);
            }
            // A missing picture gives null rather than an exception.
            return null;
        }
        public string LoadPicturePath(string picName)
        {
            // Builds the same path as LoadPicture but does not check that the file exists.
            return (m_CurrentDirectory + "\\Data\\PRI\\LAY\\IMG\\" + picName);
        }
        //-----------------------------
        public void DeleteLayout(string url)
        {
            string layoutFilePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\ALL.lay";

            if (File.Exists(layoutFilePath))
            {
                List<string> lines = new List<string>();

                lines.AddRange(File.ReadAllLines(layoutFilePath));

                int i = 0;
                bool found = false;
                foreach (string line in lines)
                {
                    // The closing quote after the url keeps url "a" from matching a line that
                    // starts <item url="ab".
                    if (line.Contains("<item url=\"" + url + "\""))
                    {
                        found = true;
                        break;
                    }
                    i++;
                }

                // When no line matched, i has run to lines.Count.
                if (i < lines.Count)
                {
                    if (found)
                    {
                        lines.RemoveAt(i);

                        // After the removal, lines[i-1] is the line before the item and lines[i]
                        // the line after it; when these are a <layout ...> opening tag and
                        // </layout>, the date group is now empty. Both are then removed at i-1,
                        // because the first removal shifts the closing tag down into that slot.
                        if (lines[i - 1].StartsWith("<layout ") && lines[i].StartsWith("</layout>"))
                        {
                            lines.RemoveAt(i - 1);
                            lines.RemoveAt(i - 1);
                        }
                    }
                }
                // The index is written back even when no item matched.
                File.WriteAllLines(layoutFilePath, lines.ToArray(), Encoding.UTF8);
            }
        }
        public void DeleteContentFile(string contentName)
        {
            string filePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\CONTENT\\" + contentName;

            if (File.Exists(filePath))
            {
                string contentStr = File.ReadAllText(filePath);

                int pos = Functions.IndexOf(contentStr, ".sme");
                // Each pass handles one ".sme" match; the loop stops once the returned position is
                // not above zero.
                while (pos > 0)
                {
                    string tempStr = contentStr.Substring(0, pos);
                    int atPos = tempStr.LastIndexOf("@");
                    if (atPos >= 0)
                    {
                        tempStr = tempStr.Substring(atPos + 1);
                        string textFilePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\CONTENT\\" + tempStr + ".sme";
                        if (File.Exists(textFilePath))
                            File.Delete(textFilePath);
                    }

                    // Cutting the text just past the match makes the next search find the
                    // following reference.
                    contentStr = contentStr.Substring(pos + ".sme".Length);
                    pos = Functions.IndexOf(contentStr, ".sme");
                }

                // The content file itself is deleted only after the .sme files it names.
                File.Delete(filePath);
            }
        }
        public void DeletePicture(string picName)
        {
            string filePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\IMG\\" + picName;

            if (File.Exists(filePath))
                File.Delete(filePath);
        }
        public bool SaveLayout(string url, string content, string title, string dayOfWeek, string date, string time)
        {
            bool isSaved = false;

            // Only the name url.jpeg is recorded in the index; this method writes no picture.
            string filePicName = url + ".jpeg";

            string filePath = url + ".lay";

            string folderPath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\CONTENT";
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            string layoutFilePath = folderPath + "\\" + filePath;

            if (File.Exists(layoutFilePath))
            {
                // A taken name gets the first free numeric suffix, e.g. with a.lay and a_0.lay
                // present the content goes to a_1.lay.
                for (int i = 0; i < 1000; i++)
                {
                    filePath = url + "_" + i.ToString() + ".lay";
                    layoutFilePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\CONTENT\\" + filePath;
                    if (!File.Exists(layoutFilePath))
                        break;
                }
            }

            string layoutFolderPath = m_CurrentDirectory + "\\Data\\PRI\\LAY";
            if (!Directory.Exists(layoutFolderPath))
                Directory.CreateDirectory(layoutFolderPath);

            //Save info
            string infoFilePath = layoutFolderPath + "\\ALL.lay";

            if(File.Exists(infoFilePath))
            {
                try
                {
                    // The content attribute records the chosen file name, suffix included, which
                    // is the name ReadContentLayout and DeleteContentFile later take.
                    string infoStr = string.Format("<item url=\"{0}\" title=\"{1}\" time=\"{2}\" picture=\"{3}\" content=\"{4}\"/>",
                        url, title, time, filePicName, filePath);
                    List<string> lines = new List<string>();
                    lines.AddRange(File.ReadAllLines(infoFilePath));

                    int i = 0;
                    foreach (string line in lines)
                    {
                        // Items are grouped by exact date text; the first <layout> line with that
                        // date attribute receives the new item.
                        if (line.Contains("<layout date=\"" + date + "\""))
                        {
                            break;
                        }
                        i++;
                    }

                    if (i < lines.Count)
                    {
                        // Inserting right after the opening tag puts the newest item first within
                        // its date group.
                        lines.Insert(i + 1, infoStr);
                    }
                    else
                    {
                        // The three inserts at index 2 go in reverse, so the result after the
                        // declaration and <layoutlist> lines is <layout>, the item, then
                        // </layout>, which puts the newest date group first.
                        lines.Insert(2, "</layout>");
                        lines.Insert(2, infoStr);
                        lines.Insert(2, string.Format("<layout date=\"{0}\" day=\"{1}\">",date,dayOfWeek));
                    }

                    File.WriteAllLines(infoFilePath, lines.ToArray(), Encoding.UTF8);
                    // An exception before this point leaves isSaved false, and the content file is
                    // then not written.
                    isSaved = true;
                }
                catch { }
            }
            else
            {
                // With no index yet, a full skeleton holding this single item is written; append
                // mode on a missing file creates it.
                using (StreamWriter writer = new StreamWriter(infoFilePath, true))
                {
                    try
                    {
                        // tao the <?xml>
                        string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                        writer.WriteLine(xml);
                        // tao the mo dau
                        string startStr = string.Format("<layoutlist>");
                        writer.WriteLine(startStr);

                        string layoutStr = string.Format("<layout date=\"{0}\" day=\"{1}\">",date,dayOfWeek);
                        writer.WriteLine(layoutStr);

                        string infoStr = string.Format("<item url=\"{0}\" title=\"{1}\" time=\"{2}\" picture=\"{3}\" content=\"{4}\"/>",
                            url, title, time, filePicName, filePath);
                        writer.WriteLine(infoStr);

                        string layoutEndStr = string.Format("</layout>");
                        writer.WriteLine(layoutEndStr);

                        string endStr = "</layoutlist>";
                        writer.WriteLine(endStr);
                        isSaved = true;
                    }
                    finally
                    {
                        writer.Close();
                    }
                }
            }

            // Content is written only once the index entry has been saved, so a failed index
            // update leaves no content file behind.
            if (isSaved)
            {
                using (StreamWriter writer = new StreamWriter(layoutFilePath, true))
                {
                    try
                    {
                        writer.WriteLine(content);
                        isSaved = true;
                    }
                    finally
                    {
                        writer.Close();
                    }
                }
            }
            return isSaved;
        }
        public bool SaveLayout(string url, string oldTitle, string newTitle)
        {
            bool isSaved = false;

            string filePath = url + ".lay";

            string folderPath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\CONTENT";
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            string layoutFilePath = folderPath + "\\" + filePath;

            if (File.Exists(layoutFilePath))
            {
                for (int i = 0; i < 1000; i++)
                {
                    filePath = url + "_" + i.ToString() + ".lay";
                    layoutFilePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\CONTENT\\" + filePath;
                    if (!File.Exists(layoutFilePath))
                        break;
                }
            }

            string layoutFolderPath = m_CurrentDirectory + "\\Data\\PRI\\LAY";
            //Save info
            string infoFilePath = layoutFolderPath + "\\ALL.lay";
            // A missing index is created with its declaration and <layoutlist> lines, which later
            // saves insert after.
            if (!File.Exists(infoFilePath))
                File.WriteAllLines(infoFilePath, new string[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<layoutlist>", "</layoutlist>" }, Encoding.UTF8);

            if (File.Exists(infoFilePath))
            {
                try
                {
                    // The match needs the line to start with both the url and the old title
                    // exactly.
                    string infoStr = string.Format("<item url=\"{0}\" title=\"{1}\"",
                        url, oldTitle);

                    List<string> lines = new List<string>();
                    lines.AddRange(File.ReadAllLines(infoFilePath));

                    int i = 0;
                    foreach (string line in lines)
                    {
                        if (line.StartsWith(infoStr))
                        {
                            break;
                        }
                        i++;
                    }
                    if (i < lines.Count)
                    {
                        string line = lines[i];
                        // For <item url="a" title="Old" time=...>, tmpLine keeps everything
                        // through title=", the rest starts Old" time=..., the next quote is at 3,
                        // and the rebuilt line reads title="New" time=....
                        int pos = Functions.IndexOf(line, "title=\"");
                        if (pos > 0)
                        {
                            string tmpLine = line.Substring(0, pos + "title=\"".Length);
                            line = line.Substring(pos + "title=\"".Length);
                            pos = line.IndexOf("\"");
                            // An empty old title puts the closing quote at position 0, so nothing
                            // is rewritten and false is returned.
                            if (pos > 0)
                            {
                                tmpLine = tmpLine + newTitle + line.Substring(pos);
                                lines.RemoveAt(i);
                                lines.Insert(i, tmpLine);
                                File.WriteAllLines(infoFilePath, lines.ToArray(), Encoding.UTF8);
                                isSaved = true;
                            }
                        }
                    }
                }
                catch { }
            }
            return isSaved;
        }

        public string ReadContentLayout(string contentName)
        {
            // An empty name or a missing file returns the given name itself instead of file text,
            // so callers cannot tell that case from content by the result alone.
            if (contentName.Length > 0)
            {
                string filePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\CONTENT\\" + contentName;

                if (File.Exists(filePath))
                {
                    contentName = File.ReadAllText(filePath);
                }
            }
            return contentName;
        }
        public bool ReadLayout(string url, ref TypeAndStore.LAYOUT_SEARCH_BLOCK layoutSearchBlock)
        {
            // Surrounding whitespace is trimmed before lookup, and a blank url returns false
            // without touching the disk.
            url = url.Trim();
            if (url.Length > 0)
            {
                string layoutFilePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\ALL.lay";

                if (File.Exists(layoutFilePath))
                {
                    // The result and the filled block come from BlockManager, which reads the
                    // whole index file by path.
                    return BlockManager.GetLayoutInfo(layoutFilePath, url, ref layoutSearchBlock);
                }
            }

            return false;
        }

        public bool ReadAllLayoutInfos(ref List<TypeAndStore.LAYOUT_SEARCH_BLOCK> layoutSearchBlock)
        {
            string layoutFilePath = m_CurrentDirectory + "\\Data\\PRI\\LAY\\ALL.lay";

            if (File.Exists(layoutFilePath))
            {
                // Returns false without changing the list when the index does not exist yet.
                return BlockManager.GetAllLayoutInfo(layoutFilePath, ref layoutSearchBlock);
            }
            return false;
        }
    }
}
