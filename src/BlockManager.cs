/*
 * Reads and edits the XML index files behind the program's libraries of bibles, books,
 * dictionaries, interpretations, comparisons, note interpretations, notes, private notes, tags,
 * layouts and maps. Most methods load a file through IOManger._LoadXmlFile or XmlDocument.Load,
 * find elements with GetElementsByTagName, and copy attribute values into a TypeAndStore struct or
 * list that the caller passes by ref. Lookups stop at the first match in document order and report
 * success through a bool, and in most methods a try/catch turns a parse error, a missing attribute
 * or a bad number into false. The save methods change attributes of one element and pass the whole
 * document to Functions.SavePrivateDocument, while the verse-formatting methods read and write a
 * plain XML file themselves. No state is kept between calls, so each call reloads its file.
 */
namespace LanriRex {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Holds only static methods and no fields, so nothing carries over between calls: each call
    /// loads and parses its file again, and a read made after a save sees the saved content.
    /// Results come back through ref parameters plus a bool, and lists passed in are appended to
    /// rather than cleared, so a returned count can include items the caller already held.
    /// </summary>
    internal class BlockManager {
        /// <summary>
        /// Returns in bibleAddress the address attribute of the first bib element whose day
        /// attribute equals day written as decimal text. With day 7, day="7" matches but day="07"
        /// and day=" 7" do not, because the test is plain string equality. Returns false, with
        /// bibleAddress unchanged, when the file cannot be loaded, when no element matches, or when
        /// a bib element met before the match has no day attribute, since reading Value from the
        /// missing attribute throws and ends the search.
        /// </summary>
        public static bool GetBibleAddress(string fileName, int day, ref string bibleAddress)
        {
            // Every failure below, from malformed XML to a missing attribute, falls into the empty
            // catch, so a caller cannot tell a missing file from a missing day.
            try
            {
                string xmlContent = "";
                // Loading goes through IOManger._LoadXmlFile rather than XmlDocument.Load; only
                // when it reports success does xmlContent hold text to parse.
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    // Setting XmlResolver to null stops the parser from resolving external
                    // entities or DTDs while it loads the content.
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    // GetElementsByTagName finds bib elements at any depth and lists them in
                    // document order, so when two elements share a day the earlier one in the file
                    // wins.
                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName("bib");
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode oneNode = bibNodes.Item(ii);

                        string dayString = oneNode.Attributes["day"].Value;
                        if (dayString == day.ToString())
                        {
                            // The address is read only after the day matched, so an element
                            // lacking an address throws here and the method returns false even
                            // though its day matched.
                            bibleAddress = oneNode.Attributes["address"].Value;
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds one entry in an all-versions index whose element name is the version type and
        /// fills bibSearchBlock with its names and its head and body offsets. bibName carries both
        /// parts joined by the last underscore, such as "AA_BB" for type "AA" and name "BB".
        /// Matching goes through Functions.IsBibleEqual with the type prefixed by "PRI_" or "LIB_"
        /// according to privateLibrary. If a numeric attribute fails to convert, the fields set
        /// before it stay in bibSearchBlock and the method returns false.
        /// </summary>
        public static bool GetBibleInAll(string fileName, bool privateLibrary, string bibName, ref TypeAndStore.BIB_SEARCH_BLOCK bibSearchBlock)
        {
            try
            {
                // LastIndexOf keeps underscores that belong to the type: "A_B_C" gives type "A_B"
                // and name "C".
                int index = bibName.LastIndexOf("_");
                // No underscore (-1) or one at position 0 both fail this test, so "C" or "_C"
                // return false before the file is opened.
                if (index > 0)
                {
                    string typeName = bibName.Substring(0, index);
                    // bibName is reassigned to the part after the underscore; from here on it is
                    // the short name only.
                    bibName = bibName.Substring(index + 1);

                    string xmlContent = "";
                    if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                    {
                        XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                        xmlDoc.LoadXml(xmlContent);


                        // The type name is used as the tag to search, so each version's entries
                        // sit in elements named after that version; a type that is not a valid tag
                        // simply finds nothing.
                        XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(typeName);
                        for (int ii = 0; ii < bibNodes.Count; ii++)
                        {
                            XmlNode oneNode = bibNodes.Item(ii);

                            string name = oneNode.Attributes["name"].Value;
                            // The prefix tells IsBibleEqual which library the type belongs to; the
                            // element's own name attribute is compared with the short name taken
                            // from bibName.
                            if (Functions.IsBibleEqual((privateLibrary ? "PRI_" : "LIB_") + typeName, name, bibName)) {
                                // Name is the element's stored name rather than the bibName passed
                                // in, so its case follows the file.
                                bibSearchBlock.Name = name;
                                bibSearchBlock.Text = oneNode.Attributes["text"].Value;
                                bibSearchBlock.TypeName = oneNode.Attributes["typename"].Value;
                                bibSearchBlock.TypeText = oneNode.Attributes["typetext"].Value;

                                // The four offsets and chapter go through Convert.ToInt32, which
                                // throws on empty or non-numeric text; the catch then returns
                                // false while the text fields above are already filled.
                                bibSearchBlock.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                                bibSearchBlock.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                                bibSearchBlock.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                                bibSearchBlock.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                                bibSearchBlock.Chapter = System.Convert.ToInt32(oneNode.Attributes["chapter"].Value);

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

        /// <summary>
        /// Looks up a book in a per-version file by its short name and fills bibInfo with chapter
        /// count, text, name and the version's type name and text. Only the part of url before the
        /// first space names the book, so "AA_BB 3:4" and "AA_BB" find the same element. Returns
        /// true for the first bib element for which Functions.IsBibleEqual accepts the element's
        /// typename, its name and the derived short name.
        /// </summary>
        public static bool GetBibInfo(string fileName, string url, ref TypeAndStore.BIBLE_INFO bibInfo)
        {
            string bib = url;

            // For "AA_BB 3:4" the space sits at index 5, so "AA_BB" is passed to
            // Functions.GetFirstAddressShortByCharacter with "_". With no space, or with a leading
            // space, the whole url is compared as it is.
            int index = url.IndexOf(" ");
            if (index > 0)
                bib = Functions.GetFirstAddressShortByCharacter(url.Substring(0, index), "_");

            // The url handling above sits outside the try, so a null url throws to the caller
            // instead of returning false.
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName("bib");
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode bibNode = bibNodes.Item(ii);
                        string bibName = bibNode.Attributes["name"].Value;
                        string typeName = bibNode.Attributes["typename"].Value;

                        // Each element's own typename goes into the comparison, so the same short
                        // name can belong to different versions within one file.
                        if (Functions.IsBibleEqual(typeName, bibName, bib))
                        {
                            // Chapter is converted before any field is written, so a non-numeric
                            // chapter leaves bibInfo untouched and returns false.
                            bibInfo.Chapter = System.Convert.ToInt32(bibNode.Attributes["chapter"].Value);
                            bibInfo.Text = bibNode.Attributes["text"].Value;
                            bibInfo.Name = bibName;
                            bibInfo.TypeText = bibNode.Attributes["typetext"].Value;
                            bibInfo.TypeName = typeName;
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Returns the verse attribute of the chapter entry named by url, or -1 when nothing is
        /// found. From "AA 3:16" it takes book "AA" and chapter url "AA 3", finds the first bib
        /// element accepted by Functions.IsBibleEqual for "AA", then the first of its children
        /// whose url attribute is accepted for "AA 3". Unlike GetBibInfo, the book part does not
        /// pass through GetFirstAddressShortByCharacter, so url must already carry the short book
        /// name.
        /// </summary>
        public static int GetVerseInChapter(string fileName, string url)
        {
            // -1 is what callers see when the load fails, the book or chapter is missing, or an
            // attribute read throws.
            int verseInAddress = -1;

            string bib = url;

            int index = url.IndexOf(" ");
            if (index > 0)
            {
                // With no space, bib stays the whole url and url is not cut at its colon either.
                bib = url.Substring(0, index);

                // The colon is searched in the whole url, so "AA 3:16" becomes "AA 3" while "AA 3"
                // stays as it is.
                index = url.IndexOf(":");
                if (index > 0)
                    url = url.Substring(0, index);
            }

            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName("bib");
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode bibNode = bibNodes.Item(ii);
                        string bibName = bibNode.Attributes["name"].Value;
                        string typeName = bibNode.Attributes["typename"].Value;

                        if (Functions.IsBibleEqual(typeName, bibName, bib))
                        {
                            // Every child of the matched book is expected to carry a url
                            // attribute; a child without one throws and the method returns -1.
                            foreach (XmlNode childNode in bibNode.ChildNodes)
                            {
                                string eachUrl = childNode.Attributes["url"].Value;

                                // The first child accepted for the chapter url wins, and the inner
                                // break leaves the rest of this book unread.
                                if (Functions.IsBibleEqual(typeName, url, eachUrl))
                                {
                                    // A verse that is not a number throws here and the result
                                    // stays -1.
                                    verseInAddress = System.Convert.ToInt32(childNode.Attributes["verse"].Value);
                                    break;
                                }
                            }
                        }

                        // Only a positive verse ends the outer loop; a stored verse of 0 lets the
                        // search go on, and a later matching bib element can replace it.
                        if (verseInAddress > 0) break;
                    }
                }
            }
            catch
            {
            }

            return verseInAddress;
        }

        /// <summary>
        /// Finds the text span from fromUrl to toUrl inside book bib and writes its type, start and
        /// end offsets into block. Both ends are "chapter:verse" or a bare number: a bare fromUrl
        /// gives a chapter with no verse, and a bare toUrl gives a verse in the start chapter.
        /// Children of the matched book element are scanned in file order, first for the start
        /// chapter and then, when the chapters differ, for the end chapter, whose end offset closes
        /// the span. When either chapter is negative, the first BODY-type child is returned
        /// instead.
        /// </summary>
        public static bool GetBibBlockPosition(string fileName, string bib, string fromUrl, string toUrl, ref TypeAndStore.BIBLE_BLOCK_POSTION block)
        {
            // -1 marks a part that was not given; verseFrom stays -1 when fromUrl has no colon,
            // and -1 passes every later verse check.
            int chapterFrom = -1, verseFrom = -1, chapterTo = -1, verseTo = -1;

            // bib goes through Functions.GetFirstAddressShortByCharacter with "_" so that it can
            // be compared with the names stored in the file.
            bib = Functions.GetFirstAddressShortByCharacter(bib, "_");

            // "2:4" gives chapterFrom from "2" and verseFrom from "4", each through
            // Functions.GetChapterOrVerse; a colon at index 0 is treated as no colon, so the whole
            // text is read as a chapter.
            int index = fromUrl.IndexOf(":");
            if (index > 0)
            {
                chapterFrom = Functions.GetChapterOrVerse(fromUrl.Substring(0, index));
                verseFrom = Functions.GetChapterOrVerse(fromUrl.Substring(index + 1));
            }
            else
            {
                chapterFrom = Functions.GetChapterOrVerse(fromUrl);
            }

            index = toUrl.IndexOf(":");
            if (index > 0)
            {
                chapterTo = Functions.GetChapterOrVerse(toUrl.Substring(0, index));
                verseTo = Functions.GetChapterOrVerse(toUrl.Substring(index + 1));
            }
            else
            {
                // A bare toUrl keeps the start chapter: fromUrl "3:5" with toUrl "7" asks for
                // chapter 3, verses 5 to 7.
                chapterTo = chapterFrom;
                verseTo = Functions.GetChapterOrVerse(toUrl);
            }

            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName("bib");
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode childNode = bibNodes.Item(ii);
                        string bibName = childNode.Attributes["name"].Value;
                        string typeName = childNode.Attributes["typename"].Value;

                        if (Functions.IsBibleEqual(typeName, bibName, bib))
                        {
                            // chapter on the book element is its chapter count, the upper bound
                            // for both ends of the range.
                            int allChapter = System.Convert.ToInt32(childNode.Attributes["chapter"].Value);
                            if ((chapterFrom >= 0) && (chapterTo >= 0))
                            {
                                // A range that runs past the last chapter is not clipped; the book
                                // is skipped and the search goes on with the next bib element.
                                if ((chapterFrom <= allChapter) && (chapterTo <= allChapter))
                                {
                                    // These are the child url texts to look for, built with a
                                    // single space; bib "AA" with chapters 2 and 5 gives "AA 2"
                                    // and "AA 5".
                                    string chapterWithBib = bib + " " + chapterFrom.ToString();
                                    string chapterToWithBib = bib + " " + chapterTo.ToString();

                                    string url = chapterWithBib;
                                    int verse = verseFrom;
                                    // verseToFind switches the loop from looking for the start
                                    // chapter to looking for the end chapter, reusing url and
                                    // verse as its targets.
                                    bool verseToFind = false;

                                    // Example: fromUrl "2:4", toUrl "5:1" in a 10-chapter book.
                                    // Child "AA 2" has verse 20, and 4 <= 20, so Type, Begin and
                                    // End come from it and the target becomes "AA 5" with verse 1.
                                    // Child "AA 5" has verse 15, and 1 <= 15, so End takes its end
                                    // and the method returns true with a span from the start of
                                    // chapter 2 to the end of chapter 5.
                                    foreach (XmlNode oneNode in childNode.ChildNodes)
                                    {
                                        // block.Url is overwritten for every child visited,
                                        // matched or not, so on return it holds the url of the
                                        // last child examined.
                                        block.Url = oneNode.Attributes["url"].Value;
                                        if (Functions.IsBibleEqual(typeName, url, block.Url))
                                        {
                                            block.Verse = System.Convert.ToInt32(oneNode.Attributes["verse"].Value);
                                            // A chapter child whose verse attribute is below the
                                            // wanted verse ends the search at once: false if the
                                            // start chapter was not yet found, true if it was, in
                                            // which case End still holds the start chapter's end.
                                            if (verse <= block.Verse)
                                            {
                                                if (!verseToFind)
                                                {
                                                    block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(oneNode.Attributes["type"].Value);

                                                    block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                                    block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);

                                                    // In a single-chapter range the verse range is not
                                                    // checked further; the span is the whole matched
                                                    // chapter entry, and verseTo is not used.
                                                    if (chapterFrom == chapterTo)
                                                        return true;
                                                    else
                                                    {
                                                        // From here only the end chapter is looked for; its
                                                        // Begin and Type are not read, so the span keeps the
                                                        // start chapter's beginning.
                                                        url = chapterToWithBib;
                                                        verse = verseTo;
                                                        verseToFind = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Only End is taken from the end chapter, which
                                                    // stretches the span across all chapters in between.
                                                    block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                                    return true;
                                                }
                                            }
                                            else
                                                return verseToFind;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only the first child whose type attribute converts to
                                // DOCUMENT_TYPE.BODY is used; children before it must still have a
                                // numeric type, or the conversion throws and the method returns
                                // false.
                                foreach (XmlNode oneNode in childNode.ChildNodes)
                                {
                                    TypeAndStore.DOCUMENT_TYPE type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(oneNode.Attributes["type"].Value);
                                    if (type == TypeAndStore.DOCUMENT_TYPE.BODY)
                                    {
                                        block.Type = type;
                                        block.Url = oneNode.Attributes["url"].Value;
                                        block.Verse = System.Convert.ToInt32(oneNode.Attributes["verse"].Value);
                                        block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                        block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                        return true;
                                    }
                                }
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

        /// <summary>
        /// Finds the span of one chapter named by url, such as "AA 3:5", and fills block with its
        /// type, url, verse, begin and end. With getBody set and chapter 1, the child whose url is
        /// exactly "BODY" supplies Begin, so the span runs from the start of the body to the end of
        /// chapter 1. A url with no space leaves chapter at -1 and returns the first BODY-type
        /// child instead. The first matching chapter child decides the result, and a verse above
        /// that child's verse attribute returns false.
        /// </summary>
        public static bool GetBibBlockPosition(string fileName, string url, bool getBody, ref TypeAndStore.BIBLE_BLOCK_POSTION block)
        {
            string bib = url;
            // -1 means not given; a url with no colon leaves verse at -1, which passes every verse
            // check below.
            int chapter = -1, verse = -1;

            int index = url.IndexOf(" ");
            if (index > 0)
            {
                // The book part is shortened with GetFirstAddressShortByCharacter and "_", as in
                // GetBibInfo.
                bib = Functions.GetFirstAddressShortByCharacter(url.Substring(0, index), "_");
                string chapterVerse = url.Substring(index + 1);

                index = chapterVerse.IndexOf(":");
                if (index > 0)
                {
                    // "3:5" yields chapter 3 and verse 5 through Functions.GetChapterOrVerse; a
                    // colon at index 0 counts as no colon.
                    chapter = Functions.GetChapterOrVerse(chapterVerse.Substring(0, index));
                    verse = Functions.GetChapterOrVerse(chapterVerse.Substring(index + 1));
                }
                else
                {
                    chapter = Functions.GetChapterOrVerse(chapterVerse);
                }

                // url is rebuilt as book, one space and the chapter number in decimal, so "AA_BB
                // 3:5" is compared against child urls as the short book name plus " 3".
                url = bib + " " + chapter;
            }

            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName("bib");
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode childNode = bibNodes.Item(ii);
                        string bibName = childNode.Attributes["name"].Value;
                        string typeName = childNode.Attributes["typename"].Value;

                        if (Functions.IsBibleEqual(typeName, bibName, bib))
                        {
                            int allChapter = System.Convert.ToInt32(childNode.Attributes["chapter"].Value);
                            // Chapter 0 goes down this branch too; it only finds a child whose url
                            // matches the book plus " 0".
                            if (chapter >= 0)
                            {
                                // A chapter past the book's chapter count skips this book and lets
                                // the search go on to later bib elements.
                                if (chapter <= allChapter)
                                {
                                    foreach (XmlNode oneNode in childNode.ChildNodes)
                                    {
                                        block.Url = oneNode.Attributes["url"].Value;
                                        // "BODY" is compared exactly, so only an upper-case BODY
                                        // url counts; every other url goes through IsBibleEqual.
                                        if (block.Url == "BODY")
                                        {
                                            // The body's offsets are stored only when chapter 1 is
                                            // wanted with getBody; for any other chapter the BODY
                                            // child is passed over.
                                            if (getBody && (chapter == 1))
                                            {
                                                block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                                block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                            }
                                        }
                                        else
                                        {
                                            if (Functions.IsBibleEqual(typeName, url, block.Url))
                                            {
                                                block.Verse = System.Convert.ToInt32(oneNode.Attributes["verse"].Value);
                                                // The first matching child ends the search either
                                                // way: true when verse fits within its verse
                                                // attribute, false otherwise.
                                                if (verse <= block.Verse)
                                                {
                                                    block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(oneNode.Attributes["type"].Value);
                                                    // When the BODY child already supplied Begin for
                                                    // chapter 1, Begin is kept and only End moves to
                                                    // chapter 1's end; this relies on BODY appearing
                                                    // before chapter 1 among the children.
                                                    if (!getBody || (chapter != 1))
                                                        block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                                    block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                                    return true;
                                                }
                                                else
                                                    return false;
                                            }
                                        }
                                    }

                                    // With getBody and chapter 1, a book whose children hold BODY
                                    // but no chapter-1 entry still succeeds, with the span of the
                                    // body alone; without BODY, block keeps its prior Begin and
                                    // End.
                                    if (getBody && (chapter == 1))
                                        return true;
                                }
                            }
                            else
                            {
                                // Reached when the url held no chapter: the first BODY-type
                                // child's fields fill the whole block.
                                foreach (XmlNode oneNode in childNode.ChildNodes)
                                {
                                    TypeAndStore.DOCUMENT_TYPE type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(oneNode.Attributes["type"].Value);
                                    if (type == TypeAndStore.DOCUMENT_TYPE.BODY)
                                    {
                                        block.Type = type;
                                        block.Url = oneNode.Attributes["url"].Value;
                                        block.Verse = System.Convert.ToInt32(oneNode.Attributes["verse"].Value);
                                        block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                        block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                        return true;
                                    }
                                }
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

        /// <summary>
        /// Works like the getBody overload with getBody always set, and also fills bibInfo with the
        /// matched book's chapter count, text, name and type. Chapter 0 or a missing chapter
        /// returns the first BODY-type child, while chapter 1 spans from the BODY child's start to
        /// chapter 1's end. bibInfo is written even when the chapter lookup fails afterwards, so a
        /// false result can leave it partly filled.
        /// </summary>
        public static bool GetBibBlockPosition(string fileName, string url, ref TypeAndStore.BIBLE_INFO bibInfo, ref TypeAndStore.BIBLE_BLOCK_POSTION block)
        {
            string bib = url;
            int chapter = -1, verse = -1;

            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bib = Functions.GetFirstAddressShortByCharacter(url.Substring(0, index), "_");
                string chapterVerse = url.Substring(index + 1);

                index = chapterVerse.IndexOf(":");
                if (index > 0)
                {
                    chapter = Functions.GetChapterOrVerse(chapterVerse.Substring(0, index));
                    verse = Functions.GetChapterOrVerse(chapterVerse.Substring(index + 1));
                }
                else
                {
                    chapter = Functions.GetChapterOrVerse(chapterVerse);
                }

                // As in the other overload, url becomes the short book name, a space and the
                // chapter in decimal, ready to compare with child urls.
                url = bib + " " + chapter;
            }

            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName("bib");
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode childNode = bibNodes.Item(ii);
                        // bibInfo.Name is set from every bib element examined, before the name
                        // test, so after a failed search it holds the name of the last element
                        // read.
                        string bibName = bibInfo.Name = childNode.Attributes["name"].Value;
                        string typeName = childNode.Attributes["typename"].Value;

                        if (Functions.IsBibleEqual(typeName, bibName, bib))
                        {
                            // bibInfo.Chapter is overwritten for each matching element, even one
                            // that is then rejected because the chapter is too high.
                            bibInfo.Chapter = System.Convert.ToInt32(childNode.Attributes["chapter"].Value);

                            // A chapter of -1 from a url without a space passes this test, so such
                            // a url reaches the BODY branch below.
                            if (chapter <= bibInfo.Chapter)
                            {
                                bibInfo.Text = childNode.Attributes["text"].Value;
                                bibInfo.Name = bibName;
                                bibInfo.TypeText = childNode.Attributes["typetext"].Value;
                                bibInfo.TypeName = typeName;

                                // Unlike the getBody overload, chapter 0 falls to the BODY-type
                                // branch here rather than looking for a child named with " 0".
                                if (chapter > 0)
                                {
                                    foreach (XmlNode oneNode in childNode.ChildNodes)
                                    {
                                        block.Url = oneNode.Attributes["url"].Value;
                                        if (block.Url == "BODY")
                                        {
                                            // Chapter 1 always takes its start from the BODY
                                            // child, matching getBody set to true in the other
                                            // overload.
                                            if (chapter == 1)
                                            {
                                                block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                                block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                            }
                                        }
                                        else
                                        {
                                            if (Functions.IsBibleEqual(typeName, url, block.Url))
                                            {
                                                block.Verse = System.Convert.ToInt32(oneNode.Attributes["verse"].Value);
                                                if (verse <= block.Verse)
                                                {
                                                    block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(oneNode.Attributes["type"].Value);
                                                    // Begin is left from the BODY child only for chapter
                                                    // 1; any other chapter takes its own start.
                                                    if (chapter != 1)
                                                        block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                                    block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                                    return true;
                                                }
                                                else
                                                    return false;
                                            }
                                        }
                                    }

                                    // Chapter 1 succeeds even when no chapter-1 child exists, with
                                    // the span of the BODY child alone.
                                    if (chapter == 1)
                                        return true;
                                }
                                else
                                {
                                    // The first child whose type converts to BODY fills every
                                    // block field and ends the search.
                                    foreach (XmlNode oneNode in childNode.ChildNodes)
                                    {
                                        TypeAndStore.DOCUMENT_TYPE type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(oneNode.Attributes["type"].Value);
                                        if (type == TypeAndStore.DOCUMENT_TYPE.BODY)
                                        {
                                            block.Type = type;
                                            block.Url = oneNode.Attributes["url"].Value;
                                            block.Verse = System.Convert.ToInt32(oneNode.Attributes["verse"].Value);
                                            block.Begin = System.Convert.ToInt32(oneNode.Attributes["begin"].Value);
                                            block.End = System.Convert.ToInt32(oneNode.Attributes["end"].Value);
                                            return true;
                                        }
                                    }
                                }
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

        /// <summary>
        /// Collects the distinct version type names of a file into bibVersionName, with each one's
        /// typetext at the same index in bibVersionText. Names already in the list, including ones
        /// the caller put there, are skipped, and the check is case-sensitive. Returns true when
        /// both lists end non-empty, which is also the case when the caller's lists already held
        /// items and the file added none.
        /// </summary>
        public static bool GetAllBibleVersion(string fileName, ref List<string> bibVersionName, ref List<string> bibVersionText)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    // The document's top-level nodes are used instead of GetElementsByTagName, so
                    // elements of any name directly under the root are read.
                    XmlNodeList bibNodes = xmlDoc.ChildNodes;
                    // Item(1) is the second top-level node, the root element when an XML
                    // declaration comes first; a document with one top-level node fails this test
                    // and adds nothing.
                    if (bibNodes.Count > 1)
                    {
                        bibNodes = bibNodes.Item(1).ChildNodes;

                        for (int ii = 0; ii < bibNodes.Count; ii++)
                        {
                            XmlNode oneNode = bibNodes.Item(ii);

                            string name = oneNode.Attributes["typename"].Value;
                            // Only the first child with a given typename adds its typetext; later
                            // children with the same type but another typetext are ignored, which
                            // keeps the two lists aligned by index.
                            if (!bibVersionName.Contains(name))
                            {
                                bibVersionName.Add(name);
                                string text = oneNode.Attributes["typetext"].Value;
                                bibVersionText.Add(text);
                            }
                        }
                    }

                    // A loaded file with no children still returns true if the lists came in
                    // non-empty.
                    return (bibVersionName.Count > 0) && (bibVersionText.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Registers the versions and books of a private file in bibVersionStore. Every child of
        /// the root adds its book with AddBible under "PRI_" plus its typename, and the first child
        /// of each typename also creates a BIBLE_VERSION with that prefixed name and the type's
        /// text. Duplicate detection uses a local list, so it covers this call only; what the store
        /// does with a version it already holds is up to AddBibleVersion. Returns true when the
        /// store holds any version afterwards.
        /// </summary>
        public static bool GetAllBibleVersion(string fileName, ref TypeAndStore.BIBLE_VERSION_STORE bibVersionStore)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.ChildNodes;
                    // As in the list overload, Item(1) is the root element only when another
                    // top-level node such as the XML declaration comes before it.
                    if (bibNodes.Count > 1)
                    {
                        bibNodes = bibNodes.Item(1).ChildNodes;

                        List<string> bibTypeName = new List<string>();
                        for (int ii = 0; ii < bibNodes.Count; ii++)
                        {
                            XmlNode oneNode = bibNodes.Item(ii);

                            // All four attributes are read before anything is added, so a child
                            // missing name or text throws before its book is registered, even if
                            // its version was added by an earlier child.
                            string typeName = oneNode.Attributes["typename"].Value;
                            string typeText = oneNode.Attributes["typetext"].Value;
                            string name = oneNode.Attributes["name"].Value;
                            string text = oneNode.Attributes["text"].Value;

                            if (!bibTypeName.Contains(typeName))
                            {
                                bibTypeName.Add(typeName);

                                // Initialze runs before the fields are set, so its defaults are
                                // replaced for Name, Text and ToolTip.
                                TypeAndStore.BIBLE_VERSION bibVersion = new TypeAndStore.BIBLE_VERSION();
                                bibVersion.Initialze();

                                // The "PRI_" prefix ties these versions to the private library;
                                // AddBible below must use the same prefixed name to reach the
                                // version.
                                bibVersion.Name = "PRI_" + typeName;
                                bibVersion.Text = typeText;
                                bibVersion.ToolTip = "";

                                bibVersionStore.AddBibleVersion(bibVersion);
                            }

                            // Every child adds a book, including the one that just created its
                            // version.
                            bibVersionStore.AddBible("PRI_" + typeName, name, text);
                        }
                    }

                    // The count is the store's, so versions registered before the call also make
                    // the result true.
                    return (bibVersionStore.GetBibleVersionCount() > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one BIBLE_INFO per child of the root element to contentBlock, carrying name,
        /// text, type name, type text and chapter count. Children are read directly under the root,
        /// not by tag name, so every child must carry all five attributes; the first that lacks one
        /// ends the loop and returns false, keeping the items already added.
        /// </summary>
        public static bool GetAllBible(string fileName, ref List<TypeAndStore.BIBLE_INFO> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.ChildNodes;
                    if (bibNodes.Count > 1)
                    {
                        bibNodes = bibNodes.Item(1).ChildNodes;

                        for (int ii = 0; ii < bibNodes.Count; ii++)
                        {
                            XmlNode oneNode = bibNodes.Item(ii);
                            // info is declared without new, so C# requires each of its fields to
                            // be assigned before Add; a field added to BIBLE_INFO must be set here
                            // too.
                            TypeAndStore.BIBLE_INFO info;

                            info.Name = oneNode.Attributes["name"].Value;
                            info.Text = oneNode.Attributes["text"].Value;
                            info.TypeName = oneNode.Attributes["typename"].Value;
                            info.TypeText = oneNode.Attributes["typetext"].Value;
                            info.Chapter = System.Convert.ToInt32(oneNode.Attributes["chapter"].Value);

                            contentBlock.Add(info);
                        }
                    }

                    // The count includes any items the caller passed in.
                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Loads the all-versions index of the public or private library and appends a search block
        /// for every entry of every version that Functions.GetAllBibleVersionName lists. The file
        /// is currentDirectory plus "\Data\BIB\ALL.bibz" for the public library, or
        /// "\Data\PRI\BIB\ALL.pbibz" for the private one. Each version name is used as a tag, and
        /// each element found becomes a BIB_SEARCH_BLOCK whose TypeName carries the "LIB_" or
        /// "PRI_" prefix.
        /// </summary>
        public static bool GetAllBible(string currentDirectory, bool privateLibrary, ref List<TypeAndStore.BIB_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                // With currentDirectory "C:\App" and privateLibrary false this gives
                // "C:\App\Data\BIB\ALL.bibz"; a trailing backslash on currentDirectory would
                // double the separator.
                string fileName = currentDirectory + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\ALL" + (privateLibrary ? ".pbibz" : ".bibz");

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    // Version names are fetched after the document is parsed, and each name
                    // becomes a tag to search.
                    List<string> lstBibVersionName = Functions.GetAllBibleVersionName(privateLibrary, true);

                    foreach (string versionName in lstBibVersionName)
                    {
                        // A version with no elements in the file adds nothing and does not stop
                        // the loop.
                        XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(versionName);
                        for (int ii = 0; ii < bibNodes.Count; ii++)
                        {
                            XmlNode oneNode = bibNodes.Item(ii);
                            TypeAndStore.BIB_SEARCH_BLOCK block = new TypeAndStore.BIB_SEARCH_BLOCK();

                            block.Name = oneNode.Attributes["name"].Value;
                            block.Text = oneNode.Attributes["text"].Value;
                            // The prefix is added to the stored typename so the block's type
                            // matches the names used elsewhere for each library.
                            block.TypeName = (privateLibrary ? "PRI_" : "LIB_") + oneNode.Attributes["typename"].Value;
                            block.TypeText = oneNode.Attributes["typetext"].Value;

                            // A non-numeric offset throws, and the catch returns false even though
                            // blocks were already added.
                            block.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            block.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            block.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            block.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            block.Chapter = System.Convert.ToInt32(oneNode.Attributes["chapter"].Value);

                            contentBlock.Add(block);
                        }
                    }
                }

                // This return sits outside the load test, so a failed load still returns true when
                // the caller's list already held blocks.
                return (contentBlock.Count > 0);
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends the non-empty name attribute of every element whose tag is versionIndex. This
        /// method has no try/catch, so a load failure reported by IOManger._LoadXmlFile just adds
        /// nothing, while malformed XML or an element without a name attribute throws to the
        /// caller.
        /// </summary>
        public static bool GetAllBibleNameInAllFile(string fileName, string versionIndex, ref List<string> bibName)
        {
            // An empty versionIndex skips the file entirely; GetElementsByTagName with an empty
            // name would find nothing anyway.
            if (versionIndex.Length > 0)
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(versionIndex);
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode oneNode = bibNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        // Elements with an empty name are skipped, but duplicates are kept.
                        if (name.Length > 0)
                            bibName.Add(name);
                    }
                }
            }

            // The result reflects the whole list, so names already present make it true.
            return (bibName.Count > 0);
        }

        /// <summary>
        /// Finds the element by tag oldTypeName and a case-insensitive name match, rewrites its
        /// attributes, and saves through SavePrivateDocument with the temporary file from the load.
        /// Only the first match is changed.
        /// </summary>
        public static bool SaveBibleInAll(string fileName, string oldTypeName, string oldName, TypeAndStore.BIBLE_INFO bibInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";
                // This overload of IOManger._LoadXmlFile also fills tempFileName, which must reach
                // SavePrivateDocument for the save below.
                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    // The old type name is the tag searched, as in GetBibleInAll, so it must be
                    // the bare type without a library prefix.
                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(oldTypeName);
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode oneNode = bibNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        // ToUpper uses the current culture, so the comparison ignores case
                        // according to that culture's rules.
                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            // The five attributes must already exist on the element; setting Value
                            // on a missing one throws and the method returns false without saving.
                            oneNode.Attributes["text"].Value = bibInfo.Text;
                            oneNode.Attributes["name"].Value = bibInfo.Name;
                            oneNode.Attributes["typename"].Value = bibInfo.TypeName;
                            oneNode.Attributes["typetext"].Value = bibInfo.TypeText;
                            // Chapter is written as decimal text, the form Convert.ToInt32 reads
                            // back in the lookup methods.
                            oneNode.Attributes["chapter"].Value = bibInfo.Chapter.ToString();

                            // The document is serialized from InnerXml, which keeps the XML
                            // declaration node if the content had one.
                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Renames or rewrites one book entry inside a per-version file: the first bib element
        /// whose typename and name both equal oldTypeName and oldName, ignoring case, gets new
        /// text, name, type text, type name and chapter, and the whole document is saved through
        /// Functions.SavePrivateDocument with the temporary file name from the load. Returns false
        /// when no element matches, when an attribute is missing or when the load or save throws.
        /// </summary>
        public static bool SaveBibleInFile(string fileName, string oldTypeName, string oldName, TypeAndStore.BIBLE_INFO bibInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bibNodes = xmlDoc.GetElementsByTagName("bib");
                    for (int ii = 0; ii < bibNodes.Count; ii++)
                    {
                        XmlNode oneNode = bibNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        string typeName = oneNode.Attributes["typename"].Value;

                        // Both parts must match; the same name under another type is left alone.
                        if ((typeName.ToUpper() == oldTypeName.ToUpper()) && (name.ToUpper() == oldName.ToUpper()))
                        {
                            oneNode.Attributes["text"].Value = bibInfo.Text;
                            oneNode.Attributes["name"].Value = bibInfo.Name;
                            oneNode.Attributes["typetext"].Value = bibInfo.TypeText;
                            oneNode.Attributes["typename"].Value = bibInfo.TypeName;
                            oneNode.Attributes["chapter"].Value = bibInfo.Chapter.ToString();

                            // Only the first match is changed, because the method returns right
                            // after saving.
                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one BIBLE_ADDRESS for every child of every element named by tag in upper case,
        /// holding the child's url and its formatting. Unlike most methods here there is no outer
        /// try, so a missing file adds nothing, but malformed XML or a child without a url
        /// attribute throws to the caller. Each formatting attribute is read in its own try, so a
        /// child lacking any of b, i, u, f or h keeps the value Init gave that field.
        /// </summary>
        public static bool GetAllBibleAddressInfo(string fileName, string tag, ref List<TypeAndStore.BIBLE_ADDRESS> contentBlock)
        {
            string xmlContent = "";

            // The file is read as plain text with File.ReadAllText rather than through
            // IOManger._LoadXmlFile.
            if (File.Exists(fileName))
            {
                xmlContent = File.ReadAllText(fileName);

                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.LoadXml(xmlContent);

                // Tags are stored in upper case, so tag "ab" finds elements named "AB";
                // EditBibleAddress creates them the same way.
                XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(tag.ToUpper());
                for (int ii = 0; ii < bibNodes.Count; ii++)
                {
                    XmlNode oneNode = bibNodes.Item(ii);

                    // Each child is taken as a formatting item; nothing checks its element name.
                    foreach (XmlNode childNode in oneNode.ChildNodes)
                    {
                        TypeAndStore.BIBLE_ADDRESS block = new TypeAndStore.BIBLE_ADDRESS();
                        block.Init();

                        // tag is reused to hold the url only after bibNodes was built, so the
                        // search above is unaffected.
                        tag = childNode.Attributes["url"].Value;
                        block.Url = tag;

                        try
                        {
                            // Only the exact text "1" counts; "true", "01" or "0" all give false.
                            block.Bold = ("1" == childNode.Attributes["b"].Value);
                        }
                        catch
                        {
                        }

                        try
                        {
                            block.Italic = ("1" == childNode.Attributes["i"].Value);
                        }
                        catch
                        {
                        }

                        try
                        {
                            block.Underline = ("1" == childNode.Attributes["u"].Value);
                        }
                        catch
                        {
                        }

                        // A missing or empty f leaves the default colour from Init in place, so an
                        // empty attribute cannot clear a colour.
                        try
                        {
                            string foreColor = childNode.Attributes["f"].Value;
                            if ((foreColor != null) && (foreColor.Length > 0))
                                block.ForeColor = foreColor;
                        }
                        catch
                        {
                        }

                        try
                        {
                            string highlightColor = childNode.Attributes["h"].Value;
                            if ((highlightColor != null) && (highlightColor.Length > 0))
                                block.HighlightColor = highlightColor;
                        }
                        catch
                        {
                        }

                        contentBlock.Add(block);
                    }
                }
            }

            return (contentBlock.Count > 0);
        }

        /// <summary>
        /// Loads the formatting stored under the element named by tag in upper case and reports it
        /// through bibAddressInfo, calling AddBold, AddItalic, AddUnderline, AddForeColor or
        /// AddHighlight with each child's url. Returns true when the file holds at least one such
        /// tag element, even if none of its items carry formatting, and false when the file is
        /// missing. Parse errors and a child without a url attribute throw to the caller.
        /// </summary>
        public static bool GetBibleAddressInfo(string fileName, string tag, string url, ref TypeAndStore.BIBLE_ADDRESS_ENTRY bibAddressInfo)
        {
            string xmlContent = "";

            if (File.Exists(fileName))
            {
                url.ToUpper();
                xmlContent = File.ReadAllText(fileName);

                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.LoadXml(xmlContent);

                // As in GetAllBibleAddressInfo, the tag is upper-cased to match how
                // EditBibleAddress names the elements.
                XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(tag.ToUpper());
                for (int ii = 0; ii < bibNodes.Count; ii++)
                {
                    XmlNode oneNode = bibNodes.Item(ii);

                    foreach (XmlNode childNode in oneNode.ChildNodes)
                    {
                        // The url attribute is read outside the small try blocks, so a child
                        // without one throws out of the method.
                        tag = childNode.Attributes["url"].Value;

                        try
                        {
                            // Each flag is added only when its attribute is exactly "1"; a missing
                            // attribute throws inside its own try and is ignored.
                            if ("1" == childNode.Attributes["b"].Value)
                                bibAddressInfo.AddBold(tag);
                        }
                        catch
                        {
                        }

                        try
                        {
                            if ("1" == childNode.Attributes["i"].Value)
                                bibAddressInfo.AddItalic(tag);
                        }
                        catch
                        {
                        }

                        try
                        {
                            if ("1" == childNode.Attributes["u"].Value)
                                bibAddressInfo.AddUnderline(tag);
                        }
                        catch
                        {
                        }

                        // Colours are added only when present and non-empty, keyed by the same url
                        // as the flags.
                        try
                        {
                            string foreColor = childNode.Attributes["f"].Value;
                            if ((foreColor != null) && (foreColor.Length > 0))
                                bibAddressInfo.AddForeColor(tag, foreColor);
                        }
                        catch
                        {
                        }

                        try
                        {
                            string highlightColor = childNode.Attributes["h"].Value;
                            if ((highlightColor != null) && (highlightColor.Length > 0))
                                bibAddressInfo.AddHighlight(tag, highlightColor);
                        }
                        catch
                        {
                        }
                    }
                }

                // The result depends on tag elements found, not on formatting added.
                return (bibNodes.Count > 0);
            }

            return false;
        }

        /// <summary>
        /// Sets one formatting attribute (b, i, u, f or h) for a verse url under the element named
        /// tag in upper case. A url left with no formatting is removed, and a tag element left with
        /// no children is removed. The file is created with an empty root element if it is missing.
        /// Returns true once the file is saved.
        /// </summary>
        public static bool EditBibleAddress(string fileName, string tag, string url, string attribute, string value)
        {
            // xmlContent is filled from the file below once the file is known to exist.
            string xmlContent = "";

            // A missing file is seeded with an XML declaration and an empty all root, so the load
            // below always finds a DocumentElement to append to.
            if (!File.Exists(fileName))
            {
                File.WriteAllLines(fileName, new string[] {"<?xml version=\"1.0\" encoding=\"utf-8\"?>",
                "<all>",
                "</all>" });
            }

            // File.Exists is tested again so that a failed seeding write is not followed by a
            // read.
            if (File.Exists(fileName))
            {
                // upperUrl is compared with each stored url upper-cased, so url matching ignores
                // case while new items keep url as given.
                string upperUrl = url.ToUpper();

                xmlContent = File.ReadAllText(fileName);

                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.LoadXml(xmlContent);

                // objNode is the root element; tag elements are added to it and removed from it
                // directly.
                XmlNode objNode = xmlDoc.DocumentElement;
                XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(tag.ToUpper());

                try
                {
                    // No element for this tag yet: one is created under the root holding a single
                    // item with the given attribute set and the other four at their defaults.
                    if (bibNodes.Count == 0)
                    {
                        XmlNode mastNode = xmlDoc.CreateElement(tag.ToUpper());

                        XmlElement childNode = xmlDoc.CreateElement("item");
                        // Example: attribute "i" with value "1" writes b="0" i="1" u="0" f="" h=""
                        // and the url; an attribute name outside these five sets none of them to
                        // value.
                        childNode.SetAttribute("b", (attribute == "b" ? value : "0"));
                        childNode.SetAttribute("i", (attribute == "i" ? value : "0"));
                        childNode.SetAttribute("u", (attribute == "u" ? value : "0"));
                        childNode.SetAttribute("f", (attribute == "f" ? value : ""));
                        childNode.SetAttribute("h", (attribute == "h" ? value : ""));
                        childNode.SetAttribute("url", url);

                        mastNode.AppendChild(childNode);
                        objNode.AppendChild(mastNode);
                    }
                    else
                    {
                        bool saved = false;
                        for (int ii = bibNodes.Count - 1; ii >= 0; ii--)
                        {
                            XmlNode oneNode = bibNodes.Item(ii);

                            // The children are walked from a copy, since removing one from the
                            // live list would end the walk.
                            foreach (XmlNode childNode in oneNode.ChildNodes.Cast<XmlNode>().ToList())
                            {
                                // A child without a url attribute throws here; the catch then
                                // returns false without saving.
                                string itemUrl = childNode.Attributes["url"].Value;

                                if ((itemUrl != null) && (itemUrl.ToUpper() == upperUrl))
                                {
                                    // The attribute named by attribute must already exist on the
                                    // item; an unknown name such as "x" throws and nothing is
                                    // saved.
                                    childNode.Attributes[attribute].Value = value;

                                    // An item is dropped once it carries no formatting: b, i and u
                                    // all other than "1" and f and h both empty. Setting b to "0"
                                    // on an item whose other attributes are at their defaults
                                    // removes it.
                                    bool remove = true;
                                    if (childNode.Attributes["b"].Value == "1")
                                        remove = false;
                                    else if (childNode.Attributes["i"].Value == "1")
                                        remove = false;
                                    else if (childNode.Attributes["u"].Value == "1")
                                        remove = false;
                                    else if (childNode.Attributes["f"].Value.Length > 0)
                                        remove = false;
                                    else if (childNode.Attributes["h"].Value.Length > 0)
                                        remove = false;

                                    if (remove)
                                        oneNode.RemoveChild(childNode);

                                    // saved is set even when the item was removed, so a removal
                                    // counts as handled and no new item is added below.
                                    saved = true;
                                }
                            }

                            // Removing the tag element shrinks the live list returned by
                            // GetElementsByTagName, so it is walked from the end.
                            if (oneNode.ChildNodes.Count == 0)
                                objNode.RemoveChild(oneNode);
                        }

                        // No item had this url: a new one is appended to the first tag element
                        // found.
                        if (!saved)
                        {
                            XmlNode oneNode = bibNodes.Item(0);

                            XmlElement childNode = xmlDoc.CreateElement("item");
                            childNode.SetAttribute("b", (attribute == "b" ? value : "0"));
                            childNode.SetAttribute("i", (attribute == "i" ? value : "0"));
                            childNode.SetAttribute("u", (attribute == "u" ? value : "0"));
                            childNode.SetAttribute("f", (attribute == "f" ? value : ""));
                            childNode.SetAttribute("h", (attribute == "h" ? value : ""));
                            childNode.SetAttribute("url", url);

                            oneNode.AppendChild(childNode);
                            // AppendChild on a node that is already a child of the root moves it,
                            // so this tag element ends up last under the root.
                            objNode.AppendChild(oneNode);
                        }
                    }

                    // xmlDoc.Save writes the document back to the same path directly, not through
                    // SavePrivateDocument.
                    xmlDoc.Save(fileName);
                    return true;
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Removes every item whose url matches url, ignoring case, from all elements named by tag
        /// in upper case, and removes each tag element left without children. The file is saved
        /// only when something changed, and the result says whether it did. A missing file or a
        /// file with no such tag element returns false; reading and parsing happen before the try,
        /// so malformed XML throws to the caller.
        /// </summary>
        public static bool DeleteBibleAddress(string fileName, string tag, string url)
        {
            if (File.Exists(fileName))
            {
                string upperUrl = url.ToUpper();

                string xmlContent = File.ReadAllText(fileName);

                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.LoadXml(xmlContent);

                XmlNode objNode = xmlDoc.DocumentElement;
                XmlNodeList bibNodes = xmlDoc.GetElementsByTagName(tag.ToUpper());

                try
                {
                    // With no tag elements nothing can change, so the method falls through to
                    // false without saving.
                    if (bibNodes.Count > 0)
                    {
                        bool saved = false;
                        for (int ii = bibNodes.Count - 1; ii >= 0; ii--)
                        {
                            XmlNode oneNode = bibNodes.Item(ii);

                            // As in EditBibleAddress, the children are walked from a copy and the
                            // tag elements from the end, so removals skip none.
                            foreach (XmlNode childNode in oneNode.ChildNodes.Cast<XmlNode>().ToList())
                            {
                                string itemUrl = childNode.Attributes["url"].Value;

                                if ((itemUrl != null) && (itemUrl.ToUpper() == upperUrl))
                                {
                                    // Every matching item is removed, not just the first, across
                                    // all tag elements.
                                    saved = true;

                                    oneNode.RemoveChild(childNode);
                                }
                            }

                            // A tag element that was already empty before the call is removed too,
                            // and that alone counts as a change to save.
                            if (oneNode.ChildNodes.Count == 0)
                            {
                                saved = true;

                                objNode.RemoveChild(oneNode);
                            }
                        }

                        // Saving is skipped when nothing matched, leaving the file untouched.
                        if (saved) xmlDoc.Save(fileName);

                        return saved;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the first bok element whose name matches bokName, ignoring case, and fills
        /// bokSearchBlock with its stored name, text and head and body offsets. AllowCopy is true
        /// unless the element has allowcopy="0"; a missing allowcopy attribute also gives true.
        /// Returns false when the file cannot be loaded, no element matches, or an attribute read
        /// or number conversion throws.
        /// </summary>
        public static bool GetBookInAll(string fileName, string bokName, ref TypeAndStore.BOK_SEARCH_BLOCK bokSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode oneNode = bokNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        // The comparison upper-cases both sides in the current culture; Name then
                        // takes the file's own spelling.
                        if (name.ToUpper() == bokName.ToUpper())
                        {
                            bokSearchBlock.Name = oneNode.Attributes["name"].Value;
                            bokSearchBlock.Text = oneNode.Attributes["text"].Value;
                            bokSearchBlock.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            bokSearchBlock.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            bokSearchBlock.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            bokSearchBlock.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);

                            // The inner try exists only for allowcopy: reading Value from a
                            // missing attribute throws, and the catch supplies the default true.
                            try
                            {
                                bokSearchBlock.AllowCopy = (oneNode.Attributes["allowcopy"].Value != "0");
                            }
                            catch
                            {
                                bokSearchBlock.AllowCopy = true;
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the block of a book entry whose url is the book name, a space and the entry's url
        /// attribute, comparing case-insensitively across all bok elements. For "Name 0" and "Name
        /// 1" the child whose url is exactly "BODY" supplies Begin and End; for "Name 1" the entry
        /// itself then supplies only End, so the span runs from the body start to the end of entry
        /// 1. Example: children BODY (0 to 120) then "1" (120 to 480) with url "Name 1" give Begin
        /// 0 and End 480.
        /// </summary>
        public static bool GetBokBlockPosition(string fileName, string url, ref TypeAndStore.BOOK_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode parentNode = bokNodes.Item(ii);
                        string bokName = parentNode.Attributes["name"].Value;

                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            // itemUrl joins the book's name attribute and the child's url with one
                            // space, the same form callers pass in url.
                            string itemUrl = bokName + " " + childNode.Attributes["url"].Value;
                            // The BODY test is exact and case-sensitive, while the entry test
                            // below ignores case.
                            if (itemUrl == bokName + " BODY")
                            {
                                // Body offsets are stored only for url "Name 0" or "Name 1"; for
                                // other urls the BODY child is passed over.
                                if ((url.ToUpper() == (bokName + " 0").ToUpper()) || (url.ToUpper() == (bokName + " 1").ToUpper()))
                                {
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                    block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                }
                            }
                            else if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;

                                // Begin from the BODY child survives for "Name 1" only if BODY
                                // came earlier among the children; otherwise block keeps whatever
                                // Begin it held.
                                if (url.ToUpper() != (bokName + " 1").ToUpper())
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);

                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                return true;
                            }
                        }

                        // "Name 0" and "Name 1" succeed even with no matching entry, with only the
                        // body offsets set; other urls go on to the next bok element.
                        if ((url.ToUpper() == (bokName + " 0").ToUpper()) || (url.ToUpper() == (bokName + " 1").ToUpper()))
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Collects every entry of the book named bokName, ignoring case, whose content attribute
        /// contains text, also ignoring case. Each hit keeps its type, content and offsets, with a
        /// url made from bokName as passed, a space and the child's url. Returns true once the book
        /// is found, even when nothing matched; an empty text matches every entry.
        /// </summary>
        public static bool GetBokBlockPositionByText(string fileName, string bokName, string text, ref List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock)
        {
            try
            {
                // text is upper-cased once here; each content is upper-cased per child before the
                // Contains test.
                text = text.ToUpper();

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode parentNode = bokNodes.Item(ii);
                        string name = parentNode.Attributes["name"].Value;

                        if (name.ToUpper() == bokName.ToUpper())
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                string content = childNode.Attributes["content"].Value;
                                
                                if (content.ToUpper().Contains(text))
                                {
                                    TypeAndStore.BOOK_BLOCK_POSTION item;
                                    item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                    // The url uses bokName as the caller spelled it, not the name
                                    // attribute, so its case follows the argument.
                                    item.Url = bokName + " " + childNode.Attributes["url"].Value;
                                    item.Content = content;
                                    item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                    item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                    contentBlock.Add(item);
                                }
                            }

                            // Only the first book with this name is searched; the method returns
                            // as soon as its children are done.
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends every entry of the first book whose name matches bokName, ignoring case, with
        /// its type, content, offsets and a url built from the stored name, a space and the entry's
        /// url. Returns true once the book is found, even with no children; a child missing any
        /// attribute or holding a non-numeric offset throws and returns false, keeping the items
        /// already added.
        /// </summary>
        public static bool GetAllBokBlockPosition(string fileName, string bokName, ref List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode parentNode = bokNodes.Item(ii);
                        string name = parentNode.Attributes["name"].Value;

                        if (name.ToUpper() == bokName.ToUpper())
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                // item is declared without new, so every field must be assigned
                                // before Add; a new field in BOOK_BLOCK_POSTION must be set here.
                                TypeAndStore.BOOK_BLOCK_POSTION item;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Url = name + " " + childNode.Attributes["url"].Value;
                                item.Content = childNode.Attributes["content"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            // Later books with the same name are not read.
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as the list-only overload, and also fills bokInfo with the matched book's text,
        /// name, type, author, publisher and source. bokInfo is written only for the matched book,
        /// so on failure it keeps what the caller passed in.
        /// </summary>
        public static bool GetAllBokBlockPosition(string fileName, string bokName, ref TypeAndStore.BOOK_INFO bokInfo, ref List<TypeAndStore.BOOK_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode parentNode = bokNodes.Item(ii);
                        string name = parentNode.Attributes["name"].Value;

                        if (name.ToUpper() == bokName.ToUpper())
                        {
                            // All six attributes are required on the book element; a missing one
                            // throws before any entry is added.
                            bokInfo.Text = parentNode.Attributes["text"].Value;
                            bokInfo.Name = name;
                            bokInfo.Type = parentNode.Attributes["type"].Value;
                            bokInfo.Author = parentNode.Attributes["author"].Value;
                            bokInfo.Publisher = parentNode.Attributes["publisher"].Value;
                            bokInfo.Source = parentNode.Attributes["source"].Value;

                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.BOOK_BLOCK_POSTION item;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Url = name + " " + childNode.Attributes["url"].Value;
                                item.Content = childNode.Attributes["content"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one BOK_SEARCH_BLOCK per bok element with its name, text and head and body
        /// offsets. AllowCopy is false only when allowcopy is "0"; a missing attribute gives true.
        /// Returns true when the list is non-empty afterwards, including items it held before.
        /// </summary>
        public static bool GetAllBook(string fileName, ref List<TypeAndStore.BOK_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode oneNode = bokNodes.Item(ii);
                        TypeAndStore.BOK_SEARCH_BLOCK item = new TypeAndStore.BOK_SEARCH_BLOCK();

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                        item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                        item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                        item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);

                        // The inner catch covers only a missing allowcopy attribute; any other
                        // failure reaches the outer catch and returns false.
                        try
                        {
                            item.AllowCopy = (oneNode.Attributes["allowcopy"].Value != "0");
                        }
                        catch
                        {
                            item.AllowCopy = true;
                        }

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one BOOK_INFO per bok element with name, text, type, author, publisher, source
        /// and the allowcopy rule of GetAllBook. Chapter is set to 0 for every book because bok
        /// elements carry no chapter count here. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllBook(string fileName, ref List<TypeAndStore.BOOK_INFO> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode oneNode = bokNodes.Item(ii);
                        // item is declared without new, so every field is assigned below, Chapter
                        // included.
                        TypeAndStore.BOOK_INFO item;

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.Author = oneNode.Attributes["author"].Value;
                        item.Publisher = oneNode.Attributes["publisher"].Value;
                        item.Source = oneNode.Attributes["source"].Value;

                        try
                        {
                            item.AllowCopy = (oneNode.Attributes["allowcopy"].Value != "0");
                        }
                        catch
                        {
                            item.AllowCopy = true;
                        }

                        // 0 is written explicitly, since a struct local declared without new has
                        // no default to fall back on.
                        item.Chapter = 0;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one BOOK_INFO per bok element like the BOOK_INFO overload of GetAllBook, but
        /// creates each with new, so Chapter keeps its default 0 without being set. The result is
        /// whether the file held any bok element, not the size of the list.
        /// </summary>
        public static bool GetAllBokInfoBlock(string fileName, ref List<TypeAndStore.BOOK_INFO> bokInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode oneNode = bokNodes.Item(ii);
                        TypeAndStore.BOOK_INFO bok = new TypeAndStore.BOOK_INFO();

                        bok.Name = oneNode.Attributes["name"].Value;
                        bok.Text = oneNode.Attributes["text"].Value;
                        bok.Type = oneNode.Attributes["type"].Value;
                        bok.Author = oneNode.Attributes["author"].Value;
                        bok.Publisher = oneNode.Attributes["publisher"].Value;
                        bok.Source = oneNode.Attributes["source"].Value;

                        try
                        {
                            bok.AllowCopy = (oneNode.Attributes["allowcopy"].Value != "0");
                        }
                        catch
                        {
                            bok.AllowCopy = true;
                        }

                        bokInfoBlock.Add(bok);
                    }

                    // A file with bok elements returns true even if the caller's list was the only
                    // thing changed; an exception partway returns false with some items already
                    // added.
                    return (bokNodes.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rewrites the first bok element whose name matches oldName, ignoring case, with the text,
        /// name, type, author, publisher and source from bokInfo, then saves the document through
        /// Functions.SavePrivateDocument with the temporary file name from the load. AllowCopy and
        /// Chapter are not written back. Returns false when nothing matches or any step throws.
        /// </summary>
        public static bool SaveBookInAll(string fileName, string oldName, TypeAndStore.BOOK_INFO bokInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode oneNode = bokNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = bokInfo.Text;
                            oneNode.Attributes["name"].Value = bokInfo.Name;
                            oneNode.Attributes["type"].Value = bokInfo.Type;
                            oneNode.Attributes["author"].Value = bokInfo.Author;
                            oneNode.Attributes["publisher"].Value = bokInfo.Publisher;
                            oneNode.Attributes["source"].Value = bokInfo.Source;

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Has the same body as SaveBookInAll; both search bok elements, so which kind of file is
        /// passed decides what changes. Only the first element whose name matches oldName, ignoring
        /// case, is rewritten before the save through Functions.SavePrivateDocument.
        /// </summary>
        public static bool SaveBookInFile(string fileName, string oldName, TypeAndStore.BOOK_INFO bokInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList bokNodes = xmlDoc.GetElementsByTagName("bok");
                    for (int ii = 0; ii < bokNodes.Count; ii++)
                    {
                        XmlNode oneNode = bokNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = bokInfo.Text;
                            oneNode.Attributes["name"].Value = bokInfo.Name;
                            oneNode.Attributes["type"].Value = bokInfo.Type;
                            oneNode.Attributes["author"].Value = bokInfo.Author;
                            oneNode.Attributes["publisher"].Value = bokInfo.Publisher;
                            oneNode.Attributes["source"].Value = bokInfo.Source;

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Returns in dicText the text attribute of the file's first dic element when any of its
        /// children has a url that, prefixed with the dictionary name and a space, equals url
        /// ignoring case. The text comes from the dictionary element, not from the matched child.
        /// Returns false when there is no dic element, because Item(0) is then null and reading its
        /// attributes throws.
        /// </summary>
        public static bool GetDicText(string fileName, string url, ref string dicText)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");

                    // Only the first dic element is read; later ones in the same file are ignored.
                    XmlNode parentNode = dicNodes.Item(0);
                    string dicName = parentNode.Attributes["name"].Value;

                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        string itemUrl = dicName + " " + childNode.Attributes["url"].Value;

                        if (itemUrl.ToUpper() == url.ToUpper())
                        {
                            // The match only confirms that the entry exists; the result is the
                            // same for every entry of this dictionary.
                            dicText = parentNode.Attributes["text"].Value;
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Like GetDicText, reads only the first dic element, and when a child's prefixed url
        /// matches url, ignoring case, also fills block with that child's type, url, content and
        /// offsets. block.Url is rebuilt from the stored dictionary name, so its case follows the
        /// file. Returns false when there is no dic element or no child matches.
        /// </summary>
        public static bool GetDicBlockPositionAndDicText(string fileName, string url, ref string dicText, ref TypeAndStore.DICTIONARY_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");

                    XmlNode parentNode = dicNodes.Item(0);
                    string dicName = parentNode.Attributes["name"].Value;

                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        string itemUrl = dicName + " " + childNode.Attributes["url"].Value;

                        if (itemUrl.ToUpper() == url.ToUpper())
                        {
                            // dicText is set before the block fields, so a conversion error below
                            // returns false with dicText already changed.
                            dicText = parentNode.Attributes["text"].Value;

                            block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                            block.Url = dicName + " " + childNode.Attributes["url"].Value;
                            block.Content = childNode.Attributes["content"].Value;

                            block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                            block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the block of one entry of the file's first dic element, with the BODY rule of
        /// GetBokBlockPosition applied only when getBody is set. Example: children BODY (0 to 50)
        /// then "1" (50 to 300). With url "D 1" and getBody set, Begin is 0 and End is 300; without
        /// getBody the BODY child is ignored and the block is 50 to 300. With getBody set, "D 0"
        /// and "D 1" also succeed when no entry matches, leaving only the body offsets.
        /// </summary>
        public static bool GetDicBlockPosition(string fileName, string url, bool getBody, ref TypeAndStore.DICTIONARY_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");

                    XmlNode parentNode = dicNodes.Item(0);
                    string dicName = parentNode.Attributes["name"].Value;

                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        string itemUrl = dicName + " " + childNode.Attributes["url"].Value;

                        // The BODY test is exact and case-sensitive, unlike the entry comparison,
                        // which ignores case.
                        if (itemUrl == dicName + " BODY")
                        {
                            if (getBody && ((url.ToUpper() == (dicName + " 0").ToUpper()) || (url.ToUpper() == (dicName + " 1").ToUpper())))
                            {
                                block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                            }
                        }
                        else if (itemUrl.ToUpper() == url.ToUpper())
                        {
                            block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                            block.Url = itemUrl;
                            block.Content = childNode.Attributes["content"].Value;

                            // Begin is kept from BODY only for entry 1 with getBody, and only if
                            // BODY came before entry 1 among the children.
                            if (!getBody || (url.ToUpper() != (dicName + " 1").ToUpper()))
                                block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);

                            block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                            return true;
                        }
                    }

                    // Reached only when no entry matched; for any url other than entries 0 and 1
                    // with getBody, the result is false.
                    if (getBody && ((url.ToUpper() == (dicName + " 0").ToUpper()) || (url.ToUpper() == (dicName + " 1").ToUpper())))
                        return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the first dic element whose name matches dicName, ignoring case, and fills
        /// dicSearchBlock with its stored name, text and head and body offsets. Returns false when
        /// the file cannot be loaded, no dictionary matches, or an offset is not a number.
        /// </summary>
        public static bool GetDictionaryInAll(string fileName, string dicName, ref TypeAndStore.DIC_SEARCH_BLOCK dicSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == dicName.ToUpper())
                        {
                            dicSearchBlock.Name = oneNode.Attributes["name"].Value;
                            dicSearchBlock.Text = oneNode.Attributes["text"].Value;
                            dicSearchBlock.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            dicSearchBlock.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            dicSearchBlock.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            dicSearchBlock.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends every entry of the first dic element whose name matches dicName, ignoring case,
        /// each with type, content, offsets and a url built from the stored name, a space and the
        /// entry's url. Returns true once the dictionary is found, even with no entries.
        /// </summary>
        public static bool GetAllDicBlockPosition(string fileName, string dicName, ref List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode parentNode = dicNodes.Item(ii);
                        string name = parentNode.Attributes["name"].Value;

                        if (name.ToUpper() == dicName.ToUpper())
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.DICTIONARY_BLOCK_POSTION item;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Url = name + " " + childNode.Attributes["url"].Value;
                                item.Content = childNode.Attributes["content"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as the list overload, and also returns the dictionary's character attribute in
        /// character. character is set before any entry is read, so a failure among the entries
        /// returns false with character already changed.
        /// </summary>
        public static bool GetAllDicBlockPosition(string fileName, string dicName, ref string character, ref List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode parentNode = dicNodes.Item(ii);
                        string name = parentNode.Attributes["name"].Value;

                        if (name.ToUpper() == dicName.ToUpper())
                        {
                            // A dictionary without a character attribute throws here, before any
                            // entry is added.
                            character = parentNode.Attributes["character"].Value;

                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.DICTIONARY_BLOCK_POSTION item;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Url = name + " " + childNode.Attributes["url"].Value;
                                item.Content = childNode.Attributes["content"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as the list overload, and also fills dicInfo with the text, name, type and
        /// character of the matched dictionary.
        /// </summary>
        public static bool GetAllDicBlockPosition(string fileName, string dicName, ref TypeAndStore.DICTIONARY_INFO dicInfo, ref List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode parentNode = dicNodes.Item(ii);

                        // dicInfo is overwritten for every dic element visited, before the name
                        // test, so after a failed search it holds the last dictionary read.
                        dicInfo.Text = parentNode.Attributes["text"].Value;
                        dicInfo.Name = parentNode.Attributes["name"].Value;
                        dicInfo.Type = parentNode.Attributes["type"].Value;
                        dicInfo.Character = parentNode.Attributes["character"].Value;

                        // The name test ignores case, as in the other overloads of this method.
                        if (dicInfo.Name.ToUpper() == dicName.ToUpper())
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.DICTIONARY_BLOCK_POSTION item;
                                item.Url = dicInfo.Name + " " + childNode.Attributes["url"].Value;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Content = childNode.Attributes["content"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends a search block for every dic element whose upper-cased name contains "_"
        /// followed by character. Example: a name "abc_b" becomes "ABC_B", which contains "_B", so
        /// character "B" matches. character is not upper-cased, so it must be given in upper case;
        /// "b" matches no name. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllDictionaryByCharacter(string fileName, string character, ref List<TypeAndStore.DIC_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        // Contains also matches the text in the middle of a name: "_B" is found in
                        // both "X_B" and "X_BC".
                        if (name.ToUpper().Contains("_" + character))
                        {
                            TypeAndStore.DIC_SEARCH_BLOCK item = new TypeAndStore.DIC_SEARCH_BLOCK();
                            item.Name = oneNode.Attributes["name"].Value;
                            item.Text = oneNode.Attributes["text"].Value;
                            item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            contentBlock.Add(item);
                        }
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one DIC_SEARCH_BLOCK per dic element with name, text and head and body offsets,
        /// with no filtering. Returns true when the list ends non-empty, counting items the caller
        /// passed in.
        /// </summary>
        public static bool GetAllDictionary(string fileName, ref List<TypeAndStore.DIC_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);
                        TypeAndStore.DIC_SEARCH_BLOCK item = new TypeAndStore.DIC_SEARCH_BLOCK();

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                        item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                        item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                        item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one DICTIONARY_INFO per dic element with name, text, type and character, with
        /// AllowCopy false and Chapter 0 for each. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllDictionary(string fileName, ref List<TypeAndStore.DICTIONARY_INFO> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);
                        TypeAndStore.DICTIONARY_INFO item;

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.Character = oneNode.Attributes["character"].Value;
                        // Both values are fixed here because the dic element supplies neither, and
                        // a struct local declared without new needs every field set before Add.
                        item.AllowCopy = false;
                        item.Chapter = 0;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one DICTIONARY_INFO per dic element, created with new so that AllowCopy and
        /// Chapter keep their defaults. The result is whether the file held any dic element, not
        /// the size of the list.
        /// </summary>
        public static bool GetAllDicInfoBlock(string fileName, ref List<TypeAndStore.DICTIONARY_INFO> dicInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);
                        TypeAndStore.DICTIONARY_INFO dic = new TypeAndStore.DICTIONARY_INFO();

                        dic.Name = oneNode.Attributes["name"].Value;
                        dic.Text = oneNode.Attributes["text"].Value;
                        dic.Type = oneNode.Attributes["type"].Value;
                        dic.Character = oneNode.Attributes["character"].Value;

                        dicInfoBlock.Add(dic);
                    }

                    // An exception partway returns false while the items already added stay in
                    // dicInfoBlock.
                    return (dicNodes.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Builds a word index over all dictionaries: each child's content is split into words by
        /// Functions.GetArrayWordDic, and every non-blank word becomes a DOCUMENT_ENTRY holding the
        /// word, a url of dictionary name, a space and the child's url, and the dictionary's text
        /// as Address. AllowCopy is false for every entry. Returns true when the list ends
        /// non-empty, even after a failure partway.
        /// </summary>
        public static bool GetAllDicInfoBlock(string fileName, ref List<TypeAndStore.DOCUMENT_ENTRY> dicInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string strAllWord = childNode.Attributes["content"].Value;
                            List<string> arrWord = new List<string>();

                            // A child for which GetArrayWordDic reports failure adds no words.
                            if (Functions.GetArrayWordDic(strAllWord, ref arrWord))
                            {
                                foreach (string word in arrWord)
                                {
                                    // Trim is used only for the test; the word is stored as
                                    // GetArrayWordDic returned it, surrounding spaces included.
                                    if (word.Trim().Length > 0)
                                    {
                                        string text = oneNode.Attributes["text"].Value;
                                        string name = oneNode.Attributes["name"].Value;
                                        string url = childNode.Attributes["url"].Value;

                                        TypeAndStore.DOCUMENT_ENTRY item;
                                        item.Text = word;
                                        item.Url = name + " " + url;
                                        // Address holds the dictionary's text, so every word from
                                        // one dictionary shares the same Address.
                                        item.Address = text;
                                        item.AllowCopy = false;
                                        dicInfoBlock.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // This return sits outside the try, so entries added before an exception are still
            // reported as success.
            return (dicInfoBlock.Count > 0);
        }

        /// <summary>
        /// Finds the first dictionary word that equals topic, when match is set, or contains it
        /// otherwise, and fills dicInfo with the dictionary's text, a url of dictionary name, a
        /// space and the entry's url, and the upper-cased topic as Address. Words come from
        /// Functions.GetArrayWordDic as they are, while topic is upper-cased, so the match succeeds
        /// only against words in upper case. dicInfo.AllowCopy is left as the caller set it.
        /// </summary>
        public static bool GetDicInfoBlock(string fileName, string topic, bool match, ref TypeAndStore.DOCUMENT_ENTRY dicInfo)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    // topic is upper-cased only after the load succeeds.
                    topic = topic.ToUpper();

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string strAllWord = childNode.Attributes["content"].Value;
                            List<string> arrWord = new List<string>();

                            if (Functions.GetArrayWordDic(strAllWord, ref arrWord))
                            {
                                foreach (string word in arrWord)
                                {
                                    if (word.Trim().Length > 0)
                                    {
                                        // With match false every word containing topic as a
                                        // substring qualifies, so topic "AB" also finds "CAB".
                                        if (match ? word == topic : word.Contains(topic))
                                        {
                                            string text = oneNode.Attributes["text"].Value;
                                            string name = oneNode.Attributes["name"].Value;
                                            string url = childNode.Attributes["url"].Value;

                                            dicInfo.Text = text;
                                            dicInfo.Url = name + " " + url;
                                            // Address receives the upper-cased topic, not the word
                                            // that matched.
                                            dicInfo.Address = topic;

                                            return true;
                                        }
                                    }
                                }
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

        /// <summary>
        /// Searches every dictionary for topic in its entries' content, ignoring case, and adds one
        /// DICTIONARY_SEARCH_BLOCK for each dictionary with a hit. The block carries the first
        /// matching entry's url, content and offsets plus every entry of that dictionary in
        /// ContentBlock. ContentBlock urls are the children's bare url attributes, without the
        /// dictionary name. Returns true when the list ends non-empty.
        /// </summary>
        public static bool SearchTopicInAllDictionaryInfos(string fileName, string topic, ref List<TypeAndStore.DICTIONARY_SEARCH_BLOCK> dicSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        // Each dictionary starts with a fresh item and entry list, so nothing
                        // carries over between dictionaries.
                        bool getIt = false;
                        TypeAndStore.DICTIONARY_SEARCH_BLOCK item;
                        // These fields are set first because the struct is declared without new;
                        // AllowCopy is set only when the item is added, which C# accepts because
                        // item is read nowhere else.
                        item.ContentBlock = null;
                        item.Name = "";
                        item.Text = "";
                        item.Type = "";
                        item.Character = "";
                        item.Url = "";
                        item.Content = "";
                        item.Begin = -1;
                        item.End = -1;
                        List<TypeAndStore.DICTIONARY_BLOCK_POSTION> contentBlock = new List<TypeAndStore.DICTIONARY_BLOCK_POSTION>();

                        XmlNode oneNode = dicNodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string strAllWord = childNode.Attributes["content"].Value;

                            //content block
                            TypeAndStore.DICTIONARY_BLOCK_POSTION block;
                            block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                            // Entries are collected for every child, matched or not, so
                            // ContentBlock mirrors the whole dictionary.
                            block.Url = childNode.Attributes["url"].Value;
                            block.Content = strAllWord;
                            block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                            block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                            contentBlock.Add(block);

                            // Only the first matching entry sets the item's url, content and
                            // offsets; later matches are still collected into ContentBlock but
                            // change nothing else.
                            if (!getIt && strAllWord.ToUpper().Contains(topic))
                            {
                                item.Url = childNode.Attributes["url"].Value;
                                item.Content = strAllWord;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                getIt = true;
                            }
                        }

                        // Dictionary-level attributes are read only for dictionaries with a hit,
                        // so a dictionary without a character attribute throws only when it
                        // matched.
                        if (getIt)
                        {
                            item.ContentBlock = contentBlock;
                            item.Name = oneNode.Attributes["name"].Value;
                            item.Text = oneNode.Attributes["text"].Value;
                            item.Type = oneNode.Attributes["type"].Value;
                            item.Character = oneNode.Attributes["character"].Value;
                            item.AllowCopy = false;
                            dicSearchBlock.Add(item);
                        }
                    }

                    return (dicSearchBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rewrites the first dic element whose name matches oldName, ignoring case, with the text,
        /// name, type, character and chapter from dicInfo, then saves through
        /// Functions.SavePrivateDocument with the temporary file name from the load. The element
        /// must already have a chapter attribute; if it lacks one, setting Value throws and nothing
        /// is saved.
        /// </summary>
        public static bool SaveDictionaryInAll(string fileName, string oldName, TypeAndStore.DICTIONARY_INFO dicInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = dicInfo.Text;
                            oneNode.Attributes["name"].Value = dicInfo.Name;
                            oneNode.Attributes["type"].Value = dicInfo.Type;
                            oneNode.Attributes["character"].Value = dicInfo.Character;
                            // Chapter is written as decimal text, the form the lookup methods
                            // parse back.
                            oneNode.Attributes["chapter"].Value = dicInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Has the same body as SaveDictionaryInAll; the file passed decides which index or
        /// document is changed. Only the first dic element whose name matches oldName, ignoring
        /// case, is rewritten, and all five attributes, chapter included, must already exist.
        /// </summary>
        public static bool SaveDictionaryInFile(string fileName, string oldName, TypeAndStore.DICTIONARY_INFO dicInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList dicNodes = xmlDoc.GetElementsByTagName("dic");
                    for (int ii = 0; ii < dicNodes.Count; ii++)
                    {
                        XmlNode oneNode = dicNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = dicInfo.Text;
                            oneNode.Attributes["name"].Value = dicInfo.Name;
                            oneNode.Attributes["type"].Value = dicInfo.Type;
                            oneNode.Attributes["character"].Value = dicInfo.Character;
                            oneNode.Attributes["chapter"].Value = dicInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the interpretation entry whose url, made of the int element's name, a space and
        /// the child's url, equals url ignoring case. On a match it returns the interpretation's
        /// author attribute in authorText and fills block with the entry's type, url, content, name
        /// and offsets. All int elements are searched, and the first match in document order wins.
        /// </summary>
        public static bool GetIntBlockPositionAndVersionText(string fileName, string url, ref string authorText, ref TypeAndStore.INTERPRETATION_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode parentNode = intNodes.Item(ii);

                        string intName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = intName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                // authorText is set before the block fields, so a conversion error
                                // below returns false with authorText already changed.
                                authorText = parentNode.Attributes["author"].Value;

                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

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

        /// <summary>
        /// Finds the block of one interpretation entry with the same BODY rule as
        /// GetBokBlockPosition: for "Name 0" and "Name 1" the child whose url is exactly "BODY"
        /// supplies Begin, and entry 1 then supplies only End. The entry also gives its own name
        /// attribute in block.Name. "Name 0" and "Name 1" succeed without a matching entry; other
        /// urls go on to the next int element and end in false.
        /// </summary>
        public static bool GetIntBlockPosition(string fileName, string url, ref TypeAndStore.INTERPRETATION_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode parentNode = intNodes.Item(ii);

                        string intName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = intName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl == intName + " BODY")
                            {
                                if ((url.ToUpper() == (intName + " 0").ToUpper()) || (url.ToUpper() == (intName + " 1").ToUpper()))
                                {
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                    block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                }
                            }
                            else if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                // Begin stays from the BODY child only for entry 1, so the span
                                // starts at the body and ends at entry 1's end.
                                if (url.ToUpper() != (intName + " 1").ToUpper())
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);

                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                                return true;
                            }
                        }

                        if ((url.ToUpper() == (intName + " 0").ToUpper()) || (url.ToUpper() == (intName + " 1").ToUpper()))
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the first int element whose name matches intName, ignoring case, and fills
        /// intSearchBlock with its name, text, head and body offsets and bible attribute. AllowCopy
        /// is always set to false here, whatever the file holds.
        /// </summary>
        public static bool GetInterpretationInAll(string fileName, string intName, ref TypeAndStore.INT_SEARCH_BLOCK intSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == intName.ToUpper())
                        {
                            intSearchBlock.Name = oneNode.Attributes["name"].Value;
                            intSearchBlock.Text = oneNode.Attributes["text"].Value;
                            intSearchBlock.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            intSearchBlock.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            intSearchBlock.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            intSearchBlock.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            intSearchBlock.Bible = oneNode.Attributes["bible"].Value;
                            // Interpretations never allow copying in these lookups; the overloads
                            // below set false the same way.
                            intSearchBlock.AllowCopy = false;

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends every entry of the first int element whose name matches intName, ignoring case,
        /// each with type, content, its own name attribute, offsets and a url built from the stored
        /// name, a space and the entry's url. Returns true once the interpretation is found, even
        /// with no entries.
        /// </summary>
        public static bool GetAllIntBlockPosition(string fileName, string intName, ref List<TypeAndStore.INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode parentNode = intNodes.Item(ii);
                        string name = parentNode.Attributes["name"].Value;

                        if (name.ToUpper() == intName.ToUpper())
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.INTERPRETATION_BLOCK_POSTION item;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Url = name + " " + childNode.Attributes["url"].Value;
                                item.Content = childNode.Attributes["content"].Value;
                                item.Name = childNode.Attributes["name"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as the list overload, and also fills intInfo with the matched interpretation's
        /// text, name, type, author and bible. Here the name test is exact and case-sensitive,
        /// unlike the list overload.
        /// </summary>
        public static bool GetAllIntBlockPosition(string fileName, string intName, ref TypeAndStore.INTERPRETATION_INFO intInfo, ref List<TypeAndStore.INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode parentNode = intNodes.Item(ii);

                        // intInfo is overwritten for every int element visited, before the name
                        // test, so after a failed search it holds the last interpretation read.
                        intInfo.Text = parentNode.Attributes["text"].Value;
                        intInfo.Name = parentNode.Attributes["name"].Value;
                        intInfo.Type = parentNode.Attributes["type"].Value;
                        intInfo.Author = parentNode.Attributes["author"].Value;
                        intInfo.Bible = parentNode.Attributes["bible"].Value;

                        // Exact equality: "abc" does not find an element named "ABC".
                        if (intInfo.Name == intName)
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.INTERPRETATION_BLOCK_POSTION item;
                                item.Url = intInfo.Name + " " + childNode.Attributes["url"].Value;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Content = childNode.Attributes["content"].Value;
                                item.Name = childNode.Attributes["name"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one INT_SEARCH_BLOCK per int element with name, text, head and body offsets and
        /// bible, with AllowCopy false. Returns true when the list ends non-empty, counting items
        /// the caller passed in.
        /// </summary>
        public static bool GetAllInterpretation(string fileName, ref List<TypeAndStore.INT_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);

                        TypeAndStore.INT_SEARCH_BLOCK item;
                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                        item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                        item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                        item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = false;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one INTERPRETATION_INFO per int element with name, text, type, author and bible,
        /// with AllowCopy false and Chapter 0. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllInterpretation(string fileName, ref List<TypeAndStore.INTERPRETATION_INFO> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        TypeAndStore.INTERPRETATION_INFO item;

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.Author = oneNode.Attributes["author"].Value;
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = false;
                        item.Chapter = 0;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends a search block for every int element whose bible attribute
        /// Functions.IsBibleEqual accepts against bibName, with its name, text, offsets and bible
        /// and with AllowCopy false. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllInterpretationWithBible(string fileName, string bibName, ref List<TypeAndStore.INT_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        string bible = oneNode.Attributes["bible"].Value;

                        // The two-argument IsBibleEqual is used here, without a type name, unlike
                        // the bib lookups above.
                        if (Functions.IsBibleEqual(bible, bibName))
                        {
                            TypeAndStore.INT_SEARCH_BLOCK item;

                            item.Name = oneNode.Attributes["name"].Value;
                            item.Text = oneNode.Attributes["text"].Value;
                            item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            item.Bible = bible;
                            item.AllowCopy = false;

                            contentBlock.Add(item);
                        }
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one INTERPRETATION_INFO per int element, like the info overload of
        /// GetAllInterpretation, with AllowCopy false and Chapter 0. The result is whether the file
        /// held any int element, not the size of the list.
        /// </summary>
        public static bool GetAllIntInfoBlock(string fileName, ref List<TypeAndStore.INTERPRETATION_INFO> intInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        TypeAndStore.INTERPRETATION_INFO item;

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.Author = oneNode.Attributes["author"].Value;
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = false;
                        item.Chapter = 0;

                        intInfoBlock.Add(item);
                    }

                    return (intNodes.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Collects interpretation entries tied to any address in topic. topic is upper-cased and
        /// split on commas by Functions.SpiltPlanTextIntoBibleUrlByCharacter; each entry with a
        /// non-empty name attribute is checked against the addresses with Functions.IsBelongToBible
        /// and adds at most one DOCUMENT_ENTRY. The entry holds the interpretation's text, a url of
        /// interpretation name, a space and the entry's url, and the entry's name as Address.
        /// Returns true when the list ends non-empty, even after a failure partway.
        /// </summary>
        public static bool GetIntInfoBlock(string fileName, string topic, ref List<TypeAndStore.DOCUMENT_ENTRY> allIntInfos)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    List<string> arrBibleUrl = new List<string>();
                    // The split happens once, before parsing, and its addresses are reused for
                    // every entry.
                    Functions.SpiltPlanTextIntoBibleUrlByCharacter(topic, ",", ref arrBibleUrl);

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;
                            if (name.Length > 0)
                            {
                                foreach (string itemAddress in arrBibleUrl)
                                {
                                    // The entry's name is passed as stored, not upper-cased; the
                                    // comparison and note-interpretation versions upper-case it
                                    // first.
                                    if (Functions.IsBelongToBible(itemAddress, name))
                                    {
                                        string text = oneNode.Attributes["text"].Value;
                                        string textName = oneNode.Attributes["name"].Value;
                                        string url = childNode.Attributes["url"].Value;

                                        TypeAndStore.DOCUMENT_ENTRY item;
                                        item.Text = text;
                                        item.Url = textName + " " + url;
                                        item.Address = name;
                                        item.AllowCopy = false;
                                        allIntInfos.Add(item);

                                        // The break stops at the first address that fits, so an
                                        // entry matching two addresses still adds one item.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // The return sits outside the try, so items added before an exception are still
            // reported.
            return (allIntInfos.Count > 0);
        }

        /// <summary>
        /// For each interpretation, checks its entries against topic with Functions.IsBelongToBible
        /// and, when one fits, adds an INTERPRETATION_SEARCH_BLOCK with that entry's url and
        /// offsets, its name as Content, the interpretation's name and type, and all its entries in
        /// ContentBlock. The whole upper-cased topic is passed as one address, without splitting on
        /// commas. ContentBlock urls are the children's bare url attributes.
        /// </summary>
        public static bool SearchTopicInAllInterpretationInfos(string fileName, string topic, ref List<TypeAndStore.INTERPRETATION_SEARCH_BLOCK> intSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList nodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < nodes.Count; ii++)
                    {
                        // A fresh item and list per interpretation keep one interpretation's hit
                        // from leaking into the next.
                        bool getIt = false;
                        TypeAndStore.INTERPRETATION_SEARCH_BLOCK item;
                        item.ContentBlock = null;
                        item.Name = "";
                        item.Type = "";
                        item.Url = "";
                        item.Content = "";
                        item.Begin = -1;
                        item.End = -1;
                        List<TypeAndStore.INTERPRETATION_BLOCK_POSTION> contentBlock = new List<TypeAndStore.INTERPRETATION_BLOCK_POSTION>();

                        XmlNode oneNode = nodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;

                            //content block
                            TypeAndStore.INTERPRETATION_BLOCK_POSTION block;
                            block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                            block.Name = name;
                            block.Url = childNode.Attributes["url"].Value;
                            block.Content = childNode.Attributes["content"].Value;
                            block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                            block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                            contentBlock.Add(block);

                            // Only the first fitting entry fills the item; later ones are
                            // collected into ContentBlock without changing the hit.
                            if (!getIt && Functions.IsBelongToBible(topic, name.ToUpper()))
                            {
                                item.Url = childNode.Attributes["url"].Value;
                                // Content receives the entry's name attribute, the address that
                                // matched, not its content attribute.
                                item.Content = name;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                getIt = true;
                            }
                        }

                        if (getIt)
                        {
                            item.ContentBlock = contentBlock;
                            item.Name = oneNode.Attributes["name"].Value;
                            item.Type = oneNode.Attributes["type"].Value;
                            item.AllowCopy = false;
                            intSearchBlock.Add(item);
                        }
                    }

                    return (intSearchBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rewrites the first int element whose name matches oldName, ignoring case, with the text,
        /// name, type, author, bible and chapter from intInfo, then saves through
        /// Functions.SavePrivateDocument with the temporary file name from the load. All six
        /// attributes must already exist on the element, or the save is skipped and false returned.
        /// </summary>
        public static bool SaveInterpretationInAll(string fileName, string oldName, TypeAndStore.INTERPRETATION_INFO intInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = intInfo.Text;
                            oneNode.Attributes["name"].Value = intInfo.Name;
                            oneNode.Attributes["type"].Value = intInfo.Type;
                            oneNode.Attributes["author"].Value = intInfo.Author;
                            oneNode.Attributes["bible"].Value = intInfo.Bible;
                            oneNode.Attributes["chapter"].Value = intInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Has the same body as SaveInterpretationInAll; the file passed decides which copy
        /// changes. Only the first int element whose name matches oldName, ignoring case, is
        /// rewritten, and then the document is saved through Functions.SavePrivateDocument.
        /// </summary>
        public static bool SaveInterpretationInFile(string fileName, string oldName, TypeAndStore.INTERPRETATION_INFO intInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("int");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = intInfo.Text;
                            oneNode.Attributes["name"].Value = intInfo.Name;
                            oneNode.Attributes["type"].Value = intInfo.Type;
                            oneNode.Attributes["author"].Value = intInfo.Author;
                            oneNode.Attributes["bible"].Value = intInfo.Bible;
                            oneNode.Attributes["chapter"].Value = intInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the comparison entry whose url, made of the com element's name, a space and the
        /// child's url, equals url ignoring case, returns the comparison's versiontext attribute in
        /// versionText, and fills block with the entry's type, url, content, name and offsets. All
        /// com elements are searched, and the first match in document order wins.
        /// </summary>
        public static bool GetComBlockPositionAndVersionText(string fileName, string url, ref string versionText, ref TypeAndStore.COMPARISON_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode parentNode = comNodes.Item(ii);

                        string versionName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = versionName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                // versionText is set before the block fields, so a conversion
                                // error below returns false with it already changed.
                                versionText = parentNode.Attributes["versiontext"].Value;

                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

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

        /// <summary>
        /// Finds the block of one comparison entry with the same BODY rule as GetBokBlockPosition:
        /// for "Name 0" and "Name 1" the exact "BODY" child supplies Begin, and entry 1 supplies
        /// only End. "Name 0" and "Name 1" succeed even without a matching entry. Other urls that
        /// match no entry go on to the next com element and end in false.
        /// </summary>
        public static bool GetComBlockPosition(string fileName, string url, ref TypeAndStore.COMPARISON_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode parentNode = comNodes.Item(ii);

                        string versionName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = versionName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl == versionName + " BODY")
                            {
                                if ((url.ToUpper() == (versionName + " 0").ToUpper()) || (url.ToUpper() == (versionName + " 1").ToUpper()))
                                {
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                    block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                }
                            }
                            else if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                // Begin stays from the BODY child only for entry 1, and only if
                                // BODY came first among the children.
                                if (url.ToUpper() != (versionName + " 1").ToUpper())
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);

                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                                return true;
                            }
                        }

                        if ((url.ToUpper() == (versionName + " 0").ToUpper()) || (url.ToUpper() == (versionName + " 1").ToUpper()))
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the first com element whose name matches comName, ignoring case, and fills
        /// comSearchBlock with its name, text, head and body offsets and bible. AllowCopy is not
        /// set here, so it keeps the caller's value.
        /// </summary>
        public static bool GetComparisonInAll(string fileName, string comName, ref TypeAndStore.COM_SEARCH_BLOCK comSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == comName.ToUpper())
                        {
                            comSearchBlock.Name = oneNode.Attributes["name"].Value;
                            comSearchBlock.Text = oneNode.Attributes["text"].Value;
                            comSearchBlock.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            comSearchBlock.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            comSearchBlock.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            comSearchBlock.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            comSearchBlock.Bible = oneNode.Attributes["bible"].Value;

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends every entry of the first com element whose name matches comName, ignoring case,
        /// each with type, content, name, offsets and a url built from the stored name, a space and
        /// the entry's url. Returns true once the comparison is found, even with no entries.
        /// </summary>
        public static bool GetAllComBlockPosition(string fileName, string comName, ref List<TypeAndStore.COMPARISON_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == comName.ToUpper())
                        {
                            foreach (XmlNode childNode in oneNode.ChildNodes)
                            {
                                TypeAndStore.COMPARISON_BLOCK_POSTION itemBlock;
                                itemBlock.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                itemBlock.Url = name + " " + childNode.Attributes["url"].Value;
                                itemBlock.Content = childNode.Attributes["content"].Value;
                                itemBlock.Name = childNode.Attributes["name"].Value;
                                itemBlock.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                itemBlock.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                                contentBlock.Add(itemBlock);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as the list overload, and also fills comInfo with the matched comparison's text,
        /// name, type and bible. The name test is exact and case-sensitive, and comInfo is
        /// overwritten for every com element visited, so a failed search leaves the last one read.
        /// </summary>
        public static bool GetAllComBlockPosition(string fileName, string comName, ref TypeAndStore.COMPARISON_INFO comInfo, ref List<TypeAndStore.COMPARISON_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode parentNode = comNodes.Item(ii);

                        comInfo.Text = parentNode.Attributes["text"].Value;
                        comInfo.Name = parentNode.Attributes["name"].Value;
                        comInfo.Type = parentNode.Attributes["type"].Value;
                        comInfo.Bible = parentNode.Attributes["bible"].Value;

                        // Exact equality, unlike the list overload, which ignores case.
                        if (comInfo.Name == comName)
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.COMPARISON_BLOCK_POSTION item;
                                item.Url = comInfo.Name + " " + childNode.Attributes["url"].Value;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Content = childNode.Attributes["content"].Value;
                                item.Name = childNode.Attributes["name"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one COM_SEARCH_BLOCK per com element with name, text, head and body offsets and
        /// bible, with AllowCopy true, where interpretations get false. Returns true when the list
        /// ends non-empty.
        /// </summary>
        public static bool GetAllComparison(string fileName, ref List<TypeAndStore.COM_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);

                        TypeAndStore.COM_SEARCH_BLOCK item;
                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                        item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                        item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                        item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one COMPARISON_INFO per com element with name, text, type, version name, version
        /// text and bible, with AllowCopy true and Chapter 0. Returns true when the list ends
        /// non-empty.
        /// </summary>
        public static bool GetAllComparison(string fileName, ref List<TypeAndStore.COMPARISON_INFO> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);
                        TypeAndStore.COMPARISON_INFO item;

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.VersionName = oneNode.Attributes["versionname"].Value;
                        item.VersionText = oneNode.Attributes["versiontext"].Value;
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;
                        item.Chapter = 0;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends a search block for every com element whose bible attribute
        /// Functions.IsBibleEqual accepts against bibName, with AllowCopy true. Returns true when
        /// the list ends non-empty, counting items the caller passed in.
        /// </summary>
        public static bool GetAllComparisonWithBible(string fileName, string bibName, ref List<TypeAndStore.COM_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);
                        string bible = oneNode.Attributes["bible"].Value;

                        if (Functions.IsBibleEqual(bible, bibName))
                        {
                            TypeAndStore.COM_SEARCH_BLOCK item;

                            item.Name = oneNode.Attributes["name"].Value;
                            item.Text = oneNode.Attributes["text"].Value;
                            item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            item.Bible = bible;
                            item.AllowCopy = true;

                            contentBlock.Add(item);
                        }
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one COMPARISON_INFO per com element like the info overload of GetAllComparison.
        /// The result is whether the file held any com element, not the size of the list.
        /// </summary>
        public static bool GetAllComInfoBlock(string fileName, ref List<TypeAndStore.COMPARISON_INFO> comInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);
                        TypeAndStore.COMPARISON_INFO com;

                        com.Name = oneNode.Attributes["name"].Value;
                        com.Text = oneNode.Attributes["text"].Value;
                        com.Type = oneNode.Attributes["type"].Value;
                        com.VersionName = oneNode.Attributes["versionname"].Value;
                        com.VersionText = oneNode.Attributes["versiontext"].Value;
                        com.Bible = oneNode.Attributes["bible"].Value;
                        com.AllowCopy = true;
                        com.Chapter = 0;
                        comInfoBlock.Add(com);
                    }

                    return (comNodes.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Collects comparison entries tied to any comma-separated address in topic, in the same
        /// way as GetIntInfoBlock: the upper-cased topic is split by
        /// Functions.SpiltPlanTextIntoBibleUrlByCharacter, and each entry with a non-empty name
        /// adds at most one DOCUMENT_ENTRY for the first address Functions.IsBelongToBible accepts.
        /// Entries here have AllowCopy true. Returns true when the list ends non-empty, even after
        /// a failure partway.
        /// </summary>
        public static bool GetComInfoBlock(string fileName, string topic, ref List<TypeAndStore.DOCUMENT_ENTRY> allComInfos)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    List<string> arrBibleUrl = new List<string>();
                    Functions.SpiltPlanTextIntoBibleUrlByCharacter(topic, ",", ref arrBibleUrl);

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;
                            if (name.Length > 0)
                            {
                                foreach (string itemAddress in arrBibleUrl)
                                {
                                    // The entry's name is upper-cased to match the upper-cased
                                    // addresses; Address below keeps it as stored.
                                    if (Functions.IsBelongToBible(itemAddress, name.ToUpper()))
                                    {
                                        string text = oneNode.Attributes["text"].Value;
                                        string textName = oneNode.Attributes["name"].Value;
                                        string url = childNode.Attributes["url"].Value;

                                        TypeAndStore.DOCUMENT_ENTRY item;
                                        item.Text = text;
                                        item.Url = textName + " " + url;
                                        item.Address = name;
                                        item.AllowCopy = true;
                                        allComInfos.Add(item);

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return (allComInfos.Count > 0);
        }

        /// <summary>
        /// For each comparison, adds a COMPARISON_SEARCH_BLOCK when one of its entries fits the
        /// whole upper-cased topic by Functions.IsBelongToBible. The block holds the first fitting
        /// entry's url, offsets and name as Content, the comparison's name and type, AllowCopy
        /// true, and every entry in ContentBlock with bare url attributes. Returns true when the
        /// list ends non-empty.
        /// </summary>
        public static bool SearchTopicInAllComparisonInfos(string fileName, string topic, ref List<TypeAndStore.COMPARISON_SEARCH_BLOCK> comSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList nodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < nodes.Count; ii++)
                    {
                        bool getIt = false;
                        TypeAndStore.COMPARISON_SEARCH_BLOCK item;
                        item.ContentBlock = null;
                        item.Name = "";
                        item.Type = "";
                        item.Url = "";
                        item.Content = "";
                        item.Begin = -1;
                        item.End = -1;
                        List<TypeAndStore.COMPARISON_BLOCK_POSTION> contentBlock = new List<TypeAndStore.COMPARISON_BLOCK_POSTION>();

                        XmlNode oneNode = nodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;

                            //content block
                            TypeAndStore.COMPARISON_BLOCK_POSTION block;
                            block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                            block.Name = name;
                            block.Url = childNode.Attributes["url"].Value;
                            block.Content = childNode.Attributes["content"].Value;
                            block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                            block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                            contentBlock.Add(block);

                            // Later fitting entries are kept in ContentBlock but do not replace
                            // the first hit.
                            if (!getIt && Functions.IsBelongToBible(topic, name.ToUpper()))
                            {
                                item.Url = childNode.Attributes["url"].Value;
                                item.Content = name;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                getIt = true;
                            }
                        }

                        if (getIt)
                        {
                            item.ContentBlock = contentBlock;
                            item.Name = oneNode.Attributes["name"].Value;
                            item.Type = oneNode.Attributes["type"].Value;
                            item.AllowCopy = true;
                            comSearchBlock.Add(item);
                        }
                    }

                    return (comSearchBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rewrites the first com element whose name matches oldName, ignoring case, with the text,
        /// name, type, version name, version text, bible and chapter from comInfo, then saves
        /// through Functions.SavePrivateDocument with the temporary file name from the load. All
        /// seven attributes must already exist, or the save is skipped and false returned.
        /// </summary>
        public static bool SaveComparisonInAll(string fileName, string oldName, TypeAndStore.COMPARISON_INFO comInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = comInfo.Text;
                            oneNode.Attributes["name"].Value = comInfo.Name;
                            oneNode.Attributes["type"].Value = comInfo.Type;
                            oneNode.Attributes["versionname"].Value = comInfo.VersionName;
                            oneNode.Attributes["versiontext"].Value = comInfo.VersionText;
                            oneNode.Attributes["bible"].Value = comInfo.Bible;
                            oneNode.Attributes["chapter"].Value = comInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Has the same body as SaveComparisonInAll; the file passed decides which copy changes.
        /// Only the first com element whose name matches oldName, ignoring case, is rewritten
        /// before the save.
        /// </summary>
        public static bool SaveComparisonInFile(string fileName, string oldName, TypeAndStore.COMPARISON_INFO comInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList comNodes = xmlDoc.GetElementsByTagName("com");
                    for (int ii = 0; ii < comNodes.Count; ii++)
                    {
                        XmlNode oneNode = comNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = comInfo.Text;
                            oneNode.Attributes["name"].Value = comInfo.Name;
                            oneNode.Attributes["type"].Value = comInfo.Type;
                            oneNode.Attributes["versionname"].Value = comInfo.VersionName;
                            oneNode.Attributes["versiontext"].Value = comInfo.VersionText;
                            oneNode.Attributes["bible"].Value = comInfo.Bible;
                            oneNode.Attributes["chapter"].Value = comInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the note-interpretation entry whose url, made of the nit element's name, a space
        /// and the child's url, equals url ignoring case, returns the element's versiontext in
        /// versionText, and fills block with the entry's type, url, content, name and offsets. All
        /// nit elements are searched, and the first match wins.
        /// </summary>
        public static bool GetNitBlockPositionAndVersionText(string fileName, string url, ref string versionText, ref TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode parentNode = intNodes.Item(ii);

                        string intName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = intName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                versionText = parentNode.Attributes["versiontext"].Value;

                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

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

        /// <summary>
        /// Finds the block of one note-interpretation entry with the BODY rule of
        /// GetBokBlockPosition: for "Name 0" and "Name 1" the exact "BODY" child supplies Begin,
        /// and entry 1 supplies only End. "Name 0" and "Name 1" succeed without a matching entry,
        /// with only body offsets set. Other urls that match nothing end in false.
        /// </summary>
        public static bool GetNitBlockPosition(string fileName, string url, ref TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode parentNode = intNodes.Item(ii);

                        string intName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = intName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl == intName + " BODY")
                            {
                                if ((url.ToUpper() == (intName + " 0").ToUpper()) || (url.ToUpper() == (intName + " 1").ToUpper()))
                                {
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                    block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                }
                            }
                            else if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                // Begin from BODY survives only for entry 1, and only when BODY
                                // precedes it among the children.
                                if (url.ToUpper() != (intName + " 1").ToUpper())
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);

                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                                return true;
                            }
                        }

                        if ((url.ToUpper() == (intName + " 0").ToUpper()) || (url.ToUpper() == (intName + " 1").ToUpper()))
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the first nit element whose name matches intName, ignoring case, and fills
        /// intSearchBlock, an INT_SEARCH_BLOCK, with its name, text, head and body offsets and
        /// bible. AllowCopy is not set, so it keeps whatever the caller passed in.
        /// </summary>
        public static bool GetNoteInterpretationInAll(string fileName, string intName, ref TypeAndStore.INT_SEARCH_BLOCK intSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == intName.ToUpper())
                        {
                            intSearchBlock.Name = oneNode.Attributes["name"].Value;
                            intSearchBlock.Text = oneNode.Attributes["text"].Value;
                            intSearchBlock.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            intSearchBlock.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            intSearchBlock.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            intSearchBlock.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            intSearchBlock.Bible = oneNode.Attributes["bible"].Value;

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends every entry of the first nit element in the file, each with type, content, name,
        /// offsets and a url built from that element's name, a space and the entry's url. Returns
        /// true whenever the file loads and has a nit element, even with no entries; with none,
        /// Item(0) is null, reading its attributes throws, and the result is false.
        /// </summary>
        public static bool GetAllNitBlockPosition(string fileName, string intName, ref List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    // Only Item(0) is read, so later nit elements in the same file add nothing.
                    XmlNode parentNode = intNodes.Item(0);
                    string name = parentNode.Attributes["name"].Value;
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION item;
                        item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                        item.Url = name + " " + childNode.Attributes["url"].Value;
                        item.Content = childNode.Attributes["content"].Value;
                        item.Name = childNode.Attributes["name"].Value;
                        item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                        item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                        contentBlock.Add(item);
                    }

                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as GetAllNitBlockPosition's entry listing, but picks the nit element whose name
        /// equals nitName exactly and also fills nitInfo with its text, name, type, version name,
        /// version text and bible. nitInfo is overwritten for every element visited, so a failed
        /// search leaves the last one read.
        /// </summary>
        public static bool GetAllNitBlockPosition(string fileName, string nitName, ref TypeAndStore.NOTE_INTERPRETATION_INFO nitInfo, ref List<TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode parentNode = intNodes.Item(ii);

                        nitInfo.Text = parentNode.Attributes["text"].Value;
                        nitInfo.Name = parentNode.Attributes["name"].Value;
                        nitInfo.Type = parentNode.Attributes["type"].Value;
                        nitInfo.VersionName = parentNode.Attributes["versionname"].Value;
                        nitInfo.VersionText = parentNode.Attributes["versiontext"].Value;
                        nitInfo.Bible = parentNode.Attributes["bible"].Value;

                        // Case-sensitive equality: "abc" does not find an element named "ABC".
                        if (nitInfo.Name == nitName)
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION item;
                                item.Url = nitInfo.Name + " " + childNode.Attributes["url"].Value;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Content = childNode.Attributes["content"].Value;
                                item.Name = childNode.Attributes["name"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one NIT_SEARCH_BLOCK per nit element with name, text, head and body offsets and
        /// bible, with AllowCopy true. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllNoteInterpretation(string fileName, ref List<TypeAndStore.NIT_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);

                        TypeAndStore.NIT_SEARCH_BLOCK item;
                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                        item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                        item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                        item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one NOTE_INTERPRETATION_INFO per nit element with name, text, type, version
        /// name, version text and bible, with AllowCopy true and Chapter 0. Returns true when the
        /// list ends non-empty.
        /// </summary>
        public static bool GetAllNoteInterpretation(string fileName, ref List<TypeAndStore.NOTE_INTERPRETATION_INFO> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        TypeAndStore.NOTE_INTERPRETATION_INFO item;

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.VersionName = oneNode.Attributes["versionname"].Value;
                        item.VersionText = oneNode.Attributes["versiontext"].Value;
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;
                        item.Chapter = 0;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends a search block for every nit element whose bible attribute
        /// Functions.IsBibleEqual accepts against bibName. Each block is created with new, so
        /// AllowCopy keeps its default rather than being set to true as in
        /// GetAllNoteInterpretation. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllNoteInterpretationWithBible(string fileName, string bibName, ref List<TypeAndStore.NIT_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        string bible = oneNode.Attributes["bible"].Value;

                        if (Functions.IsBibleEqual(bible, bibName))
                        {
                            TypeAndStore.NIT_SEARCH_BLOCK item = new TypeAndStore.NIT_SEARCH_BLOCK();

                            item.Name = oneNode.Attributes["name"].Value;
                            item.Text = oneNode.Attributes["text"].Value;
                            item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            item.Bible = bible;

                            contentBlock.Add(item);
                        }
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one NOTE_INTERPRETATION_INFO per nit element like the info overload of
        /// GetAllNoteInterpretation, with AllowCopy true and Chapter 0. The result is whether the
        /// file held any nit element.
        /// </summary>
        public static bool GetAllNitInfoBlock(string fileName, ref List<TypeAndStore.NOTE_INTERPRETATION_INFO> nitInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        TypeAndStore.NOTE_INTERPRETATION_INFO item;

                        item.Text = oneNode.Attributes["text"].Value;
                        item.Name = oneNode.Attributes["name"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.VersionName = oneNode.Attributes["versionname"].Value;
                        item.VersionText = oneNode.Attributes["versiontext"].Value;
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;
                        item.Chapter = 0;

                        nitInfoBlock.Add(item);
                    }

                    return (intNodes.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Collects note-interpretation entries tied to any comma-separated address in topic: the
        /// upper-cased topic is split by Functions.SpiltPlanTextIntoBibleUrlByCharacter, and each
        /// entry with a non-empty name adds at most one DOCUMENT_ENTRY for the first address
        /// Functions.IsBelongToBible accepts with the upper-cased name. Entries carry the element's
        /// text, a url of element name, a space and entry url, the stored name as Address, and
        /// AllowCopy true. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetNitInfoBlock(string fileName, string topic, ref List<TypeAndStore.DOCUMENT_ENTRY> allNitInfos)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    List<string> arrBibleUrl = new List<string>();
                    Functions.SpiltPlanTextIntoBibleUrlByCharacter(topic, ",", ref arrBibleUrl);

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;
                            if (name.Length > 0)
                            {
                                foreach (string itemAddress in arrBibleUrl)
                                {
                                    if (Functions.IsBelongToBible(itemAddress, name.ToUpper()))
                                    {
                                        string text = oneNode.Attributes["text"].Value;
                                        string textName = oneNode.Attributes["name"].Value;
                                        string url = childNode.Attributes["url"].Value;

                                        TypeAndStore.DOCUMENT_ENTRY item;
                                        item.Text = text;
                                        item.Url = textName + " " + url;
                                        item.Address = name;
                                        item.AllowCopy = true;
                                        allNitInfos.Add(item);

                                        // One item per entry, however many addresses it fits.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return (allNitInfos.Count > 0);
        }

        /// <summary>
        /// For each nit element, adds an INTERPRETATION_SEARCH_BLOCK when one of its entries fits
        /// the whole upper-cased topic by Functions.IsBelongToBible. The block holds the first
        /// fitting entry's url, offsets and name as Content, the element's name and type, AllowCopy
        /// true, and all entries with bare url attributes in ContentBlock. It reuses the
        /// interpretation types, so callers handle both kinds of result alike.
        /// </summary>
        public static bool SearchTopicInAllNoteInterpretationInfos(string fileName, string topic, ref List<TypeAndStore.INTERPRETATION_SEARCH_BLOCK> intSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList nodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < nodes.Count; ii++)
                    {
                        bool getIt = false;
                        TypeAndStore.INTERPRETATION_SEARCH_BLOCK item;
                        item.ContentBlock = null;
                        item.Name = "";
                        item.Type = "";
                        item.Url = "";
                        item.Content = "";
                        item.Begin = -1;
                        item.End = -1;
                        List<TypeAndStore.INTERPRETATION_BLOCK_POSTION> contentBlock = new List<TypeAndStore.INTERPRETATION_BLOCK_POSTION>();

                        XmlNode oneNode = nodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;

                            //content block
                            TypeAndStore.INTERPRETATION_BLOCK_POSTION block;
                            block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                            block.Name = name;
                            block.Url = childNode.Attributes["url"].Value;
                            block.Content = childNode.Attributes["content"].Value;
                            block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                            block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                            contentBlock.Add(block);

                            // Only the first fitting entry sets the hit; the rest are still
                            // collected.
                            if (!getIt && Functions.IsBelongToBible(topic, name.ToUpper()))
                            {
                                item.Url = childNode.Attributes["url"].Value;
                                item.Content = name;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                getIt = true;
                            }
                        }

                        if (getIt)
                        {
                            item.ContentBlock = contentBlock;
                            item.Name = oneNode.Attributes["name"].Value;
                            item.Type = oneNode.Attributes["type"].Value;
                            item.AllowCopy = true;
                            intSearchBlock.Add(item);
                        }
                    }

                    return (intSearchBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rewrites the first nit element whose name matches oldName, ignoring case, with the text,
        /// name, type, version name, version text, bible and chapter from nitInfo, then saves
        /// through Functions.SavePrivateDocument with the temporary file name from the load. All
        /// seven attributes must already exist, or the save is skipped and false returned.
        /// </summary>
        public static bool SaveNoteInterpretationInAll(string fileName, string oldName, TypeAndStore.NOTE_INTERPRETATION_INFO nitInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = nitInfo.Text;
                            oneNode.Attributes["name"].Value = nitInfo.Name;
                            oneNode.Attributes["type"].Value = nitInfo.Type;
                            oneNode.Attributes["versionname"].Value = nitInfo.VersionName;
                            oneNode.Attributes["versiontext"].Value = nitInfo.VersionText;
                            oneNode.Attributes["bible"].Value = nitInfo.Bible;
                            oneNode.Attributes["chapter"].Value = nitInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Has the same body as SaveNoteInterpretationInAll; the file passed decides which copy
        /// changes. Only the first nit element whose name matches oldName, ignoring case, is
        /// rewritten.
        /// </summary>
        public static bool SaveNoteInterpretationInFile(string fileName, string oldName, TypeAndStore.NOTE_INTERPRETATION_INFO nitInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList intNodes = xmlDoc.GetElementsByTagName("nit");
                    for (int ii = 0; ii < intNodes.Count; ii++)
                    {
                        XmlNode oneNode = intNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = nitInfo.Text;
                            oneNode.Attributes["name"].Value = nitInfo.Name;
                            oneNode.Attributes["type"].Value = nitInfo.Type;
                            oneNode.Attributes["versionname"].Value = nitInfo.VersionName;
                            oneNode.Attributes["versiontext"].Value = nitInfo.VersionText;
                            oneNode.Attributes["bible"].Value = nitInfo.Bible;
                            oneNode.Attributes["chapter"].Value = nitInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the note entry whose url, made of the not element's name, a space and the child's
        /// url, equals url ignoring case, returns the element's versiontext in versionText, and
        /// fills block with the entry's type, url, content, name and offsets. The first match
        /// across all not elements wins.
        /// </summary>
        public static bool GetNotBlockPositionAndVersionText(string fileName, string url, ref string versionText, ref TypeAndStore.NOTE_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode parentNode = notNodes.Item(ii);

                        string notName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = notName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                versionText = parentNode.Attributes["versiontext"].Value;

                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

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

        /// <summary>
        /// Finds the block of one note entry with the BODY rule of GetBokBlockPosition: for "Name
        /// 0" and "Name 1" the exact "BODY" child supplies Begin, and entry 1 supplies only End,
        /// giving a span from the body start to entry 1's end. "Name 0" and "Name 1" succeed even
        /// without a matching entry.
        /// </summary>
        public static bool GetNotBlockPosition(string fileName, string url, ref TypeAndStore.NOTE_BLOCK_POSTION block)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode parentNode = notNodes.Item(ii);

                        string notName = parentNode.Attributes["name"].Value;
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string itemUrl = notName + " " + childNode.Attributes["url"].Value;

                            if (itemUrl == notName + " BODY")
                            {
                                if ((url.ToUpper() == (notName + " 0").ToUpper()) || (url.ToUpper() == (notName + " 1").ToUpper()))
                                {
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                    block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                }
                            }
                            else if (itemUrl.ToUpper() == url.ToUpper())
                            {
                                block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                block.Url = itemUrl;
                                block.Content = childNode.Attributes["content"].Value;
                                block.Name = childNode.Attributes["name"].Value;

                                // For entry 1, Begin is left from the BODY child, which must come
                                // before entry 1 among the children.
                                if (url.ToUpper() != (notName + " 1").ToUpper())
                                    block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);

                                block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                                return true;
                            }
                        }

                        if ((url.ToUpper() == (notName + " 0").ToUpper()) || (url.ToUpper() == (notName + " 1").ToUpper()))
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the first not element whose name matches notName, ignoring case, and fills
        /// notSearchBlock with its name, text, head and body offsets and bible. AllowCopy is not
        /// set, so it keeps the caller's value.
        /// </summary>
        public static bool GetNoteInAll(string fileName, string notName, ref TypeAndStore.NOT_SEARCH_BLOCK notSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);

                        string name = oneNode.Attributes["name"].Value;
                        if (name.ToUpper() == notName.ToUpper())
                        {
                            notSearchBlock.Name = oneNode.Attributes["name"].Value;
                            notSearchBlock.Text = oneNode.Attributes["text"].Value;
                            notSearchBlock.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            notSearchBlock.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            notSearchBlock.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            notSearchBlock.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            notSearchBlock.Bible = oneNode.Attributes["bible"].Value;

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends every entry of the first not element whose name matches notName, ignoring case,
        /// each with type, content, name, offsets and a url built from the stored name, a space and
        /// the entry's url. Returns true once the note is found, even with no entries.
        /// </summary>
        public static bool GetAllNotBlockPosition(string fileName, string notName, ref List<TypeAndStore.NOTE_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode parentNode = notNodes.Item(ii);
                        string name = parentNode.Attributes["name"].Value;

                        if (name.ToUpper() == notName.ToUpper())
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.NOTE_BLOCK_POSTION item;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Url = name + " " + childNode.Attributes["url"].Value;
                                item.Content = childNode.Attributes["content"].Value;
                                item.Name = childNode.Attributes["name"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);

                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as the list overload, and also fills notInfo with the matched note's text, name,
        /// type, version name, version text and bible. The name test is exact and case-sensitive,
        /// and notInfo is overwritten for every not element visited, so a failed search leaves the
        /// last one read.
        /// </summary>
        public static bool GetAllNotBlockPosition(string fileName, string notName, ref TypeAndStore.NOTE_INFO notInfo, ref List<TypeAndStore.NOTE_BLOCK_POSTION> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode parentNode = notNodes.Item(ii);

                        notInfo.Text = parentNode.Attributes["text"].Value;
                        notInfo.Name = parentNode.Attributes["name"].Value;
                        notInfo.Type = parentNode.Attributes["type"].Value;
                        notInfo.VersionName = parentNode.Attributes["versionname"].Value;
                        notInfo.VersionText = parentNode.Attributes["versiontext"].Value;
                        notInfo.Bible = parentNode.Attributes["bible"].Value;

                        if (notInfo.Name == notName)
                        {
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.NOTE_BLOCK_POSTION item;
                                item.Url = notInfo.Name + " " + childNode.Attributes["url"].Value;
                                item.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                                item.Content = childNode.Attributes["content"].Value;
                                item.Name = childNode.Attributes["name"].Value;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                contentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one NOT_SEARCH_BLOCK per not element with name, text, head and body offsets and
        /// bible, with AllowCopy true. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllNote(string fileName, ref List<TypeAndStore.NOT_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);

                        TypeAndStore.NOT_SEARCH_BLOCK item;
                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                        item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                        item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                        item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one NOTE_INFO per not element with name, text, type, version name, version text
        /// and bible, with AllowCopy true and Chapter 0. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllNote(string fileName, ref List<TypeAndStore.NOTE_INFO> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);
                        TypeAndStore.NOTE_INFO item;

                        item.Name = oneNode.Attributes["name"].Value;
                        item.Text = oneNode.Attributes["text"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.VersionName = oneNode.Attributes["versionname"].Value;
                        item.VersionText = oneNode.Attributes["versiontext"].Value;
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;
                        item.Chapter = 0;

                        contentBlock.Add(item);
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends a search block for every not element whose bible attribute
        /// Functions.IsBibleEqual accepts against bibName. Blocks are created with new, so
        /// AllowCopy keeps its default. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllNoteWithBible(string fileName, string bibName, ref List<TypeAndStore.NOT_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);
                        string bible = oneNode.Attributes["bible"].Value;

                        if (Functions.IsBibleEqual(bible, bibName))
                        {
                            TypeAndStore.NOT_SEARCH_BLOCK item = new TypeAndStore.NOT_SEARCH_BLOCK();

                            item.Name = oneNode.Attributes["name"].Value;
                            item.Text = oneNode.Attributes["text"].Value;
                            item.BeginHead = System.Convert.ToInt32(oneNode.Attributes["beginhead"].Value);
                            item.EndHead = System.Convert.ToInt32(oneNode.Attributes["endhead"].Value);
                            item.BeginBody = System.Convert.ToInt32(oneNode.Attributes["beginbody"].Value);
                            item.EndBody = System.Convert.ToInt32(oneNode.Attributes["endbody"].Value);
                            item.Bible = bible;

                            contentBlock.Add(item);
                        }
                    }

                    return (contentBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one NOTE_INFO per not element like the info overload of GetAllNote. The result
        /// is whether the file held any not element, not the size of the list.
        /// </summary>
        public static bool GetAllNotInfoBlock(string fileName, ref List<TypeAndStore.NOTE_INFO> notInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);
                        TypeAndStore.NOTE_INFO item;

                        item.Text = oneNode.Attributes["text"].Value;
                        item.Name = oneNode.Attributes["name"].Value;
                        item.Type = oneNode.Attributes["type"].Value;
                        item.VersionName = oneNode.Attributes["versionname"].Value;
                        item.VersionText = oneNode.Attributes["versiontext"].Value;
                        item.Bible = oneNode.Attributes["bible"].Value;
                        item.AllowCopy = true;
                        item.Chapter = 0;

                        notInfoBlock.Add(item);
                    }

                    return (notNodes.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Collects note entries tied to any comma-separated address in topic: the upper-cased
        /// topic is split by Functions.SpiltPlanTextIntoBibleUrlByCharacter, and each entry with a
        /// non-empty name adds at most one DOCUMENT_ENTRY for the first address
        /// Functions.IsBelongToBible accepts. The entry's name is passed as stored, not
        /// upper-cased. Unlike the interpretation and comparison versions, the count is returned
        /// inside the load test, so a failed load or a thrown error gives false even when the list
        /// holds items.
        /// </summary>
        public static bool GetNotInfoBlock(string fileName, string topic, ref List<TypeAndStore.DOCUMENT_ENTRY> allNotInfos)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    List<string> arrBibleUrl = new List<string>();
                    Functions.SpiltPlanTextIntoBibleUrlByCharacter(topic, ",", ref arrBibleUrl);

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;
                            if (name.Length > 0)
                            {
                                foreach (string itemAddress in arrBibleUrl)
                                {
                                    if (Functions.IsBelongToBible(itemAddress, name))
                                    {
                                        string text = oneNode.Attributes["text"].Value;
                                        string textName = oneNode.Attributes["name"].Value;
                                        string url = childNode.Attributes["url"].Value;

                                        TypeAndStore.DOCUMENT_ENTRY item;
                                        item.Text = text;
                                        item.Url = textName + " " + url;
                                        item.Address = name;
                                        item.AllowCopy = true;
                                        allNotInfos.Add(item);

                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Reached only after a successful load and a full pass.
                    return (allNotInfos.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// For each not element, adds a NOTE_SEARCH_BLOCK when one of its entries fits the whole
        /// upper-cased topic by Functions.IsBelongToBible. The block holds the first fitting
        /// entry's url, offsets and name as Content, the note's name and type, AllowCopy true, and
        /// every entry in ContentBlock with bare url attributes. Returns true when the list ends
        /// non-empty.
        /// </summary>
        public static bool SearchTopicInAllNoteInfos(string fileName, string topic, ref List<TypeAndStore.NOTE_SEARCH_BLOCK> notSearchBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    topic = topic.ToUpper();

                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList nodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < nodes.Count; ii++)
                    {
                        bool getIt = false;
                        TypeAndStore.NOTE_SEARCH_BLOCK item;
                        item.ContentBlock = null;
                        item.Name = "";
                        item.Type = "";
                        item.Url = "";
                        item.Content = "";
                        item.Begin = -1;
                        item.End = -1;
                        List<TypeAndStore.NOTE_BLOCK_POSTION> contentBlock = new List<TypeAndStore.NOTE_BLOCK_POSTION>();

                        XmlNode oneNode = nodes.Item(ii);
                        foreach (XmlNode childNode in oneNode.ChildNodes)
                        {
                            string name = childNode.Attributes["name"].Value;

                            //content block
                            TypeAndStore.NOTE_BLOCK_POSTION block;
                            block.Type = (TypeAndStore.DOCUMENT_TYPE)System.Convert.ToInt32(childNode.Attributes["type"].Value);
                            block.Name = name;
                            block.Url = childNode.Attributes["url"].Value;
                            block.Content = childNode.Attributes["content"].Value;
                            block.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                            block.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                            contentBlock.Add(block);

                            // Later fitting entries do not move the hit; they only appear in
                            // ContentBlock.
                            if (!getIt && Functions.IsBelongToBible(topic, name.ToUpper()))
                            {
                                item.Url = childNode.Attributes["url"].Value;
                                item.Content = name;
                                item.Begin = System.Convert.ToInt32(childNode.Attributes["begin"].Value);
                                item.End = System.Convert.ToInt32(childNode.Attributes["end"].Value);
                                getIt = true;
                            }
                        }

                        if (getIt)
                        {
                            item.ContentBlock = contentBlock;
                            item.Name = oneNode.Attributes["name"].Value;
                            item.Type = oneNode.Attributes["type"].Value;
                            item.AllowCopy = true;
                            notSearchBlock.Add(item);
                        }
                    }

                    return (notSearchBlock.Count > 0);
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rewrites the first not element whose name matches oldName, ignoring case, with the text,
        /// name, type, version name, version text, bible and chapter from notInfo, then saves
        /// through Functions.SavePrivateDocument with the temporary file name from the load. All
        /// seven attributes must already exist, or the save is skipped and false returned.
        /// </summary>
        public static bool SaveNoteInAll(string fileName, string oldName, TypeAndStore.NOTE_INFO notInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = notInfo.Text;
                            oneNode.Attributes["name"].Value = notInfo.Name;
                            oneNode.Attributes["type"].Value = notInfo.Type;
                            oneNode.Attributes["versionname"].Value = notInfo.VersionName;
                            oneNode.Attributes["versiontext"].Value = notInfo.VersionText;
                            oneNode.Attributes["bible"].Value = notInfo.Bible;
                            oneNode.Attributes["chapter"].Value = notInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Has the same body as SaveNoteInAll; the file passed decides which copy changes. Only the
        /// first not element whose name matches oldName, ignoring case, is rewritten before the
        /// save.
        /// </summary>
        public static bool SaveNoteInFile(string fileName, string oldName, TypeAndStore.NOTE_INFO notInfo)
        {
            try
            {
                string tempFileName = "";
                string xmlContent = "";

                if (IOManger._LoadXmlFile(fileName, ref tempFileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList notNodes = xmlDoc.GetElementsByTagName("not");
                    for (int ii = 0; ii < notNodes.Count; ii++)
                    {
                        XmlNode oneNode = notNodes.Item(ii);
                        string name = oneNode.Attributes["name"].Value;

                        if (name.ToUpper() == oldName.ToUpper())
                        {
                            oneNode.Attributes["text"].Value = notInfo.Text;
                            oneNode.Attributes["name"].Value = notInfo.Name;
                            oneNode.Attributes["type"].Value = notInfo.Type;
                            oneNode.Attributes["versionname"].Value = notInfo.VersionName;
                            oneNode.Attributes["versiontext"].Value = notInfo.VersionText;
                            oneNode.Attributes["bible"].Value = notInfo.Bible;
                            oneNode.Attributes["chapter"].Value = notInfo.Chapter.ToString();

                            Functions.SavePrivateDocument(fileName, tempFileName, xmlDoc.InnerXml);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Finds the first private-note entry whose url matches url, ignoring case, and returns it
        /// as the single item of a new ContentBlock, with the enclosing note's bible and date. The
        /// file is read straight from disk with XmlDocument.Load, not through
        /// IOManger._LoadXmlFile. Bible and Date are written for each note element before its
        /// children are searched, so after a miss they hold the last note read.
        /// </summary>
        public static bool GetPrivateNoteInfo(string fileName, string url, ref TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK noteSearchBlock)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                // XmlDocument.Load parses the file directly, so this file is expected as plain XML
                // on disk.
                xmlDoc.Load(fileName);

                XmlNodeList priNoteNodes = xmlDoc.GetElementsByTagName("note");
                for (int ii = 0; ii < priNoteNodes.Count; ii++)
                {
                    XmlNode parentNode = priNoteNodes.Item(ii);

                    noteSearchBlock.Bible = parentNode.Attributes["bible"].Value;
                    noteSearchBlock.Date = parentNode.Attributes["date"].Value;

                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        string name = childNode.Attributes["url"].Value;
                        if (name.ToUpper() == url.ToUpper())
                        {
                            TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION item;

                            // Url is the url argument as passed, not the stored attribute, so its
                            // case follows the caller.
                            item.Url = url;
                            item.Title = childNode.Attributes["title"].Value;
                            item.Date = childNode.Attributes["date"].Value;
                            item.Selected = childNode.Attributes["selected"].Value;
                            item.Content = childNode.Attributes["content"].Value;
                            item.Tag = childNode.Attributes["tag"].Value;

                            // A new list replaces any ContentBlock the caller passed in, so only
                            // the found entry remains.
                            noteSearchBlock.ContentBlock = new List<TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION>();
                            noteSearchBlock.ContentBlock.Add(item);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one PRIVATE_NOTE_SEARCH_BLOCK per note element, carrying its bible and date and
        /// a new list with every child's url, title, date, selected text, content and tag. Every
        /// child must have all six attributes; the first that lacks one ends the walk. Returns true
        /// when the list ends non-empty, including after a failure partway.
        /// </summary>
        public static bool GetAllPrivateNoteInfo(string fileName, ref List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList priNoteNodes = xmlDoc.GetElementsByTagName("note");
                for (int ii = 0; ii < priNoteNodes.Count; ii++)
                {
                    XmlNode parentNode = priNoteNodes.Item(ii);

                    TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK item;
                    item.Bible = parentNode.Attributes["bible"].Value;
                    item.Date = parentNode.Attributes["date"].Value;

                    // Each note gets its own list, so blocks added earlier do not share entries.
                    item.ContentBlock = new List<TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION>();
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION block;

                        block.Url = childNode.Attributes["url"].Value;
                        block.Title = childNode.Attributes["title"].Value;
                        block.Date = childNode.Attributes["date"].Value;
                        block.Selected = childNode.Attributes["selected"].Value;
                        block.Content = childNode.Attributes["content"].Value;
                        block.Tag = childNode.Attributes["tag"].Value;

                        item.ContentBlock.Add(block);
                    }

                    // The note is added after all its children were read, so a failure inside a
                    // note leaves that note out while earlier notes stay.
                    noteSearchBlock.Add(item);
                }
            }
            catch
            {
            }

            return (noteSearchBlock.Count > 0);
        }

        /// <summary>
        /// Appends every note whose bible attribute, cut at its first colon, equals url ignoring
        /// case, with the same fields as the overload without url. Example: bible "AA 3:16" becomes
        /// "AA 3", so url "aa 3" matches and the block keeps Bible "AA 3:16". A bible without a
        /// colon, or with one at index 0, is compared whole. Returns true when the list ends
        /// non-empty.
        /// </summary>
        public static bool GetAllPrivateNoteInfo(string fileName, string url, ref List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList priNoteNodes = xmlDoc.GetElementsByTagName("note");
                for (int ii = 0; ii < priNoteNodes.Count; ii++)
                {
                    XmlNode parentNode = priNoteNodes.Item(ii);

                    string bible = parentNode.Attributes["bible"].Value;
                    string bibleChapter = bible;

                    int index = bibleChapter.IndexOf(":");
                    // Only the text before the colon is compared; the stored bible keeps its verse
                    // part.
                    if (index > 0)
                        bibleChapter = bibleChapter.Substring(0, index);

                    if (bibleChapter.ToUpper() == url.ToUpper())
                    {
                        TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK item;
                        item.Bible = bible;
                        item.Date = parentNode.Attributes["date"].Value;

                        item.ContentBlock = new List<TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION>();
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION block;

                            block.Url = childNode.Attributes["url"].Value;
                            block.Title = childNode.Attributes["title"].Value;
                            block.Date = childNode.Attributes["date"].Value;
                            block.Selected = childNode.Attributes["selected"].Value;
                            block.Content = childNode.Attributes["content"].Value;
                            block.Tag = childNode.Attributes["tag"].Value;

                            item.ContentBlock.Add(block);
                        }

                        noteSearchBlock.Add(item);
                    }
                }
            }
            catch
            {
            }

            return (noteSearchBlock.Count > 0);
        }

        /// <summary>
        /// Appends an entry for every child of every note whose bible attribute contains an address
        /// that Functions.IsBelongToBible accepts for bibName. The bible text is split into
        /// addresses by Functions.SpiltPlanTextIntoBibleUrl. Each entry carries the note's title as
        /// Text, its bible as Address, and a Url that packs seven fields with "#": bible, url,
        /// title, selected, date, content and tag, in that order. Unlike the other private-note
        /// readers, an exception returns false even when entries were added.
        /// </summary>
        public static bool GetAllPrivateNoteWithBible(string fileName, string bibName, ref List<TypeAndStore.DOCUMENT_ENTRY> allPriNoteInfos)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList priNoteNodes = xmlDoc.GetElementsByTagName("note");
                for (int ii = 0; ii < priNoteNodes.Count; ii++)
                {
                    XmlNode parentNode = priNoteNodes.Item(ii);

                    string bible = parentNode.Attributes["bible"].Value;

                    List<string> arrBible = new List<string>();
                    // A note whose bible text SpiltPlanTextIntoBibleUrl cannot split adds nothing.
                    if (Functions.SpiltPlanTextIntoBibleUrl(bible, ref arrBible))
                    {
                        foreach (string itemAddress in arrBible)
                        {
                            if (Functions.IsBelongToBible(bibName, itemAddress))
                            {
                                foreach (XmlNode childNode in parentNode.ChildNodes)
                                {
                                    string url = childNode.Attributes["url"].Value;
                                    string title = childNode.Attributes["title"].Value;
                                    string date = childNode.Attributes["date"].Value;
                                    string selected = childNode.Attributes["selected"].Value;
                                    string content = childNode.Attributes["content"].Value;
                                    string tag = childNode.Attributes["tag"].Value;

                                    // Example: bible "AA 1:1", url "u", title "T", selected "S",
                                    // date "D", content "C", tag "G" packs to "AA
                                    // 1:1#u#T#S#D#C#G"; selected comes before date.
                                    string textUrl = bible + "#" + url + "#" + title + "#" + selected + "#" + date + "#" + content + "#" + tag;

                                    TypeAndStore.DOCUMENT_ENTRY item;
                                    item.Text = title;
                                    item.Address = bible;
                                    item.Url = textUrl;
                                    item.AllowCopy = true;
                                    allPriNoteInfos.Add(item);
                                }

                                // The break stops after the first fitting address, so a note's
                                // children are added once however many of its addresses fit.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return (allPriNoteInfos.Count > 0);
        }

        /// <summary>
        /// Appends each note that has at least one child whose tag equals tag ignoring case,
        /// keeping only those matching children in its ContentBlock along with the note's bible and
        /// date. Returns true when the list ends non-empty, including items added before an error.
        /// </summary>
        public static bool GetAllPrivateNoteInfoByTag(string fileName, string tag, ref List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList priNoteNodes = xmlDoc.GetElementsByTagName("note");
                for (int ii = 0; ii < priNoteNodes.Count; ii++)
                {
                    bool gotIt = false;

                    XmlNode parentNode = priNoteNodes.Item(ii);

                    string bible = parentNode.Attributes["bible"].Value;

                    TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK item;
                    item.Bible = bible;
                    // The note's attributes are read before any child is tested, so a note lacking
                    // a date throws even if none of its children match.
                    item.Date = parentNode.Attributes["date"].Value;

                    item.ContentBlock = new List<TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION>();
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        string noteTag = childNode.Attributes["tag"].Value;

                        if (noteTag.ToUpper() == tag.ToUpper())
                        {
                            TypeAndStore.PRIVATE_NOTE_BLOCK_POSTION block;

                            block.Url = childNode.Attributes["url"].Value;
                            block.Title = childNode.Attributes["title"].Value;
                            block.Date = childNode.Attributes["date"].Value;
                            block.Selected = childNode.Attributes["selected"].Value;
                            block.Content = childNode.Attributes["content"].Value;
                            block.Tag = noteTag;

                            item.ContentBlock.Add(block);

                            gotIt = true;
                        }
                    }

                    // Notes without a matching child are dropped, so no block with an empty
                    // ContentBlock is added.
                    if (gotIt) noteSearchBlock.Add(item);
                }
            }
            catch
            {
            }

            return (noteSearchBlock.Count > 0);
        }

        /// <summary>
        /// Appends one TAG_ENTRY per tag element with its name and colour, read directly from disk
        /// with XmlDocument.Load. Duplicates are kept. Returns true when the list ends non-empty,
        /// including after a failure partway.
        /// </summary>
        public static bool GetAllTagInfo(string fileName, ref List<TypeAndStore.TAG_ENTRY> tagBlock)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList tagNodes = xmlDoc.GetElementsByTagName("tag");
                for (int ii = 0; ii < tagNodes.Count; ii++)
                {
                    XmlNode parentNode = tagNodes.Item(ii);
                    TypeAndStore.TAG_ENTRY item;

                    item.Name = parentNode.Attributes["name"].Value;
                    item.Color = parentNode.Attributes["color"].Value;

                    tagBlock.Add(item);
                }
            }
            catch
            {
            }

            return (tagBlock.Count > 0);
        }

        /// <summary>
        /// Returns the color attribute of the first tag element whose name equals tagName ignoring
        /// case, or "" when the file cannot be read, no tag matches, or an attribute is missing. An
        /// empty colour stored in the file looks the same to the caller as a missing tag.
        /// </summary>
        public static string GetColorOfTag(string fileName, string tagName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList tagNodes = xmlDoc.GetElementsByTagName("tag");
                for (int ii = 0; ii < tagNodes.Count; ii++)
                {
                    XmlNode parentNode = tagNodes.Item(ii);

                    string tag = parentNode.Attributes["name"].Value;
                    if (tag.ToUpper() == tagName.ToUpper()) return parentNode.Attributes["color"].Value;
                }
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Finds the first layout entry whose url equals url ignoring case and appends it to
        /// layoutSearchBlock.ContentBlock, with the layout's date and day. The caller must supply a
        /// ContentBlock list, since Add on a null list throws and the method returns false. Date
        /// and Day are written for each layout before its children are searched, so a miss leaves
        /// the last layout's values.
        /// </summary>
        public static bool GetLayoutInfo(string fileName, string url, ref TypeAndStore.LAYOUT_SEARCH_BLOCK layoutSearchBlock)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList layoutNodes = xmlDoc.GetElementsByTagName("layout");
                for (int ii = 0; ii < layoutNodes.Count; ii++)
                {
                    XmlNode parentNode = layoutNodes.Item(ii);

                    layoutSearchBlock.Date = parentNode.Attributes["date"].Value;
                    layoutSearchBlock.Day = parentNode.Attributes["day"].Value;

                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        string itemUrl = childNode.Attributes["url"].Value;
                        if (itemUrl.ToUpper() == url.ToUpper())
                        {
                            TypeAndStore.LAYOUT_BLOCK_POSTION item;

                            item.Url = itemUrl;
                            item.Title = childNode.Attributes["title"].Value;
                            item.Time = childNode.Attributes["time"].Value;
                            item.Picture = childNode.Attributes["picture"].Value;
                            item.Content = childNode.Attributes["content"].Value;

                            // Add appends rather than replacing, so entries found by earlier calls
                            // stay in the caller's list.
                            layoutSearchBlock.ContentBlock.Add(item);

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Appends one LAYOUT_SEARCH_BLOCK per layout element, carrying its date and day and a new
        /// list with every child's url, title, time, picture and content. Every child must have all
        /// five attributes. Returns true when the list ends non-empty, including after a failure
        /// partway.
        /// </summary>
        public static bool GetAllLayoutInfo(string fileName, ref List<TypeAndStore.LAYOUT_SEARCH_BLOCK> layoutSearchBlock)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(fileName);

                XmlNodeList layoutNodes = xmlDoc.GetElementsByTagName("layout");
                for (int ii = 0; ii < layoutNodes.Count; ii++)
                {
                    XmlNode parentNode = layoutNodes.Item(ii);

                    TypeAndStore.LAYOUT_SEARCH_BLOCK item;
                    item.Date = parentNode.Attributes["date"].Value;
                    item.Day = parentNode.Attributes["day"].Value;

                    item.ContentBlock = new List<TypeAndStore.LAYOUT_BLOCK_POSTION>();
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        TypeAndStore.LAYOUT_BLOCK_POSTION block;

                        block.Url = childNode.Attributes["url"].Value;
                        block.Title = childNode.Attributes["title"].Value;
                        block.Time = childNode.Attributes["time"].Value;
                        block.Picture = childNode.Attributes["picture"].Value;
                        block.Content = childNode.Attributes["content"].Value;

                        item.ContentBlock.Add(block);
                    }

                    layoutSearchBlock.Add(item);
                }
            }
            catch
            {
            }

            return (layoutSearchBlock.Count > 0);
        }

        /// <summary>
        /// Finds the first map whose name equals mapName ignoring case and fills mapSearchBlock
        /// with its name, trimmed text, the address attribute as ImageName, and a new list of its
        /// places, each with a trimmed name and x, y, w and h read as 64-bit integers. AllowCopy is
        /// not set. Returns false when no map matches or any attribute is missing or not a number.
        /// </summary>
        public static bool SearchMapNameInAllMapInfos(string fileName, string mapName, ref TypeAndStore.MAP_SEARCH_BLOCK mapSearchBlock)
        {
            try
            {
                // mapName is upper-cased once; each stored name is upper-cased per element.
                mapName = mapName.ToUpper();

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        string name = parentNode.Attributes["name"].Value;
                        if (name.ToUpper() == mapName)
                        {
                            mapSearchBlock.Name = name;
                            mapSearchBlock.Text = parentNode.Attributes["text"].Value.Trim();
                            mapSearchBlock.ImageName = parentNode.Attributes["address"].Value;

                            // The caller's ContentBlock is replaced, so places from an earlier
                            // call do not remain.
                            mapSearchBlock.ContentBlock = new List<TypeAndStore.MAP_BLOCK_POSTION>();
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.MAP_BLOCK_POSTION item;
                                item = new TypeAndStore.MAP_BLOCK_POSTION();

                                item.Name = childNode.Attributes["name"].Value.Trim();
                                // Convert.ToInt64 rejects decimals, so a coordinate such as "12.5"
                                // throws and the whole lookup returns false.
                                item.X = System.Convert.ToInt64(childNode.Attributes["x"].Value);
                                item.Y = System.Convert.ToInt64(childNode.Attributes["y"].Value);
                                item.W = System.Convert.ToInt64(childNode.Attributes["w"].Value);
                                item.H = System.Convert.ToInt64(childNode.Attributes["h"].Value);

                                mapSearchBlock.ContentBlock.Add(item);
                            }

                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Adds every place name from every map, upper-cased, to placeNames, skipping ones already
        /// present, including ones the caller put there. Names are not trimmed, so "A " and "A"
        /// count as different names. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllPlaceNames(string fileName, ref List<string> placeNames)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string strMapName = childNode.Attributes["name"].Value;
                            if (!placeNames.Contains(strMapName.ToUpper()))
                                placeNames.Add(strMapName.ToUpper());
                        }
                    }
                }
            }
            catch
            {
            }

            return (placeNames.Count > 0);
        }

        /// <summary>
        /// Adds the trimmed text of every map to mapTexts, skipping texts already present; the
        /// check is case-sensitive. Returns true when the list ends non-empty.
        /// </summary>
        public static bool GetAllMapTexts(string fileName, ref List<string> mapTexts)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        string mapTextItem = parentNode.Attributes["text"].Value.Trim();
                        if (!mapTexts.Contains(mapTextItem))
                            mapTexts.Add(mapTextItem);
                    }
                }
            }
            catch
            {
            }

            return (mapTexts.Count > 0);
        }

        /// <summary>
        /// Returns the trimmed text of the first map whose name equals mapName ignoring case, or ""
        /// when there is none or the file cannot be read.
        /// </summary>
        public static string GetMapTextByMapName(string fileName, string mapName)
        {
            try
            {
                mapName = mapName.ToUpper();

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        string name = parentNode.Attributes["name"].Value;
                        if (mapName == name.ToUpper()) return parentNode.Attributes["text"].Value.Trim();
                    }
                }
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Appends one MAP_INFO per map element with its name and trimmed text, keeping duplicates.
        /// Returns true when the list ends non-empty, including items added before an error.
        /// </summary>
        public static bool ReadAllMapInfos(string fileName, ref List<TypeAndStore.MAP_INFO> mapInfoBlock)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        TypeAndStore.MAP_INFO item = new TypeAndStore.MAP_INFO();
                        item.Name = parentNode.Attributes["name"].Value;
                        item.Text = parentNode.Attributes["text"].Value.Trim();

                        mapInfoBlock.Add(item);
                    }
                }
            }
            catch
            {
            }

            return (mapInfoBlock.Count > 0);
        }

        /// <summary>
        /// Adds every map that has a place whose name contains placeName as a whole word, ignoring
        /// case, with all of its places, not only the matching ones. A word match means the name
        /// equals placeName, starts with it and a space, ends with a space and it, or holds it
        /// between spaces. Example: "sea" matches "Dead Sea" and "Sea of X" but not "Seaside".
        /// Returns true when the list ends non-empty.
        /// </summary>
        public static bool SearchPlaceNameInAllMapInfos(string fileName, string placeName, ref List<TypeAndStore.MAP_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                placeName = placeName.ToUpper();

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        bool getIt = false;
                        XmlNode parentNode = mapNodes.Item(ii);

                        TypeAndStore.MAP_SEARCH_BLOCK item;
                        // Map attributes are read for every map before its places are tested, so a
                        // map lacking address or text throws even if it would not match.
                        item.Name = parentNode.Attributes["name"].Value;
                        item.Text = parentNode.Attributes["text"].Value.Trim();
                        item.ImageName = parentNode.Attributes["address"].Value;
                        item.AllowCopy = true;

                        item.ContentBlock = new List<TypeAndStore.MAP_BLOCK_POSTION>();
                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string childName = childNode.Attributes["name"].Value;
                            string childNameU = childName.ToUpper();

                            // The word test runs on the untrimmed upper-cased name, while the
                            // stored child name below is trimmed.
                            if ((childNameU == placeName) || childNameU.StartsWith(placeName + " ") || childNameU.EndsWith(" " + placeName) || (childNameU.Contains(" " + placeName + " ")))
                                getIt = true;

                            TypeAndStore.MAP_BLOCK_POSTION child;
                            child = new TypeAndStore.MAP_BLOCK_POSTION();

                            child.Name = childName.Trim();
                            child.X = System.Convert.ToInt64(childNode.Attributes["x"].Value);
                            child.Y = System.Convert.ToInt64(childNode.Attributes["y"].Value);
                            child.W = System.Convert.ToInt64(childNode.Attributes["w"].Value);
                            child.H = System.Convert.ToInt64(childNode.Attributes["h"].Value);
                            item.ContentBlock.Add(child);
                        }

                        // The map is added once however many of its places match.
                        if (getIt)
                            contentBlock.Add(item);
                    }
                }
            }
            catch
            {
            }

            return (contentBlock.Count > 0);
        }

        /// <summary>
        /// Adds every map whose text contains topic as a substring, ignoring case, with its name,
        /// trimmed text, address as ImageName, AllowCopy true and all its places with x, y, w and
        /// h. Unlike the place search, this is a plain substring test, so "sea" also finds
        /// "Seaside". Returns true when the list ends non-empty.
        /// </summary>
        public static bool SearchTopicInAllMapInfos(string fileName, string topic, ref List<TypeAndStore.MAP_SEARCH_BLOCK> contentBlock)
        {
            try
            {
                topic = topic.ToUpper();

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        string mapText = parentNode.Attributes["text"].Value;
                        if (mapText.ToUpper().Contains(topic))
                        {
                            TypeAndStore.MAP_SEARCH_BLOCK item;
                            item.Name = parentNode.Attributes["name"].Value;
                            item.Text = mapText.Trim();
                            item.ImageName = parentNode.Attributes["address"].Value;
                            item.AllowCopy = true;

                            item.ContentBlock = new List<TypeAndStore.MAP_BLOCK_POSTION>();
                            foreach (XmlNode childNode in parentNode.ChildNodes)
                            {
                                TypeAndStore.MAP_BLOCK_POSTION child;
                                child = new TypeAndStore.MAP_BLOCK_POSTION();

                                child.Name = childNode.Attributes["name"].Value.Trim();
                                child.X = System.Convert.ToInt64(childNode.Attributes["x"].Value);
                                child.Y = System.Convert.ToInt64(childNode.Attributes["y"].Value);
                                child.W = System.Convert.ToInt64(childNode.Attributes["w"].Value);
                                child.H = System.Convert.ToInt64(childNode.Attributes["h"].Value);
                                item.ContentBlock.Add(child);
                            }

                            contentBlock.Add(item);
                        }
                    }
                }
            }
            catch
            {
            }

            return (contentBlock.Count > 0);
        }

        /// <summary>
        /// Appends to entry the name of every map whose text holds topic as a whole word, joining
        /// names with commas. With matchCase false both sides are upper-cased; with it set the
        /// comparison is exact. Example: entry "" and matches M1 and M2 give "M1" and then "M1,M2".
        /// entry must not be null, and the result is true when entry ends non-empty, so a non-empty
        /// entry passed in returns true even with no match.
        /// </summary>
        public static bool SearchMapNameByTopic(string fileName, string topic, bool matchCase, ref string entry)
        {
            try
            {
                if (!matchCase) topic = topic.ToUpper();

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        string mapText = parentNode.Attributes["text"].Value;
                        string mapName = parentNode.Attributes["name"].Value;

                        if (!matchCase)
                            mapText = mapText.ToUpper();

                        // Whole-word rule: equal, or topic followed by a space at the start,
                        // preceded by a space at the end, or surrounded by spaces in the middle;
                        // text is not trimmed first.
                        if ((mapText == topic) || (mapText.StartsWith(topic + " ") || (mapText.EndsWith(" " + topic) || (mapText.Contains(" " + topic + " ")))))
                        {
                            // A map already named in entry is added again if it matches, since
                            // entry is not checked for duplicates.
                            entry = (entry.Length > 0) ? (entry + "," + mapName) : mapName;
                        }
                    }
                }
            }
            catch
            {
            }

            return (entry.Length > 0);
        }

        /// <summary>
        /// Appends to entry, comma-separated, the name of every map having at least one place whose
        /// trimmed name holds topic as a whole word, using the same word rule and matchCase
        /// handling as SearchMapNameByTopic. Each map is added at most once per call, since the
        /// search of its places stops at the first hit. entry must not be null, and a non-empty
        /// entry passed in makes the result true.
        /// </summary>
        public static bool SearchMapNameByPlaceName(string fileName, string topic, bool matchCase, ref string entry)
        {
            try
            {
                if (!matchCase) topic = topic.ToUpper();

                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileName, ref xmlContent))
                {
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.LoadXml(xmlContent);

                    XmlNodeList mapNodes = xmlDoc.GetElementsByTagName("map");
                    for (int ii = 0; ii < mapNodes.Count; ii++)
                    {
                        XmlNode parentNode = mapNodes.Item(ii);

                        string mapName = parentNode.Attributes["name"].Value;

                        foreach (XmlNode childNode in parentNode.ChildNodes)
                        {
                            string childName = childNode.Attributes["name"].Value.Trim();

                            if (!matchCase)
                                childName = childName.ToUpper();

                            
                            // The trimmed name is tested, so surrounding spaces in the file do not
                            // block an exact match.
                            if ((childName == topic) || (childName.StartsWith(topic + " ") || (childName.EndsWith(" " + topic) || (childName.Contains(" " + topic + " ")))))
                            {
                                entry = (entry.Length > 0) ? (entry + "," + mapName) : mapName;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return (entry.Length > 0);
        }

        /// <summary>
        /// Removes a document's element from a compressed all-documents index by cutting its text
        /// out of the loaded XML, without parsing. The element is found through the text
        /// name="docName", its start tag is the last startTag before that, and its end is the first
        /// "/&gt;" after it. The cut text is run through EncDecManager, written to the file name
        /// minus its last character, compressed back to the original name with GZipManager, and the
        /// plain copy is deleted. Returns true only when that plain copy was written.
        /// </summary>
        public static bool RemovePrivateDocumentInAll(string fileAllIndexName, string docName, string startTag)
        {
            try
            {
                string xmlContent = "";
                if (IOManger._LoadXmlFile(fileAllIndexName, ref xmlContent))
                {
                    // The attribute must appear exactly in this form, with double quotes and no
                    // spaces around the equals sign; docName is matched with case.
                    string nameAttribute = "name=\"" + docName + "\"";

                    int index = xmlContent.IndexOf(nameAttribute);
                    // Only the first occurrence is used, and a match at position 0 is treated as
                    // not found.
                    if (index > 0)
                    {
                        string xmlBegin = xmlContent.Substring(0, index);
                        string xmlEnd = xmlContent.Substring(index);

                        // startTag is the start-tag text, for example "<bib". Everything from
                        // the last occurrence of it before the name, up to the first "/>" after
                        // the name, is cut out. The cut only lines up when the element is
                        // self-closing and has no "/>" inside an earlier attribute value.
                        int lastIndex = xmlBegin.LastIndexOf(startTag);
                        index = xmlEnd.IndexOf("/>");

                        if ((lastIndex > 0) && (index > 0))
                        {
                            // Example: content "<all><bib name=\"X\" a=\"1\"/></all>" with
                            // startTag "<bib" keeps "<all>" and "</all>", joined as "<all></all>".
                            xmlContent = xmlBegin.Substring(0, lastIndex) + xmlEnd.Substring(index + "/>".Length);

                            // The original file is deleted before the new one is written, so the
                            // compressed file that follows is created fresh under the same name.
                            File.Delete(fileAllIndexName);
                            // The name minus its last character is the uncompressed name, e.g.
                            // "ALL.pbibz" gives "ALL.pbib"; CompressFile below adds the "z" back.
                            string fileAllIndexNameWithoutZ = fileAllIndexName.Substring(0, fileAllIndexName.Length - 1);

                            File.WriteAllText(fileAllIndexNameWithoutZ, EncDecManager.ObfuscateSISO(xmlContent), Encoding.UTF8);
                            if (File.Exists(fileAllIndexNameWithoutZ))
                            {
                                // Compressing writes the original name again, and the uncompressed
                                // copy is deleted once the compressed file exists.
                                GZipManager.CompressFile(fileAllIndexNameWithoutZ, fileAllIndexNameWithoutZ + "z");
                                File.Delete(fileAllIndexNameWithoutZ);

                                IOManger._DeleteDecompressFile(fileAllIndexName, true);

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

        /// <summary>
        /// Removes docName from the 27 hash files of each of two families. Each family is a format
        /// string with a {0} placeholder; for ii from 0 to 26 the key is the DIC_HASH_CHARACTER
        /// value ii written by ToString, which gives the member name, or the number when ii has no
        /// member. Each pair of paths goes through RemoveTextOutOfHash. Returns true after the loop
        /// whatever each removal reported, and false only when formatting throws.
        /// </summary>
        public static bool RemovePrivateDocumentInHash(string currentDirectory, string docName, string fileTitleNameHash, string fileNameHash)
        {
            try
            {
                // The bound 27 fixes how many keys are tried; a key added to DIC_HASH_CHARACTER
                // past 26 would not be visited.
                for (int ii = 0; ii < 27; ii++)
                {
                    string key = ((TypeAndStore.DIC_HASH_CHARACTER)ii).ToString();

                    // string.Format puts the key where {0} stands; a format string without {0}
                    // gives the same path for every key.
                    string fileTitleName = string.Format(fileTitleNameHash, key);
                    string fileName = string.Format(fileNameHash, key);

                    RemoveTextOutOfHash(currentDirectory, fileTitleName, docName);
                    RemoveTextOutOfHash(currentDirectory, fileName, docName);
                }

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rewrites one hash file with docName taken out of every value. The file is read into a
        /// HashManager, the keys stored under the character taken from the file name are walked,
        /// and each value is passed to Functions.RemoveText with "," as the separator. Values still
        /// non-empty after Trim go into a second HashManager, which is written to the same path.
        /// The old file is deleted first, so a file whose values all became empty is left deleted.
        /// A missing file returns true untouched.
        /// </summary>
        private static bool RemoveTextOutOfHash(string currentDirectory, string fileNameHash, string docName)
        {
            try
            {
                if (File.Exists(fileNameHash))
                {
                    // dicTemp collects only the surviving values, so keys whose values became
                    // empty are dropped rather than kept as empty entries.
                    HashManager dicTemp = new HashManager(currentDirectory);
                    HashManager dicHash = new HashManager(currentDirectory);

                    dicHash.ReadHashTableFromFile(fileNameHash, false);

                    bool changed = false;
                    // The character is the file name without its extension, e.g. "...\A.ext" gives
                    // "A", and selects which keys GetKeys returns.
                    string character = Path.GetFileNameWithoutExtension(fileNameHash);
                    foreach (string key in dicHash.GetKeys(character))
                    {
                        object objValue = dicHash.GetValue(key);
                        if (objValue != null)
                        {
                            string value = objValue.ToString();
                            // RemoveText treats the value as a comma-separated list, such as
                            // "d1,d2,d3", from which docName is taken out.
                            value = Functions.RemoveText(value, docName, ",");

                            value = value.Trim();
                            if (value.Length > 0)
                            {
                                // changed is set for every key that keeps a value, whether or not
                                // docName was in it, so any file with surviving values is written
                                // back.
                                changed = true;
                                dicTemp.Add(key, value);
                            }
                        }
                    }

                    // Deleting first means WriteAllHashTableIntoFile writes into a path that no
                    // longer exists.
                    File.Delete(fileNameHash);

                    if (changed)
                        dicTemp.WriteAllHashTableIntoFile(fileNameHash, false);
                }

                return true;
            }
            catch
            {
            }

            return false;
        }
    }
}
