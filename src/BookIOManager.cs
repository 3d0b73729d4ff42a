/*
 * Reads and maintains book data under Data\BOK, or Data\PRI\BOK for the private library, inside
 * the current directory. Each book has a data file (.ftrz/.pftrz) and a block index (.idxz/.pidxz)
 * holding the begin and end position of each part, and a master list ALL.bokz/ALL.pbokz describes
 * every book. A url is a book name, optionally followed by a space and more text: the part before
 * the first space picks the files, and the full url picks the block. BlockManager supplies
 * positions and the inherited _ReadLine supplies text; private books can also be saved, removed
 * and exported.
 */
using System.Collections.Generic;

namespace LanriRex
{
    class BookIOManager : IOManger
    {
        /// <summary>
        /// Of the methods here, only ReadHeader sets this, to the data file of the book whose
        /// header was last read successfully.
        /// </summary>
        private string m_DataFileName = "";
        public BookIOManager()
        {
        }
        public BookIOManager(string dir)
        {
            m_CurrentDirectory = dir;
        }
        public string DataFileName
        {
            get
            {
                return m_DataFileName;
            }
            set
            {
                m_DataFileName = value;
            }
        }

        /// <summary>
        /// Passes bare file names, without a directory, to _DeleteDecompressFile. With url "GEN 3",
        /// both "GEN.idxz" and "GEN.ftrz" (or their private forms) are handed over; a url with no
        /// space yields only the data file.
        /// </summary>
        public void DeleteDecompressFile(bool privateLibrary, string url)
        {
            url = url.ToUpper();
            string fileName = url.Trim();
            int endIndex = url.IndexOf(" ");
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
                string bleFile = fileName + (privateLibrary ? ".pidxz" : ".idxz");
                _DeleteDecompressFile(bleFile, true);
            }
            string dataFile = fileName + (privateLibrary ? ".pftrz" : ".ftrz");
            _DeleteDecompressFile(dataFile, true);
        }

