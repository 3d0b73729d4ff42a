/*
 * Reads and edits the bookmark list at Data\PRI\GEN\ALL.bmk under IOManger.m_CurrentDirectory as
 * plain text lines, without an XML parser. The expected layout is an XML declaration, an <all>
 * root, <folder name="..."> lines closed by </folder>, and one-line <item name url tag/> entries.
 * Every edit reads all lines, changes the list in memory and writes the whole file back through
 * IOManger._WriteLine. Folder lines are compared as whole strings ignoring case, and new lines go
 * in front of the last line, which is expected to be </all>. The editing methods turn any
 * exception into a false result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace LanriRex
{
    class BookmarkIOManager : IOManger
    {
        public BookmarkIOManager()
        {
        }

        /// <summary>
        /// Appends each folder name in file order to the caller's list; a line must start exactly
        /// with "&lt;folder " to count. The list is not cleared, so the result is true whenever it
        /// ends non-empty, even if the caller passed entries in and the file has no folders.
        /// </summary>
        public bool ReadFolder(ref List<string> bookmarkFolder)
        {
            string path = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN\\ALL.bmk";
            string[] readList = IOManger._ReadPlanLines(path);
            if (readList != null)
            {
                foreach (string line in readList)
                {
                    if (line.StartsWith("<folder "))
                    {
                        bookmarkFolder.Add(Functions.GetTextFromXML(line, "name=\""));
                    }
                }
            }
            return bookmarkFolder.Count > 0;
        }

        /// <summary>
        /// Closing tags are not tracked, so each item line joins the most recent folder line above
        /// it, even past a &lt;/folder&gt;. Items before any folder go into an entry with an empty
        /// FolderName made on the first such item. The list is not cleared: if the caller passes
        /// entries in, leading items join the caller's last entry and the result counts those
        /// entries.
        /// </summary>
        public bool Read(ref List<TypeAndStore.BOOKMARK_ENTRY> bookmarkBlock)
        {
            string path = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN\\ALL.bmk";
            string[] readList = IOManger._ReadPlanLines(path);
            if (readList != null)
            {
                foreach (string line in readList)
                {
                    if (line.StartsWith("<folder "))
                    {
                        TypeAndStore.BOOKMARK_ENTRY folder = new LanriRex.TypeAndStore.BOOKMARK_ENTRY();
                        folder.Entry = new List<LanriRex.TypeAndStore.DOCUMENT_ENTRY>();
                        folder.FolderName = Functions.GetTextFromXML(line, "name=\"");
                        bookmarkBlock.Add(folder);
                    }
                    else if (line.StartsWith("<item "))
                    {
                        // Filled field by field without new, which the compiler only allows for a
                        // value type, so each Add stores a copy.
                        TypeAndStore.DOCUMENT_ENTRY n;
                        n.Text = Functions.GetTextFromXML(line, "name=\"");
                        n.Url = Functions.GetTextFromXML(line, "url=\"");
                        // The tag attribute becomes Address; Url receives the whole url attribute,
                        // which the six-argument Write fills with text, url and address joined by
                        // #.
                        n.Address = Functions.GetTextFromXML(line, "tag=\"");
                        n.AllowCopy = true;
                        if (bookmarkBlock.Count == 0)
                        {
                            TypeAndStore.BOOKMARK_ENTRY folder = new LanriRex.TypeAndStore.BOOKMARK_ENTRY();
                            folder.Entry = new List<LanriRex.TypeAndStore.DOCUMENT_ENTRY>();
                            folder.FolderName = "";
                            bookmarkBlock.Add(folder);
                        }
                        // Entry is a list reference, so adding through the indexer reaches the
                        // stored entry's list even if BOOKMARK_ENTRY is a value type.
                        bookmarkBlock[bookmarkBlock.Count - 1].Entry.Add(n);
                    }
                }
            }
            return bookmarkBlock.Count > 0;
        }

        /// <summary>
        /// Renames a folder by replacing only its first matching opening line; its items and
        /// &lt;/folder&gt; stay put, and subfolder lines named oldLabel plus a backslash, which
        /// Remove treats as belonging to it, are left unchanged. With no match, an empty folder
        /// with the new name is added instead. A missing file gives false.
        /// </summary>
        public bool Rewrite(string oldLabel, string newLabel)
        {
            try
            {
                string directory = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                if (Directory.Exists(directory))
                {
                    string path = directory + "\\ALL.bmk";
                    string oldFolder = string.Format("<folder name=\"{0}\">", oldLabel);
                    string newFolder = string.Format("<folder name=\"{0}\">", newLabel);
                    string closeFolder = "</folder>";

                    if (File.Exists(path))
                    {
                        string[] readList = IOManger._ReadPlanLines(path);
                        if (readList != null)
                        {
                            List<string> content = new List<string>(readList);
                            int index = 0;
                            foreach (string line in content)
                            {
                                if (line.ToUpper() == oldFolder.ToUpper())
                                {
                                    break;
                                }
                                index++;
                            }
                            // index equals Count only when the loop ran through every line without
                            // a match.
                            if (index < content.Count)
                            {
                                content.RemoveAt(index);
                                content.Insert(index, newFolder);
                            }
                            else
                            {
                                // Inserting twice at Count - 1 keeps </all> last: [..., </all>]
                                // becomes [..., <folder name="New">, </all>] and then [...,
                                // <folder name="New">, </folder>, </all>]. An empty line list
                                // makes the position -1, Insert throws and the method returns
                                // false.
                                content.Insert(content.Count - 1, newFolder);
                                content.Insert(content.Count - 1, closeFolder);
                            }
                            IOManger._WriteLine(path, content.ToArray());
                        }
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Stores item in the url attribute and tag in the tag attribute. A named folder is found
        /// by its opening line ignoring case; an empty folder means the root, located by the first
        /// folder line of any name. An empty name writes no item, so it only makes sure the folder
        /// exists.
        /// </summary>
        public bool Write(string name, string folder, string tag, string item)
        {
            try
            {
                string directory = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                if (Directory.Exists(directory))
                {
                    string path = directory + "\\ALL.bmk";
                    string newItem = string.Format("<item name=\"{0}\" url=\"{1}\" tag=\"{2}\"/>", name, item, tag);
                    string newFolder = string.Format("<folder name=\"{0}\">", folder);
                    string closeFolder = "</folder>";

                    if (File.Exists(path))
                    {
                        string[] readList = IOManger._ReadPlanLines(path);
                        if (readList != null)
                        {
                            List<string> content = new List<string>(readList);
                            int index = 0;
                            foreach (string line in content)
                            {
                                if (folder.Length > 0)
                                {
                                    if (line.ToUpper() == newFolder.ToUpper())
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    if (line.StartsWith("<folder "))
                                    {
                                        break;
                                    }
                                }
                                index++;
                            }
                            // A named folder gets the item right after its opening line, so the
                            // newest item is listed first; a root item goes just before the first
                            // folder line. The file is rewritten even when nothing was inserted.
                            if (index < content.Count)
                            {
                                if (name.Length > 0)
                                {
                                    if (folder.Length > 0)
                                    {
                                        content.Insert(index + 1, newItem);
                                    }
                                    else
                                    {
                                        content.Insert(index, newItem);
                                    }
                                }
                            }
                            else
                            {
                                // Folder, item and closing line go in one after another before the
                                // last line: [decl, <all>, </all>] with folder F and name A
                                // becomes [decl, <all>, <folder name="F">, <item name="A" .../>,
                                // </folder>, </all>].
                                if (folder.Length > 0)
                                {
                                    content.Insert(content.Count - 1, newFolder);
                                }
                                if (name.Length > 0)
                                {
                                    content.Insert(content.Count - 1, newItem);
                                }
                                if (folder.Length > 0)
                                {
                                    content.Insert(content.Count - 1, closeFolder);
                                }
                            }
                            IOManger._WriteLine(path, content.ToArray());
                        }
                    }
                    else
                    {
                        // A new file is written as UTF-8 with an XML declaration and an <all>
                        // root; its last line, </all>, is the one later inserts are placed in
                        // front of. An empty name writes no item line, as in the branch above.
                        FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
                        using (StreamWriter w = new StreamWriter(fs, Encoding.UTF8))
                        {
                            string xmlLine = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                            w.WriteLine(xmlLine);
                            string openAll = string.Format("<all>");
                            w.WriteLine(openAll);
                            if (folder.Length > 0)
                            {
                                w.WriteLine(newFolder);
                            }
                            if (name.Length > 0)
                            {
                                w.WriteLine(newItem);
                            }
                            if (folder.Length > 0)
                            {
                                w.WriteLine(closeFolder);
                            }
                            string closeAll = "</all>";
                            w.WriteLine(closeAll);

                            w.Close();
                        }
                    }
                    // Also reached when the existing file yielded no lines from _ReadPlanLines, so
                    // true then means nothing was written.
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Joins the three parts with #, e.g. text "Intro", url "a.htm" and address "3" give
        /// "Intro#a.htm#3", and passes that as the item.
        /// </summary>
        public bool Write(string name, string folder, string tag, string text, string url, string address)
        {
            string item = text + "#" + url + "#" + address;
            return Write(name, folder, tag, item);
        }

        /// <summary>
        /// Deletes the opening line and every line through the next &lt;/folder&gt;, scanning the
        /// whole file so every match goes. A folder named this name plus a backslash goes the same
        /// way: Work also removes &lt;folder name="Work\Old"&gt;. Returns true even when no file
        /// exists.
        /// </summary>
        public bool Remove(string folder)
        {
            try
            {
                string directory = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                if (Directory.Exists(directory))
                {
                    string path = directory + "\\ALL.bmk";
                    string openFolder = string.Format("<folder name=\"{0}\">", folder).ToUpper();
                    // No closing quote, so this is a prefix: the folder name and a backslash, then
                    // anything.
                    string subFolder = string.Format("<folder name=\"{0}", folder + "\\").ToUpper();
                    string closeFolder = string.Format("</folder>").ToUpper();

                    if (File.Exists(path))
                    {
                        string[] readList = IOManger._ReadPlanLines(path);
                        if (readList != null)
                        {
                            List<string> content = new List<string>(readList);
                            bool started = false;
                            for (int i = 0; i < content.Count; i++)
                            {
                                string line = content[i];
                                if (started)
                                {
                                    // RemoveAt shifts later lines up, so i-- makes the next pass
                                    // read the line that moved into this slot.
                                    content.RemoveAt(i);
                                    i--;
                                    // Checked after removal, so the closing line that ends the
                                    // block is deleted too.
                                    if (line.ToUpper() == closeFolder)
                                    {
                                        started = false;
                                    }
                                }
                                else
                                {
                                    if (line.ToUpper() == openFolder)
                                    {
                                        content.RemoveAt(i);
                                        i--;
                                        started = true;
                                    }
                                    else if (line.Length > subFolder.Length)
                                    {
                                        // The length check before this keeps Substring in range.
                                        string temp = line.Substring(0, subFolder.Length);
                                        if (temp.ToUpper() == subFolder)
                                        {
                                            content.RemoveAt(i);
                                            i--;
                                            started = true;
                                        }
                                    }
                                }
                            }
                            IOManger._WriteLine(path, content.ToArray());
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Removes the first line containing &lt;item name="name", case-sensitively; the quote
        /// after the name lets A match &lt;item name="A" but not &lt;item name="AB". With a folder,
        /// the search runs from its opening line to its &lt;/folder&gt;; with an empty folder it
        /// covers the whole file, inside folders too. The file is rewritten either way.
        /// </summary>
        public bool Remove(string folder, string name)
        {
            try
            {
                string directory = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                if (Directory.Exists(directory))
                {
                    string path = directory + "\\ALL.bmk";
                    string openTag = string.Format("<item name=\"{0}\"", name);
                    string openFolder = string.Format("<folder name=\"{0}\">", folder).ToUpper();
                    string closeFolder = string.Format("</folder>").ToUpper();

                    if (File.Exists(path))
                    {
                        string[] readList = IOManger._ReadPlanLines(path);
                        if (readList != null)
                        {
                            List<string> content = new List<string>(readList);
                            // An empty folder name starts the search at the top.
                            bool started = folder.Length == 0;
                            for (int i = 0; i < content.Count; i++)
                            {
                                string line = content[i];
                                if (started)
                                {
                                    if (line.Contains(openTag))
                                    {
                                        content.RemoveAt(i);
                                        // Stops after the first removal, so at most one item goes.
                                        break;
                                    }
                                    else
                                    {
                                        if (folder.Length > 0)
                                        {
                                            if (line.ToUpper() == closeFolder)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (line.ToUpper() == openFolder)
                                    {
                                        started = true;
                                    }
                                }
                            }
                            IOManger._WriteLine(path, content.ToArray());
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
}
