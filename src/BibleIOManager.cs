/*
 * Resolves Bible addresses (a book name, optionally followed by a space and a chapter or verse
 * part) to compressed files under IOManger.m_CurrentDirectory. It reads text, headers and catalog
 * data from those files. Each reader trims the address, splits it at the first space and builds an
 * index path in Data\BIB (.idxz/.ftrz) or Data\PRI\BIB (.pidxz/.pftrz). It resolves that path with
 * Functions.GetBibleFileName, asks BlockManager for a block position and hands the range to an
 * IOManger reader on the data file. Catalog calls use ALL.bibz or ALL.pbibz, and private Bibles
 * can also be saved, removed and exported.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace LanriRex {
    /// <summary>
    /// Every path is built from IOManger.m_CurrentDirectory, which is reached through the type and
    /// is therefore shared with every other instance; it has to point at the folder holding Data
    /// before any read or write here.
    /// </summary>
    class BibleIOManager : IOManger {
        /// <summary>
        /// Starts empty and is set by ReadHeader when its book is found, or directly through
        /// DataFileName.
        /// </summary>
        private string m_DataFileName = "";

        /// <summary>
        /// Leaves the shared directory as it already is.
        /// </summary>
        public BibleIOManager() { }

        /// <summary>
        /// Assigns the shared static directory, so it changes the base path for every instance, not
        /// just this one.
        /// </summary>
        public BibleIOManager(string dir) {
            IOManger.m_CurrentDirectory = dir;
        }

        /// <summary>
        /// Writing this only changes what later callers read back; the readers in this class build
        /// their own paths and ReadHeader overwrites it on success.
        /// </summary>
        public string DataFileName {
            get { return m_DataFileName; }
            set { m_DataFileName = value; }
        }

        /// <summary>
        /// Xóa các tập tin đã giải nén của quyển Kinh Thánh theo url
        /// 
        /// Ví dụ: Kpt 1 
        /// </summary>
        /// <param name="url"></param>
        public void DeleteDecompressFile(bool privateLibrary, string url)
        {
            // An empty address does nothing. Only the book part before the first space counts, so
            // "Gen 1" and "Gen" clear the same index file (.idxz/.pidxz) and data file
            // (.ftrz/.pftrz) of that book.
            if (url.Length > 0)
            {
                // Get bir url
                string bookUrl = url = url.Trim();
                int intPos1 = url.IndexOf(" ");
                if (intPos1 > 0)
                    bookUrl = url.Substring(0, intPos1);

                // Data/BIB/BIB_Gen.idxz hoặc Data/PRI/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pidxz
                string baseFile = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (privateLibrary ? ".pidxz" : ".idxz");
                // bookUrl goes by ref, so if the lookup changes it, the data file path built below
                // uses the changed name.
                baseFile = Functions.GetBibleFileName(baseFile, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không
                IOManger._DeleteDecompressFile(baseFile, true);

                // Data/BIB/BIB_Gen.ftrz hoặc Data/PRI/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pftrz
                baseFile = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                baseFile = Functions.GetBibleFileName(baseFile, privateLibrary, ref bookUrl);
                IOManger._DeleteDecompressFile(baseFile, true);
            }
        }

        public bool ReadBibleInfo(bool privateLibrary, string versionIndex, string url, ref TypeAndStore.BIBLE_INFO bibInfo)
        {
            bool result = false;
            // An empty versionIndex returns false without touching any file. Unlike the other
            // readers, the index name is prefixed with versionIndex and an underscore:
            // versionIndex "BIB" and address "Gen 1" give BIB_Gen.idxz before resolution.
            if (versionIndex.Length > 0)
            {
                // Get bir url
                string bookUrl = url = url.Trim();
                int intPos1 = url.IndexOf(" ");
                if (intPos1 > 0)
                    bookUrl = url.Substring(0, intPos1);

                // Data/BIB/BIB_Gen.idxz hoặc Data/PRI/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pidxz
                string file = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + versionIndex + "_" + bookUrl + (privateLibrary ? ".pidxz" : ".idxz");
                file = Functions.GetBibleFileName(file, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không

                // bibInfo goes on by ref to BlockManager, and the result is true only when
                // GetBibInfo returns true.
                if (BlockManager.GetBibInfo(file, bookUrl, ref bibInfo))
                    result = true;
            }
            return result;
        }

        public int ReadVerseInChapter(bool privateLibrary, string url)
        {
            // Returns -1 for an empty address; otherwise the count comes from
            // BlockManager.GetVerseInChapter. The chapter part is everything after the first
            // space, so "Gen 3:5" gives chapter "3:5".
            if (url.Length > 0)
            {
                // Get bir url
                string bookUrl = url = url.Trim();
                string chapter = "";
                int intPos1 = url.IndexOf(" ");
                if (intPos1 > 0)
                {
                    bookUrl = url.Substring(0, intPos1);
                    chapter = url.Substring(intPos1 + 1);
                }

                // Data/BIB/BIB_Gen.idxz hoặc Data/PRI/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pidxz
                string file = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (privateLibrary ? ".pidxz" : ".idxz");
                file = Functions.GetBibleFileName(file, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không
                // Rebuilds the address from the resolved book name. When the input had no space,
                // chapter stays empty and the rebuilt address ends in a space.
                url = bookUrl + " " + chapter;

                return BlockManager.GetVerseInChapter(file, Functions.GetLastAddressShortByCharacter(url, "_"));
            }
            return -1;
        }

        public bool IsUrlExist(bool privateLibrary, string url)
        {
            // Get bir url
            string bookUrl = url = url.Trim();
            string chapter = "";
            string begin = "";
            string end = "";
            // Splits "Gen 1-3" into book "Gen", begin "1" and end "3"; a dash as the first
            // character of the chapter part is not taken as a range.
            int intPos1 = url.IndexOf(" ");
            if (intPos1 > 0)
            {
                bookUrl = url.Substring(0, intPos1);
                chapter = url.Substring(intPos1 + 1);
                int intPos2 = chapter.IndexOf("-");
                if (intPos2 > 0)
                {
                    begin = chapter.Substring(0, intPos2);
                    end = chapter.Substring(intPos2 + 1);
                }
            }
            else
            {
                // With no chapter part, chapter 1 is checked: "Gen" becomes "Gen 1" while bookUrl
                // stays "Gen".
                url += " 1"; // Gan chuong mac dinh la 1
            }

            string file = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (privateLibrary ? ".pidxz" : ".idxz");
            file = Functions.GetBibleFileName(file, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không

            // url này bị giới hạn không lấy nguyên quyển sách, mà lấy theo chương từ đến chương
            TypeAndStore.BIBLE_BLOCK_POSTION blockPos = new TypeAndStore.BIBLE_BLOCK_POSTION();
            // A range goes to the BlockManager overload with begin and end exactly as written,
            // without the verse normalisation that Read applies. Any other address is looked up
            // whole, with getBody false, after ReplaceBibleNameIntoUrl puts in the resolved book
            // name.
            if (begin.Length > 0 && end.Length > 0)
                return BlockManager.GetBibBlockPosition(file, bookUrl, begin, end, ref blockPos);

            string bibUrl = Functions.ReplaceBibleNameIntoUrl(url, bookUrl);
            return BlockManager.GetBibBlockPosition(file, bibUrl, false, ref blockPos);
        }

        public string Read(bool privateLibrary, string url, bool getBody,
                           bool getVerse, bool getTitle, bool lineByLine)
        {
            string content = "";
            // An empty address returns an empty string.
            if (url.Length > 0)
            {
                string bookUrl = url = url.Trim();
                string chapter = "";
                string fromUrl = "";
                string toUrl = "";
                string toBlock = "";
                int intPos1 = url.IndexOf(" ");
                if (intPos1 > 0)
                {
                    bookUrl = url.Substring(0, intPos1);
                    chapter = url.Substring(intPos1 + 1);
                    int intPos2 = chapter.IndexOf("-");
                    // The chapter part is a range only when it holds a dash after its first
                    // character. Then fromUrl and toUrl are always non-empty after the steps
                    // below, which is exactly what the later range checks test.
                    if (intPos2 > 0)
                    {
                        fromUrl = chapter.Substring(0, intPos2);
                        toUrl = chapter.Substring(intPos2 + 1);
                        // The text is read up to one past the last wanted verse, in the end's
                        // chapter: "1:5-7" ends at "1:8", "1:2-2:1" at "2:2". A chapter range
                        // starts at verse 1 and ends at the next chapter: "1-2" reads "1:1" to
                        // "3:1". The index block is found by the last wanted verse (toBlock),
                        // because the one after it may not exist.
                        int intPos3 = toUrl.IndexOf(":");
                        bool chapterRange = (fromUrl.IndexOf(":") < 0 && intPos3 < 0);
                        if (fromUrl.IndexOf(":") < 0)
                            fromUrl += ":1";
                        // The end's chapter comes from the end when it names one (a colon after
                        // its first character) or in a chapter range; otherwise the end is a bare
                        // verse in the start's chapter, as in "1:5-7".
                        string toChapter = Functions.GetFirstShortByCharacter(intPos3 > 0 || chapterRange ? toUrl : fromUrl, ":");
                        // With no colon in the end, intPos3 is -1 and Substring(0) passes the
                        // whole end to GetChapterOrVerse as the verse number.
                        int toVerse = (chapterRange ? 1 : Functions.GetChapterOrVerse(toUrl.Substring(intPos3 + 1)));
                        toBlock = toChapter + ":" + toVerse;
                        toUrl = (chapterRange ? (Functions.GetChapterOrVerse(toChapter) + 1) + ":1" : toChapter + ":" + (toVerse + 1));
                    }
                }

                bool found = false;
                string file = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (privateLibrary ? ".pidxz" : ".idxz");
                file = Functions.GetBibleFileName(file, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không

                // url này bị giới hạn không lấy nguyên quyển sách, mà lấy theo chương từ đến chương
                TypeAndStore.BIBLE_BLOCK_POSTION blockPos = new TypeAndStore.BIBLE_BLOCK_POSTION();
                if (fromUrl.Length > 0 && toUrl.Length > 0)
                {
                    found = BlockManager.GetBibBlockPosition(file, bookUrl, fromUrl, toBlock, ref blockPos);
                }
                else
                {
                    string bibUrl = Functions.ReplaceBibleNameIntoUrl(url, bookUrl);
                    // Only this non-range lookup uses getBody, and getVerse, getTitle and
                    // lineByLine likewise reach only the whole-address read below; a range ignores
                    // all four flags.
                    found = BlockManager.GetBibBlockPosition(file, bibUrl, getBody, ref blockPos);
                }

                // When no block is found, nothing is read and the empty string is returned.
                if (found)
                {
                    string fileData =
                        IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl +
                        (privateLibrary ? ".pftrz" : ".ftrz");
                    // The data file is resolved separately from the index, using bookUrl as the
                    // index lookup may have left it.
                    fileData = Functions.GetBibleFileName(fileData, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không

                    if (fromUrl.Length > 0 && toUrl.Length > 0)
                    {
                        // The block range found for fromUrl..toBlock limits the read, and toUrl,
                        // one verse past the last wanted one, marks where the text stops.
                        content = IOManger._ReadBibleFromTo(fileData, bookUrl, fromUrl, toUrl, blockPos.Begin, blockPos.End);
                    }
                    else
                    {
                        string bibUrl = Functions.ReplaceBibleNameIntoUrl(url, bookUrl);
                        content = IOManger._ReadBibleFromUrl(fileData, bibUrl, blockPos.Begin, blockPos.End, getVerse, getTitle, lineByLine);
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// Khi muốn load kinh Thánh thì phải cung cấp url 
        /// 
        /// Ví dụ: Kpt 
        /// </summary>
        /// <param name="url"></param>
        public string Read(bool privateLibrary, string url, ref TypeAndStore.BIBLE_INFO bibInfo)
        {
            string content = "";
            // Get bir url
            string bookUrl = url = url.Trim();
            string chapter = "";
            int intPos1 = url.IndexOf(" ");
            // Stays -1 when there is no space. Otherwise it holds GetChapterOrVerse of the part
            // before a colon, or of the whole chapter part when there is none, so "Gen 3:5" and
            // "Gen 3" both pass "3".
            int chapterIntNumber = -1;
            if (intPos1 > 0)
            {
                bookUrl = url.Substring(0, intPos1);
                chapter = url.Substring(intPos1 + 1);
                int intPos2 = chapter.IndexOf(":");
                if (intPos2 > 0)
                {
                    string chapterStr = chapter.Substring(0, intPos2);
                    chapterIntNumber = Functions.GetChapterOrVerse(chapterStr);
                }
                else
                {
                    chapterIntNumber = Functions.GetChapterOrVerse(chapter);
                }
            }

            // Data/BIB/BIB_Gen.idxz hoặc Data/PRI/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pidxz
            string file = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (privateLibrary ? ".pidxz" : ".idxz");
            file = Functions.GetBibleFileName(file, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không
            url = bookUrl + " " + chapter;
            TypeAndStore.BIBLE_BLOCK_POSTION blockPos = new TypeAndStore.BIBLE_BLOCK_POSTION();
            // bibInfo and blockPos both go by ref to one BlockManager call; when it returns false
            // nothing is read and the result is empty.
            if (BlockManager.GetBibBlockPosition(file, url, ref bibInfo, ref blockPos) == true)
            {
                string fileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (
                    privateLibrary ? ".pftrz" : ".ftrz");
                fileData = Functions.GetBibleFileName(fileData, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không
                // chapterIntNumber stays -1 when the address has no chapter, as when
                // GetChapterOrVerse gets no number, and then the whole file is read.
                if (chapterIntNumber >= 0)
                    content = IOManger._ReadLine(fileData, blockPos.Begin, blockPos.End);
                else
                    content = IOManger._ReadLine(fileData);
            }
            return content;
        }

        public bool ReadAllBibleVersion(bool privateLibrary, ref List<string> bibVersionName,
            ref List<string> bibVersionText)
        {
            // data/BIB/ALL.bibz':nơi chứa dữ liêu định vị
            try
            {
                // Any exception from path building or BlockManager is caught and reported as
                // false, so a caller cannot tell it apart from a lookup that returned false.
                string blockFileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\ALL" + (
                    privateLibrary ? ".pbibz" : ".bibz");
                return BlockManager.GetAllBibleVersion(blockFileData, ref bibVersionName, ref bibVersionText);
            }
            catch
            {
            }
            return false;
        }

        public bool ReadAllBibleVersion(bool privateLibrary, ref TypeAndStore.BIBLE_VERSION_STORE bibleVersionStore)
        {
            // data/BIB/ALL.bibz':nơi chứa dữ liêu định vị
            try
            {
                // Same catalog file as the list overload, with a BIBLE_VERSION_STORE passed by ref
                // instead of two lists; exceptions again end in false.
                string blockFileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\ALL" + (
                    privateLibrary ? ".pbibz" : ".bibz");

                return BlockManager.GetAllBibleVersion(blockFileData, ref bibleVersionStore);
            }
            catch
            {
            }
            return false;
        }

        public bool ReadAllBibleInfos(bool privateLibrary, ref List<TypeAndStore.BIBLE_INFO> bibInfo)
        {
            // data/BIB/ALL.bibz':nơi chứa dữ liêu định vị
            try
            {
                // Reads the book list from the same catalog file; exceptions give false.
                string blockFileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\ALL" + (
                    privateLibrary ? ".pbibz" : ".bibz");

                return BlockManager.GetAllBible(blockFileData, ref bibInfo);
            }
            catch
            {
            }
            return false;
        }

        public string ReadHeader(bool privateLibrary, string url)
        {
            // Get bir url
            string bookUrl = url = url.Trim();
            int intPos1 = url.IndexOf(" ");
            if (intPos1 > 0)
                bookUrl = url.Substring(0, intPos1);

            // data/BIB/ALL.bibz':nơi chứa dữ liêu định vị
            string blockFileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\ALL" + (privateLibrary ? ".pbibz" : ".bibz");
            TypeAndStore.BIB_SEARCH_BLOCK book = new TypeAndStore.BIB_SEARCH_BLOCK();

            // The catalog is searched with the book name as typed, before GetBibleFileName
            // resolves it. On a miss the result is "" and m_DataFileName keeps its earlier value.
            if (BlockManager.GetBibleInAll(blockFileData, privateLibrary, bookUrl, ref book) == true)
            {
                // data/BIB/BIB_Gen.ftrz' hoặc 'data/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pftrz
                string fileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bookUrl + (
                    privateLibrary ? ".pftrz" : ".ftrz");
                // The resolved data path is kept in m_DataFileName, so DataFileName afterwards
                // names the file this header was read from.
                m_DataFileName = Functions.GetBibleFileName(fileData, privateLibrary, ref bookUrl); // kiểm tra url này có thật trong thư viện này không

                // The head range BeginHead..EndHead of the catalog entry is read from the data
                // file and handed to AddBaseRefToHeader together with the library folder.
                return Functions.AddBaseRefToHeader(IOManger.m_CurrentDirectory + "\\" +
                                                    (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB"),
                    IOManger._ReadLine(m_DataFileName, book.BeginHead, book.EndHead));
            }
            return "";
        }

        public string ReadHeader(bool privateLibrary, string url, ref string bibName,
                                 ref TypeAndStore.BIBLE_INFO bibInfo)
        {
            // Get bir url
            bibName = url = url.Trim();
            // bibName is the caller's ref variable. It receives the book part even when the
            // catalog search fails, and on success whatever GetBibleFileName leaves in it.
            int intPos1 = url.IndexOf(" ");
            if (intPos1 > 0)
                bibName = url.Substring(0, intPos1);

            // data/BIB/ALL.bibz':nơi chứa dữ liêu định vị
            string blockFileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\ALL" + (privateLibrary ? ".pbibz" : ".bibz");
            TypeAndStore.BIB_SEARCH_BLOCK book = new TypeAndStore.BIB_SEARCH_BLOCK();

            if (BlockManager.GetBibleInAll(blockFileData, privateLibrary, bibName, ref book) == true)
            {
                // Only these five catalog fields are copied; every other member of bibInfo keeps
                // the caller's value.
                bibInfo.Name = book.Name;
                bibInfo.Text = book.Text;
                bibInfo.TypeName = book.TypeName;
                bibInfo.TypeText = book.TypeText;
                bibInfo.Chapter = book.Chapter;

                // data/BIB/BIB_Gen.ftrz' hoặc 'data/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pftrz
                string fileData = IOManger.m_CurrentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + bibName + (
                    privateLibrary ? ".pftrz" : ".ftrz");
                m_DataFileName = Functions.GetBibleFileName(fileData, privateLibrary, ref bibName); // kiểm tra url này có thật trong thư viện này không

                return Functions.AddBaseRefToHeader(IOManger.m_CurrentDirectory + "\\" +
                                                    (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB"),
                    IOManger._ReadLine(m_DataFileName, book.BeginHead, book.EndHead));
            }
            return "";
        }

        public bool RemovePrivateBible(string bibName)
        {
            // The && stops at the first failure, so the hash entries are left alone when removal
            // from ALL.pbibz returns false or throws.
            return RemovePrivateBibleInAll(bibName) && RemovePrivateBibleInHash(bibName);
        }

        /// <summary>
        /// Xóa Bible sách riêng tư trong 'Data/PRI/BIB/ALL.pbibz'
        /// </summary>
        /// <param name="bibName"></param>
        /// <returns></returns>
        private bool RemovePrivateBibleInAll(string bibName)
        {
            try
            {
                // bibName must be a non-empty type, an underscore and a name, as in "BIB_Gen".
                // With no underscore, or one at the start, nothing is deleted and false is
                // returned.
                int seekIndex = bibName.IndexOf("_");
                if (seekIndex > 0)
                {
                    // Xóa ghi chúc và tư liệu
                    string pathFiles = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB\\" + bibName + "_files";
                    string pathIndex = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB\\" + bibName + ".pidxz";
                    string pathFind = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB\\" + bibName + ".pftrz";

                    // The files folder and the .pidxz and .pftrz files are deleted before the
                    // catalog entry, so they are already gone when the catalog removal below
                    // returns false.
                    if (System.IO.Directory.Exists(pathFiles))
                        System.IO.Directory.Delete(pathFiles, true);

                    if (System.IO.File.Exists(pathIndex))
                        System.IO.File.Delete(pathIndex);

                    if (System.IO.File.Exists(pathFind))
                        System.IO.File.Delete(pathFind);

                    // Xóa trong ALL.pbibz
                    string blockFilePath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB\\ALL.pbibz";
                    // For "BIB_Gen" this gives typeName "<BIB " and the name "Gen", which are
                    // handed to BlockManager together with the catalog path.
                    string typeName = "<" + bibName.Substring(0, seekIndex) + " ";
                    bibName = bibName.Substring(seekIndex + 1);

                    return BlockManager.RemovePrivateDocumentInAll(blockFilePath, bibName, typeName);
                }
            }
            catch
            { }
            return false;
        }

        private bool RemovePrivateBibleInHash(string bibName)
        {
            try
            {
                int seekIndex = bibName.IndexOf("_");
                if (seekIndex > 0)
                {
                    // The type is upper-cased into both file names: "bib_Gen" gives
                    // ...\{0}_TIT_PBIB.hash and ...\{0}_PBIB.hash. The {0} stays literal here, and
                    // the whole bibName, not split, goes to BlockManager.
                    string typ = bibName.Substring(0, seekIndex);
                    // Xóa trong TIT_P_PBI.hash
                    string tittlePath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB\\{0}_TIT_P" + typ.ToUpper() + ".hash";
                    // Xóa trong P_PBI.hash
                    string hashPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB\\{0}_P" + typ.ToUpper() + ".hash";
                    return BlockManager.RemovePrivateDocumentInHash(IOManger.m_CurrentDirectory, bibName, tittlePath, hashPath);
                }
            }
            catch
            { }
            return false;
        }

        public bool SavePrivateBible(string oldTypeName, string oldName, TypeAndStore.BIBLE_INFO bibInfo)
        {
            // Creates Data\PRI\BIB when it is missing, so the first private Bible has a folder for
            // ALL.pbibz.
            string blockFileParentPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB";
            // blockFilePath = 'Data\\PRI\\BIB\\ALL.pbibz'
            if (!System.IO.Directory.Exists(blockFileParentPath))
                System.IO.Directory.CreateDirectory(blockFileParentPath);

            string blockFilePath = blockFileParentPath + "\\ALL.pbibz";

            // The per-book file is written only after the catalog save succeeds. Its name comes
            // from oldTypeName and oldName, not from bibInfo: "BIB" and "Gen" give BIB_Gen.pidxz.
            if (BlockManager.SaveBibleInAll(blockFilePath, oldTypeName, oldName, bibInfo))
            {
                // dataFilePath = 'Data\\PRI\\BIB\\BIB_Gen.pidxz'
                string dataFilePath = blockFileParentPath + "\\" + oldTypeName + "_" + oldName + ".pidxz";
                return BlockManager.SaveBibleInFile(dataFilePath, oldTypeName, oldName, bibInfo);
            }
            return false;
        }

        /// <summary>
        /// Xuất Bible riêng tư ra Word, PDF hoặc HTML
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fileNamePath"></param>
        /// <returns></returns>
        public bool ExportPrivateBible(string name, string fileNamePath, int exportType, int pageSize)
        {
            bool result = false;
            // Any exception from decompression, file access or a converter is caught, and result
            // keeps whatever it last held, false unless a converter already returned true.
            try
            {
                // Data/PRI/BIB/Gen__Kinh_Thanh_Noi_Ngoai_Thanh_Canh.pftrz
                string htmlFilePath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\BIB\\" + name + ".pftrz";
                string createDecompressFile = "";
                // The .pftrz file is decompressed into a file whose path comes back in
                // createDecompressFile; nothing is exported unless that call succeeds and the file
                // exists.
                if (IOManger._CreateDecompressFile(htmlFilePath, "", ref createDecompressFile) == true && System.IO.File.Exists(createDecompressFile))
                {
                    string htmContent = System.IO.File.ReadAllText(createDecompressFile);
                    if (htmContent.Contains("\r\n"))
                        htmContent = htmContent.Replace("\r\n", EncDecManager.ObfuscateSISO("\r\n"));
                    htmContent = EncDecManager.DeobfuscateSISO(htmContent);
                    // Lưu tập tin html tạm cạnh tập tin đã giải nén
                    htmlFilePath = System.IO.Path.GetDirectoryName(createDecompressFile) + "\\" + name + ".html";
                    System.IO.File.WriteAllText(htmlFilePath, htmContent);

                    try
                    {
                        // An exportType other than WORD, PDF or HTML matches no case and leaves
                        // result false. The finally still deletes the temporary HTML file, also
                        // when a converter throws.
                        switch (exportType)
                        {
                            case (int)TypeAndStore.EXPORT_TYPE.WORD:
                                result = ExportManager.ConvertToWord(htmlFilePath, fileNamePath, pageSize);
                                break;
                            case (int)TypeAndStore.EXPORT_TYPE.PDF:
                                result = ExportManager.ConvertToPdf(htmlFilePath, fileNamePath, pageSize);
                                break;
                            case (int)TypeAndStore.EXPORT_TYPE.HTML:
                                result = ExportManager.ConvertToHtml(htmlFilePath, fileNamePath, pageSize);
                                break;
                        }
                    }
                    finally
                    {
                        // Xóa file tam
                        System.IO.File.Delete(htmlFilePath);
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        public bool ReadAllBibleAddressInfo(string tag, ref List<TypeAndStore.BIBLE_ADDRESS> contentBlock)
        {
            // Data/PRI/GEN/ALL.bas
            string addrFile = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN\\ALL.bas";
            // All four address-record calls work on the one file Data\PRI\GEN\ALL.bas and tell
            // entries apart only by tag and url; there is no library or private switch here.
            return BlockManager.GetAllBibleAddressInfo(addrFile, tag, ref contentBlock);
        }

        public bool ReadBibleAddressInfo(string tag, string url, ref TypeAndStore.BIBLE_ADDRESS_ENTRY bibAddressInfo)
        {
            // Data/PRI/GEN/ALL.bas
            string addrFile = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN\\ALL.bas";
            return BlockManager.GetBibleAddressInfo(addrFile, tag, url, ref bibAddressInfo);
        }

        public bool EditBibleAddress(string tag, string url, string attribute, string value)
        {
            // Data/PRI/GEN/ALL.bas
            string addrFile = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN\\ALL.bas";
            // attribute and value pass through unchanged, and the bool is BlockManager's result.
            return BlockManager.EditBibleAddress(addrFile, tag, url, attribute, value);
        }

        public bool DeleteBibleAddress(string tag, string url)
        {
            // Data/PRI/GEN/ALL.bas
            string addrFile = IOManger.m_CurrentDirectory + "\\Data\\PRI\\GEN\\ALL.bas";
            return BlockManager.DeleteBibleAddress(addrFile, tag, url);
        }
    }
}
