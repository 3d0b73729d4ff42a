/*
 * Reads and maintains notes stored under Data\NOT, or under Data\PRI\NOT when reading from the
 * private library. Each note has a data file (.ftrz/.pftrz) and a block index (.idxz/.pidxz), and
 * the master list is ALL.notz/ALL.pnotz. A url is a note name, optionally followed by a space and
 * more text: the part before the first space picks the files, and the whole url picks a block
 * whose Begin and End positions bound the text the inherited _ReadLine returns. Notes can be
 * listed by Bible reference, and a note's block can report the Bible address it belongs to.
 * Saving, removal and export of private notes work under Data\PRI\PNE.
 */
using System.Collections.Generic;

namespace LanriRex
{
    class NoteIOManager : IOManger
    {
        /// <summary>
        /// Of the methods here, only ReadHeader sets this, to the data file of the last note whose
        /// header was read successfully.
        /// </summary>
        private string m_DataFileName = "";
        public NoteIOManager()
        {
        }
        public NoteIOManager(string dir)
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
        /// The url is trimmed but keeps its case, and only bare file names are passed on. For
        /// example, "N1 2" hands over "N1.idxz" and "N1.ftrz" or their private forms, while a url
        /// with no space hands over only the data file.
        /// </summary>
        public void DeleteDecompressFile(bool privateLibrary, string url)
        {
            string fileName = url = url.Trim();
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
        /// Looks up the full url in the note's index and reads that block; a url with no space
        /// reads the whole data file. Returns "" when no block is found.
        /// </summary>
        public string Read(bool privateLibrary, string url)
        {
            string fileName = url = url.Trim();
            int endIndex = url.IndexOf(" ");
            string dataFile;
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
                TypeAndStore.NOTE_BLOCK_POSTION notBlockInfo = new TypeAndStore.NOTE_BLOCK_POSTION();
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetNotBlockPosition(blcFile, url, ref notBlockInfo))
                {
                    dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(dataFile, notBlockInfo.Begin, notBlockInfo.End);
                }
            }
            else
            {
                dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }
            return "";
        }

