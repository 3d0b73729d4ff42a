using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static LanriRex.TypeAndStore;
using System.IO;
using System.Web;

namespace LanriRex
{
    /// <summary>
    /// Builds paths under Data\INT for shared commentaries and Data\PRI\INT for private ones.
    /// Private files take the .pidxz, .pftrz and .pintz extensions; shared files take .idxz, .ftrz
    /// and .intz.
    /// </summary>
    internal class InterpretationIOManager : IOManger
    {
        #region Define Private Variable
        private string m_DataFileName = "";
        #endregion

        #region Define properties

        public string DataFileName
        {
            get { return this.m_DataFileName; }
            set { this.m_DataFileName = value; }
        }

        #endregion

        #region Define Constructor

        public InterpretationIOManager() { }

        /// <summary>
        /// Sets the directory on the base class's static field, so it changes the root for every
        /// manager instance, not just this one.
        /// </summary>
        public InterpretationIOManager(string dir) { IOManger.m_CurrentDirectory = dir; }

        #endregion

        #region Define Public Method

        /// <summary>
        /// Delete Decompress File of Interpretation.
        /// </summary>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="url">Đường dẫn: Ví dụ Phil 4:13.</param>
        public void DeleteDecompressFile(bool privateLibrary, string url)
        {
            // With no space in the url, the whole trimmed url is the book code and only the data
            // file is deleted. With "Phil 4:13", both Phil.idxz and Phil.ftrz are deleted.
            string bookCode = url = url.Trim();
            int index = url.IndexOf(" ");
            if (index > 0) {
                bookCode = url.Substring(0, index);
                string compress = bookCode + (privateLibrary ? ".pidxz" : ".idxz");
                _DeleteDecompressFile(compress, true);
            }

            string dataCompress = bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
            _DeleteDecompressFile(dataCompress, true);
        }

        /// <summary>
        /// Đọc Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="versionIndex">Key,IDEN</param>
        /// <param name="url">Đường dẫn: Ví dụ Phil</param>
        /// <returns></returns>
        public string ReadBible(bool privateLibrary, string versionIndex, string url)
        {
            // An empty version index returns an empty string before any file is touched.
            if (versionIndex.Length <= 0) { return ""; }

            // "Phil 4:13" splits into book code "Phil" and chapters "4:13". Without a space,
            // chapters stay empty and the url becomes "Phil " after the rebuild below.
            string bookCode = url = url.Trim();
            string chapters = "";
            int index = url.IndexOf(" ");
            if (index > 0) {
                bookCode = url.Substring(0, index);
                chapters = url.Substring(index + 1);
            }

            string bibFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + versionIndex + "_" + bookCode + (privateLibrary ? ".pidxz" : ".idxz");
            // GetBibleFileName may change bookCode through ref, so the url is rebuilt from the
            // returned code before the index lookup.
            bibFile = Functions.GetBibleFileName(bibFile, privateLibrary, ref bookCode);
            url = bookCode + " " + chapters;

            BIBLE_BLOCK_POSTION iPos = new BIBLE_BLOCK_POSTION();
            if (BlockManager.GetBibBlockPosition(bibFile, url, false, ref iPos)) {

                string dataFile = bibFile.Substring(0, bibFile.LastIndexOf('.')) + (privateLibrary ? ".pftrz" : ".ftrz");
                // The data file is named after the resolved index file; bookCode already carries
                // the version when GetBibleFileName changed it.
                dataFile = Functions.GetBibleFileName(dataFile, privateLibrary, ref bookCode);

                string bibUrl = Functions.ReplaceBibleNameIntoUrl(url, bookCode);

                // The begin and end offsets come from the index file; they are only valid against
                // the matching data file.
                return _ReadBibleFromUrl(dataFile, bibUrl, iPos.Begin, iPos.End, false, false, false);
            }
            return "";
        }

