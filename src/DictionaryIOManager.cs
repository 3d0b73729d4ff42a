/*
 * Maps lookup strings of the form "name rest" onto files under the base directory's Data\DIC or
 * Data\BIB folders and reads text from them; when privateLibrary is set it uses the Data\PRI
 * subfolders and p-prefixed extensions. Most readers trim the url and take the part before the
 * first Functions.SPACE as the file name. They then ask BlockManager for begin and end offsets in
 * that name's .idxz/.pidxz index and read that span of the matching .ftrz/.pftrz file through the
 * inherited _ReadLine helpers. A url with no separator makes those readers read the whole data
 * file instead. The ALL.dicz/ALL.pdicz catalogue lists the dictionaries, and the private-library
 * methods save to it, remove from it and export from it.
 */
using LanriRex;

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;



namespace LanriRex
{
    class DictionaryIOManager : IOManger
    {
        /// <summary>
        /// Holds the data file path chosen by the last successful ReadHeader call; it starts empty
        /// and can also be set directly through DataFileName.
        /// </summary>
        private string m_DataFileName = "";

        public DictionaryIOManager() { }
        /// <summary>
        /// The dir value becomes the base directory that every path in this class is built on.
        /// </summary>
        public DictionaryIOManager(string dir)
        {
            m_CurrentDirectory = dir;
        }

        public string DataFileName
        {
            get { return m_DataFileName; }
            set { m_DataFileName = value; }
        }

