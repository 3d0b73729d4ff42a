/*
 * Resolves references of the form "Name rest" to files under a shared base directory and reads,
 * saves, removes and exports note-interpretation documents, plus Bible passages. Most methods trim
 * the reference and split it at its first space. The part before the space picks an index file
 * (.idxz or .pidxz) and a content file (.ftrz or .pftrz) in Data\NIT, or in Data\PRI\NIT for the
 * private library. BlockManager finds begin/end offsets in the index, and the inherited IOManger
 * readers return that range of the content file. ALL.nitz or ALL.pnitz serves as the catalog for
 * listing, header lookup, saving and removal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LanriRex
{
    class NoteInterpretationIOManager : IOManger
    {
        /// <summary>
        /// Holds the full content-file path. Only ReadHeader and the property setter assign it.
        /// </summary>
        string m_DataFileName = "";

        public NoteInterpretationIOManager()
        {
        }
        public NoteInterpretationIOManager(string dir)
        {
            // m_CurrentDirectory is static on IOManger, so constructing with a directory changes
            // the base path for every instance, not just this one.
            IOManger.m_CurrentDirectory = dir;
        }
        public string DataFileName
        {
            get { return m_DataFileName; }
            set { m_DataFileName = value; }
        }
        /// <summary>
        /// Passes bare file names with no directory to the base helper. For example, public "John
        /// 3" gives "John.idxz" and "John.ftrz", while "John" with no space gives only "John.ftrz".
        /// </summary>
        public void DeleteDecompressFile(bool privateLibrary, string url)
        {
            string name = url = url.Trim();
            // The reference is trimmed first, so a space can never sit at position 0. index > 0
            // therefore just means a second part exists.
            int index = url.IndexOf(" ");
            string idxName;
            if (index > 0)
            {
                name = url.Substring(0, index);
                idxName = name + (privateLibrary ? ".pidxz" : ".idxz");

                _DeleteDecompressFile(idxName, true);
            }           
            string itrName = name + (privateLibrary ? ".pftrz" : ".ftrz");
            _DeleteDecompressFile(itrName, true);
        }
        public string ReadBible(bool privateLibrary, string versionIndex, string url)
        {
            // An empty versionIndex returns "" without touching any file.
            if (versionIndex.Length > 0)   // Đọc một đoạn Kinh Thánh
            {
                string name = url = url.Trim();
                string bookChapter = "";
                int index = url.IndexOf(" ");
                if (index > 0)
                {
                    name = url.Substring(0, index);
                    bookChapter = url.Substring(index + 1);
                }

                // Public library, versionIndex "01", reference "Gen 1" gives
                // <current>\Data\BIB\01_Gen.idxz.
                string idxName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + versionIndex + "_" + name + (privateLibrary ? ".pidxz" : ".idxz");

                // Thêm Testament10 vào tên
                idxName = Functions.GetBibleFileName(idxName, privateLibrary, ref name);

                // The reference is rebuilt with the name as GetBibleFileName left it, so the index
                // lookup uses the same name as the file. With no space, bookChapter is "" and the
                // rebuilt reference ends in a space.
                url = name + " " + bookChapter;
                TypeAndStore.BIBLE_BLOCK_POSTION p = new TypeAndStore.BIBLE_BLOCK_POSTION();
                if (BlockManager.GetBibBlockPosition(idxName, url, false, ref p))
                {
                    // Built from the already-updated name and then passed through GetBibleFileName
                    // again.
                    string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + versionIndex + "_" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                    // Thêm Testament10 vào tên
                    ftrName = Functions.GetBibleFileName(ftrName, privateLibrary, ref name);

                    string bibUrl = Functions.ReplaceBibleNameIntoUrl(url, name);
                    return IOManger._ReadBibleFromUrl(ftrName, bibUrl, p.Begin, p.End, false,false,false);
                }
            }
            
            return "";
        }
        /// <summary>
        /// Returns "" when the reference has a second part but the index holds no block for it.
        /// </summary>
        public string Read(bool privateLibrary, string url)
        {
            string name = url = url.Trim();
            int index = url.IndexOf(" ");
            TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION p;
            if (index > 0)
            {
                name = url.Substring(0, index);
                p = new TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION();
                string idxName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pidxz" : ".idxz");
                // The lookup key is the whole trimmed reference, for example "John 3", not just
                // the document name.
                if (BlockManager.GetNitBlockPosition(idxName, url, ref p))
                {
                    string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                    return IOManger._ReadLine(ftrName, p.Begin, p.End);
                }
            }
            else
            {
                // A reference that names only a document returns its entire content file.
                string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                return IOManger._ReadLine(ftrName);
            }
            return "";
        }
        /// <summary>
        /// Works like the two-argument Read, but also passes versionText to the index lookup and
        /// returns the block's name through bibUrl.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref string bibUrl, ref string versionText)
        {
            string name = url = url.Trim();
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                name = url.Substring(0, index);
                TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION p = new TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION();
                string idxName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetNitBlockPositionAndVersionText(idxName, url, ref versionText, ref p))
                {
                    // bibUrl is assigned only on a successful lookup; otherwise the caller's value
                    // is left unchanged.
                    bibUrl = p.Name;
                    string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                    return IOManger._ReadLine(ftrName, p.Begin, p.End);
                }
            }
            else
            {
                string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                return IOManger._ReadLine(ftrName);
            }
            return "";
        }
        /// <summary>
        /// Skips the index and reads the caller's offsets directly. With no space in the reference,
        /// begin and end are ignored and the whole file is returned.
        /// </summary>
        public string Read(bool privateLibrary, string url, long begin, long end)
        {
            string name = url = url.Trim();
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                name = url.Substring(0, index);
                string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                return IOManger._ReadLine(ftrName, begin, end);
            }
            string ftrName2 = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
            return IOManger._ReadLine(ftrName2);
        }

        /// <summary>
        /// Loads every block position of the document into contentBlock and fills nitInfo. It then
        /// returns the text of the block whose reference matches.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref TypeAndStore.NOTE_INTERPRETATION_INFO nitInfo, ref List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            string name = url = url.Trim();
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                name = url.Substring(0, index);                
                // The index and the passage text below are both read from the NIT folder.
                string idxName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllNitBlockPosition(idxName, name, ref nitInfo, ref contentBlock))
                {
                    foreach (TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION p in contentBlock)
                    {
                        // The comparison is case-insensitive through ToUpper, and the first
                        // matching block wins. nitInfo and contentBlock stay filled even when
                        // nothing matches and "" is returned.
                        if (p.Url.ToUpper() == url.ToUpper())
                        {
                            string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                            return IOManger._ReadLine(ftrName, p.Begin, p.End);
                        }
                    }
                }
            }
            else
            {
                string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                return IOManger._ReadLine(ftrName);
            }
            return "";
        }

        public void ReadAllNoteInterpretationInfosWithBible(bool privateLibrary, string topic, string bib, ref List<TypeAndStore.DOCUMENT_ENTRY> nitInfoBlock)
        {
            // Any exception silently ends the loop. Entries already added to nitInfoBlock stay
            // there.
            try
            {
                string allNitName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\ALL" + (privateLibrary ? ".pnitz" : ".nitz");
                List<TypeAndStore.NIT_SEARCH_BLOCK> nitSearchBlock = new List<TypeAndStore.NIT_SEARCH_BLOCK>();
                // The catalog selects the documents tied to the Bible bib. Then each document's
                // own index is searched for topic.
                if (BlockManager.GetAllNoteInterpretationWithBible(allNitName, bib, ref nitSearchBlock))
                {
                    foreach (TypeAndStore.NIT_SEARCH_BLOCK bObj in nitSearchBlock)
                    {
                        string idxName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + bObj.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        // The same list is passed for every matching document, so results from all
                        // of them gather in one list.
                        BlockManager.GetNitInfoBlock(idxName, topic, ref nitInfoBlock);                       
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false when reading the catalog throws, as well as when BlockManager reports
        /// failure.
        /// </summary>
        public bool ReadAllNoteInterpretationInfos(bool privateLibrary, ref List<TypeAndStore.NOTE_INTERPRETATION_INFO> nitInfo)
        {
            try
            {
                string fileName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\ALL" + (privateLibrary ? ".pnitz" : ".nitz");
                return BlockManager.GetAllNoteInterpretation(fileName, ref nitInfo);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Fills nitInfo from the catalog entry plus the document's block list, and returns the
        /// header with a base reference added. It returns "" if either lookup fails.
        /// </summary>
        public string ReadHeader(bool privateLibrary, string url, ref TypeAndStore.NOTE_INTERPRETATION_INFO nitInfo, ref List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            string name = url = url.Trim();

            int index = url.IndexOf(" ");
            if (index > 0)
            {
                name = url.Substring(0, index);
            }

            string allName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") +  "\\ALL" + (privateLibrary ? ".pnitz" : ".nitz");
            TypeAndStore.INT_SEARCH_BLOCK p = new TypeAndStore.INT_SEARCH_BLOCK();
            // The header offsets BeginHead and EndHead come from this catalog entry, not from the
            // index file.
            if (BlockManager.GetNoteInterpretationInAll(allName, name, ref p))
            {
                string idxName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pidxz" : ".idxz");

                // This three-argument overload fills only contentBlock. nitInfo is written only
                // when both lookups succeed.
                if (BlockManager.GetAllNitBlockPosition(idxName, name, ref contentBlock))
                {
                    nitInfo.Name = p.Name;
                    nitInfo.Text = p.Text;
                    nitInfo.Bible = p.Bible;
                    nitInfo.Type = "";
                    nitInfo.AllowCopy = p.AllowCopy;
                    // Worked example: an index yielding 12 blocks sets Chapter to 10.
                    nitInfo.Chapter = contentBlock.Count - 2;

                    // The path is also saved in m_DataFileName, so DataFileName afterwards points
                    // to the last document whose header was read.
                    string ftrName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + name + (privateLibrary ? ".pftrz" : ".ftrz");
                    // Read Nit Header
                    m_DataFileName = ftrName;

                    string header = IOManger._ReadLine(ftrName, p.BeginHead, p.EndHead);
                    // The NIT folder path (public or private) is passed along with the header
                    // text.
                    return Functions.AddBaseRefToHeader(m_CurrentDirectory + "\\" + (privateLibrary?"Data\\PRI\\NIT":"Data\\NIT"), header);
                }
            }
            return "";
        }

        public bool RemovePrivateNoteInterpretation(string nitName)
        {
            // && short-circuits, so the hash entries are removed only if catalog removal returned
            // true.
            return RemovePrivateNoteInterpretationInAll(nitName) && RemovePrivateNoteInterpretationInHash(nitName);
        }
        private bool RemovePrivateNoteInterpretationInAll(string nitName)
        {
            try
            {
                // The _files folder, index and content files are deleted before the catalog entry.
                // If the catalog removal then fails or throws, those files stay deleted while the
                // method returns false.
                string dir = m_CurrentDirectory + "\\Data\\PRI\\NIT\\" + nitName + "_files";
                string idxName = m_CurrentDirectory + "\\Data\\PRI\\NIT\\" + nitName + ".pidxz";
                string ftrName = m_CurrentDirectory + "\\Data\\PRI\\NIT\\" + nitName + ".pftrz";

                if (System.IO.Directory.Exists(dir)) System.IO.Directory.Delete(dir, true);
                if (System.IO.File.Exists(idxName)) System.IO.File.Delete(idxName);
                if (System.IO.File.Exists(ftrName)) System.IO.File.Delete(ftrName);

                string allFileName = m_CurrentDirectory + "\\Data\\PRI\\NIT\\ALL.pnitz";
                // The tag prefix "<nit " is passed so BlockManager can match this kind of entry in
                // the shared catalog.
                return BlockManager.RemovePrivateDocumentInAll(allFileName, nitName, "<nit ");

            }
            catch
            {

            }
            return false;
        }
        private bool RemovePrivateNoteInterpretationInHash(string nitName)
        {
            try
            {
                // Both paths are format templates with a {0} placeholder that BlockManager fills
                // in. They are not literal file names.
                string title = m_CurrentDirectory + "\\Data\\PRI\\NIT\\{0}_TIT_PNIT.hash";
                string contents = m_CurrentDirectory + "\\Data\\PRI\\NIT\\{0}_PNIT.hash";
                return BlockManager.RemovePrivateDocumentInHash(m_CurrentDirectory, nitName, title, contents);
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Creates Data\PRI\NIT if needed. The catalog is updated first, and the index file is
        /// written only if that succeeds.
        /// </summary>
        public bool SavePrivateNoteInterpretation(string oldName, TypeAndStore.NOTE_INTERPRETATION_INFO nitInfo)
        {
            string dirName = m_CurrentDirectory + "\\Data\\PRI\\NIT";
            if (!System.IO.Directory.Exists(dirName)) System.IO.Directory.CreateDirectory(dirName);

            string allFileName = dirName + "\\ALL.pnitz";

            if (BlockManager.SaveNoteInterpretationInAll(allFileName, oldName, nitInfo))
            {
                // The index file is named from oldName, not nitInfo.Name. Exceptions here are not
                // caught and reach the caller.
                string fileName = dirName + "\\" + oldName + ".pidxz";
                return BlockManager.SaveNoteInterpretationInFile(fileName, oldName, nitInfo);
            }
            return false;
        }
        public bool ExportPrivateNoteInterpretation(string name, string fileNamePath, int exportType, int pageSize)
        {
            bool isSaved = false;
            try
            {
                string zFile = m_CurrentDirectory + "\\Data\\PRI\\NIT\\" + name + ".pftrz";
                string decompressToFile = "";

                // Only continues when decompression reports success and the target file actually
                // exists. Otherwise false is returned.
                if (IOManger._CreateDecompressFile(zFile, "", ref decompressToFile) && File.Exists(decompressToFile))
                {
                    // Chuyển thành file .html
                    string str = File.ReadAllText(decompressToFile);
                    if(str.Contains("\r\n"))
                        str = str.Replace("\r\n", EncDecManager.ObfuscateSISO("\r\n"));
                    str = EncDecManager.DeobfuscateSISO(str);
                    // The temporary html file goes next to the decompressed file and is deleted
                    // after conversion, also when a converter throws.
                    zFile = Path.GetDirectoryName(decompressToFile) + "\\" + name + ".html";
                    File.WriteAllText(zFile, str);

                    try
                    {
                        // An exportType outside the three cases leaves isSaved false. The html
                        // file is still written and then deleted.
                        switch ((TypeAndStore.EXPORT_TYPE)exportType)
                        {
                            // Chuyển thành file Word
                            case TypeAndStore.EXPORT_TYPE.WORD:
                                isSaved = ExportManager.ConvertToWord(zFile, fileNamePath, pageSize);
                                break;
                            // Chuyển thành file .pdf                        
                            case TypeAndStore.EXPORT_TYPE.PDF:
                                isSaved = ExportManager.ConvertToPdf(zFile, fileNamePath, pageSize);
                                break;
                            // Chuyển thành file .html
                            case TypeAndStore.EXPORT_TYPE.HTML:
                                isSaved = ExportManager.ConvertToHtml(zFile, fileNamePath, pageSize);
                                break;
                        }
                    }
                    finally
                    {
                        System.IO.File.Delete(zFile);
                    }
                }
            }
            catch
            {
            }
            // isSaved is set before the finally block runs. If deleting the html throws after a
            // successful conversion, the outer catch swallows it and true is still returned.
            return isSaved;
        }
    }
}