        /// <summary>
        /// Đọc Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="url">Đường dẫn Giải Nghĩa Kinh Thánh</param>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <returns>Nội dung Giải Nghĩa Kinh Thánh</returns>
        public string Read(bool privateLibrary, string url)
        {
            //** Get File Name **
            string bookCode = url = url.Trim();
            // A url with a space reads one block located through the index file. A bare book code
            // reads the whole data file.
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookCode = url.Substring(0, index);

                //** Get Interpretation Block Postion **
                INTERPRETATION_BLOCK_POSTION iPos = new INTERPRETATION_BLOCK_POSTION();

                string bufferFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetIntBlockPosition(bufferFile, url, ref iPos))
                {
                    //** Get MelriNo In Text From File **
                    string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(dataFile, iPos.Begin, iPos.End);
                }
            }
            else
            {
                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }

            // Returns an empty string when the index holds no block for the url.
            return "";
        }

        /// <summary>
        /// Đọc Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="url">Đường dẫn Giải Nghĩa Kinh Thánh</param>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="bibUrl">Đường dẫn Bible của Giải Nghĩa Kinh Thánh</param>
        /// <returns>Nội dung Giải Nghĩa Kinh Thánh</returns>
        public string Read(bool privateLibrary, string url, ref string bibUrl, ref string authorText)
        {
            //** Get File Name **
            string bookCode = url = url.Trim();
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookCode = url.Substring(0, index);

                //** Get Interpretation Block Postion **
                INTERPRETATION_BLOCK_POSTION iPos = new INTERPRETATION_BLOCK_POSTION();

                string bufferFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pidxz" : ".idxz");
                // Also fills authorText, and on success sets bibUrl from the block's Name. Both
                // stay unchanged when the lookup fails.
                if (BlockManager.GetIntBlockPositionAndVersionText(bufferFile, url, ref authorText, ref iPos))
                {
                    //** Get Bible URL **
                    bibUrl = iPos.Name;

                    //** Get MelriNo In Text From File **
                    string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(dataFile, iPos.Begin, iPos.End);
                }
            }
            else
            {
                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }

            return "";
        }

        /// <summary>
        /// Đọc Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="url">Đường dẫn: Ví dụ Phil</param>
        /// <param name="begin">Begin Position</param>
        /// <param name="end">End Position</param>
        /// <returns></returns>
        public string Read(bool privateLibrary, string url, long begin, long end)
        {
            //** Get File Name **
            string bookCode = url = url.Trim();
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookCode = url.Substring(0, index);

                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile, begin, end);
            }
            else
            {
                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }
        }

        /// <summary>
        /// Đọc Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="url">Đường dẫn Giải Nghĩa Kinh Thánh</param>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <returns>Nội dung Giải Nghĩa Kinh Thánh</returns>
        public string Read(bool privateLibrary, string url, ref INTERPRETATION_INFO intInfo, ref List<INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            //** Get File Name **
            string bookCode = url = url.Trim();
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bookCode = url.Substring(0, index);

                string bufferFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pidxz" : ".idxz");
                // The block list is filled from the index even when no url matches, so callers get
                // contentBlock either way.
                if (BlockManager.GetAllIntBlockPosition(bufferFile, bookCode, ref intInfo, ref contentBlock))
                {
                    //** Get MelriNo In Text From File **
                    string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                    
                    //** Read content take section and chapter **
                    foreach (INTERPRETATION_BLOCK_POSTION iPos in contentBlock)
                    {
                        // The url match ignores case. Only the first matching block is read.
                        if (iPos.Url.ToUpper() == url.ToUpper())
                        {
                            return _ReadLine(dataFile, iPos.Begin, iPos.End);
                        }
                    }
                }
            }
            else
            {
                string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(dataFile);
            }
            return "";
        }

        /// <summary>
        /// Đọc Thông Tin Tất Cả Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="intInfo">Nội dung Thông Tin Giải Nghĩa Kinh Thánh</param>
        public void ReadAllInterpretationInfos(bool privateLibrary, string topic, ref List<DOCUMENT_ENTRY> intInfoBlock)
        {
            // Any exception is swallowed, leaving intInfoBlock with whatever was added before the
            // failure.
            try
            {
                string filePath = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") +
                    "\\ALL" + (privateLibrary ? ".pintz" : ".intz");
                
                List<INT_SEARCH_BLOCK> intSearchBlock = new List<INT_SEARCH_BLOCK>();
                if (BlockManager.GetAllInterpretation(filePath, ref intSearchBlock))
                {
                    foreach (INT_SEARCH_BLOCK bSearch in intSearchBlock)
                    {
                        string bufferFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bSearch.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        // Results from every listed book are appended to the same list, which is
                        // not cleared first.
                        BlockManager.GetIntInfoBlock(bufferFile, topic, ref intInfoBlock);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Đọc Thông Tin Tất Cả Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="intInfo">Nội dung Thông Tin Giải Nghĩa Kinh Thánh</param>
        public void ReadAllInterpretationInfosWithBible(bool privateLibrary, string topic,string bib, ref List<DOCUMENT_ENTRY> intInfoBlock)
        {
            try
            {
                string filePath = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") +
                    "\\ALL" + (privateLibrary ? ".pintz" : ".intz");

                List<INT_SEARCH_BLOCK> intSearchBlock = new List<INT_SEARCH_BLOCK>();
                // Same as ReadAllInterpretationInfos but the list of books comes from
                // GetAllInterpretationWithBible filtered by bib.
                if (BlockManager.GetAllInterpretationWithBible(filePath,bib, ref intSearchBlock))
                {
                    foreach (INT_SEARCH_BLOCK bSearch in intSearchBlock)
                    {
                        string bufferFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bSearch.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        BlockManager.GetIntInfoBlock(bufferFile, topic, ref intInfoBlock);
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Đọc Thông Tin Tất Cả Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="intInfo">Nội dung Thông Tin Giải Nghĩa Kinh Thánh</param>
        public bool ReadAllInterpretationInfos(bool privateLibrary, ref List<INTERPRETATION_INFO> intInfo)
        {
            // Returns false on any exception and otherwise whatever GetAllInterpretation reports.
            try
            {
                string filePath = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") +
                    "\\ALL" + (privateLibrary ? ".pintz" : ".intz");
                return BlockManager.GetAllInterpretation(filePath, ref intInfo);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Scans the folder by file name instead of using ALL.*intz. A file matches when its name
        /// contains "_" followed by the book part of the topic and a dot.
        /// </summary>
        public void SearchTopicInAllInterpretationInfos(bool privateLibrary, string topic, ref List<INTERPRETATION_SEARCH_BLOCK> intSearchBlock)
        {
            try
            {
                // For "Phil 1:1" the file filter uses "Phil", while the full topic is still passed
                // to the search.
                string bookCode = topic;// Phul 1:1
                int index = topic.IndexOf(" ");
                if (index > 0)
                {
                    bookCode = topic.Substring(0, index);// Php
                }

                //Read all inerpretation in folder 
                string intFolder = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT");
                string[] subItem = Directory.GetFiles(intFolder);
                string fileName = "";
                string ext = "";
                foreach (string item in subItem)
                {
                    fileName = System.IO.Path.GetFileName(item);
                    if (fileName.Contains("_" + bookCode + "."))
                    {
                        ext = System.IO.Path.GetExtension(item);
                        // The extension is compared in lower case, so only the index files are
                        // searched: .idxz in Data\INT, .pidxz in Data\PRI\INT.
                        if (ext.ToLower() == (privateLibrary ? ".pidxz" : ".idxz"))
                        {
                           BlockManager.SearchTopicInAllInterpretationInfos(item, topic, ref intSearchBlock);
                        }
                    }
                }
            }
            catch { }
           
        }

        /// <summary>
        /// Đọc Thông Tin Giải Nghĩa Kinh Thánh
        /// </summary>
        /// <param name="url">Đường dẫn Giải Nghĩa Kinh Thánh</param>
        /// <param name="privateLibrary">Ngoại bản nếu = true; Nội bản nếu = false.</param>
        /// <param name="intInfo">Nội dung Thông Tin Giải Nghĩa Kinh Thánh</param>
        /// <returns></returns>
        public string ReadHeader(bool privateLibrary, string url, ref INTERPRETATION_INFO intInfo, ref List<INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            //** Get File Name **
            string bookCode = url = url.Trim();
            int index = url.IndexOf(" ");
            // Without a space, the whole url is used as the book code.
            if (index > 0) { bookCode = url.Substring(0, index); }

            //** Get Interpretation Block Postion **
            string fileName = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\ALL" + (privateLibrary ? ".pintz" : ".intz");

            INT_SEARCH_BLOCK iPosHeader = new INT_SEARCH_BLOCK();
            // The header offsets come from ALL.*intz, while the section offsets come from the
            // book's own index.
            if (BlockManager.GetInterpretationInAll(fileName, bookCode, ref iPosHeader))
            {

                string bufferFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllIntBlockPosition(bufferFile, bookCode, ref contentBlock))
                {
                    intInfo.Name = iPosHeader.Name;
                    intInfo.Text = iPosHeader.Text;
                    intInfo.Bible = iPosHeader.Bible;
                    intInfo.Author = string.Empty;
                    intInfo.Type = string.Empty;
                    intInfo.AllowCopy = iPosHeader.AllowCopy;
                    // The chapter count is the block count minus two; for example 12 blocks give
                    // 10 chapters.
                    intInfo.Chapter = contentBlock.Count - 2;

                    //** Get MelriNo In Text From File **
                    string dataFile = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + bookCode + (privateLibrary ? ".pftrz" : ".ftrz");

                    // Remembers the data file of the last header read, so DataFileName changes
                    // only when a header is read successfully.
                    m_DataFileName = dataFile;
                    // Read head from data file
                    string header = _ReadLine(dataFile, iPosHeader.BeginHead, iPosHeader.EndHead);
                    string rootPath = m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT");
                    // The header is passed with its folder so AddBaseRefToHeader can add a base
                    // reference to it.
                    return Functions.AddBaseRefToHeader(rootPath, header);
                }
            }
            return "";
        }

        /// <summary>
        /// Xóa ngoại bản 
        /// </summary>
        /// <param name="intName">Tên Ngoại Bản.</param>
        /// <returns>True nếu thành công. False nếu thất bại.</returns>
        public bool RemovePrivateInterpretation(string intName)
        {
            // && skips the hash removal when the first step fails. Files already deleted in that
            // step are not restored.
            return RemovePrivateInterpretationInAll(intName) && RemovePrivateInterpretationInHash(intName);
        }

        /// <summary>
        /// Deletes the book's resource folder, index and data file before updating ALL.pintz. Any
        /// exception returns false.
        /// </summary>
        private bool RemovePrivateInterpretationInAll(string intName)
        {
            try
            {
                string folder = m_CurrentDirectory + "\\Data\\PRI\\INT\\" + intName + "_files";
                string file = m_CurrentDirectory + "\\Data\\PRI\\INT\\" + intName + ".pidxz";
                string datFile = m_CurrentDirectory + "\\Data\\PRI\\INT\\" + intName + ".pftrz";
                // Remove folder file
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                // Remove file
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                // Remove data file
                if (File.Exists(datFile))
                {
                    File.Delete(datFile);
                }

                string filepath = m_CurrentDirectory + "\\Data\\PRI\\INT\\ALL.pintz";
                // The "<int " tag is what RemovePrivateDocumentInAll is asked to look for when
                // removing the entry.
                return BlockManager.RemovePrivateDocumentInAll(filepath, intName, "<int ");
            }

            catch
            {
            }

            return false;
        }

        private bool RemovePrivateInterpretationInHash(string intName)
        {
            try
            {
                // The {0} placeholders are left unfilled here and are handed to
                // RemovePrivateDocumentInHash.
                string title = m_CurrentDirectory + "\\Data\\PRI\\INT\\{0}_TIT_PINT.hash";
                string contents = m_CurrentDirectory + "\\Data\\PRI\\INT\\{0}_PINT.hash";

                return BlockManager.RemovePrivateDocumentInHash(m_CurrentDirectory, intName, title, contents);
            }

            catch { }

            return false;
        }

        /// <summary>
        /// Lưu Ngoại bản.
        /// </summary>
        /// <param name="intInfo">Thông tin của interpretation.</param>
        /// <returns>True nếu thành công. False nếu thất bại.</returns>
        public bool SavePrivateInterpretation(string oldName, INTERPRETATION_INFO intInfo)
        {
            string pathSaveDir = m_CurrentDirectory + "\\Data\\PRI\\INT";
            // Creates the private folder on first save so the files below can be written.
            if (!Directory.Exists(pathSaveDir)) Directory.CreateDirectory(pathSaveDir);


            string pathSaveFile = pathSaveDir + "\\ALL.pintz";
            // The book index is written only after ALL.pintz is updated. If the second write
            // fails, the list entry already exists.
            if (BlockManager.SaveInterpretationInAll(pathSaveFile, oldName, intInfo))
            {
                // The index file is named after oldName, not after a name inside intInfo.
                pathSaveFile = pathSaveDir + "\\" + oldName + ".pidxz";
                return BlockManager.SaveInterpretationInFile(pathSaveFile, oldName, intInfo);
            }

            return false;
        }

        /// <summary>
        /// Xuất Giải Nghĩa Kinh Thánh của người dùng tự tạo.
        /// </summary>
        /// <param name="name">Tên Ngoại Bản cần xuất.</param>
        /// <param name="fileNamePath">Tên File muốn xuất.</param>
        /// <param name="exportType">Định dạng muốn Xuất.</param>
        /// <param name="pageSize">Kích thước Trang giấy.</param>
        /// <returns>True nếu thành công. False nếu thất bại.</returns>
        public bool ExportPrivateInterpretation(string name, string fileNamePath, int exportType, int pageSize)
        {
            bool result = false;
            #region Try catch private interpretation data
            try
            {
                string iFile = m_CurrentDirectory + "\\Data\\PRI\\INT\\" + name + ".pftrz";
                string decFile = "";
                // Works on a decompressed copy of the data file and goes on only if that copy
                // exists.
                if (_CreateDecompressFile(iFile, "", ref decFile) && File.Exists(decFile))
                {
                    string contents = File.ReadAllText(decFile);
                    if (contents.Contains("\r\n")) contents = contents.Replace("\r\n", EncDecManager.ObfuscateSISO("\r\n"));
                    contents = EncDecManager.DeobfuscateSISO(contents);
                    // The temporary html file is written beside the decompressed copy and deleted
                    // after conversion.
                    iFile = Path.GetDirectoryName(decFile) + "\\" + name + ".html";
                    File.WriteAllText(iFile, contents);

                    try
                    {
                        #region Switch Export Files
                        // An exportType outside WORD, PDF and HTML leaves result false but still
                        // deletes the temporary file.
                        switch ((EXPORT_TYPE)exportType)
                        {
                            case EXPORT_TYPE.WORD:
                                result = ExportManager.ConvertToWord(iFile, fileNamePath, pageSize);
                                break;
                            case EXPORT_TYPE.PDF:
                                result = ExportManager.ConvertToPdf(iFile, fileNamePath, pageSize);
                                break;
                            case EXPORT_TYPE.HTML:
                                result = ExportManager.ConvertToHtml(iFile, fileNamePath, pageSize);
                                break;
                        }
                        #endregion
                    }
                    finally
                    {
                        // The temporary html is deleted also when a converter throws.
                        File.Delete(iFile);
                    }
                }
            }
            catch { }
            #endregion
            return result;
        }
        #endregion
    }
}