        /// <summary>
        /// Passes the data file name of url to _DeleteDecompressFile, plus the index file name when
        /// the url has a separator after its name. Example: "ABC 3" gives ABC.idxz and ABC.ftrz,
        /// while "ABC" gives only ABC.ftrz (.pidxz/.pftrz when private). No directory is prepended
        /// to these names here.
        /// </summary>
        public void DeleteDecompressFile(bool privateLibrary, string url)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            // The test is intPos > 0, so a separator at index 0 and a missing one (-1) are handled
            // alike: the whole trimmed url is used as the name.
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
                string sIdxPath = sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                _DeleteDecompressFile(sIdxPath, true);
            }
            string sPath = sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
            _DeleteDecompressFile(sPath, true);
        }

        //Bible
        public string ReadBible(bool privateLibrary, string versionIndex, string url)
        {
            // An empty versionIndex returns the empty string without touching any file.
            if (versionIndex.Length > 0)
            {
                string sUrl = url = url.Trim();
                string sPostFix = "";
                int intPos = url.IndexOf(Functions.SPACE);
                if (intPos > 0)
                {
                    sUrl = url.Substring(0, intPos);
                    // sPostFix keeps everything after the first separator, for example the chapter
                    // and verse part of the reference.
                    sPostFix = url.Substring(intPos + 1);//get all verse
                }

                // Example: versionIndex "1" and url "GEN 2" give <dir>\Data\BIB\1_GEN.idxz, or
                // <dir>\Data\PRI\BIB\1_GEN.pidxz when private.
                string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\BIB" : @"Data\BIB") + "\\" + versionIndex + "_" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");

                //Try to find book name and show it in result
                sIndexFileName = Functions.GetBibleFileName(sIndexFileName, privateLibrary, ref sUrl);

                // The url is rebuilt from sUrl, which GetBibleFileName may have changed through
                // ref, so the index lookup sees that name. When there was no separator, sPostFix
                // is empty and the rebuilt url ends with a bare separator.
                url = sUrl + Functions.SPACE + sPostFix;
                TypeAndStore.BIBLE_BLOCK_POSTION blockPosition = new TypeAndStore.BIBLE_BLOCK_POSTION();
                // Begin and End are used only when this lookup succeeds; a failed lookup falls
                // through to the empty result.
                if (BlockManager.GetBibBlockPosition(sIndexFileName, url, false, ref blockPosition))
                {
                    // The book's .ftrz/.pftrz text file is built and resolved, and the passage is
                    // read from it at the index's offsets.
                    string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\BIB" : @"Data\BIB") + "\\" + versionIndex + "_" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");

                    //Try to find book name and show it in result
                    sFile = Functions.GetBibleFileName(sFile, privateLibrary, ref sUrl);

                    // The name put into the url here comes from the second GetBibleFileName call,
                    // so it can differ from the name used for the index lookup.
                    string sBibUrl = Functions.ReplaceBibleNameIntoUrl(url, sUrl);

                    return _ReadBibleFromUrl(sFile, sBibUrl, blockPosition.Begin, blockPosition.End, false, false, false);
                }
            }
            // Reached when versionIndex is empty or the index lookup fails.
            return "";
        }

        /// <summary>
        /// getBody is forwarded to GetDicBlockPosition; the sibling overloads always pass false in
        /// that position.
        /// </summary>
        public string Read(bool privateLibrary, string url, bool getBody)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
                TypeAndStore.DICTIONARY_BLOCK_POSTION blockPosition = new TypeAndStore.DICTIONARY_BLOCK_POSTION();
                // Example: url "ABC 3" gives <dir>\Data\DIC\ABC.idxz as the index and ABC.ftrz in
                // the same folder as the data file; private mode uses Data\PRI\DIC with .pidxz and
                // .pftrz.
                string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                // The full url, not just the name, goes to the lookup, so the part after the
                // separator picks the block.
                if (BlockManager.GetDicBlockPosition(sIndexFileName, url, getBody, ref blockPosition))
                {
                    string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(sFile, blockPosition.Begin, blockPosition.End);
                }
            }
            else
            {
                // Without a separator, no index is read and the whole data file is returned.
                string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(sFile);
            }
            // Only reached when the index lookup fails.
            return "";
        }

        /// <summary>
        /// Uses the same lookup as the wikipedia overload of Read, but reads the block through
        /// _ReadLineWithLen with len as the limit. The whole-file branch ignores len.
        /// </summary>
        public string ReadPlanTextWithLen(bool privateLibrary, string url, int len, ref string wikipedia)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
                string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                TypeAndStore.DICTIONARY_BLOCK_POSTION blockPosition = new TypeAndStore.DICTIONARY_BLOCK_POSTION();
                if (BlockManager.GetDicBlockPosition(sIndexFileName, url, false, ref blockPosition))
                {
                    // wikipedia is written only on a successful lookup; on every other path the
                    // caller's value is left unchanged.
                    wikipedia = blockPosition.Content;
                    string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLineWithLen(sFile, blockPosition.Begin, blockPosition.End, len);
                }
            }
            else
            {
                string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(sFile);
            }
            return "";
        }

        /// <summary>
        /// Works like the getBody overload with getBody false, and also hands back the block's
        /// Content through wikipedia.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref string wikipedia)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
                string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                TypeAndStore.DICTIONARY_BLOCK_POSTION blockPosition = new TypeAndStore.DICTIONARY_BLOCK_POSTION();
                if (BlockManager.GetDicBlockPosition(sIndexFileName, url, false, ref blockPosition))
                {
                    wikipedia = blockPosition.Content;
                    string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(sFile, blockPosition.Begin, blockPosition.End);
                }
            }
            else
            {
                string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(sFile);
            }

            return "";
        }

        /// <summary>
        /// Unlike the other readers, it builds the index path even when the url has no separator.
        /// It returns text taken from the index through GetDicText instead of reading the data
        /// file, and yields "" when that lookup fails.
        /// </summary>
        public string ReadDicText(bool privateLibrary, string url)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
            }

            string dicText = "";
            string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
            if (BlockManager.GetDicText(sIndexFileName, url, ref dicText))
            {
                return dicText;
            }

            return "";
        }

        /// <summary>
        /// A single GetDicBlockPositionAndDicText call fills both dicText and the block position;
        /// the block's span is then read from the data file and its Content goes to wikipedia.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref string dicText, ref string wikipedia)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
                TypeAndStore.DICTIONARY_BLOCK_POSTION blockPosition = new TypeAndStore.DICTIONARY_BLOCK_POSTION();
                string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetDicBlockPositionAndDicText(sIndexFileName, url, ref dicText, ref blockPosition))
                {
                    wikipedia = blockPosition.Content;
                    string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                    return _ReadLine(sFile, blockPosition.Begin, blockPosition.End);
                }
            }
            else
            {
                string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(sFile);
            }

            return "";
        }

        /// <summary>
        /// The caller supplies begin and end, so no index is read. The part after the separator
        /// goes through Functions.GetChapterOrVerse, and only a result of 0 or more reads the span.
        /// A missing separator, or a negative result, reads the whole file instead.
        /// </summary>
        public string Read(bool privateLibrary, string url, long begin, long end)
        {
            string sUrl = url = url.Trim();
            int iChapter = -1;
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
                string sChapter = url.Substring(intPos + 1);
                iChapter = Functions.GetChapterOrVerse(sChapter);
            }

            string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");

            if (iChapter >= 0)
            {
                return _ReadLine(sFile, begin, end);
            }
            else
            {
                return _ReadLine(sFile);
            }
        }

        /// <summary>
        /// Loads every block of the dictionary's index into contentBlock together with dicInfo. It
        /// then returns the span and Content of the block whose Url equals the whole url.
        /// </summary>
        public string Read(bool privateLibrary, string url, ref TypeAndStore.DICTIONARY_INFO dicInfo, ref List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock, ref string wikipedia)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
                string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                // Only the name sUrl is passed here, whereas the single-block lookups pass the
                // full url.
                if (BlockManager.GetAllDicBlockPosition(sIndexFileName, sUrl, ref dicInfo, ref contentBlock))
                {
                    string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                    foreach (TypeAndStore.DICTIONARY_BLOCK_POSTION blockPosition in contentBlock)
                    {
                        // Both sides are upper-cased, so "abc 3" matches a block Url of "ABC 3";
                        // the first matching block wins.
                        if (blockPosition.Url.ToUpper() == url.ToUpper())
                        {
                            wikipedia = blockPosition.Content;
                            return _ReadLine(sFile, blockPosition.Begin, blockPosition.End);
                        }
                    }
                }
            }
            else//Read All
            {
                string sFile = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");
                return _ReadLine(sFile);
            }

            // Reached when the index lookup fails or no block Url matches; contentBlock and
            // dicInfo keep whatever GetAllDicBlockPosition put into them.
            return "";
        }

        /// <summary>
        /// Reads the catalogue ALL.dicz (ALL.pdicz when private) into dicInfo; any exception is
        /// swallowed and reported as false.
        /// </summary>
        public bool ReadAllDictionaryInfos(bool privateLibrary, ref List<TypeAndStore.DICTIONARY_INFO> dicInfo)
        {
            try
            {
                string sPath = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + @"\ALL" + (privateLibrary ? ".pdicz" : ".dicz");
                return BlockManager.GetAllDictionary(sPath, ref dicInfo);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// For each dictionary in the catalogue, looks topic up in that dictionary's index and
        /// appends the entry when it is found. An exception ends the scan quietly, and entries
        /// already added stay in the list.
        /// </summary>
        public void ReadAllDictionaryInfos(bool privateLibrary, string topic, ref List<TypeAndStore.DOCUMENT_ENTRY> dicInfo)
        {
            try
            {
                string sPath = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + @"\ALL" + (privateLibrary ? ".pdicz" : ".dicz");
                List<TypeAndStore.DIC_SEARCH_BLOCK> result = new List<TypeAndStore.DIC_SEARCH_BLOCK>();
                if (BlockManager.GetAllDictionary(sPath, ref result))
                {
                    foreach (TypeAndStore.DIC_SEARCH_BLOCK dic in result)
                    {
                        string sFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + dic.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        // The fields are assigned before the struct is passed by ref, as C#
                        // requires definite assignment of ref arguments. A failed lookup leaves
                        // this entry out of the list.
                        TypeAndStore.DOCUMENT_ENTRY temp;
                        temp.Text = "";
                        temp.Url = "";
                        temp.Address = "";
                        temp.AllowCopy = false;
                        if (BlockManager.GetDicInfoBlock(sFileName, topic, true, ref temp))
                        {
                            dicInfo.Add(temp);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Narrows the catalogue to the dictionaries matching character, then appends every info
        /// block from each one's index. The result is dicInfo.Count &gt; 0, so entries already in
        /// the list on entry also count, and that test still runs after a swallowed exception.
        /// </summary>
        public bool ReadAllDictionaryInfosByCharacter(bool privateLibrary, string character, ref List<TypeAndStore.DOCUMENT_ENTRY> dicInfo)
        {
            try
            {
                string sPath = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + @"\ALL" + (privateLibrary ? ".pdicz" : ".dicz");
                List<TypeAndStore.DIC_SEARCH_BLOCK> result = new List<TypeAndStore.DIC_SEARCH_BLOCK>();
                if (BlockManager.GetAllDictionaryByCharacter(sPath, character, ref result))
                {
                    foreach (TypeAndStore.DIC_SEARCH_BLOCK dic in result)
                    {
                        string sFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + dic.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        BlockManager.GetAllDicInfoBlock(sFileName, ref dicInfo);
                    }
                }
            }
            catch { }
            return dicInfo.Count > 0;
        }

        /// <summary>
        /// Same as the by-character version, but it takes every dictionary in the catalogue.
        /// </summary>
        public bool ReadAllDictionaryInfos(bool privateLibrary, ref List<TypeAndStore.DOCUMENT_ENTRY> dicInfo)
        {
            try
            {
                string sPath = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + @"\ALL" + (privateLibrary ? ".pdicz" : ".dicz");
                List<TypeAndStore.DIC_SEARCH_BLOCK> result = new List<TypeAndStore.DIC_SEARCH_BLOCK>();
                if (BlockManager.GetAllDictionary(sPath, ref result))
                {
                    foreach (TypeAndStore.DIC_SEARCH_BLOCK dic in result)
                    {
                        string sFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + dic.Name + (privateLibrary ? ".pidxz" : ".idxz");
                        BlockManager.GetAllDicInfoBlock(sFileName, ref dicInfo);
                    }
                }
            }
            catch { }
            return dicInfo.Count > 0;
        }

        /// <summary>
        /// Lists the DIC folder directly instead of reading the catalogue, so an index file that is
        /// not listed in ALL is still searched. Matches accumulate in dicSearchBlock. A missing
        /// folder makes Directory.GetFiles throw, which ends the search quietly.
        /// </summary>
        public void SearchTopicInAllDictionaryInfos(bool privateLibrary, string topic, ref List<TypeAndStore.DICTIONARY_SEARCH_BLOCK> dicSearchBlock)
        {
            try
            {
                string sIndexPath = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC");
                // Only the index files are searched: .idxz in Data\DIC, .pidxz in Data\PRI\DIC.
                foreach (string sFileName in Directory.GetFiles(sIndexPath))
                {
                    string sExtension = Path.GetExtension(sFileName);
                    // The extension is lowercased before comparing, so ABC.IDXZ also matches.
                    if (sExtension.ToLower() == (privateLibrary ? ".pidxz" : ".idxz"))
                    {
                        BlockManager.SearchTopicInAllDictionaryInfos(sFileName, topic, ref dicSearchBlock);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Finds the name in the catalogue, whose entry gives the header offsets BeginHead and
        /// EndHead, and requires the name's index to load. It then reads the header span from the
        /// data file and passes it, with the DIC folder path, to Functions.AddBaseRefToHeader.
        /// </summary>
        public string ReadHeader(bool privateLibrary, string url)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
            }

            string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\ALL" + (privateLibrary ? ".pdicz" : ".dicz");
            TypeAndStore.DIC_SEARCH_BLOCK searchBlock = new TypeAndStore.DIC_SEARCH_BLOCK();
            if (BlockManager.GetDictionaryInAll(sIndexFileName, sUrl, ref searchBlock))
            {
                List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock = new List<TypeAndStore.DICTIONARY_BLOCK_POSTION>();
                string sCharacter = "";
                string sIndexPath = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllDicBlockPosition(sIndexPath, sUrl, ref sCharacter, ref contentBlock))
                {
                    // DataFileName changes only on this success path and keeps its previous value
                    // otherwise.
                    m_DataFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");

                    string result = _ReadLine(m_DataFileName, searchBlock.BeginHead, searchBlock.EndHead);

                    return Functions.AddBaseRefToHeader(m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC"), result);
                }
            }

            return "";
        }

        /// <summary>
        /// Follows the same steps as the two-argument ReadHeader, but also fills dicInfo from the
        /// catalogue entry and the index, and leaves the index's blocks in contentBlock.
        /// </summary>
        public string ReadHeader(bool privateLibrary, string url, ref TypeAndStore.DICTIONARY_INFO dicInfo, ref List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock)
        {
            string sUrl = url = url.Trim();
            int intPos = url.IndexOf(Functions.SPACE);
            if (intPos > 0)
            {
                sUrl = url.Substring(0, intPos);
            }

            string sIndexFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\ALL" + (privateLibrary ? ".pdicz" : ".dicz");
            TypeAndStore.DIC_SEARCH_BLOCK searchBlock = new TypeAndStore.DIC_SEARCH_BLOCK();
            if (BlockManager.GetDictionaryInAll(sIndexFileName, sUrl, ref searchBlock))
            {
                string sCharacter = "";
                string sIndexPath = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pidxz" : ".idxz");
                if (BlockManager.GetAllDicBlockPosition(sIndexPath, sUrl, ref sCharacter, ref contentBlock))
                {
                    dicInfo.Name = searchBlock.Name;
                    dicInfo.Text = searchBlock.Text;
                    dicInfo.Character = sCharacter;
                    dicInfo.AllowCopy = searchBlock.AllowCopy;
                    // Chapter is the block count minus two: for example, 12 blocks give 10, and a
                    // single block gives -1.
                    dicInfo.Chapter = contentBlock.Count - 2;

                    m_DataFileName = m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC") + "\\" + sUrl + (privateLibrary ? ".pftrz" : ".ftrz");

                    string result = _ReadLine(m_DataFileName, searchBlock.BeginHead, searchBlock.EndHead);

                    return Functions.AddBaseRefToHeader(m_CurrentDirectory + "\\" + (privateLibrary ? @"Data\PRI\DIC" : @"Data\DIC"), result);
                }
            }

            return "";
        }

        public bool RemovePrivateDictionary(string dicName)
        {
            // Catalogue removal runs first; if it returns false, && skips the hash cleanup, and
            // true comes back only when both steps succeed.
            return RemovePrivateDictionaryInAll(dicName) && RemovePrivateDictionaryInHash(dicName);
        }

        /// <summary>
        /// Deletes the dictionary's _files folder, .pidxz index and .pftrz data file when they
        /// exist, then removes its entry from ALL.pdicz using "&lt;dic " as the tag. An exception
        /// returns false and may leave some of these already deleted.
        /// </summary>
        private bool RemovePrivateDictionaryInAll(string dicName)
        {
            try
            {
                string sPath = m_CurrentDirectory + "\\Data\\PRI\\DIC\\" + dicName + "_files";
                string sIdxPath = m_CurrentDirectory + "\\Data\\PRI\\DIC\\" + dicName + ".pidxz";
                string sFtrPath = m_CurrentDirectory + "\\Data\\PRI\\DIC\\" + dicName + ".pftrz";

                if (Directory.Exists(sPath))
                {
                    Directory.Delete(sPath, true);
                }

                if (File.Exists(sIdxPath))
                {
                    File.Delete(sIdxPath);
                }

                if (File.Exists(sFtrPath))
                {
                    File.Delete(sFtrPath);
                }

                string sAllPath = m_CurrentDirectory + "\\Data\\PRI\\DIC\\ALL.pdicz";

                return BlockManager.RemovePrivateDocumentInAll(sAllPath, dicName, "<dic ");
            }
            catch { }
            return false;
        }

        private bool RemovePrivateDictionaryInHash(string dicName)
        {
            try
            {
                // Both are format strings whose {0} is left for RemovePrivateDocumentInHash to
                // fill; the two files differ only by the _TIT part.
                string sHashFormat = m_CurrentDirectory + "\\Data\\PRI\\DIC\\" + "{0}_TIT_PDIC.hash";
                string sSearchFormat = m_CurrentDirectory + "\\Data\\PRI\\DIC\\" + "{0}_PDIC.hash";

                return BlockManager.RemovePrivateDocumentInHash(m_CurrentDirectory, dicName, sHashFormat, sSearchFormat);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Writes dicInfo to the catalogue under oldName, and only if that succeeds writes it into
        /// oldName.pidxz. The index path is built from oldName even when dicInfo carries a
        /// different Name.
        /// </summary>
        public bool SavePrivateDictionary(string oldName, TypeAndStore.DICTIONARY_INFO dicInfo)
        {
            //path
            string sPath = m_CurrentDirectory + "\\Data\\PRI\\DIC";
            // CreateDirectory also creates the Data and PRI parents if they are missing.
            if (!Directory.Exists(sPath)) Directory.CreateDirectory(sPath);

            //TITLE
            string sIndex = sPath + @"\ALL.pdicz";

            //SEARCH
            if (BlockManager.SaveDictionaryInAll(sIndex, oldName, dicInfo))
            {
                string sPIndexPath = sPath + "\\" + oldName + ".pidxz";

                return BlockManager.SaveDictionaryInFile(sPIndexPath, oldName, dicInfo);
            }

            return false;
        }

        /// <summary>
        /// Gets a decompressed copy of the private data file from _CreateDecompressFile and
        /// rewrites it as an HTML file next to that copy. That HTML file is then handed to the
        /// ExportManager converter chosen by exportType. Any exception returns false.
        /// </summary>
        public bool ExportPrivateDictionary(string name, string fileNamePath, int exportType, int pageSize)
        {
            bool result = false;
            try
            {
                string sPath = m_CurrentDirectory + "\\Data\\PRI\\DIC\\" + name + ".pftrz";
                string tPath = "";
                string fileContent;
                if (_CreateDecompressFile(sPath, "", ref tPath) && File.Exists(tPath))
                {
                    fileContent = File.ReadAllText(tPath);
                    if (fileContent.Contains("\r\n")) fileContent = fileContent.Replace("\r\n", EncDecManager.ObfuscateSISO("\r\n"));
                    fileContent = EncDecManager.DeobfuscateSISO(fileContent);

                    // Example: name "ABC" gives ABC.html in the folder of the decompressed copy,
                    // and sPath now points to that file.
                    sPath = Path.GetDirectoryName(tPath) + "\\" + name + ".html";
                    File.WriteAllText(sPath, fileContent);

                    try
                    {
                        // An exportType outside WORD, PDF and HTML matches no case, so result
                        // stays false while the HTML file is still written and then deleted.
                        switch ((TypeAndStore.EXPORT_TYPE)exportType)
                        {
                            case TypeAndStore.EXPORT_TYPE.WORD:
                                result = ExportManager.ConvertToWord(sPath, fileNamePath, pageSize);
                                break;
                            case TypeAndStore.EXPORT_TYPE.PDF:
                                result = ExportManager.ConvertToPdf(sPath, fileNamePath, pageSize);
                                break;
                            case TypeAndStore.EXPORT_TYPE.HTML:
                                result = ExportManager.ConvertToHtml(sPath, fileNamePath, pageSize);
                                break;
                        }
                    }
                    finally
                    {
                        // Also when a conversion throws, the temporary HTML file is removed.
                        File.Delete(sPath);
                    }
                }
            }
            catch { }
            return result;
        }
    }
}