        /// <summary>
        /// The url is upper-cased before splitting, and the space is searched for in the untrimmed
        /// text. So "gen 3" becomes "GEN 3" with file name "GEN", while " GEN" has its space at
        /// index 0 and falls to the whole-file branch with the trimmed name. Returns "" when the
        /// index holds no block for the url.
        /// </summary>
        public string Read(bool privateLibrary, string url)
        {
            url = url.ToUpper();
            string fileName = url.Trim();
            int endIndex = url.IndexOf(" ");
            string dataFile;
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
                TypeAndStore.BOOK_BLOCK_POSTION bokBlockInfo = new TypeAndStore.BOOK_BLOCK_POSTION();
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetBokBlockPosition(blcFile, url, ref bokBlockInfo))
                {
                    dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(dataFile, bokBlockInfo.Begin, bokBlockInfo.End);
                }
            }
            else
            {
                dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }
            return "";
        }

        /// <summary>
        /// Here the url keeps its case. The block list is filled for the whole book, then scanned
        /// for the entry whose Url equals the url ignoring case, and that entry's range is read.
        /// Returns "" when the index lookup fails or no entry matches; bokInfo and contentBlock
        /// keep whatever BlockManager put in them.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref TypeAndStore.BOOK_INFO bokInfo, ref List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock)
        {
            string fileName = url = url.Trim();
            int endIndex = url.IndexOf(" ");
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllBokBlockPosition(blcFile, fileName, ref bokInfo, ref contentBlock))
                {
                    string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                    foreach (TypeAndStore.BOOK_BLOCK_POSTION info in contentBlock)
                    {
                        if (info.Url.ToUpper() == url.ToUpper())
                        {
                            return _ReadLine(dataFile, info.Begin, info.End);
                        }
                    }

                }
            }
            else
            {
                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }
            return "";
        }

        /// <summary>
        /// Looks up every book in the master list and searches each book's index for text, handing
        /// the same contentBlock list to every per-book search. Any exception ends the loop
        /// silently, and contentBlock keeps whatever was added before it.
        /// </summary>
        public void ReadAllBookInfosByText(bool privateLibrary, string text, ref List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\ALL" + (privateLibrary ? ".pbokz" : ".bokz");
                List<TypeAndStore.BOK_SEARCH_BLOCK> bokAllBlock = new List<TypeAndStore.BOK_SEARCH_BLOCK>();
                if (BlockManager.GetAllBook(blcFile, ref bokAllBlock))
                {
                    foreach (TypeAndStore.BOK_SEARCH_BLOCK info in bokAllBlock)
                    {
                        blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + info.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        BlockManager.GetBokBlockPositionByText(blcFile, info.Name, text, ref contentBlock);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns false both when GetAllBook reports failure and when it throws.
        /// </summary>
        public bool ReadAllBookInfos(bool privateLibrary, ref List<TypeAndStore.BOOK_INFO> bokInfo)
        {
            try
            {
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\ALL" + (privateLibrary ? ".pbokz" : ".bokz");
                return BlockManager.GetAllBook(blcFile, ref bokInfo);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The book must be in the master list, which supplies name, text, copy permission and the
        /// header's position, and in its own index, which fills contentBlock. Chapter is
        /// contentBlock.Count - 2, so an index of 12 blocks gives 10 chapters. On success,
        /// DataFileName points at the book's data file, and the header read from it goes through
        /// Functions.AddBaseRefToHeader with the book directory. Otherwise "" is returned and
        /// DataFileName is unchanged.
        /// </summary>
        public string ReadHeader(bool privateLibrary, string url, ref TypeAndStore.BOOK_INFO bokInfo, ref List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock)
        {
            string fileName = url = url.Trim();
            int endIndex = url.IndexOf(" ");
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
            }
            string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\ALL" + (privateLibrary ? ".pbokz" : ".bokz");
            TypeAndStore.BOK_SEARCH_BLOCK bleInfo = new TypeAndStore.BOK_SEARCH_BLOCK();
            if (BlockManager.GetBookInAll(blcFile, fileName, ref bleInfo))
            {
                blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllBokBlockPosition(blcFile, fileName, ref contentBlock))
                {
                    bokInfo.Name = bleInfo.Name;
                    bokInfo.Text = bleInfo.Text;
                    bokInfo.AllowCopy = bleInfo.AllowCopy;
                    bokInfo.Chapter = contentBlock.Count - 2;

                    m_DataFileName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz"); ;
                    string head = _ReadLine(m_DataFileName, bleInfo.BeginHead, bleInfo.EndHead);
                    return Functions.AddBaseRefToHeader(m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK"), head);
                }
            }
            return "";
        }

        public bool RemovePrivateBook(string bokName)
        {
            // Because of &&, the hash entries are removed only after the files and the master-list
            // entry were removed successfully.
            return RemovePrivateBookInAll(bokName) && RemovePrivateBookInHash(bokName);
        }
        /// <summary>
        /// Deletes the book's _files directory, index file and data file where present, then drops
        /// its "&lt;bok " entry from ALL.pbokz. An exception returns false, and files already
        /// deleted stay deleted.
        /// </summary>
        private bool RemovePrivateBookInAll(string bokName)
        {
            try
            {
                string privateBibDir = m_CurrentDirectory + "\\Data\\PRI\\BOK\\" + bokName + "_files";
                string privateBibBlockAll = m_CurrentDirectory + "\\Data\\PRI\\BOK\\" + bokName + ".pidxz";
                string privateBibDataAll = m_CurrentDirectory + "\\Data\\PRI\\BOK\\" + bokName + ".pftrz";
                if (System.IO.Directory.Exists(privateBibDir))
                {
                    System.IO.Directory.Delete(privateBibDir, true);
                }
                if (System.IO.File.Exists(privateBibBlockAll))
                {
                    System.IO.File.Delete(privateBibBlockAll);
                }
                if (System.IO.File.Exists(privateBibDataAll))
                {
                    System.IO.File.Delete(privateBibDataAll);
                }

                string blockAll = m_CurrentDirectory + "\\Data\\PRI\\BOK\\ALL.pbokz";
                return BlockManager.RemovePrivateDocumentInAll(blockAll, bokName, "<bok ");
            }
            catch
            {
            }
            return false;
        }
        private bool RemovePrivateBookInHash(string bokName)
        {
            try
            {
                // Both paths keep the {0} placeholder unfilled and are passed on as templates
                // together with the book name.
                string hashTitleFile = m_CurrentDirectory + "\\Data\\PRI\\BOK\\{0}_TIT_PBOK.hash";
                string hashFile = m_CurrentDirectory + "\\Data\\PRI\\BOK\\{0}_PBOK.hash";
                return BlockManager.RemovePrivateDocumentInHash(m_CurrentDirectory, bokName, hashTitleFile, hashFile);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Creates the directory if it is missing. The master list is updated first, and the book's
        /// own index file, named after oldName rather than bokInfo.Name, is written only when that
        /// succeeds.
        /// </summary>
        public bool SavePrivateBook(string oldName, TypeAndStore.BOOK_INFO bokInfo)
        {
            string path = m_CurrentDirectory + "\\Data\\PRI\\BOK";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            string blockAll = path + "\\ALL.pbokz";
            if (BlockManager.SaveBookInAll(blockAll, oldName, bokInfo))
            {
                string blockFile = path + "\\" + oldName + ".pidxz";
                return BlockManager.SaveBookInFile(blockFile, oldName, bokInfo);
            }
            return false;
        }

        /// <summary>
        /// Decompresses the book's data file to a temporary file, decodes its text into name.html
        /// beside it, and converts that with ExportManager into fileNamePath. Returns false when
        /// decompression fails, when exportType is not WORD, PDF or HTML, or when anything throws.
        /// </summary>
        public bool ExportPrivateBook(string name, string fileNamePath, int exportType, int pageSize)
        {
            bool rt = false;
            try
            {
                string dataFile = m_CurrentDirectory + "\\Data\\PRI\\BOK\\" + name + ".pftrz";
                string fileName = "";
                if (_CreateDecompressFile(dataFile, "", ref fileName) && System.IO.File.Exists(fileName))
                {
                    string txt = System.IO.File.ReadAllText(fileName);
                    // Each CRLF pair is first replaced by its EncDecManager-encoded form, and only
                    // then is the whole text decoded.
                    if (txt.Contains("\r\n"))
                    {
                        txt = txt.Replace("\r\n", EncDecManager.ObfuscateSISO("\r\n"));
                    }
                    txt = EncDecManager.DeobfuscateSISO(txt);
                    dataFile = System.IO.Path.GetDirectoryName(fileName) + "\\" + name + ".html";
                    System.IO.File.WriteAllText(dataFile, txt);
                    try
                    {
                        switch ((TypeAndStore.EXPORT_TYPE)exportType)
                        {
                            case TypeAndStore.EXPORT_TYPE.WORD:
                                rt = ExportManager.ConvertToWord(dataFile, fileNamePath, pageSize);
                                break;
                            case TypeAndStore.EXPORT_TYPE.PDF:
                                rt = ExportManager.ConvertToPdf(dataFile, fileNamePath, pageSize);
                                break;
                            case TypeAndStore.EXPORT_TYPE.HTML:
                                rt = ExportManager.ConvertToHtml(dataFile, fileNamePath, pageSize);
                                break;
                        }
                    }
                    finally
                    {
                        // Runs even when a converter throws, so the decoded HTML copy does not
                        // stay on disk.
                        System.IO.File.Delete(dataFile);
                    }
                }
            }
            catch
            {
            }
            return rt;
        }
    }
}
