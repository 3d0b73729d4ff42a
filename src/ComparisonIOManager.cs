/*
 * Reads and maintains comparison documents kept under the application directory in Data\COM, or
 * Data\PRI\COM for the private library, and reads bible text from Data\BIB. Each book-named
 * comparison has an index file (.idxz/.pidxz) that BlockManager searches for byte ranges, and a
 * content file (.ftrz/.pftrz) from which the inherited _ReadLine returns one range or the whole
 * file. A catalogue, ALL.comz or ALL.pcomz, lists the comparisons and their header ranges. Callers
 * pass a url whose text before the first space names the book; with no space, most Read overloads
 * return the whole content file. ReadHeader records the content path in DataFileName, and private
 * comparisons can be saved, removed and exported across the catalogue, index, content and hash
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows.Forms.VisualStyles;

namespace LanriRex
{
    /// <summary>
    /// Builds its data paths from the inherited m_CurrentDirectory; the parameterless constructor
    /// leaves that field as the base class sets it.
    /// </summary>
    class ComparisonIOManager : IOManger
    {
        public ComparisonIOManager()
        {
        }

        /// <summary>
        /// Holds the content file path of the last comparison whose header ReadHeader loaded; it
        /// stays empty until then and is not cleared when a later ReadHeader fails.
        /// </summary>
        string m_DataFileName = "";

        /// <summary>
        /// Get and Set Data File Name
        /// </summary>
        public string DataFileName
        {
            get { return m_DataFileName; }
            set { m_DataFileName = value; }
        }

        /// <summary>
        /// Sets the root that each Data\... path below is appended to, with a backslash in between.
        /// </summary>
        public ComparisonIOManager(string dir) { m_CurrentDirectory = dir; }

        /// <summary>
        /// Passes bare file names, book plus extension with no directory, to _DeleteDecompressFile.
        /// The index name is only passed when the url holds a space, e.g. "John 3" removes
        /// John.idxz and John.ftrz while "John" removes only John.ftrz.
        /// </summary>
        public void DeleteDecompressFile(bool privateLibrary, string url)
        {
            url = url.Trim();
            string bookName = url;
            // After Trim the first space can never be at position 0, so index > 0 simply tests
            // whether the url holds a space.
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookName = url.Substring(0, index);
                string idxFileName = bookName + (privateLibrary ? ".pidxz" : ".idxz");
                _DeleteDecompressFile(idxFileName, true);
            }
            string ftrFileName = bookName + (privateLibrary ? ".pftrz" : ".ftrz");
            _DeleteDecompressFile(ftrFileName, true);
        }

        /// <summary>
        /// Returns "" when versionIndex is empty or the index has no block for the url. The path
        /// joins version and book with an underscore, e.g. version "2" and url "Gen 1" give
        /// ...\Data\BIB\2_Gen.idxz.
        /// </summary>
        public string ReadBible(bool privateLibrary, string versionIndex, string url)
        {
            if (versionIndex.Length > 0)
            {
                url = url.Trim();
                string bookName = url;
                string bookFind = "";
                int index = url.IndexOf(" ");
                if (index > 0)
                {
                    bookName = url.Substring(0, index);
                    bookFind = url.Substring(index + 1);
                }
                string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\BIB" : @"Data\BIB") + @"\" + versionIndex + "_" + bookName + (privateLibrary ? ".pidxz" : ".idxz");

                // GetBibleFileName may rewrite both the path and bookName through ref, so url is
                // rebuilt from the returned name before the lookup; with no space bookFind is
                // empty and url ends in a single space.
                idxFileName = Functions.GetBibleFileName(idxFileName, privateLibrary, ref bookName);
                url = bookName + " " + bookFind;
                TypeAndStore.BIBLE_BLOCK_POSTION block = new TypeAndStore.BIBLE_BLOCK_POSTION();

                if (BlockManager.GetBibBlockPosition(idxFileName, url, false, ref block))
                {
                    string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\BIB" : @"Data\BIB") + @"\" + versionIndex + "_" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");

                    // Resolved again for the content file, which can change bookName once more;
                    // the url used for reading is rebuilt from this latest name.
                    ftrFileName = Functions.GetBibleFileName(ftrFileName, privateLibrary, ref bookName);
                    url = bookName + " " + bookFind;
                    string bookUrl = Functions.ReplaceBibleNameIntoUrl(url, bookName);
                    return _ReadBibleFromUrl(ftrFileName, bookUrl, block.Begin, block.End, false, false, false);
                }
            }
            return "";
        }

        /// <summary>
        /// With a space, looks up the block range for the full url in the book's index and reads
        /// that part of the content file; without one, reads the whole content file. Returns ""
        /// when the index lookup fails.
        /// </summary>
        public string Read(bool privateLibrary, string url)
        {
            url = url.Trim();
            string bookName = url;
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookName = url.Substring(0, index);
                TypeAndStore.COMPARISON_BLOCK_POSTION block = new TypeAndStore.COMPARISON_BLOCK_POSTION();
                string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetComBlockPosition(idxFileName, url, ref block))
                {
                    string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(ftrFileName, block.Begin, block.End);
                }
            }
            else
            {
                string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(ftrFileName);
            }
            return "";
        }

        /// <summary>
        /// Works like the two-argument Read, but the lookup also fills versionText, and bibUrl is
        /// set to the found block's Name only when the lookup succeeds; with no space neither ref
        /// value is touched here.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref string bibUrl, ref string versionText)
        {
            url = url.Trim();
            string bookName = url;
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookName = url.Substring(0, index);
                TypeAndStore.COMPARISON_BLOCK_POSTION block = new TypeAndStore.COMPARISON_BLOCK_POSTION();
                string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetComBlockPositionAndVersionText(idxFileName, url, ref versionText, ref block))
                {
                    bibUrl = block.Name;
                    string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(ftrFileName, block.Begin, block.End);
                }
            }
            else
            {
                string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(ftrFileName);
            }
            return "";
        }

        /// <summary>
        /// Skips the index and reads the caller's begin..end range directly; when the url has no
        /// space, begin and end are ignored and the whole content file is read.
        /// </summary>
        public string Read(bool privateLibrary, string url, long begin, long end)
        {
            url = url.Trim();
            string bookName = url;
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookName = url.Substring(0, index);
                string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(ftrFileName, begin, end);
            }
            else
            {
                string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(ftrFileName);
            }
        }

        /// <summary>
        /// Loads every block position of the book, then returns the first block whose Url equals
        /// url ignoring case, e.g. "john 3:16" matches a block stored as "John 3:16". Returns ""
        /// when nothing matches; what the lookup wrote into comInfo and contentBlock is not undone.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref TypeAndStore.COMPARISON_INFO comInfo, ref List<TypeAndStore.COMPARISON_BLOCK_POSTION> contentBlock)
        {
            url = url.Trim();
            string bookName = url;
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookName = url.Substring(0, index);
                string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pidxz" : ".idxz");
                // All blocks are loaded by bookName alone; the full url is only compared
                // afterwards in the loop.
                if (BlockManager.GetAllComBlockPosition(idxFileName, bookName, ref comInfo, ref contentBlock))
                {
                    string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                    foreach (TypeAndStore.COMPARISON_BLOCK_POSTION block in contentBlock)
                    {
                        if (block.Url.ToUpper() == url.ToUpper())
                        {
                            return _ReadLine(ftrFileName, block.Begin, block.End);
                        }
                    }
                }
            }
            else
            {
                string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(ftrFileName);
            }
            return "";
        }

        /// <summary>
        /// Appends to comInfo without clearing it, adding the topic entries of each comparison
        /// listed in the catalogue. Any exception ends the loop silently, and entries added before
        /// it stay in comInfo.
        /// </summary>
        public void ReadAllComparisonInfos(bool privateLibrary, string topic, ref List<TypeAndStore.DOCUMENT_ENTRY> comInfo)
        {
            try
            {
                string allFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\ALL" + (privateLibrary ? ".pcomz" : ".comz");
                List<TypeAndStore.COM_SEARCH_BLOCK> comBlock = new List<TypeAndStore.COM_SEARCH_BLOCK>();
                if (BlockManager.GetAllComparison(allFileName, ref comBlock))
                {
                    foreach (TypeAndStore.COM_SEARCH_BLOCK block in comBlock)
                    {
                        // Each comparison's index file is looked up by the Name stored in ALL.comz.
                        string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + block.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        List<TypeAndStore.DOCUMENT_ENTRY> tempList = new List<TypeAndStore.DOCUMENT_ENTRY>();
                        // A comparison whose index yields nothing for the topic adds nothing.
                        if (BlockManager.GetComInfoBlock(idxFileName, topic, ref tempList))
                        {
                            comInfo.AddRange(tempList);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as ReadAllComparisonInfos with a topic, but only the comparisons that
        /// GetAllComparisonWithBible returns for bib are visited.
        /// </summary>
        public void ReadAllComparisonInfosWithBible(bool privateLibrary, string topic, string bib, ref List<TypeAndStore.DOCUMENT_ENTRY> comInfo)
        {
            try
            {
                string allFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\ALL" + (privateLibrary ? ".pcomz" : ".comz");
                List<TypeAndStore.COM_SEARCH_BLOCK> comBlock = new List<TypeAndStore.COM_SEARCH_BLOCK>();
                if (BlockManager.GetAllComparisonWithBible(allFileName, bib, ref comBlock))
                {
                    foreach (TypeAndStore.COM_SEARCH_BLOCK block in comBlock)
                    {
                        string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + block.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        List<TypeAndStore.DOCUMENT_ENTRY> tempList = new List<TypeAndStore.DOCUMENT_ENTRY>();
                        if (BlockManager.GetComInfoBlock(idxFileName, topic, ref tempList))
                        {
                            comInfo.AddRange(tempList);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Returns the catalogue listing itself without reading any per-comparison index; false
        /// when GetAllComparison fails or throws.
        /// </summary>
        public bool ReadAllComparisonInfos(bool privateLibrary, ref List<TypeAndStore.COMPARISON_INFO> comInfo)
        {
            try
            {
                string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\ALL" + (privateLibrary ? ".pcomz" : ".comz");
                return BlockManager.GetAllComparison(idxFileName, ref comInfo);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Scans file names in the directory rather than the catalogue, so index files absent from
        /// ALL are still searched. Results are appended to comSearchBlock; a missing directory
        /// makes GetFiles throw, which ends the search with nothing added.
        /// </summary>
        public void SearchTopicInAllComparisonInfos(bool privateLibrary, string topic, ref List<TypeAndStore.COMPARISON_SEARCH_BLOCK> comSearchBlock)
        {
            try
            {
                // The topic is not trimmed, so a leading space gives index 0 and the whole topic,
                // space included, is used as the book name.
                string bookName = topic;
                int index = topic.IndexOf(" ");
                if (index > 0)
                {
                    bookName = topic.Substring(0, index);
                }
                string comDir = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM");
                foreach (string fileName in Directory.GetFiles(comDir))
                {
                    string fileShortName = Path.GetFileName(fileName);
                    // Only files whose name holds "_" + book + "." are searched. For example,
                    // topic "John 3" matches "X_John.idxz" but not "X_Johnny.idxz".
                    if (fileShortName.Contains("_" + bookName + "."))
                    {
                        string ext = Path.GetExtension(fileName);
                        // The extension test ignores case; only the index files are searched:
                        // .idxz in Data\COM, .pidxz in Data\PRI\COM.
                        if (ext.ToLower() == (privateLibrary ? ".pidxz" : ".idxz"))
                        {
                            BlockManager.SearchTopicInAllComparisonInfos(fileName, topic, ref comSearchBlock);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Needs the book both in the catalogue and in its own index file; otherwise returns "" and
        /// leaves comInfo and m_DataFileName unchanged by this method.
        /// </summary>
        public string ReadHeader(bool privateLibrary, string url, ref TypeAndStore.COMPARISON_INFO comInfo, ref List<TypeAndStore.COMPARISON_BLOCK_POSTION> contentBlock)
        {
            url = url.Trim();
            string bookName = url;
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookName = url.Substring(0, index);
            }
            string idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\ALL" + (privateLibrary ? ".pcomz" : ".comz");
            TypeAndStore.COM_SEARCH_BLOCK temp = new TypeAndStore.COM_SEARCH_BLOCK();
            if (BlockManager.GetComparisonInAll(idxFileName, bookName, ref temp))
            {
                idxFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllComBlockPosition(idxFileName, bookName, ref contentBlock))
                {
                    comInfo.Name = temp.Name;
                    comInfo.Text = temp.Text;
                    comInfo.Bible = temp.Bible;
                    comInfo.Type = "";
                    comInfo.AllowCopy = temp.AllowCopy;
                    // Chapter is the block count less two, e.g. 12 blocks give 10; with fewer than
                    // two blocks the value is negative.
                    comInfo.Chapter = contentBlock.Count - 2;

                    string ftrFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM") + @"\" + bookName + (privateLibrary ? ".pftrz" : ".ftrz");
                    // Records the content file so later callers can reach it through DataFileName.
                    m_DataFileName = ftrFileName;

                    // The header range comes from the catalogue entry's BeginHead and EndHead, not
                    // from the index.
                    string retStr = _ReadLine(ftrFileName, temp.BeginHead, temp.EndHead);
                    // AddBaseRefToHeader receives the comparison directory, without a trailing
                    // backslash, together with the header text.
                    return Functions.AddBaseRefToHeader(m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\COM" : @"Data\COM"), retStr);
                }
            }
            return "";
        }

        /// <summary>
        /// The &amp;&amp; short-circuits: hash entries are only removed after the files and
        /// catalogue entry are removed successfully, and a false from the first step leaves the
        /// hash files as they were.
        /// </summary>
        public bool RemovePrivateComparison(string comName)
        {
            return RemovePrivateComparisonInAll(comName) && RemovePrivateComparisonInHash(comName);
        }

        /// <summary>
        /// Deletes the comparison's _files folder, index and content files before updating
        /// ALL.pcomz, so a failed catalogue update returns false with the files already gone. Items
        /// that do not exist are skipped.
        /// </summary>
        private bool RemovePrivateComparisonInAll(string comName)
        {
            try
            {
                string imgDir = m_CurrentDirectory + "\\Data\\PRI\\COM\\" + comName + "_files";
                string idxFile = m_CurrentDirectory + "\\Data\\PRI\\COM\\" + comName + ".pidxz";
                string ftrFile = m_CurrentDirectory + "\\Data\\PRI\\COM\\" + comName + ".pftrz";

                if (Directory.Exists(imgDir))
                {
                    Directory.Delete(imgDir, true);
                }
                if (File.Exists(idxFile))
                {
                    File.Delete(idxFile);
                }
                if (File.Exists(ftrFile))
                {
                    File.Delete(ftrFile);
                }
                string idxFileName = m_CurrentDirectory + "\\Data\\PRI\\COM\\ALL.pcomz";
                // Returns BlockManager's result; an exception from any deletion above gives false
                // instead.
                return BlockManager.RemovePrivateDocumentInAll(idxFileName, comName, "<com ");
            }
            catch
            {
            }
            return false;
        }

        private bool RemovePrivateComparisonInHash(string comName)
        {
            try
            {
                // Both paths keep a literal {0} and are passed unformatted, together with the root
                // directory and the name.
                string hashTitleFile = m_CurrentDirectory + "\\Data\\PRI\\COM\\{0}_TIT_PCOM.hash";
                string hashContentFile = m_CurrentDirectory + "\\Data\\PRI\\COM\\{0}_PCOM.hash";

                return BlockManager.RemovePrivateDocumentInHash(m_CurrentDirectory, comName, hashTitleFile, hashContentFile);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Not wrapped in try, so I/O errors reach the caller. The catalogue is saved first, and
        /// the index file, named by oldName, is written only when that succeeds; e.g. oldName
        /// "Notes" writes Data\PRI\COM\Notes.pidxz.
        /// </summary>
        public bool SavePrivateComparison(string oldName, TypeAndStore.COMPARISON_INFO comInfo)
        {
            string comDir = m_CurrentDirectory + "\\Data\\PRI\\COM";
            if (!Directory.Exists(comDir))
            {
                Directory.CreateDirectory(comDir);
            }
            string idxFileName = comDir + "\\ALL.pcomz";
            if (BlockManager.SaveComparisonInAll(idxFileName, oldName, comInfo))
            {
                string idxName = comDir + "\\" + oldName + ".pidxz";
                return BlockManager.SaveComparisonInFile(idxName, oldName, comInfo);
            }
            return false;
        }

        /// <summary>
        /// Decompresses the private content file, writes its text to a temporary HTML file and
        /// hands that file to the converter chosen by exportType. Returns false when decompression
        /// gives no file, when exportType is none of WORD, PDF or HTML, or when any step throws.
        /// </summary>
        public bool ExportPrivateComparison(string name, string fileNamePath, int exportType, int pageSize)
        {
            bool retValue = false;
            try
            {
                string ftrFileName = m_CurrentDirectory + "\\Data\\PRI\\COM\\" + name + ".pftrz";

                string outputPath = "";
                if (_CreateDecompressFile(ftrFileName, "", ref outputPath) && File.Exists(outputPath))
                {
                    string strContent = File.ReadAllText(outputPath);
                    if (strContent.Contains("\r\n"))
                    {
                        strContent = strContent.Replace("\r\n", EncDecManager.ObfuscateSISO("\r\n"));
                    }
                    strContent = EncDecManager.DeobfuscateSISO(strContent);

                    // The temporary HTML file goes beside the decompressed output and is named
                    // after the comparison. For example, a comparison named "Notes" is written as
                    // "Notes.html" and removed once the conversion ends.
                    ftrFileName = Path.GetDirectoryName(outputPath) + "\\" + name + ".html";
                    File.WriteAllText(ftrFileName, strContent);

                    try
                    {
                        // The int is cast without a range check, so an unknown value matches no
                        // case and leaves retValue false.
                        switch ((TypeAndStore.EXPORT_TYPE)exportType)
                        {
                            case TypeAndStore.EXPORT_TYPE.WORD:
                                retValue = ExportManager.ConvertToWord(ftrFileName, fileNamePath, pageSize);
                                break;
                            case TypeAndStore.EXPORT_TYPE.PDF:
                                retValue = ExportManager.ConvertToPdf(ftrFileName, fileNamePath, pageSize);
                                break;
                            case TypeAndStore.EXPORT_TYPE.HTML:
                                retValue = ExportManager.ConvertToHtml(ftrFileName, fileNamePath, pageSize);
                                break;
                        }
                    }
                    finally
                    {
                        // The temporary HTML file is removed also when a converter throws; the
                        // method then returns false.
                        File.Delete(ftrFileName);
                    }
                }
            }
            catch
            {
            }
            return retValue;
        }
    }
}