        /// <summary>
        /// Same lookup as the two-argument Read, but GetNotBlockPositionAndVersionText also fills
        /// versionText, and bibUrl is set to the block's Name. On failure "" is returned and bibUrl
        /// is left as it was.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref string bibUrl, ref string versionText)
        {
            string fileName = url = url.Trim();
            int endIndex = url.IndexOf(" ");
            string dataFile;
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
                TypeAndStore.NOTE_BLOCK_POSTION notBlockInfo = new TypeAndStore.NOTE_BLOCK_POSTION();
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetNotBlockPositionAndVersionText(blcFile, url, ref versionText, ref notBlockInfo))
                {
                    bibUrl = notBlockInfo.Name;
                    dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(dataFile, notBlockInfo.Begin, notBlockInfo.End);
                }
            }
            else
            {
                dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }
            return "";
        }

        /// <summary>
        /// Uses no index: the caller supplies the begin and end positions within the data file.
        /// When the url has no space, the range is ignored and the whole file is read.
        /// </summary>
        public string Read(bool privateLibrary, string url, long begin, long end)
        {
            string fileName = url = url.Trim();
            int endIndex = url.IndexOf(" ");
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile, begin, end);
            }
            else
            {
                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }

        }

        /// <summary>
        /// First asks the master list for the notes tied to bib, then searches each of those notes'
        /// indexes for topic, handing the same notInfoBlock list to every search. An exception ends
        /// the loop silently, and the list keeps what was added before it.
        /// </summary>
        public void ReadAllNoteInfosWithBible(bool privateLibrary, string topic, string bib, ref List<TypeAndStore.DOCUMENT_ENTRY> notInfoBlock)
        {
            try
            {
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\ALL" + (privateLibrary ? ".pnotz" : ".notz");
                List<TypeAndStore.NOT_SEARCH_BLOCK> notAllBlock = new List<TypeAndStore.NOT_SEARCH_BLOCK>();
                if (BlockManager.GetAllNoteWithBible(blcFile, bib, ref notAllBlock))
                {
                    foreach (TypeAndStore.NOT_SEARCH_BLOCK info in notAllBlock)
                    {
                        blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + info.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        BlockManager.GetNotInfoBlock(blcFile, topic, ref notInfoBlock);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns false when GetAllNote fails or throws.
        /// </summary>
        public bool ReadAllNoteInfos(bool privateLibrary, ref List<TypeAndStore.NOTE_INFO> notInfo)
        {
            try
            {
                string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\ALL" + (privateLibrary ? ".pnotz" : ".notz");
                return BlockManager.GetAllNote(blcFile, ref notInfo);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The note must be in the master list, which supplies name, text, Bible reference, copy
        /// permission and header position, and in its own index, which fills contentBlock. Type is
        /// always set to "", and Chapter is contentBlock.Count - 2, so 7 blocks give 5 chapters. On
        /// success DataFileName is set, and the header read from the data file goes through
        /// Functions.AddBaseRefToHeader with the note directory. Otherwise "" is returned.
        /// </summary>
        public string ReadHeader(bool privateLibrary, string url, ref TypeAndStore.NOTE_INFO notInfo, ref List<TypeAndStore.NOTE_BLOCK_POSTION> contentBlock)
        {
            string fileName = url = url.Trim();
            int endIndex = url.IndexOf(" ");
            if (endIndex > 0)
            {
                fileName = url.Substring(0, endIndex);
            }
            string blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\ALL" + (privateLibrary ? ".pnotz" : ".notz");
            TypeAndStore.NOT_SEARCH_BLOCK bleInfo = new TypeAndStore.NOT_SEARCH_BLOCK();
            if (BlockManager.GetNoteInAll(blcFile, fileName, ref bleInfo))
            {
                blcFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllNotBlockPosition(blcFile, fileName, ref contentBlock))
                {
                    notInfo.Name = bleInfo.Name;
                    notInfo.Text = bleInfo.Text;
                    notInfo.Bible = bleInfo.Bible;
                    notInfo.Type = "";
                    notInfo.AllowCopy = bleInfo.AllowCopy;
                    notInfo.Chapter = contentBlock.Count - 2;

                    string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + fileName + (privateLibrary ? ".pftrz" : ".ftrz");
                    m_DataFileName = dataFile;
                    string head = _ReadLine(dataFile, bleInfo.BeginHead, bleInfo.EndHead);
                    return Functions.AddBaseRefToHeader(m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT"), head);
                }
            }
            return "";
        }

        public bool RemovePrivateNote(string notName)
        {
            // Because of &&, the hash entries are removed only when the files and the "<not "
            // master-list entry were removed first.
            return RemovePrivateNoteInAll(notName) && RemovePrivateNoteInHash(notName);
        }
        /// <summary>
        /// Deletes the note's _files directory, index file and data file under Data\PRI\PNE where
        /// they exist, then removes its entry from ALL.pnotz. Any exception gives false, and
        /// deletions done before it are not undone.
        /// </summary>
        private bool RemovePrivateNoteInAll(string notName)
        {
            try
            {
                string privateBibDir = m_CurrentDirectory + "\\Data\\PRI\\PNE\\" + notName + "_files";
                string privateBibBlockAll = m_CurrentDirectory + "\\Data\\PRI\\PNE\\" + notName + ".pidxz";
                string privateBibDataAll = m_CurrentDirectory + "\\Data\\PRI\\PNE\\" + notName + ".pftrz";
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

                string blockAll = m_CurrentDirectory + "\\Data\\PRI\\PNE\\ALL.pnotz";
                return BlockManager.RemovePrivateDocumentInAll(blockAll, notName, "<not ");
            }
            catch
            {
            }
            return false;
        }
        private bool RemovePrivateNoteInHash(string notName)
        {
            try
            {
                // The {0} placeholders are left unfilled here; the templates go to BlockManager
                // together with the note name.
                string hashTitleFile = m_CurrentDirectory + "\\Data\\PRI\\PNE\\{0}_TIT_PNOT.hash";
                string hashFile = m_CurrentDirectory + "\\Data\\PRI\\PNE\\{0}_PNOT.hash";
                return BlockManager.RemovePrivateDocumentInHash(m_CurrentDirectory, notName, hashTitleFile, hashFile);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Creates Data\PRI\PNE if needed and updates ALL.pnotz first. The per-note index file,
        /// named from oldName, is written only after that succeeds.
        /// </summary>
        public bool SavePrivateNote(string oldName, TypeAndStore.NOTE_INFO notInfo)
        {
            string path = m_CurrentDirectory + "\\Data\\PRI\\PNE";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            string blockAll = path + "\\ALL.pnotz";
            if (BlockManager.SaveNoteInAll(blockAll, oldName, notInfo))
            {
                string blockFile = path + "\\" + oldName + ".pidxz";
                return BlockManager.SaveNoteInFile(blockFile, oldName, notInfo);
            }
            return false;
        }

        /// <summary>
        /// Decompresses the note's data file, decodes it into an HTML file and converts that into
        /// fileNamePath. rt stays false for an export type other than WORD, PDF or HTML, on failed
        /// decompression and on any exception.
        /// </summary>
        public bool ExportPrivateNote(string name, string fileNamePath, int exportType, int pageSize)
        {
            bool rt = false;
            try
            {
                string dataFile = m_CurrentDirectory + "\\Data\\PRI\\PNE\\" + name + ".pftrz";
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
                    // The temporary HTML file goes beside the decompressed file and is deleted
                    // after conversion, also when a converter throws.
                    dataFile = System.IO.Path.GetDirectoryName(fileName) + "\\" + name + ".html";
                    System.IO.File.WriteAllText(dataFile, txt);
                    try
                    {
                        // The int is cast to EXPORT_TYPE without a range check, so a value
                        // matching no case falls through with rt still false.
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
