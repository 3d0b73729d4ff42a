using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Web;
using System.Collections.Generic;
using LanriRex.Properties;
using Window = System.Windows.Forms.Control;

namespace LanriRex
{
    /// <summary>
    /// Every member is static. The version store and the pens below are shared by every caller in
    /// the process, and no member takes a lock around them.
    /// </summary>
    class Functions
    {
        public const string SPACE = " ";
        /// <summary>
        /// Fallback color that the GetColor* methods return, or convert to HTML, when a color
        /// string is empty, has fewer than three parts, or names no known tag. It is public and
        /// writable, so changing it changes every later fallback.
        /// </summary>
        public static Color m_ColorDefault = Color.Orange;
        /// <summary>
        /// Public pen shared with other code. It is static and handed out directly, so a caller
        /// must not dispose it, or later drawing with it fails.
        /// </summary>
        public static Pen m_Background = new Pen(Color.FromArgb(226, 224, 208), 1);
        /// <summary>
        /// Pens for an unselected border in DrawBorderForm. The first draws the line two pixels
        /// inside the edge, the second draws one pixel inside plus the corner arcs, and the third
        /// draws on the outer edge. m_GrayPenSecond also draws the plain outline in DrawBorder.
        /// </summary>
        private static Pen m_GrayPenFirst = new Pen(Color.Gray, 1);
        private static Pen m_GrayPenSecond = new Pen(Color.DarkGray, 1);
        private static Pen m_GrayPenThird = new Pen(Color.LightGray, 1);
        /// <summary>
        /// Counterparts used when DrawBorderForm is called with selected set. m_SelectedPenThird is
        /// also the default pen of DrawBorderHighlightItem, and m_SelectedPenSecond is the default
        /// pen of DrawEllipse.
        /// </summary>
        private static Pen m_SelectedPenFirst = new Pen(Color.DimGray, 1);
        private static Pen m_SelectedPenSecond = new Pen(Color.Gray, 1);
        private static Pen m_SelectedPenThird = new Pen(Color.DarkGray, 1);
        /// <summary>
        /// Width in pixels of the JPEG thumbnail written by CaptureLayout. The height is scaled
        /// from the captured rectangle to keep its aspect ratio.
        /// </summary>
        private static int WIDTH_SIZE = 125;

        /// <summary>
        /// Shared list of Bible versions, each with its book letter names, number names and full
        /// texts. InitBibleVersionStore builds it; the GetBible* and GetAllBibleVersion* wrappers
        /// only read it, so they see whatever the last initialisation left.
        /// </summary>
        private static TypeAndStore.BIBLE_VERSION_STORE m_BibleVersionStore;

        /// <summary>
        /// Win32 call used by FreeMemmory. With -1 for both the minimum and the maximum size,
        /// Windows removes as many pages as it can from the process working set. Pages come back
        /// when they are touched again, so no data is lost.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// Returns a pseudo-handle for the current process. The handle needs no closing and is
        /// accepted by SetProcessWorkingSetSize.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Trims the process working set through the two imports above. Any exception, for example
        /// when the import cannot be bound, is swallowed, and the result of
        /// SetProcessWorkingSetSize is ignored, so the call never reports failure.
        /// </summary>
        public static void FreeMemmory()
        {
            try
            {
                IntPtr pHandle = Functions.GetCurrentProcess();
                Functions.SetProcessWorkingSetSize(pHandle, -1, -1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the shared version store in three steps. It creates or clears
        /// m_BibleVersionStore. It fills a separate temporary store with the ten built-in versions
        /// plus whatever BibleIOManager reads. It then copies versions into the shared store in the
        /// order saved by RegistryManager. When no order is saved, the temporary store simply
        /// replaces the shared one.
        /// </summary>
        public static void InitBibleVersionStore()
        {
            // IsEmpty chooses between building a fresh store with Initialze and clearing the
            // current one, so a second call starts from an empty list instead of appending to the
            // old entries.
            if (m_BibleVersionStore.IsEmpty())
            {
                m_BibleVersionStore = new TypeAndStore.BIBLE_VERSION_STORE();
                m_BibleVersionStore.Initialze();
            }
            else
            {
                m_BibleVersionStore.Clear();
            }
            // The ten built-in versions are registered under "LIB_" plus BIB_VER_NAME[i], each
            // with its own letter-name, number-name and full-text tables. Index i must stay
            // aligned across BIB_VER_NAME, BIB_VER_TEXT and BIB_VER_TOOLTIP.
            TypeAndStore.BIBLE_VERSION_STORE bibleVerStore = new TypeAndStore.BIBLE_VERSION_STORE();
            bibleVerStore.Initialze();
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[0], TypeAndStore.BIB_VER_TEXT[0], TypeAndStore.BIB_VER_TOOLTIP[0],
                TypeAndStore.TT_BIB_LETTER_NAME, TypeAndStore.TT_BIB_NUMBER_NAME, TypeAndStore.TT_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[1], TypeAndStore.BIB_VER_TEXT[1], TypeAndStore.BIB_VER_TOOLTIP[1],
                TypeAndStore.TTHD_BIB_LETTER_NAME, TypeAndStore.TTHD_BIB_NUMBER_NAME, TypeAndStore.TTHD_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[2], TypeAndStore.BIB_VER_TEXT[2], TypeAndStore.BIB_VER_TOOLTIP[2],
                TypeAndStore.BDM_BIB_LETTER_NAME, TypeAndStore.BDM_BIB_NUMBER_NAME, TypeAndStore.BDM_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[3], TypeAndStore.BIB_VER_TEXT[3], TypeAndStore.BIB_VER_TOOLTIP[3],
                TypeAndStore.HD_BIB_LETTER_NAME, TypeAndStore.HD_BIB_NUMBER_NAME, TypeAndStore.HD_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[4], TypeAndStore.BIB_VER_TEXT[4], TypeAndStore.BIB_VER_TOOLTIP[4],
                TypeAndStore.DNB_BIB_LETTER_NAME, TypeAndStore.DNB_BIB_NUMBER_NAME, TypeAndStore.DNB_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[5], TypeAndStore.BIB_VER_TEXT[5], TypeAndStore.BIB_VER_TOOLTIP[5],
                TypeAndStore.NC_BIB_LETTER_NAME, TypeAndStore.NC_BIB_NUMBER_NAME, TypeAndStore.NC_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[6], TypeAndStore.BIB_VER_TEXT[6], TypeAndStore.BIB_VER_TOOLTIP[6],
                TypeAndStore.BPT_BIB_LETTER_NAME, TypeAndStore.BPT_BIB_NUMBER_NAME, TypeAndStore.BPT_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[7], TypeAndStore.BIB_VER_TEXT[7], TypeAndStore.BIB_VER_TOOLTIP[7],
                TypeAndStore.GKPV_BIB_LETTER_NAME, TypeAndStore.GKPV_BIB_NUMBER_NAME, TypeAndStore.GKPV_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[8], TypeAndStore.BIB_VER_TEXT[8], TypeAndStore.BIB_VER_TOOLTIP[8],
                TypeAndStore.BDPX_BIB_LETTER_NAME, TypeAndStore.BDPX_BIB_NUMBER_NAME, TypeAndStore.BDPX_BIB_TEXT);
            bibleVerStore.AddBibleVersion("LIB_" + TypeAndStore.BIB_VER_NAME[9], TypeAndStore.BIB_VER_TEXT[9], TypeAndStore.BIB_VER_TOOLTIP[9],
                TypeAndStore.LHPLVS_BIB_LETTER_NAME, TypeAndStore.LHPLVS_BIB_NUMBER_NAME, TypeAndStore.LHPLVS_BIB_TEXT);
            // The temporary store is passed by reference so that
            // BibleIOManager.ReadAllBibleVersion can add further versions to it before the
            // ordering step reads it.
            BibleIOManager bibFileManager = new BibleIOManager();
            bibFileManager.ReadAllBibleVersion(true, ref bibleVerStore);

            // The saved order is a comma-separated list of version names. An empty string takes
            // the else branch. Otherwise the named versions go first and the remaining versions
            // follow in load order.
            string orderVersion = RegistryManager.GetOrderBibleVersion();
            if (orderVersion.Length > 0)
            {
                string[] bibVersionNames = orderVersion.Split(',');
                foreach (string bibVersionName in bibVersionNames)
                {
                    // Blank entries and names that no longer exist are skipped. Each match is
                    // moved, not copied: it is removed from the temporary store, so the index loop
                    // below cannot add it again. For a saved order "LIB_Y,LIB_X" the shared store
                    // starts with Y and then X, whatever their load order was.
                    if (bibVersionName != null && bibVersionName.Trim().Length > 0 && bibleVerStore.IsBibleVersionExist(bibVersionName))
                    {
                        m_BibleVersionStore.AddBibleVersion(bibleVerStore.GetBibleVersion(bibVersionName));
                        bibleVerStore.RemoveBibleVersion(bibVersionName);
                    }
                }
                // Adds what is left, by index, taking only the slots for which
                // IsBibleVersionExist(i) is true.
                for (int i = 0; i < bibleVerStore.GetBibleVersionCount(); i++)
                {
                    if (bibleVerStore.IsBibleVersionExist(i))
                    {
                        m_BibleVersionStore.AddBibleVersion(bibleVerStore.GetBibleVersion(i));
                    }
                }
            }
            else
            {
                // Replaces the store created or cleared at the top, so in this branch that earlier
                // work is discarded.
                m_BibleVersionStore = bibleVerStore;
            }
        }

        /// <summary>
        /// Looks item up in arrayUrl, ignoring case. On the first hit it returns both the stored
        /// spelling and the color at the same index. arrayColor is read at that index without a
        /// length check, so it must be at least as long as arrayUrl. On no match the ref values are
        /// left untouched and the result is false.
        /// </summary>
        public static bool IsContains(List<string> arrayUrl, List<string> arrayColor, string item, ref string url, ref string color)
        {
            for (int i = 0; i < arrayUrl.Count; i++)
            {
                if (arrayUrl[i].ToUpper() == item.ToUpper())
                {
                    url = arrayUrl[i];
                    color = arrayColor[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive membership test that also returns the list's own spelling through
        /// result. result stays untouched when nothing matches, and the first match wins if the
        /// list holds the same name in two casings.
        /// </summary>
        public static bool IsContains(List<string> arrayItem, string item, ref string result)
        {
            foreach (string fileName in arrayItem)
            {
                if (fileName.ToUpper() == item.ToUpper())
                {
                    result = fileName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits text into its distinct runs of letters and digits and looks for topic as one
        /// whole run. The match is exact and case-sensitive, so a topic containing a space or
        /// punctuation never matches, and empty text gives false.
        /// </summary>
        public static bool IsContainText(string text, string topic)
        {
            List<string> wordArray = new List<string>();
            if (SpiltPlanTextIntoWordArray(text, ref wordArray))
            {
                if (wordArray.IndexOf(topic) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for div and for the listed void elements (br, hr, img, input and so on)
        /// and true for any other tag. The comparison is case-sensitive, so callers pass lower-case
        /// tag names.
        /// </summary>
        public static bool IsNotSpecialTag(string tag)
        {
            return tag != "div" && tag != "br" && tag != "hr" && tag != "base" && tag != "area" && tag != "basefont" && tag != "col" &&
                        tag != "frame" && tag != "img" && tag != "input" && tag != "link" && tag != "meta" && tag != "param";
        }

        /// <summary>
        /// An empty string returns true, the same answer as text that holds a special character.
        /// Otherwise the result is true as soon as any entry of WEB_SPECIAL_CHARACTER_ARRAY occurs
        /// as a substring.
        /// </summary>
        public static bool IsContainWebSpecialCharacter(string text)
        {
            if (text.Length == 0)
            {
                return true;
            }
            foreach (string item in TypeAndStore.WEB_SPECIAL_CHARACTER_ARRAY)
            {
                if (text.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Substring test against SPECIAL_CHARACTER_ARRAY. Unlike IsContainWebSpecialCharacter, it
        /// has no special case for empty text.
        /// </summary>
        public static bool IsContainSpecialCharacter(string text)
        {
            foreach (string item in TypeAndStore.SPECIAL_CHARACTER_ARRAY)
            {
                if (text.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares two "Book rest" addresses using the global name tables. Strings that are
        /// identical apart from case match at once. Otherwise each is split at its first space, and
        /// the rests must be equal ignoring case. The books must then be equal, or expand through
        /// GetBibleFullText to the same non-empty full text. So "L 3:16" equals "N 3:16" when
        /// letter name L and number name N sit at the same table index.
        /// </summary>
        public static bool IsBibleEqual(string srcBib, string destBib)
        {
            if (srcBib.ToUpper() == destBib.ToUpper())
            {
                return true;
            }
            else
            {
                // A space at position 0, or no space at all, leaves the whole string as the book
                // and an empty rest, so a bare "Book" only matches another bare book.
                int index = srcBib.IndexOf(" ");
                string srcIndex = "";
                if (index > 0)
                {
                    srcIndex = srcBib.Substring(index).Trim();
                    srcBib = srcBib.Substring(0, index).Trim();
                }

                index = destBib.IndexOf(" ");
                string destIndex ="";
                if (index > 0)
                {
                    destIndex = destBib.Substring(index).Trim();
                    destBib = destBib.Substring(0, index).Trim();
                }
                if (srcIndex.ToUpper() == destIndex.ToUpper())
                {
                    if (srcBib.ToUpper() == destBib.ToUpper())
                    {
                        return true;
                    }
                    else
                    {
                        // GetBibleFullText returns an unknown book unchanged, so two different
                        // unknown names still differ here.
                        string srcText = GetBibleFullText(srcBib);
                        string destText = GetBibleFullText(destBib);
                        if (srcText.Length > 0 && srcText.ToUpper() == destText.ToUpper())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same comparison as the two-argument overload, but the books are resolved through the
        /// lists of one version (verBibIndex) via GetBibleFullTextFromUrl. There is no shortcut for
        /// identical whole strings.
        /// </summary>
        public static bool IsBibleEqual(string verBibIndex, string srcBib, string destBib)
        {
            int index = srcBib.IndexOf(" ");
            string srcIndex = "";
            if (index > 0)
            {
                srcIndex = srcBib.Substring(index).Trim();
                srcBib = srcBib.Substring(0, index).Trim();
            }
            index = destBib.IndexOf(" ");
            string destIndex = "";
            if (index > 0)
            {
                destIndex = destBib.Substring(index).Trim();
                destBib = destBib.Substring(0, index).Trim();
            }
            if (srcIndex.ToUpper() == destIndex.ToUpper())
            {
                if (srcBib.ToUpper() == destBib.ToUpper())
                {
                    return true;
                }
                else
                {
                    string srcText = GetBibleFullTextFromUrl(verBibIndex, srcBib);
                    string destText = GetBibleFullTextFromUrl(verBibIndex, destBib);
                    if (srcText.Length > 0 && srcText.ToUpper() == destText.ToUpper())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Tells whether book text lies between bibFrom and bibTo inclusive, going by the order of
        /// TypeAndStore.ALL_BIB_NAME and ignoring case. With list A,B,C,D, from B and to D: C gives
        /// true because it is met after B, and A gives false because it is met before B. If bibTo
        /// comes before bibFrom in the list, the walk stops at bibTo and the result is false.
        /// </summary>
        public static bool IsBelong(string text, string bibFrom, string bibTo)
        {
            // This equality test is case-sensitive, while the list walk ignores case. When from
            // and to are the same string, the result only says whether text equals them exactly.
            if (bibFrom != bibTo)
            {
                bool start = false;
                // start records that bibFrom has been passed. Reaching text or bibTo before that
                // yields false.
                foreach (string bibleName in TypeAndStore.ALL_BIB_NAME)
                {
                    if (bibleName.ToUpper() == bibFrom.ToUpper())
                    {
                        start = true;
                        if (text.ToUpper() == bibleName.ToUpper())
                        {
                            return true;
                        }
                    }
                    else if (bibleName.ToUpper() == bibTo.ToUpper())
                    {
                        if (text.ToUpper() == bibleName.ToUpper())
                        {
                            return start;
                        }
                        // Reaching bibTo closes the range, so no book later in the list can match.
                        break;
                    }
                    else if (bibleName.ToUpper() == text.ToUpper())
                    {
                        return start;
                    }
                }
            }
            else if (text == bibFrom)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tells whether the single address srcUrl falls inside destUrl, which may hold several
        /// addresses and ranges. Lists are split on ';' and ',' and each piece is tested
        /// recursively, with book and chapter carried forward. A single piece is parsed into
        /// chapter and verse bounds and compared with the source chapter and verse. Example: "X
        /// 3:7" against "X 3:5-9" is true, and against "X 1:1;3:8" is false.
        /// </summary>
        public static bool IsBelongToBible(string srcUrl, string destUrl)
        {
            // Spaces inside the address part become ';', so "X 1:1 3:8" is read as the list "X
            // 1:1;3:8".
            int index = destUrl.IndexOf(" ");
            if (index > 0)
            {
                string destBible = destUrl.Substring(0, index);
                string bibleAdress = destUrl.Substring(index + 1);
                if (bibleAdress.Trim().Length > 0)
                {
                    bibleAdress = bibleAdress.Replace(" ", ";");
                    destUrl = destBible + " " + bibleAdress;
                }
            }
            if (destUrl.Contains(",") || destUrl.Contains(";"))
            {
                List<string> destUrls = new List<string>();
                // With both separators present, the text is split on ';' first and each group is
                // then split on ','. A group that yields no pieces is tested whole.
                if (destUrl.Contains(";"))
                {
                    if (destUrl.Contains(","))
                    {
                        // SpiltPlanTextIntoBibleUrlByCharacter completes pieces such as "3:8" or
                        // "8" with the book and chapter seen earlier in the same string, so each
                        // recursive call receives a full "Book chapter:verse".
                        if (SpiltPlanTextIntoBibleUrlByCharacter(destUrl, ";", ref destUrls))
                        {
                            foreach (string url in destUrls)
                            {
                                List<string> threeDestUrls = new List<string>();
                                if (SpiltPlanTextIntoBibleUrlByCharacter(url.Trim(), ",", ref threeDestUrls))
                                {
                                    foreach (string url1 in threeDestUrls)
                                    {
                                        if (IsBelongToBible(srcUrl.Trim(), url1.Trim()))
                                        {
                                            return true;
                                        }
                                    }
                                }
                                else
                                {
                                    if (IsBelongToBible(srcUrl.Trim(), url.Trim()))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (SpiltPlanTextIntoBibleUrlByCharacter(destUrl, ";", ref destUrls))
                        {
                            foreach (string url in destUrls)
                            {
                                if (IsBelongToBible(srcUrl.Trim(), url.Trim()))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With commas only, each completed piece is tested with the strings passed as
                    // they are, without trimming.
                    if (SpiltPlanTextIntoBibleUrlByCharacter(destUrl, ",", ref destUrls))
                    {
                        foreach (string url in destUrls)
                        {
                            if (IsBelongToBible(srcUrl, url))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Direct equality settles the case before any parsing. This includes a letter name
                // against the number name of the same book.
                if (IsBibleEqual(srcUrl, destUrl))
                {
                    return true;
                }
                string srcBib = srcUrl;
                string srcIndex = "";
                int srcChapter = -1, srcVerse = -1;
                // Source parsing. Chapter and verse stay -1 when missing or not numeric; "X 3"
                // gives chapter 3 and verse -1.
                index = srcUrl.IndexOf(" ");
                if (index > 0)
                {
                    srcBib = srcUrl.Substring(0, index);
                    srcIndex = srcUrl.Substring(index + 1);
                    index = srcIndex.IndexOf(":");
                    if (index > 0)
                    {
                        srcChapter = GetChapterOrVerse(srcIndex.Substring(0, index));
                        srcIndex = srcIndex.Substring(index + 1);
                        srcVerse = GetChapterOrVerse(srcIndex);
                    }
                    else
                    {
                        srcChapter = GetChapterOrVerse(srcIndex);
                    }
                }
                string destBib = destUrl;
                string destIndex = "";
                int destFromChapter = -1, destToChapter = -1, destFromVerse = -1, destToVerse = -1;
                index = destUrl.IndexOf(" ");
                if (index > 0)
                {
                    destBib = destUrl.Substring(0, index);
                    destIndex = destUrl.Substring(index + 1);
                    // Destination forms after the book are "c1:v1-c2:v2", "c:v1-v2" (one chapter),
                    // "c1-c2:v2", "c1-c2", "c:v" and "c". Any bound that is not written stays -1.
                    index = destIndex.IndexOf("-");
                    if (index > 0)
                    {
                        string fromIndex = destIndex.Substring(0, index);
                        string toIndex = destIndex.Substring(index + 1);
                        int fromColon = fromIndex.IndexOf(":");
                        int toColon = toIndex.IndexOf(":");
                        if (fromColon > 0 && toColon > 0)
                        {
                            destFromChapter = GetChapterOrVerse(fromIndex.Substring(0, fromColon));
                            destFromVerse = GetChapterOrVerse(fromIndex.Substring(fromColon + 1));
                            destToChapter = GetChapterOrVerse(toIndex.Substring(0, toColon));
                            destToVerse = GetChapterOrVerse(toIndex.Substring(toColon + 1));
                        }
                        else if (fromColon > 0)
                        {
                            destFromChapter = destToChapter = GetChapterOrVerse(fromIndex.Substring(0, fromColon));
                            destFromVerse = GetChapterOrVerse(fromIndex.Substring(fromColon + 1));
                            destToVerse = GetChapterOrVerse(toIndex);
                        }
                        else if (toColon > 0)
                        {
                            destFromChapter = GetChapterOrVerse(fromIndex);
                            destToChapter = GetChapterOrVerse(toIndex.Substring(0, toColon));
                            destToVerse = GetChapterOrVerse(toIndex.Substring(toColon + 1));
                        }
                        else
                        {
                            destFromChapter = GetChapterOrVerse(fromIndex);
                            destToChapter = GetChapterOrVerse(toIndex);
                        }
                    }
                    else
                    {
                        index = destIndex.IndexOf(":");
                        if (index > 0)
                        {
                            // A single "c:v" leaves destToVerse at -1, so the check below requires
                            // that exact verse. A bare "c" also leaves destFromVerse at -1 and
                            // matches any verse of the chapter.
                            destFromChapter = destToChapter = GetChapterOrVerse(destIndex.Substring(0, index));
                            destIndex = destIndex.Substring(index + 1);
                            destFromVerse = GetChapterOrVerse(destIndex);
                        }
                        else
                        {
                            destFromChapter = destToChapter = GetChapterOrVerse(destIndex);
                        }
                    }
                }
                // A chapter strictly between the two ends of the range always matches. On a
                // boundary chapter the verse is checked against the range: from the start verse
                // in the first chapter, up to the end verse in the last.
                if (IsBibleEqual(srcBib, destBib))
                {
                    if (srcChapter > destFromChapter && srcChapter < destToChapter)
                    {
                        return true;
                    }
                    else if (srcChapter == destFromChapter || srcChapter == destToChapter)
                    {
                        if (destToVerse > 0)
                        {
                            // Example: for dest "X 3:5-4:2" and src "X 4:1", chapter 4 is the end
                            // chapter and not the start one, so only 1 <= 2 is checked and the
                            // result is true.
                            return (srcChapter != destFromChapter || srcVerse >= destFromVerse) && (srcChapter != destToChapter || srcVerse <= destToVerse);
                        }
                        else
                        {
                            // The destination has no end verse here. A start verse of -1 means the
                            // whole chapter; otherwise the single verse must match. For "X 1-3",
                            // chapters 1 and 3 match in full here, and chapter 2 matched through
                            // the strict test above.
                            return destFromVerse == -1 || srcVerse == destFromVerse;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when url, after dropping any version prefix up to its last '_', is a known book
        /// name followed by a positive chapter or a positive "chapter:verse". Book names are
        /// checked in both global tables, ignoring case. With X a known name, "X 3:16" and "LIB_V_X
        /// 3" pass, while "X", "X 0:1" and "X 3:a" fail.
        /// </summary>
        public static bool IsBibleAddress(string url)
        {
            url = GetLastAddressShortByCharacter(url, "_");
            string bible = url.Trim();
            // The space is looked up in the untrimmed string, so leading spaces put it at position
            // 0 and the address is rejected.
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                bible = url.Substring(0, index);
                if (IsBibleName(ref bible))
                {
                    string chapterAndVerse = url.Substring(index + 1);
                    int colonIndex = chapterAndVerse.IndexOf(":");
                    if (colonIndex > 0)
                    {
                        int chapter = GetChapterOrVerse(chapterAndVerse.Substring(0, colonIndex));
                        int verse = GetChapterOrVerse(chapterAndVerse.Substring(colonIndex + 1));
                        return chapter > 0 && verse > 0;
                    }
                    else
                    {
                        int chapter = GetChapterOrVerse(chapterAndVerse);
                        return chapter > 0;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive lookup in the global letter-name table. On a hit, name is rewritten to
        /// the table's spelling; on a miss, name is left alone.
        /// </summary>
        public static bool IsBibleNameLetter(ref string name)
        {
            string[] bibleLetters = TypeAndStore.ALL_BIB_LETTER_NAME;
            foreach (string bibleLetter in bibleLetters)
            {
                if (name.ToUpper() == bibleLetter.ToUpper())
                {
                    name = bibleLetter;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same as IsBibleNameLetter, but against the global number-name table.
        /// </summary>
        public static bool IsBibleNameNumber(ref string name)
        {
            string[] bibleNumbers = TypeAndStore.ALL_BIB_NUMBER_NAME;
            foreach (string bibleNumber in bibleNumbers)
            {
                if (name.ToUpper() == bibleNumber.ToUpper())
                {
                    name = bibleNumber;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Letter names are tried before number names, so if a string appears in both tables the
        /// letter-name spelling is the one written back.
        /// </summary>
        public static bool IsBibleName(ref string name)
        {
            string[] bibleLetters = TypeAndStore.ALL_BIB_LETTER_NAME;
            foreach (string bibleLetter in bibleLetters)
            {
                if (name.ToUpper() == bibleLetter.ToUpper())
                {
                    name = bibleLetter;
                    return true;
                }
            }
            string[] bibleNumbers = TypeAndStore.ALL_BIB_NUMBER_NAME;
            foreach (string bibleNumber in bibleNumbers)
            {
                if (name.ToUpper() == bibleNumber.ToUpper())
                {
                    name = bibleNumber;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive match of text against the list of full book texts that the shared store
        /// returns for bibVerIndex.
        /// </summary>
        public static bool IsBibleText(string bibVerIndex, string text)
        {
            List<string> texts = GetBibleText(bibVerIndex);
            foreach (string name in texts)
            {
                if (text.ToUpper() == name.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive match against both global name tables, unlike IsBibleName. Strings
        /// of one character or fewer are rejected before any lookup, so a one-letter name in the
        /// tables is never reported.
        /// </summary>
        public static bool IsBible(string bib)
        {
            if (bib.Length > 1)
            {
                string[] bibles = TypeAndStore.ALL_BIB_LETTER_NAME;
                foreach (string bible in bibles)
                {
                    if (bib == bible)
                    {
                        return true;
                    }
                }
                bibles = TypeAndStore.ALL_BIB_NUMBER_NAME;
                foreach (string bible in bibles)
                {
                    if (bib == bible)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Tells whether the text ends with a book name, or contains one followed only by digits,
        /// colons and spaces, as in "see AB 3:1". Every name of both global tables is tried through
        /// CheckBibleLast on the upper-cased text. Input shorter than two characters is rejected.
        /// </summary>
        public static bool IsBibleLast(string bib)
        {
            int length = bib.Length;
            if (length > 1)
            {
                string bibUpper = bib.ToUpper();
                string[] bibles = TypeAndStore.ALL_BIB_LETTER_NAME;
                foreach (string bible in bibles)
                {
                    if (CheckBibleLast(bibUpper, bible, length))
                    {
                        return true;
                    }
                }
                bibles = TypeAndStore.ALL_BIB_NUMBER_NAME;
                foreach (string bible in bibles)
                {
                    if (CheckBibleLast(bibUpper, bible, length))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Tells whether character occurs with a digit on each side, as ':' does in "3:16". An
        /// occurrence without digits around it is passed by recursing on the text after it, so "a:b
        /// 3:1" is true. Input of three characters or fewer is always false, a hit at position 0
        /// ends the search with false, and an occurrence in the last position counts as followed by
        /// a digit.
        /// </summary>
        public static bool IsHasBible(string bibBlock, string character)
        {
            int length = bibBlock.Length;
            if (length > 2)
            {
                int index = bibBlock.IndexOf(character);
                if (index > 0 && index < length)
                {
                    char prevChar = index > 0 ? bibBlock[index - 1] : '0';
                    char nextChar = index < (length - 1) ? bibBlock[index + 1] : '9';
                    return (prevChar >= '0' && prevChar <= '9' && nextChar >= '0' && nextChar <= '9') ||
                                (index < (length - 1) && IsHasBible(bibBlock.Substring(index + 1), character));
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the vbnote value of the first span opening tag and reports whether it is exactly
        /// "see-more". The value starts one character after "vbnote=", which skips the quote, and
        /// ends at the next double quote, so the value must be double-quoted.
        /// </summary>
        public static bool IsSeeMoreText(string noteHtml)
        {
            string sp = GetSpanText(noteHtml);
            int index = IndexOf(sp, "vbnote=");
            if (index > 0)
            {
                index = index + "vbnote=".Length + 1;
                sp = sp.Substring(index);
                index = sp.IndexOf("\"");
                if (index > 0 && index < sp.Length)
                {
                    return "see-more" == sp.Substring(0, index);
                }
            }
            return false;
        }

        /// <summary>
        /// Runtime type test. `is` also accepts subclasses of the listed viewers, so a derived
        /// viewer passes without being added here.
        /// </summary>
        public static bool IsControlSupported(Window document)
        {
            return document is SearchViewer || document is DocumentViewer ||
                    document is SettingViewer || document is SeeMoreViewer;
        }

        /// <summary>
        /// Same kind of type test for the resize check. Window is an alias of
        /// System.Windows.Forms.Control, so any control can be passed.
        /// </summary>
        public static bool IsControlResizeSupported(Window document)
        {
            return document is BlankWebBrowser || document is BlankPage ||
                    document is BlankPanel || document is System.Windows.Forms.TabControl ||
                    document is System.Windows.Forms.SplitContainer || document is BlankSplitContainer ||
                    document is SearchViewer || document is GeneralSearch || document is BlankSearchViewer || 
                    document is BlankViewer;
        }

        /// <summary>
        /// True for a trimmed string that starts with "&lt;img " or "&lt;IMG " and contains SRC= in
        /// any case. A mixed-case start such as "&lt;Img " is not accepted, and empty input gives
        /// false.
        /// </summary>
        public static bool IsImageTag(string imageHtml)
        {
            string image = imageHtml.Trim();
            if (image.Length > 0)
            {
                if (image.StartsWith("<img ") || image.StartsWith("<img ".ToUpper()))
                {
                    return image.ToUpper().Contains("SRC=");
                }
            }
            return false;
        }

        /// <summary>
        /// Only the all-lower or all-upper forms "&lt;p&gt;", "&lt;P&gt;", "&lt;p " and "&lt;P "
        /// count. The string is trimmed first, so leading whitespace does not matter.
        /// </summary>
        public static bool IsStartsWithP(string htmlText)
        {
            htmlText = htmlText.Trim();
            return htmlText.StartsWith("<p>") || htmlText.StartsWith("<p>".ToUpper()) ||
                    htmlText.StartsWith("<p ") || htmlText.StartsWith("<p ".ToUpper());
        }

        /// <summary>
        /// Trailing whitespace is ignored, and only "&lt;/p&gt;" and "&lt;/P&gt;" are recognised.
        /// </summary>
        public static bool IsEndsWithP(string htmlText)
        {
            htmlText = htmlText.Trim();
            return htmlText.EndsWith("</p>") || htmlText.EndsWith("</p>".ToUpper());
        }

        /// <summary>
        /// Reports whether no neighbouring book exists in the given direction. That is the case
        /// when the book of url is the first (previous) or last (next) of its version, or is not
        /// found at all. The version is the part before the last '_', with "LIB_TT" when there is
        /// none. Letter names are searched first, then number names. With letter names A,B,C, "V_A
        /// 1:1" with previous is true and "V_B 1:1" is false.
        /// </summary>
        public static bool IsLastPreviousOrNextUrl(string url, bool previous)
        {
            string bibVerIndex = "LIB_TT";
            int index = url.LastIndexOf("_");
            if (index > 0)
            {
                bibVerIndex = url.Substring(0, index);
                url = url.Substring(index + 1);
            }
            index = url.IndexOf(" ");
            string bible = url;
            if (index > 0)
            {
                bible = url.Substring(0, index);
            }

            List<string> names = GetBibleLetterName(bibVerIndex);
            int current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    // On a match, the neighbour's index is computed in place. If it lies inside
                    // the list, a neighbour exists and the result is false; otherwise the loop
                    // carries on with the shifted counter.
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return false;
                    }
                }
                current++;
            }

            names = GetBibleNumberName(bibVerIndex);
            current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return false;
                    }
                }
                current++;
            }
            return true;
        }

        /// <summary>
        /// Same test with the version passed separately and url holding no prefix, so the first
        /// space alone separates the book.
        /// </summary>
        public static bool IsLastPreviousOrNextUrl(string bibVerIndex, string url, bool previous)
        {
            int index = url.IndexOf(" ");
            string bible = url;
            if (index > 0)
            {
                bible = url.Substring(0, index);
            }
            List<string> names = GetBibleLetterName(bibVerIndex);
            int current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return false;
                    }
                }
                current++;
            }

            names = GetBibleNumberName(bibVerIndex);
            current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return false;
                    }
                }
                current++;
            }
            return true;
        }

        /// <summary>
        /// Adds the Constants.vbStrUrl attribute to paragraph tags. The forms "&lt;p&gt;",
        /// "&lt;P&gt;", "&lt;p " and "&lt;P " are tried in that order. Only the first form present
        /// is rewritten, but every occurrence of it is. url goes inside single quotes without
        /// escaping, so it must not contain a single quote.
        /// </summary>
        public static string AddVBUrlTextIntoBlock(string text, string url)
        {
            string replaceText = text;
            if (replaceText.Contains("<p>"))
            {
                replaceText = replaceText.Replace("<p>", "<p " + Constants.vbStrUrl + "='" + url + "'>");
            }
            else if (replaceText.Contains("<p>".ToUpper()))
            {
                replaceText = replaceText.Replace("<p>".ToUpper(), "<p ".ToUpper() + Constants.vbStrUrl + "='" + url + "'>");
            }
            else if (replaceText.Contains("<p "))
            {
                replaceText = replaceText.Replace("<p ", "<p " + Constants.vbStrUrl + "='" + url + "' ");
            }
            else if (replaceText.Contains("<p ".ToUpper()))
            {
                replaceText = replaceText.Replace("<p ".ToUpper(), "<p ".ToUpper() + Constants.vbStrUrl + "='" + url + "' ");
            }
            return replaceText;
        }

        /// <summary>
        /// Replaces every "[gt=...]" marker in xmlText with a clickable numbered note and returns
        /// the new text. noteIcon supplies the number for the first marker, goes up by one per
        /// marker, and is left holding the next free number: starting at 1 with two markers, they
        /// show [1] and [2] and noteIcon ends at 3. Markers are found ignoring case.
        /// </summary>
        public static string AddLibraryNote(string xmlText, ref int noteIcon)
        {
            while (true)
            {
                // The loop ends when no marker is left, or when a marker has no ']' after it. In
                // the second case that marker and everything after it stay as they are.
                int gtIndex = IndexOf(xmlText, "[gt=");
                if (gtIndex < 0)
                {
                    break;
                }
                string gtText = xmlText.Substring(gtIndex);
                int nextIndex = gtText.IndexOf("]") + gtIndex;
                if (nextIndex <= gtIndex)
                {
                    break;
                }
                // GetTextFromXML finds the same first marker, so the note text belongs to the
                // marker being replaced. Tags inside the note are stripped before the text goes
                // into the attribute.
                string noteText = GetTextFromXML(xmlText, "[gt=");
                string noteTextPlan = GetPlanText(noteText);
                string replaceNoteText = GetLibraryNoteText(noteTextPlan, "style='font-size: 10.0pt'", noteIcon);
                // The whole marker, up to and including its ']', is replaced. The note text is
                // placed in a single-quoted attribute, so it must not contain a single quote.
                xmlText = xmlText.Substring(0, gtIndex) + replaceNoteText + xmlText.Substring(nextIndex + 1);
                noteIcon++;
            }
            return xmlText;
        }

        /// <summary>
        /// Same marker replacement as AddLibraryNote, but for a verse. Each note span also carries
        /// the address "name chapter:verse", and the visible mark is a letter in parentheses.
        /// </summary>
        public static string AddBibleNote(string xmlText, string name, string chapter, string verse, ref char noteIcon)
        {
            string gt = "[gt=";
            while (true)
            {
                int gtIndex = IndexOf(xmlText, gt);
                if (gtIndex < 0)
                {
                    break;
                }
                string gtText = xmlText.Substring(gtIndex);
                int gtEndIndex = gtText.IndexOf("]") + gtIndex;
                if (gtEndIndex <= gtIndex)
                {
                    break;
                }
                string noteText = GetTextFromXML(xmlText, gt);
                string url = name + " " + chapter + ":" + verse;
                // noteIcon runs from 'a' to 'z' and wraps. A value past 'z' is reset to 'a' before
                // use, so the note after "(z)" shows "(a)".
                if (noteIcon > 'z')
                {
                    noteIcon = 'a';
                }
                string replaceText = GetBibleNoteText(noteText, url, "style='font-size: 10.0pt'", noteIcon);
                xmlText = xmlText.Substring(0, gtIndex) + replaceText + xmlText.Substring(gtEndIndex + 1);
                noteIcon++;
            }
            return xmlText;
        }

        /// <summary>
        /// Clears the combo box and fills it with the version's full book texts up to, but not
        /// including, the entry "Ma-thi-ơ" (compared ignoring case). If the list lacks that entry,
        /// every text is added.
        /// </summary>
        public static void AddOldBibleTextIntoComboBox(string bibleVersion, ComboBox control)
        {
            List<string> oldBible = GetBibleText(bibleVersion);
            control.Items.Clear();
            foreach (string item in oldBible)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    break;
                }
                control.Items.Add(item);
            }
        }

        /// <summary>
        /// Same split, but over the global TypeAndStore.ALL_BIB_TEXT table.
        /// </summary>
        public static void AddOldBibleTextIntoComboBox(ComboBox control)
        {
            control.Items.Clear();
            foreach (string item in TypeAndStore.ALL_BIB_TEXT)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    break;
                }
                control.Items.Add(item);
            }
        }

        /// <summary>
        /// Builds the same leading part of the version's book list as an auto-complete source. The
        /// old source is cleared, suggest mode is set, and the custom source is replaced by the new
        /// collection. The combo box items themselves are untouched.
        /// </summary>
        public static void AddOldBibleTextIntoAutoCompleteStringCollectionIntoComboBox(string bibleVersion, ComboBox control)
        {
            List<string> oldBible = GetBibleText(bibleVersion);
            AutoCompleteStringCollection all = new AutoCompleteStringCollection();
            foreach (string item in oldBible)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    break;
                }
                all.Add(item);
            }
            control.AutoCompleteCustomSource.Clear();
            control.AutoCompleteMode = AutoCompleteMode.Suggest;
            control.AutoCompleteSource = AutoCompleteSource.CustomSource;
            control.AutoCompleteCustomSource = all;
        }

        /// <summary>
        /// Global-table counterpart of the method above.
        /// </summary>
        public static void AddOldBibleTextIntoAutoCompleteStringCollectionIntoComboBox(ComboBox control)
        {
            AutoCompleteStringCollection all = new AutoCompleteStringCollection();
            foreach (string item in TypeAndStore.ALL_BIB_TEXT)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    break;
                }
                all.Add(item);
            } 
            control.AutoCompleteCustomSource.Clear();
            control.AutoCompleteMode = AutoCompleteMode.Suggest;
            control.AutoCompleteSource = AutoCompleteSource.CustomSource;
            control.AutoCompleteCustomSource = all;
        }

        /// <summary>
        /// Clears the combo box and fills it with the version's texts from the entry "Ma-thi-ơ"
        /// (inclusive) to the end, the complement of AddOldBibleTextIntoComboBox. If the entry is
        /// absent, the box ends up empty.
        /// </summary>
        public static void AddNewBibleTextIntoComboBox(string bibleVersion, ComboBox control)
        {
            List<string> newBible = GetBibleText(bibleVersion);
            control.Items.Clear();
            bool add = false;
            foreach (string item in newBible)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    add = true;
                }
                if (add)
                {
                    control.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Global-table counterpart of the method above.
        /// </summary>
        public static void AddNewBibleTextIntoComboBox(ComboBox control)
        {
            control.Items.Clear();
            bool add = false;
            foreach (string item in TypeAndStore.ALL_BIB_TEXT)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    add = true;
                }
                if (add)
                {
                    control.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Auto-complete counterpart of AddNewBibleTextIntoComboBox. The same entries go into a new
        /// custom source and suggest mode is switched on.
        /// </summary>
        public static void AddNewBibleTextIntoAutoCompleteStringCollectionIntoComboBox(string bibleVersion, ComboBox control)
        {
            List<string> newBible = GetBibleText(bibleVersion);
            bool add = false;
            AutoCompleteStringCollection all = new AutoCompleteStringCollection();
            foreach (string item in newBible)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    add = true;
                }
                if (add)
                {
                    all.Add(item);
                }
            }
            control.AutoCompleteCustomSource.Clear();
            control.AutoCompleteMode = AutoCompleteMode.Suggest;
            control.AutoCompleteSource = AutoCompleteSource.CustomSource;
            control.AutoCompleteCustomSource = all;
        }

        /// <summary>
        /// Global-table counterpart of the method above.
        /// </summary>
        public static void AddNewBibleTextIntoAutoCompleteStringCollectionIntoComboBox(ComboBox control)
        {
            bool add = false;
            AutoCompleteStringCollection all = new AutoCompleteStringCollection();
            foreach (string item in TypeAndStore.ALL_BIB_TEXT)
            {
                if (item.ToUpper() == ("Ma-thi-ơ").ToUpper())
                {
                    add = true;
                }
                if (add)
                {
                    all.Add(item);
                }
            }
            control.AutoCompleteCustomSource.Clear();
            control.AutoCompleteMode = AutoCompleteMode.Suggest;
            control.AutoCompleteSource = AutoCompleteSource.CustomSource;
            control.AutoCompleteCustomSource = all;
        }

        /// <summary>
        /// Replaces the list's contents with the global full-text table. The list object itself is
        /// kept, so other references to it see the change.
        /// </summary>
        public static void AddBibleTextIntoList(ref List<string> listItem)
        {
            listItem.Clear();
            listItem.AddRange(TypeAndStore.ALL_BIB_TEXT);
        }

        /// <summary>
        /// Sets an auto-complete source made of the version's full texts, then its letter names,
        /// then its number names. Any exception, such as one raised while reading the shared store,
        /// is swallowed.
        /// </summary>
        public static void AddAllBibleIntoAutoCompleteStringCollectionIntoToolStripComboBox(string bibleVersion, ToolStripComboBox control)
        {
            try
            {
                List<string> texts = GetBibleText(bibleVersion);
                List<string> letterNames = GetBibleLetterName(bibleVersion);
                List<string> numberNames = GetBibleNumberName(bibleVersion);
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(texts.ToArray());
                all.AddRange(letterNames.ToArray());
                all.AddRange(numberNames.ToArray());
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Auto-complete source with the version's full texts only; exceptions are swallowed.
        /// </summary>
        public static void AddBibleTextIntoAutoCompleteStringCollectionIntoToolStripComboBox(string bibleVersion, ToolStripComboBox control)
        {
            try
            {
                List<string> texts = GetBibleText(bibleVersion);
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(texts.ToArray());
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Auto-complete source with the version's letter names followed by its number names;
        /// exceptions are swallowed.
        /// </summary>
        public static void AddBibleNameIntoAutoCompleteStringCollectionIntoToolStripComboBox(string bibleVersion, ToolStripComboBox control)
        {
            try
            {
                List<string> letterNames = GetBibleLetterName(bibleVersion);
                List<string> numberNames = GetBibleNumberName(bibleVersion);
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(letterNames.ToArray());
                all.AddRange(numberNames.ToArray());
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ComboBox counterpart of the ToolStripComboBox method that combines texts, letter names
        /// and number names.
        /// </summary>
        public static void AddAllBibleIntoAutoCompleteStringCollectionIntoComboBox(string bibleVersion, ComboBox control)
        {
            try
            {
                List<string> texts = GetBibleText(bibleVersion);
                List<string> letterNames = GetBibleLetterName(bibleVersion);
                List<string> numberNames = GetBibleNumberName(bibleVersion);
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(texts.ToArray());
                all.AddRange(letterNames.ToArray());
                all.AddRange(numberNames.ToArray());
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ComboBox counterpart with full texts only.
        /// </summary>
        public static void AddBibleTextIntoAutoCompleteStringCollectionIntoComboBox(string bibleVersion, ComboBox control)
        {
            try
            {
                List<string> texts = GetBibleText(bibleVersion);
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(texts.ToArray());
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ComboBox counterpart with letter names and number names.
        /// </summary>
        public static void AddBibleNameIntoAutoCompleteStringCollectionIntoComboBox(string bibleVersion, ComboBox control)
        {
            try
            {
                List<string> letterNames = GetBibleLetterName(bibleVersion);
                List<string> numberNames = GetBibleNumberName(bibleVersion);
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(letterNames.ToArray());
                all.AddRange(numberNames.ToArray());
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same three-part source, built from the global TypeAndStore tables instead of the store;
        /// exceptions are swallowed.
        /// </summary>
        public static void AddAllBibleIntoAutoCompleteStringCollectionIntoToolStripComboBox(ToolStripComboBox control)
        {
            try
            {
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(TypeAndStore.ALL_BIB_TEXT);
                all.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
                all.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Global full texts only, as an auto-complete source.
        /// </summary>
        public static void AddBibleTextIntoAutoCompleteStringCollectionIntoToolStripComboBox(ToolStripComboBox control)
        {
            try
            {
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(TypeAndStore.ALL_BIB_TEXT);
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Global letter names followed by number names, as an auto-complete source.
        /// </summary>
        public static void AddBibleNameIntoAutoCompleteStringCollectionIntoToolStripComboBox(ToolStripComboBox control)
        {
            try
            {
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
                all.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ComboBox counterpart built from the three global tables.
        /// </summary>
        public static void AddAllBibleIntoAutoCompleteStringCollectionIntoComboBox(ComboBox control)
        {
            try
            {
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(TypeAndStore.ALL_BIB_TEXT);
                all.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
                all.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ComboBox counterpart with the global full texts only.
        /// </summary>
        public static void AddBibleTextIntoAutoCompleteStringCollectionIntoComboBox(ComboBox control)
        {
            try
            {
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(TypeAndStore.ALL_BIB_TEXT);
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ComboBox counterpart with the global letter and number names.
        /// </summary>
        public static void AddBibleNameIntoAutoCompleteStringCollectionIntoComboBox(ComboBox control)
        {
            try
            {
                AutoCompleteStringCollection all = new AutoCompleteStringCollection();
                all.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
                all.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
                control.AutoCompleteCustomSource.Clear();
                control.AutoCompleteMode = AutoCompleteMode.Suggest;
                control.AutoCompleteSource = AutoCompleteSource.CustomSource;
                control.AutoCompleteCustomSource = all;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the drop-down items with the version's full texts, letter names and number
        /// names, in that order. Unlike the auto-complete variants, this does not catch exceptions.
        /// </summary>
        public static void AddAllBibleIntoToolStripComboBox(string bibleVersion, ToolStripComboBox control)
        {
            List<string> texts = GetBibleText(bibleVersion);
            List<string> letterNames = GetBibleLetterName(bibleVersion);
            List<string> numberNames = GetBibleNumberName(bibleVersion);
            control.Items.Clear();
            control.Items.AddRange(texts.ToArray());
            control.Items.AddRange(letterNames.ToArray());
            control.Items.AddRange(numberNames.ToArray());
        }

        /// <summary>
        /// Drop-down items from the version's full texts only.
        /// </summary>
        public static void AddBibleTextIntoToolStripComboBox(string bibleVersion, ToolStripComboBox control)
        {
            List<string> texts = GetBibleText(bibleVersion);
            control.Items.Clear();
            control.Items.AddRange(texts.ToArray());
        }

        /// <summary>
        /// ComboBox counterpart of AddAllBibleIntoToolStripComboBox.
        /// </summary>
        public static void AddAllBibleIntoComboBox(string bibleVersion, ComboBox control)
        {
            List<string> texts = GetBibleText(bibleVersion);
            List<string> letterNames = GetBibleLetterName(bibleVersion);
            List<string> numberNames = GetBibleNumberName(bibleVersion);
            control.Items.Clear();
            control.Items.AddRange(texts.ToArray());
            control.Items.AddRange(letterNames.ToArray());
            control.Items.AddRange(numberNames.ToArray());
        }

        /// <summary>
        /// ComboBox counterpart with the version's full texts only.
        /// </summary>
        public static void AddBibleTextIntoComboBox(string bibleVersion, ComboBox control)
        {
            List<string> texts = GetBibleText(bibleVersion);
            control.Items.Clear();
            control.Items.AddRange(texts.ToArray());
        }

        /// <summary>
        /// Drop-down items from the three global tables.
        /// </summary>
        public static void AddAllBibleIntoToolStripComboBox(ToolStripComboBox control)
        {
            control.Items.Clear();
            control.Items.AddRange(TypeAndStore.ALL_BIB_TEXT);
            control.Items.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
            control.Items.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
        }

        /// <summary>
        /// Drop-down items from the global full texts.
        /// </summary>
        public static void AddBibleTextIntoToolStripComboBox(ToolStripComboBox control)
        {
            control.Items.Clear();
            control.Items.AddRange(TypeAndStore.ALL_BIB_TEXT);
        }

        /// <summary>
        /// Drop-down items from the global letter names and number names.
        /// </summary>
        public static void AddBibleNameIntoToolStripComboBox(ToolStripComboBox control)
        {
            control.Items.Clear();
            control.Items.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
            control.Items.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
        }

        /// <summary>
        /// ComboBox counterpart built from the three global tables.
        /// </summary>
        public static void AddAllBibleIntoComboBox(ComboBox control)
        {
            control.Items.Clear();
            control.Items.AddRange(TypeAndStore.ALL_BIB_TEXT);
            control.Items.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
            control.Items.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
        }

        /// <summary>
        /// ComboBox items from the global full texts.
        /// </summary>
        public static void AddBibleTextIntoComboBox(ComboBox control)
        {
            control.Items.Clear();
            control.Items.AddRange(TypeAndStore.ALL_BIB_TEXT);
        }

        /// <summary>
        /// ComboBox items from the global letter names and number names.
        /// </summary>
        public static void AddBibleNameIntoComboBox(ComboBox control)
        {
            control.Items.Clear();
            control.Items.AddRange(TypeAndStore.ALL_BIB_LETTER_NAME);
            control.Items.AddRange(TypeAndStore.ALL_BIB_NUMBER_NAME);
        }
        
        /// <summary>
        /// Adds a CSS color to an existing style attribute by prepending "color:X;" to its value.
        /// The forms STYLE=', STYLE=", style=' and style=" are tried in that order. Only the first
        /// form present is changed, in every place it occurs.
        /// </summary>
        public static string AddColor(string text, string color)
        {
            string hypertextLink = text;
            if (hypertextLink.Contains("STYLE='"))
            {
                hypertextLink = hypertextLink.Replace("STYLE='", "STYLE='color:" + color + ";");
            }
            else if (hypertextLink.Contains("STYLE=\""))
            {
                hypertextLink = hypertextLink.Replace("STYLE=\"", "STYLE=\"color:" + color + ";");
            }
            else if (hypertextLink.Contains("style='"))
            {
                hypertextLink = hypertextLink.Replace("style='", "style='color:" + color + ";");
            }
            else if (hypertextLink.Contains("style=\""))
            {
                hypertextLink = hypertextLink.Replace("style=\"", "style=\"color:" + color + ";");
            }
            else if (hypertextLink.Contains("<span ".ToUpper()))
            {
                // With no style attribute, a style is added to span opening tags instead,
                // upper-case form first. Tags other than span are left alone.
                hypertextLink = hypertextLink.Replace("<span ".ToUpper(), "<SPAN style='color:" + color + "'");
            }
            else if (hypertextLink.Contains("<span "))
            {
                hypertextLink = hypertextLink.Replace("<span ", "<span style='color:" + color + "'");
            }
            return hypertextLink;
        }

        /// <summary>
        /// Puts a single-quoted title attribute on every span opening tag, lower-case form first.
        /// When there is no span, the whole text is wrapped in a new titled span.
        /// </summary>
        public static string AddTitleText(string text, string title)
        {
            string result = text;
            if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span title='" + title + "' ");
            }
            else if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<SPAN title='" + title + "' ");
            }
            else
            {
                result = "<span title='" + title + "'>" + result + "</span>";
            }
            return result;
        }

        /// <summary>
        /// Adds a yellow background using the same style-prepending approach as AddColor, but the
        /// lower-case style=' form is checked first.
        /// </summary>
        public static string AddBackGround(string text)
        {
            string hypertextLink = text;
            if (hypertextLink.Contains("style='"))
            {
                hypertextLink = hypertextLink.Replace("style='", "style='background-color: yellow;");
            }
            else if (hypertextLink.Contains("STYLE='"))
            {
                hypertextLink = hypertextLink.Replace("STYLE='", "STYLE='background-color: yellow;");
            }
            else if (hypertextLink.Contains("style=\""))
            {
                hypertextLink = hypertextLink.Replace("style=\"", "style=\"background-color: yellow;");
            }
            else if (hypertextLink.Contains("STYLE=\""))
            {
                hypertextLink = hypertextLink.Replace("STYLE=\"", "STYLE=\"background-color: yellow;");
            }
            else
            {
                // The last resort looks only for the lower-case "<span ", so upper-case span tags
                // without a style come back unchanged.
                hypertextLink = hypertextLink.Replace("<span ", "<span STYLE='background-color: yellow;'");
            }
            return hypertextLink;
        }

        /// <summary>
        /// Adds "cursor: hand" the same way AddColor adds a color, with the same order of forms and
        /// the same fallback to span tags.
        /// </summary>
        public static string AddHandCursor(string text)
        {
            string hypertextLink = text;
            if (hypertextLink.Contains("STYLE='"))
            {
                hypertextLink = hypertextLink.Replace("STYLE='", "STYLE='cursor: hand;");
            }
            else if (hypertextLink.Contains("STYLE=\""))
            {
                hypertextLink = hypertextLink.Replace("STYLE=\"", "STYLE=\"cursor: hand;");
            }
            else if (hypertextLink.Contains("style='"))
            {
                hypertextLink = hypertextLink.Replace("style='", "style='cursor: hand;");
            }
            else if (hypertextLink.Contains("style=\""))
            {
                hypertextLink = hypertextLink.Replace("style=\"", "style=\"cursor: hand;");
            }
            else if (hypertextLink.Contains("<span ".ToUpper()))
            {
                hypertextLink = hypertextLink.Replace("<span ".ToUpper(), "<SPAN style='cursor: hand'");
            }
            else if (hypertextLink.Contains("<span "))
            {
                hypertextLink = hypertextLink.Replace("<span ", "<span style='cursor: hand'");
            }
            return hypertextLink;
        }

        /// <summary>
        /// Finds verse references such as "AB 3:16" in the plain text of an HTML fragment and turns
        /// each into a clickable link inside the HTML. The plain text is scanned character by
        /// character while tempSen collects a candidate. CheckAndAddAddBibAddressToText then
        /// locates the candidate in result and swaps it for SpiltBible markup. bib carries the last
        /// book seen, in and out, so a bare "3:16" is linked to it. beginIndex keeps later searches
        /// after the last replacement.
        /// </summary>
        public static string AddBibAddress(string decode, ref string bib)
        {
            string result = decode;
            string planText = GetPlanText(decode);
            // Only text that has a character between two digits, such as "3:16", is scanned. Any
            // other text is returned unchanged.
            if (planText.Length > 0 && IsHasBible(planText, ":"))
            {
                string bibText = "";
                string tempSen = "";
                char prevChar = ' ';
                int beginIndex = 0;
                foreach (char currChar in planText)
                {
                    switch (currChar)
                    {
                        // A space after a non-letter, as in "3:16 ", ends the candidate; if it was
                        // linked, the space is not kept. A space after a word keeps the candidate
                        // only when its first word is a known book (IsBible). So "AB " can grow
                        // into "AB 3:16", while any other word is dropped.
                        case ' ':
                            if (!((prevChar >= 'a' && prevChar <= 'z') || (prevChar >= 'A' && prevChar <= 'Z')))
                            {
                                if (CheckAndAddAddBibAddressToText(ref result, ref bib, ref tempSen, ref beginIndex))
                                {
                                    tempSen = "";
                                    break;
                                }
                            }
                            // Trace for "xem AB 3:16.": "xem" is dropped at its space because it
                            // is not a book. "AB " is kept, digits and the colon build "AB 3:16",
                            // and the final '.' sends it to CheckAndAdd to be linked.
                            bibText = tempSen.Trim();
                            if (bibText.Length > 0)
                            {
                                int index = bibText.IndexOf(" ");
                                if (index > 0)
                                {
                                    bibText = bibText.Substring(0, index);
                                }
                                if (IsBible(bibText))
                                {
                                    tempSen += currChar;
                                    break;
                                }
                            }
                            tempSen = "";
                            break;
                        // A colon is kept only right after a digit, in a candidate already
                        // started. Otherwise the candidate is discarded.
                        case ':':
                            if ((prevChar >= '0' && prevChar <= '9') && tempSen.Length > 0)
                            {
                                tempSen += currChar;
                            }
                            else
                            {
                                tempSen = "";
                            }
                            break;
                        // Commas and hyphens extend a started candidate, which allows lists and
                        // ranges such as "3:16,18" or "3:16-18".
                        case ',':
                        case '-':
                            if (tempSen.Length > 0)
                            {
                                tempSen += currChar;
                            }
                            break;
                        // ASCII letters and digits extend the candidate. Any other character,
                        // accented letters included, ends it and triggers a replacement attempt.
                        default:
                            if (currChar >= '0' && currChar <= '9')
                            {
                                tempSen += currChar;
                            }
                            else if ((currChar >= 'a' && currChar <= 'z') || (currChar >= 'A' && currChar <= 'Z'))
                            {
                                tempSen += currChar;
                            }
                            else
                            {
                                CheckAndAddAddBibAddressToText(ref result, ref bib, ref tempSen, ref beginIndex);
                                tempSen = "";
                            }
                            break;
                    }
                    prevChar = currChar;
                }
                // A candidate that runs to the end of the text is handled here.
                CheckAndAddAddBibAddressToText(ref result, ref bib, ref tempSen, ref beginIndex);
            }
            return result;
        }

        /// <summary>
        /// Replaces each "[gt=...]" marker with " (" + a blue clickable span carrying the note and
        /// the text "Xem thêm..." + ") ". The marker must be past position 0, and the first ']' of
        /// the whole text must come after it. As soon as either condition fails, the loop stops and
        /// that marker and any later ones stay as they are.
        /// </summary>
        public static string AddNoteAndHandForLibbrary(string xmlText)
        {
            while (true)
            {
                int gtIndex = IndexOf(xmlText, "[gt=");
                int nextIndex = xmlText.IndexOf("]");
                if (gtIndex > 0 && nextIndex > gtIndex)
                {
                    string noteText = GetTextFromXML(xmlText, "[gt=");
                    string noteHead = "<span style=\"color: blue\">";
                    string tailString = "</span>";
                    noteHead = AddNoteText(noteHead, noteText);
                    noteHead = AddHandCursor(noteHead);
                    string replaceText = "Xem thêm...";
                    replaceText = " (" + noteHead + replaceText + tailString + ") ";
                    noteHead = xmlText.Substring(0, gtIndex);
                    if (nextIndex < xmlText.Length - 1)
                    {
                        tailString = xmlText.Substring(nextIndex + 1);
                    }
                    else
                    {
                        tailString = "";
                    }
                    xmlText = noteHead + replaceText + tailString;
                    continue;
                }
                break;
            }
            return xmlText;
        }

        /// <summary>
        /// Adds the Constants.vbStrUrl attribute right after "&lt;span " in every span opening tag.
        /// The upper-case form is checked first and only one form is rewritten. Text without a span
        /// comes back unchanged.
        /// </summary>
        public static string AddVBUrlText(string text, string url)
        {
            string result = text;
            if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<span ".ToUpper() + Constants.vbStrUrl + "='" + url + "' ");
            }
            else if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span " + Constants.vbStrUrl + "='" + url + "' ");
            }
            return result;
        }

        /// <summary>
        /// Same insertion for the Constants.vbStrNote attribute, upper-case form first.
        /// </summary>
        public static string AddNoteText(string text, string note)
        {
            string result = text;
            if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<span ".ToUpper() + Constants.vbStrNote + "='" + note + "' ");
            }
            else if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span " + Constants.vbStrNote + "='" + note + "' ");
            }
            return result;
        }

        public static string AddTitleAndContentText(string text, string title, string content)
        {
            string result = text;
            if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<span ".ToUpper() + Constants.vbStrTitle + "='" + title + "' " + Constants.vbStrContent + "='" + content + "' ");
            }
            else if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span " + Constants.vbStrTitle + "='" + title + "' " + Constants.vbStrContent + "='" + content + "' ");
            }
            return result;
        }

        public static string AddTitleAndHand(string text, string title)
        {
            string result = AddTitleText(text, title);
            result = AddHandCursor(result);
            return result;
        }

        public static string AddNoteAndSizeText(string text, string note, string sizeStyle)
        {
            string result = text;
            if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span " + Constants.vbStrNote + "='" + note + "' " + sizeStyle + " ");
            }
            else if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<span ".ToUpper() + Constants.vbStrNote + "='" + note + "' " + sizeStyle + " ");
            }
            return result;
        }

        public static string AddUrlAndNoteText(string text, string url, string note)
        {
            string result = text;
            if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span " + Constants.vbStrUrl + "='" + url + "' " + Constants.vbStrNote + "='" + note + "' ");
            }
            else if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<span ".ToUpper() + Constants.vbStrUrl + "='" + url + "' " + Constants.vbStrNote + "='" + note + "' ");
            }
            return result;
        }

        public static string AddUrlNoteAndSizeText(string text, string url, string note, string sizeStyle)
        {
            string result = text;
            if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span " + Constants.vbStrUrl + "='" + url + "' " + Constants.vbStrNote + "='" + note + "' " + sizeStyle + " ");
            }
            else if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<span ".ToUpper() + Constants.vbStrUrl + "='" + url + "' " + Constants.vbStrNote + "='" + note + "' " + sizeStyle + " ");
            }
            return result;
        }

        public static string AddRefAndTitleText(string text, string url)
        {
            string result = text;
            string bibleFullText = GetBibleFullTextFromLetterName(url);
            if (result.Contains("<span ".ToUpper()))
            {
                result = result.Replace("<span ".ToUpper(), "<SPAN title='" + bibleFullText + "' " + Constants.vbStrRef + "='" + url + "' ");
            }
            else if (result.Contains("<span "))
            {
                result = result.Replace("<span ", "<span title='" + bibleFullText + "' " + Constants.vbStrRef + "='" + url + "' ");
            }
            return result;
        }

        public static string AddBaseRefToHeader(string path, string result)
        {
            if (result.StartsWith("<head>"))
            {
                Uri url = new Uri(path);
                string baseRef = "<head><base href=\"" + url.AbsoluteUri + "/\"/>";
                result = result.Replace("<head>", baseRef);
            }
            return result;
        }

        public static string AddTextToVerse(string htmlText, string text, bool hasVE)
        {
            if (htmlText.Length > 0)
            {
                int index = IndexOf(htmlText, "VE'");
                if (index > 0)
                {
                    string part1 = htmlText.Substring(0, index + ("VE'").Length);
                    string part2 = htmlText.Substring(index + ("VE'").Length);
                    index = LastIndexOf(part1, "<sup><span");
                    if (index < 0)
                    {
                        index = LastIndexOf(part1, "<span ");
                    }
                    if (index > 0)
                    {
                        if (hasVE)
                        {
                            part1 = part1.Substring(0, index) + text + part1.Substring(index);
                        }
                    }
                    htmlText = part1 + AddTextToVerse(part2, text, true);
                }
            }
            return htmlText;
        }

        public static string AddZoomIntoBody(string bodyHtml, int Zoom)
        {
            if (bodyHtml.Length > 0)
            {
                if (bodyHtml.Contains("<body>"))
                {
                    bodyHtml = bodyHtml.Replace("<body>", "<body style=\"zoom: " + Zoom + "%\">");
                }
                else if (bodyHtml.Contains("<body "))
                {
                    bodyHtml = bodyHtml.Replace("<body ", "<body style=\"zoom: " + Zoom + "%\" ");
                }
                else
                {
                    bodyHtml = "<body style=\"zoom: " + Zoom + "%\">" + bodyHtml + "</body>";
                }
            }
            return bodyHtml;
        }

        public static string AddForeColorIntoSpan(string htmlText, List<string> arrayText)
        {
            string result = "";
            int index = htmlText.IndexOf("<");
            if (index >= 0)
            {
                string part1 = "";
                string part2 = "";
                string part3 = "";
                part1 = htmlText.Substring(0, index);
                htmlText = htmlText.Substring(index);
                index = htmlText.IndexOf(">");
                if (index > 0)
                {
                    part2 = htmlText.Substring(0, index + 1);
                    part3 = htmlText.Substring(index + 1);
                    result = AddForeColorIntoSpan(part1, arrayText) + part2 + AddForeColorIntoSpan(part3, arrayText);
                }
                else
                {
                    result = AddForeColorIntoSpan(part1, arrayText) + htmlText;
                }
            }
            else if (htmlText.Length > 0)
            {
                string replaceText;
                foreach (string item in arrayText)
                {
                    replaceText = "<b id=vb100><u id=vb100>" + item + "</u></b>";
                    htmlText = ReplaceItemInString(htmlText, item, replaceText, true);
                }
                result = "<span style=\"color: red\" id=vb100>" + htmlText + "</span>";
            }
            return result;
        }

        public static string AddCurrentPage(string url, TypeAndStore.PAGE_VIEWER_TYPE type)
        {
            string result = url;
            switch (type)
            {
                case TypeAndStore.PAGE_VIEWER_TYPE.BOK:
                    result = "BOK_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.DIC:
                    result = "DIC_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.INT:
                    result = "INT_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.NIT:
                    result = "NIT_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.NOT:
                    result = "NOT_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.COM:
                    result = "COM_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.PNE:
                    result = "PNE_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.CVR:
                    result = "CVR_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.SME:
                    result = "SME_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.IMG:
                    result = "IMG_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.SEA:
                    result = "SEA_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.SDC:
                    result = "SDC_" + result;
                    break;
                case TypeAndStore.PAGE_VIEWER_TYPE.MAP:
                    result = "MAP_" + result;
                    break;
            }
            return result;
        }

        public static string RemoveBoldOrUnderlineFromSpan(string text, string beginBoldOrUnderline, string endBoldOrUnderline)
        {
            string result = "";
            string part1 = "";
            string part2 = "";
            string part3 = "";

            int index = IndexOf(text, beginBoldOrUnderline);
            if (index >= 0)
            {
                part1 = text.Substring(0, index);
                text = text.Substring(index);
                part3 = text.Substring(beginBoldOrUnderline.Length);
                index = IndexOf(part3, endBoldOrUnderline);
                if (index > 0)
                {
                    part2 = part3.Substring(0, index);
                    part3 = part3.Substring(index + endBoldOrUnderline.Length);
                    result = part1 + part2 + RemoveBoldOrUnderlineFromSpan(part3, beginBoldOrUnderline, endBoldOrUnderline);
                }
                else
                {
                    result = part1 + part3;
                }
            }
            else if (text.Length > 0)
            {
                result = text;
            }
            return result;
        }

        public static string RemoveForeColorFromSpan(string text, string beginTagRemove1, string beginTagRemove2, string endTagRemove)
        {
            string result = "";
            string part1 = "";
            string part2 = "";
            string part3 = "";

            int index = IndexOf(text, beginTagRemove1);
            if (index < 0)
            {
                index = IndexOf(text, beginTagRemove2);
            }
            if (index >= 0)
            {
                part1 = text.Substring(0, index);
                text = text.Substring(index);
                part3 = text.Substring(beginTagRemove1.Length);
                index = IndexOf(part3, endTagRemove);
                if (index > 0)
                {
                    part2 = part3.Substring(0, index);
                    part3 = part3.Substring(index + endTagRemove.Length);
                    part2 = RemoveBoldOrUnderlineFromSpan(part2, "<b id=vb100>", "</b>");
                    part2 = RemoveBoldOrUnderlineFromSpan(part2, "<u id=vb100>", "</u>");
                    result = part1 + part2 + RemoveForeColorFromSpan(part3, beginTagRemove1, beginTagRemove2, endTagRemove);
                }
                else
                {
                    result = part1 + part3;
                }
            }
            else if (text.Length > 0)
            {
                result = text;
            }
            return result;
        }

        public static string RemoveTextFromTo(string text, int begin, int end)
        {
            string result = "";
            bool phrase = true;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '<')
                {
                    phrase = false;
                    result += ch;
                }
                else if (ch == '>')
                {
                    phrase = true;
                    result += ch;
                }
                else
                {
                    if (i < begin || i > end || !phrase)
                    {
                        result += ch;
                    }
                }
            }
            return result;
        }

        public static string RemoveNoteFromText(string htmlText)
        {
            string result = htmlText;
            for (int i = 0; i < 27; i++)
            {
                string text = ((TypeAndStore.DIC_HASH_CHARACTER)i).ToString().ToLower();
                result = result.Replace("(" + text + ")", "");
            }
            return result;
        }

        public static string RemoveLineHeight(string htmlText)
        {
            string result = htmlText;
            int index = IndexOf(htmlText, "line-height:");
            if (index >= 0)
            {
                string part1 = htmlText.Substring(0, index);
                string part2 = htmlText.Substring(index);
                index = part2.IndexOf("%");
                if (index > 0)
                {
                    result = part1 + RemoveLineHeight(part2.Substring(index + 1));
                }
            }
            return result;
        }

        public static string RemoveIfOfImage(string htmlText)
        {
            string result = htmlText;
            int index = IndexOf(result, "<!--[if gte vml 1]>");
            if (index > 0)
            {
                int endifIndex = LastIndexOf(result, "<![endif]-->");
                if (endifIndex > index)
                {
                    result = result.Substring(0, index) + result.Substring(endifIndex + ("<![endif]-->").Length);
                    index = IndexOf(result, "<![if !vml]>");
                    if (index > 0)
                    {
                        endifIndex = IndexOf(result, "<![endif]>");
                        if (endifIndex > index)
                        {
                            result = result.Substring(0, index) + result.Substring(index + ("<![if !vml]>").Length, endifIndex - index - ("<![if !vml]>").Length)
                                + RemoveIfOfImage(result.Substring(endifIndex + ("<![endif]>").Length));
                        }
                    }
                }
            }
            return result;
        }

        public static string RemoveText(string value, string replaceText, string spilt)
        {
            if (value.StartsWith(replaceText + " "))
            {
                int index = IndexOf(value, spilt);
                if (index > 0)
                {
                    value = value.Substring(index + 1);
                    value = RemoveText(value, replaceText, spilt);
                }
                else
                {
                    value = "";
                }
            }
            else
            {
                int index = IndexOf(value, replaceText + " ");
                if (index > 0)
                {
                    string part1 = value.Substring(0, index);
                    string part2 = value.Substring(index);
                    index = IndexOf(part2, spilt);
                    if (index > 0)
                    {
                        part2 = part2.Substring(index + 1);
                        value = part1 + RemoveText(part2, replaceText, spilt);
                    }
                    else
                    {
                        value = part1;
                    }
                }
            }
            return value;
        }

        public static string RemovePBeginAndEnd(string htmlText, string replaceText)
        {
            if (htmlText.Length > 0)
            {
                int index = IndexOf(htmlText, "<p>");
                if (index < 0)
                {
                    index = IndexOf(htmlText, "<p ");

                }
                if (index >= 0)
                {
                    string part1 = htmlText.Substring(0, index);
                    string part2 = htmlText.Substring(index);
                    index = part2.IndexOf(">");
                    if (index > 0)
                    {
                        part2 = part2.Substring(index + 1);
                    }
                    htmlText = part1 + RemovePBeginAndEnd(part2, replaceText);
                }
                if (htmlText.EndsWith(replaceText) || htmlText.EndsWith(replaceText.ToUpper()))
                {
                    htmlText = htmlText.Substring(0, (htmlText.Length - replaceText.Length));
                }
                htmlText = htmlText.Replace("</p>", replaceText);
                htmlText = htmlText.Replace("</p>".ToUpper(), replaceText);
            }
            return htmlText;
        }

        public static string RemoveVerseIndexOfText(string data, string url)
        {
            int verseIdIndex = GetVerseIndexOfText(data, url, false);
            if (verseIdIndex >= 0)
            {
                string part1 = data.Substring(0, verseIdIndex);
                string part2 = data.Substring(verseIdIndex);
                verseIdIndex = LastIndexOf(part1, "<span ");
                if (verseIdIndex > 0)
                {
                    part1 = part1.Substring(0, verseIdIndex);
                }
                else
                {
                    return data;
                }
                verseIdIndex = IndexOf(part2, "</span>");
                if (verseIdIndex > 0)
                {
                    part2 = part2.Substring(verseIdIndex + ("</span>").Length);
                }
                else
                {
                    return data;
                }
                data = part1 + part2;
            }
            return data;
        }

        public static string EncodeAndObfuscateSISO(string text)
        {
            string decode = HttpUtility.HtmlDecode(text);
            return EncDecManager.ObfuscateSISO(decode);
        }

        public static bool ObfuscateContains(string obfuscateText, string text)
        {
            return obfuscateText.Contains(EncDecManager.ObfuscateSISO(text));
        }

        public static int ObfuscateIndexOf(string obfuscateText, string text)
        {
            return IndexOf(obfuscateText, EncDecManager.ObfuscateSISO(text));
        }

        private static bool CheckAndAddAddBibAddressToText(ref string result, ref string bib, ref string tempSen, ref int beginIndex)
        {
            bool check = false;
            int len = tempSen.Length;
            if (len > 2 && tempSen.IndexOf(":") > 0)
            {
                char lastChar = tempSen[len - 1];
                if ((lastChar >= '0' && lastChar <= '9') || (lastChar >= 'a' && lastChar <= 'z'))
                {
                }
                else
                {
                    len--;
                    tempSen = tempSen.Substring(0, len);
                }
                int index = tempSen.IndexOf(" ");
                string tempBib = tempSen;
                if (index > 0)
                {
                    string aBib = tempSen.Substring(0, index);
                    if (IsBible(aBib))
                    {
                        bib = aBib;
                    }
                    else
                    {
                        return check;
                    }
                }
                if (!tempBib.Contains(bib + " "))
                {
                    tempBib = bib + " " + tempBib;
                }
                int pos = 0;
                string text = result.Substring(beginIndex);
                do
                {
                    pos = IndexOf(text, tempSen);
                    if (pos >= 0)
                    {
                        bool checkBeginTag = true;
                        for (int i = pos; i < text.Length; i++)
                        {
                            if (text[i] == '>')
                            {
                                checkBeginTag = false;
                                break;
                            }
                            if (text[i] == '<')
                            {
                                break;
                            }
                        }
                        bool checkBeginChar = (pos > 0) ? (text[pos - 1].ToString() != "'") : true;
                        bool checkEndChar = (pos + len < text.Length) ? (text[pos + len].ToString() != "'") : true;
                        if (checkBeginTag)
                        {
                            if (checkBeginChar)
                            {
                                if (checkEndChar)
                                {
                                    int beginPos = beginIndex + pos;
                                    int endPos = beginPos + len;
                                    string aText = SpiltBible(bib, tempSen);
                                    result = result.Substring(0, beginPos) + aText + result.Substring(endPos);
                                    beginIndex = beginPos + aText.Length;
                                    check = true;
                                    break;
                                }
                            }
                        }
                        beginIndex += (pos + len);
                        pos += len;
                        text = text.Substring(pos);
                    }
                } while (pos >= 0);
                return check;
            }
            return false;
        }

        private static bool CheckBibleLast(string bibUpper, string bibName, int lenght)
        {
            int lenghtName = bibName.Length;
            if (lenght >= lenghtName)
            {
                if (bibUpper.Substring(lenght - lenghtName) == bibName.ToUpper())
                {
                    return lenght > lenghtName ? !Char.IsLetterOrDigit(bibUpper[lenght - lenghtName - 1]) : true;
                }
                else
                {
                    int index = IndexOf(bibUpper, bibName);
                    if (index >= 0)
                    {
                        bool state = true;
                        string afterName = bibUpper.Substring(index + bibName.Length);
                        for (int i = 0; i < afterName.Length; i++)
                        {
                            if (afterName[i] != ':' && afterName[i] != ' ')
                            {
                                if (afterName[i] < '0' || afterName[i] > '9')
                                {
                                    state = false;
                                    break;
                                }
                            }
                        }
                        if (state)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static string HtmlDecode(string text)
        {
            return HttpUtility.HtmlDecode(text);
        }

        public static bool OpenReferenceLink(string text)
        {
            if (text.StartsWith("http//"))
            {
                text = text.Replace("http//", "http://");
            }
            if (text.StartsWith("https//"))
            {
                text = text.Replace("https//", "https://");
            }
            Process p = new Process();
            p.StartInfo.FileName = text;
            p.Start();
            return true;
        }

        public static bool OpenWikipedia(string text, bool viWiki)
        {
            Process p = new Process();
            string url = string.Format("http://" + (viWiki ? @"vi" : @"en") + ".wikipedia.org/wiki/{0}", text);
            p.StartInfo.FileName = url;
            p.Start();
            return true;
        }

        public static bool OpenGoogleMapFromLocation(string location, bool earth)
        {
            Process p = new Process();
            string url = string.Format(@"http://maps.google.com/maps?f=q&hl=vt&z=14&q={0}", location);
            p.StartInfo.FileName = url + (earth ? @"&ftr=earth.promo" : @"");
            p.Start();
            return true;
        }

        public static bool OpenGoogleMapFromLocation(double x, double y, bool earth)
        {
            Process p = new Process();
            string url = string.Format(@"http://maps.google.com/maps?f=q&hl=vt&z=14&q={0},{1}", x, y);
            p.StartInfo.FileName = url + (earth ? @"&ftr=earth.promo" : @"");
            p.Start();
            return true;
        }

        public static bool OpenGoogleMapFromName(string name, bool earth)
        {
            Process p = new Process();
            string url = string.Format(@"http://maps.google.com/maps?q={0}", name);
            p.StartInfo.FileName = url + (earth ? @"&ftr=earth.promo" : @"");
            p.Start();
            return true;
        }

        public static bool OpenVideo(string installPath)
        {
            if (installPath.Length == 0)
            {
                installPath = RegistryManager.GetCurrentInstallPath();
            }
            if (installPath.Length > 0)
            {
                string file = installPath + @"\MelriNo AD.wmv";
                if (!File.Exists(file))
                {
                    file = "MelriNo AD.wmv";
                    if (!File.Exists(file))
                    {
                        file = "";
                    }
                }
                if (file.Length > 0)
                {
                    Process p = new Process();
                    p.StartInfo.FileName = "WMPLAYER.EXE";
                    p.StartInfo.Arguments = "\"" + file + "\"";
                    p.Start();
                    return true;
                }
            }
            return false;
        }

        public static bool OpenFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                Process p = new Process();
                p.StartInfo.FileName = fileName;
                p.Start();
                return true;
            }
            return false;
        }

        public static List<string> GetBibleText(string bibVersionIndex)
        {
            return m_BibleVersionStore.GetBibleText(bibVersionIndex);
        }

        public static string GetBibleText(string bibVersionIndex, string bibName)
        {
            return m_BibleVersionStore.GetBibleText(bibVersionIndex, bibName);
        }

        public static List<string> GetBibleLetterName(string bibVersionIndex)
        {
            return m_BibleVersionStore.GetBibleLetterName(bibVersionIndex);
        }

        public static List<string> GetBibleNumberName(string bibVersionIndex)
        {
            return m_BibleVersionStore.GetBibleNumberName(bibVersionIndex);
        }

        public static List<string> GetAllBibleVersionName()
        {
            return m_BibleVersionStore.GetAllBibleVersionName();
        }

        public static List<string> GetAllBibleVersionText()
        {
            return m_BibleVersionStore.GetAllBibleVersionText();
        }

        public static List<string> GetAllBibleVersionName(bool privateLibrary, bool removeStartWiths)
        {
            return m_BibleVersionStore.GetAllBibleVersionName(privateLibrary, removeStartWiths);
        }

        public static List<string> GetAllBibleVersionText(bool privateLibrary)
        {
            return m_BibleVersionStore.GetAllBibleVersionText(privateLibrary);
        }

        public static List<string> GetAllBibleVersionToolTip()
        {
            return m_BibleVersionStore.GetAllBibleVersionToolTip();
        }

        public static int GetBibleVersionCount()
        {
            return m_BibleVersionStore.GetBibleVersionCount();
        }

        public static string GetBibleLetterNameFromComboBox(int index)
        {
            if (index < TypeAndStore.ALL_BIB_TEXT.Length)
            {
                return TypeAndStore.ALL_BIB_LETTER_NAME[index];
            }
            return "";
        }

        public static string GetBibleNumberNameFromComboBox(int index)
        {
            if (index < TypeAndStore.ALL_BIB_TEXT.Length)
            {
                return TypeAndStore.ALL_BIB_NUMBER_NAME[index];
            }
            return "";
        }

        public static string GetBibleFullText(string text)
        {
            int index = text.IndexOf(" ");
            string bibleLetterName = text;
            if (index > 0)
            {
                bibleLetterName = text.Substring(0, index);
            }
            int current = 0;
            foreach (string bible in TypeAndStore.ALL_BIB_LETTER_NAME)
            {
                if (bible.ToUpper() == bibleLetterName.ToUpper())
                {
                    if (index > 0)
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current] + text.Substring(index);
                    }
                    else
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current];
                    }
                }
                current++;
            }
            current = 0;
            foreach (string bible in TypeAndStore.ALL_BIB_NUMBER_NAME)
            {
                if (bible.ToUpper() == bibleLetterName.ToUpper())
                {
                    if (index > 0)
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current] + text.Substring(index);
                    }
                    else
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current];
                    }
                }
                current++;
            }
            return text;
        }

        public static string GetBibleFullTextFromLetterName(string text)
        {
            int index = text.IndexOf(" ");
            string bibleLetterName = text;
            if (index > 0)
            {
                bibleLetterName = text.Substring(0, index);
            }
            int current = 0;
            foreach (string bible in TypeAndStore.ALL_BIB_LETTER_NAME)
            {
                if (bible.ToUpper() == bibleLetterName.ToUpper())
                {
                    if (index > 0)
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current] + text.Substring(index);
                    }
                    else
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current];
                    }
                }
                current++;
            }
            return text;
        }

        public static string GetBibleFullTextFromNumberName(string text)
        {
            int index = text.IndexOf(" ");
            string bibleNumberName = text;
            if (index > 0)
            {
                bibleNumberName = text.Substring(0, index);
            }
            int current = 0;
            foreach (string bible in TypeAndStore.ALL_BIB_NUMBER_NAME)
            {
                if (bible.ToUpper() == bibleNumberName.ToUpper())
                {
                    if (index > 0)
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current] + text.Substring(index);
                    }
                    else
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current];
                    }
                }
                current++;
            }
            return text;
        }

        public static string GetBibleFullTextFromUrl(string versionIndex, string url)
        {
            int index = url.IndexOf(" ");
            string bibleLetterName = url;
            if (index > 0)
            {
                bibleLetterName = url.Substring(0, index);
            }
            List<string> names = GetBibleLetterName(versionIndex);
            int current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bibleLetterName.ToUpper())
                {
                    List<string> bibleTexts = GetBibleText(versionIndex);
                    if (index > 0)
                    {
                        return bibleTexts[current] + url.Substring(index);
                    }
                    else
                    {
                        return bibleTexts[current];
                    }
                }
                current++;
            }
            names = GetBibleNumberName(versionIndex);
            current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bibleLetterName.ToUpper())
                {
                    List<string> bibleTexts = GetBibleText(versionIndex);
                    if (index > 0)
                    {
                        return bibleTexts[current] + url.Substring(index);
                    }
                    else
                    {
                        return bibleTexts[current];
                    }
                }
                current++;
            }
            return url;
        }

        public static string GetBibleFullTextFromUrl(string url)
        {
            int index = url.IndexOf(" ");
            string bibleLetterName = url;
            string bibVerIndex = url;
            if (index > 0)
            {
                bibleLetterName = url.Substring(0, index);
            }
            int underscoreIndex = bibleLetterName.LastIndexOf("_");
            if (underscoreIndex > 0)
            {
                bibVerIndex = bibleLetterName.Substring(0, underscoreIndex);
                bibleLetterName = bibleLetterName.Substring(underscoreIndex + 1);
            }
            List<string> names = GetBibleLetterName(bibVerIndex);
            int current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bibleLetterName.ToUpper())
                {
                    List<string> bibleTexts = GetBibleText(bibVerIndex);
                    if (index > 0)
                    {
                        return bibleTexts[current] + url.Substring(index);
                    }
                    else
                    {
                        return bibleTexts[current];
                    }
                }
                current++;
            }
            names = GetBibleNumberName(bibVerIndex);
            current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bibleLetterName.ToUpper())
                {
                    List<string> bibleTexts = GetBibleText(bibVerIndex);
                    if (index > 0)
                    {
                        return bibleTexts[current] + url.Substring(index);
                    }
                    else
                    {
                        return bibleTexts[current];
                    }
                }
                current++;
            }
            return url;
        }

        public static string GetBibleSortTextFromUrl(string url)
        {
            string bible = GetBibShort(url);
            string bibVerIndex = GetLastShortByCharacter(url, "_");
            List<string> names = GetBibleLetterName(bibVerIndex);
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    return GetBibleText(bibVerIndex, fileName);
                }
            }
            names = GetBibleNumberName(bibVerIndex);
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    return GetBibleText(bibVerIndex, fileName);
                }
            }
            return "";
        }

        public static string GetBibleLetterNameWithAll(string text)
        {
            int current = 0;
            foreach (string fileName in TypeAndStore.ALL_BIB_TEXT)
            {
                if (fileName.ToUpper() == text.ToUpper())
                {
                    return TypeAndStore.ALL_BIB_LETTER_NAME[current];
                }
                current++;
            }
            return "";
        }

        public static string GetBibleLetterName(string bibVersionIndex, string text)
        {
            return m_BibleVersionStore.GetBibleLetterName(bibVersionIndex, text);
        }

        public static string GetBibleNumberNameWithAll(string text)
        {
            int current = 0;
            foreach (string fileName in TypeAndStore.ALL_BIB_TEXT)
            {
                if (fileName.ToUpper() == text.ToUpper())
                {
                    return TypeAndStore.ALL_BIB_NUMBER_NAME[current];
                }
                current++;
            }
            return text;
        }

        public static string GetBibleNumberName(string bibVersionIndex, string text)
        {
            return m_BibleVersionStore.GetBibleNumberName(bibVersionIndex, text);
        }

        public static string GetTextFromXML(string xmlText, string name)
        {
            int index = IndexOf(xmlText, name);
            if (index >= 0)
            {
                int nameIndex = index + name.Length;
                string text = xmlText.Substring(nameIndex);
                int lastIndex = text.IndexOf("@");
                if (lastIndex >= 0)
                {
                    return GetPlanText(text.Substring(0, lastIndex));
                }
                lastIndex = text.IndexOf("]");
                if (lastIndex > 0)
                {
                    return GetPlanText(text.Substring(0, lastIndex));
                }
                lastIndex = text.IndexOf("\"");
                if (lastIndex > 0)
                {
                    return GetPlanText(text.Substring(0, lastIndex));
                }
            }
            return "";
        }

        public static string GetFirstShortByCharacter(string url, string spilt)
        {
            int index = url.IndexOf(spilt);
            if (index > 0)
            {
                url = url.Substring(0, index);
            }
            return url;
        }

        public static string GetLastShortByCharacter(string url, string spilt)
        {
            int index = url.LastIndexOf(spilt);
            if (index > 0)
            {
                url = url.Substring(0, index);
            }
            return url;
        }

        public static string GetBibShort(string url)
        {
            int index = url.LastIndexOf("_");
            if (index > 0)
            {
                url = url.Substring(index + 1);
            }
            index = url.IndexOf(" ");
            if (index > 0)
            {
                url = url.Substring(0, index);
            }
            return url;
        }

        public static string GetLibShort(string url)
        {
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                url = url.Substring(0, index);
            }
            return url;
        }

        public static string GetFirstAddressShortByCharacter(string url, string spilt)
        {
            int index = url.IndexOf(spilt);
            if (index > 0)
            {
                url = url.Substring(index + 1);
            }
            return url;
        }

        public static string GetLastAddressShortByCharacter(string url, string spilt)
        {
            int index = url.LastIndexOf(spilt);
            if (index > 0)
            {
                url = url.Substring(index + 1);
            }
            return url;
        }
        
        public static string GetAddressShortWithLibAndPri(string url, ref bool privateLibrary)
        {
            if (url.StartsWith("PRI_") || url.StartsWith("LIB_"))
            {
                privateLibrary = url.StartsWith("PRI_");
                int index = url.IndexOf("_");
                if (index > 0)
                {
                    url = url.Substring(index + 1);
                }
            }
            return url;
        }

        public static string GetPreviousOrNextUrl(string url, bool previous)
        {
            string bibVerIndex = "LIB_TT";
            int index = url.LastIndexOf("_");
            if (index > 0)
            {
                bibVerIndex = url.Substring(0, index);
                url = url.Substring(index + 1);
            }
            index = url.IndexOf(" ");
            string bible = url;
            if (index > 0)
            {
                bible = url.Substring(0, index);
            }

            List<string> names = GetBibleLetterName(bibVerIndex);
            int current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    string part = "";
                    if (index > 0)
                    {
                        part = " " + url.Substring(index).Trim();
                    }
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return GetBibAddressFull(bibVerIndex, names[current] + part);
                    }
                }
                current++;
            }

            names = GetBibleNumberName(bibVerIndex);
            current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    string part = "";
                    if (index > 0)
                    {
                        part = " " + url.Substring(index).Trim();
                    }
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return GetBibAddressFull(bibVerIndex, names[current] + part);
                    }
                }
                current++;
            }
            return url;
        }

        public static string GetPreviousOrNextUrl(string bibVerIndex, string url, bool previous)
        {
            int index = url.IndexOf(" ");
            string bible = url;
            if (index > 0)
            {
                bible = url.Substring(0, index);
            }
            List<string> names = GetBibleLetterName(bibVerIndex);
            int current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    string part = "";
                    if (index > 0)
                    {
                        part = " " + url.Substring(index);
                    }
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return GetBibAddressFull(bibVerIndex, names[current] + part);
                    }
                }
                current++;
            }

            names = GetBibleNumberName(bibVerIndex);
            current = 0;
            foreach (string fileName in names)
            {
                if (fileName.ToUpper() == bible.ToUpper())
                {
                    string part = "";
                    if (index > 0)
                    {
                        part = " " + url.Substring(index);
                    }
                    current = previous ? (current - 1) : (current + 1);
                    if (current >= 0 && current < names.Count)
                    {
                        return GetBibAddressFull(bibVerIndex, names[current] + part);
                    }
                }
                current++;
            }
            return url;
        }

        public static string GetBibAddressFull(string bibVerIndex, string url)
        {
            if (url.Length > 0 && bibVerIndex.Length > 0)
            {
                int index = url.IndexOf("_");
                if (index > 0)
                {
                    url = url.Substring(index + 1);
                }
                url = bibVerIndex + "_" + url;
            }
            return url;
        }

        private static string GetBibAddressBlock(string text, int colonIndex)
        {
            string chapter = "";
            string verse = "";
            for (int a = colonIndex - 1; a >= 0; a--)
            {
                char aChar = text[a];
                string aString = aChar.ToString();
                if (aString == ">")
                {
                    break;
                }
                chapter = chapter + aString;
            }
            for (int a = colonIndex + 1; a < text.Length; a++)
            {
                string aString = text[a].ToString();
                if (aString == "<")
                {
                    break;
                }
                verse += aString;
            }
            return chapter + ":" + verse;
        }

        public static string GetSpanBlockText(string noteHtml, ref int beginSpanIndex, ref int endSpanIndex)
        {
            int length = noteHtml.Length;
            if (length > 0)
            {
                beginSpanIndex = IndexOf(noteHtml, "<span ");
                if (beginSpanIndex >= 0 && beginSpanIndex < length)
                {
                    noteHtml = noteHtml.Substring(beginSpanIndex);
                    endSpanIndex = IndexOf(noteHtml, "</span>");
                    if (endSpanIndex > 0)
                    {
                        int len = "</span>".Length;
                        if (endSpanIndex + len < length)
                        {
                            noteHtml = noteHtml.Substring(0, endSpanIndex + len);
                        }
                        endSpanIndex += (beginSpanIndex + len);
                        return noteHtml;
                    }
                }
            }
            return "";
        }

        public static string GetBibleVersionTextWithUrl(string url)
        {
            string bibVerIndex = url;
            int index = url.LastIndexOf("_");
            if (index > 0)
            {
                bibVerIndex = url.Substring(0, index);
            }
            return GetBibleVersionText(bibVerIndex);
        }

        public static string GetPreviousBibleVersionName(string bibVersionName)
        {
            return m_BibleVersionStore.GetPreviousBibleVersionName(bibVersionName);
        }

        public static string GetNextBibleVersionName(string bibVersionName)
        {
            return m_BibleVersionStore.GetNextBibleVersionName(bibVersionName);
        }

        public static string GetBibleVersionName(string bibVersionText)
        {
            return m_BibleVersionStore.GetBibleVersionName(bibVersionText);
        }

        public static string GetBibleVersionText(string bibVersionName)
        {
            return m_BibleVersionStore.GetBibleVersionText(bibVersionName);
        }

        public static string GetBibleVersionToolTip(string bibVersionName)
        {
            return m_BibleVersionStore.GetBibleVersionToolTip(bibVersionName);
        }

        private static string GetBibleTextWithAll(string bib)
        {
            if (bib.Length > 1)
            {
                int bibCount1 = TypeAndStore.ALL_BIB_LETTER_NAME.Length;
                int bibCount2 = TypeAndStore.ALL_BIB_NUMBER_NAME.Length;
                for (int current = 0; current < bibCount1; current++)
                {
                    if (bib.ToUpper() == TypeAndStore.ALL_BIB_LETTER_NAME[current].ToUpper())
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current];
                    }
                }
                for (int current = 0; current < bibCount2; current++)
                {
                    if (bib.ToUpper() == TypeAndStore.ALL_BIB_NUMBER_NAME[current].ToUpper())
                    {
                        return TypeAndStore.ALL_BIB_TEXT[current];
                    }
                }
            }
            return "";
        }

        public static int GetBibleIndex(string bib)
        {
            if (bib.Length > 1)
            {
                int bibCount1 = TypeAndStore.ALL_BIB_LETTER_NAME.Length;
                int bibCount2 = TypeAndStore.ALL_BIB_NUMBER_NAME.Length;
                for (int i = 0; i < bibCount1; i++)
                {
                    if (bib.ToUpper() == TypeAndStore.ALL_BIB_LETTER_NAME[i].ToUpper())
                    {
                        return i;
                    }
                }
                for (int i = 0; i < bibCount2; i++)
                {
                    if (bib.ToUpper() == TypeAndStore.ALL_BIB_NUMBER_NAME[i].ToUpper())
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static bool GetBibChapterAndVerse(string text, bool checkVerse, ref TypeAndStore.DOCUMENT_ADDRESS bibAddress)
        {
            if (text.Length > 0 && text.Contains(":"))
            {
                int index = text.IndexOf(" ");
                if (index > 0)
                {
                    bibAddress.Name = text.Substring(0, index);
                    text = text.Substring(index + 1);
                    index = text.IndexOf(":");
                    if (index > 0)
                    {
                        bibAddress.Chapter = GetChapterOrVerse(text.Substring(0, index));
                        bibAddress.Verse = GetChapterOrVerse(text.Substring(index + 1));
                        if (checkVerse)
                        {
                            return (bibAddress.Chapter > 0 && bibAddress.Verse > 0);
                        }
                        else
                        {
                            return (bibAddress.Chapter > 0);
                        }
                    }
                    else
                    {
                        bibAddress.Chapter = GetChapterOrVerse(text);
                        return bibAddress.Chapter > 0;
                    }
                }
            }
            return false;
        }

        public static bool GetLibNameAndChapter(string text, bool checkVerse, ref TypeAndStore.DOCUMENT_ADDRESS libAddress)
        {
            if (text.Length > 0)
            {
                int index = text.IndexOf(" ");
                if (index > 0)
                {
                    libAddress.Name = text.Substring(0, index);
                    text = text.Substring(index + 1);
                    index = text.IndexOf(":");
                    if (index > 0)
                    {
                        libAddress.Chapter = GetChapterOrVerse(text.Substring(0, index));
                        libAddress.Verse = GetChapterOrVerse(text.Substring(index + 1));
                        if (checkVerse)
                        {
                            return (libAddress.Chapter >= 0 && libAddress.Verse > 0);
                        }
                        else
                        {
                            return (libAddress.Chapter >= 0);
                        }
                    }
                    else
                    {
                        libAddress.Chapter = GetChapterOrVerse(text);
                        return (libAddress.Chapter >= 0);
                    }
                }
            }
            return false;
        }

        public static int GetChapterOrVerse(string text)
        {
            if (text.Length > 0)
            {
                int value = 0;
                if (int.TryParse(text, out value))
                {
                    return value;
                }
            }
            return -1;
        }

        public static Size GetSize(string text)
        {
            if (text.Length > 0)
            {
                string[] sizes = text.Split(',');
                if (sizes.Length > 1)
                {
                    int width = 0, height = 0;
                    try
                    {
                        width = Convert.ToInt32(sizes[0]);
                    }
                    catch
                    {
                    }
                    try
                    {
                        height = Convert.ToInt32(sizes[1]);
                    }
                    catch
                    {
                    }
                    return new Size(width, height);
                }
            }
            return new Size(0, 0);
        }

        public static Point GetPosition(string text)
        {
            if (text.Length > 0)
            {
                string[] positions = text.Split(',');
                if (positions.Length > 1)
                {
                    int x = 0, y = 0;
                    try
                    {
                        x = Convert.ToInt32(positions[0]);
                    }
                    catch
                    {
                    }
                    try
                    {
                        y = Convert.ToInt32(positions[1]);
                    }
                    catch
                    {
                    }
                    return new Point(x, y);
                }
            }
            return new Point(0, 0);
        }

        public static string GetTitleText(string noteHtml)
        {
            string sp = GetSpanText(noteHtml);
            int index = IndexOf(sp, "vbtitle=");
            if (index > 0)
            {
                index = index + "vbtitle=".Length + 1;
                sp = sp.Substring(index);
                index = sp.IndexOf("\"");
                if (index > 0 && index < sp.Length)
                {
                    return sp.Substring(0, index);
                }
            }
            return "";
        }

        public static string GetNoteText(string noteHtml)
        {
            string sp = GetSpanText(noteHtml);
            int index = IndexOf(sp, "vbnote=");
            if (index > 0)
            {
                index = index + "vbnote=".Length + 1;
                sp = sp.Substring(index);
                index = sp.IndexOf("\"");
                if (index > 0 && index < sp.Length)
                {
                    return sp.Substring(0, index);
                }
            }
            return "";
        }

        public static void GetImageRefText(string imageHtml, ref List<string> srcImg)
        {
            int tagLength = "<img ".Length;
            int index = IndexOf(imageHtml, "<img ");
            if (index < 0)
            {
                tagLength = "<v:imagedata ".Length;
                index = IndexOf(imageHtml, "<v:imagedata ");
            }
            if (index >= 0)
            {
                string imageBegin = imageHtml.Substring(0, index);
                string imageEnd = imageHtml.Substring(index + tagLength);
                string first = GetImageRefText(imageBegin);
                if (first.Length > 0 && !srcImg.Contains(first))
                {
                    srcImg.Add(first);
                }
                string last = GetImageRefText(imageEnd);
                if (last.Length > 0 && !srcImg.Contains(last))
                {
                    srcImg.Add(last);
                }
                GetImageRefText(imageEnd, ref srcImg);
            }
        }

        public static string GetImageRefText(string imageHtml)
        {
            string result = imageHtml;
            int index = IndexOf(result, "src=");
            if (index > 0)
            {
                string text = result.Substring(index + "src=".Length + 1);
                index = text.IndexOf("\"");
                if (index < 0)
                {
                    index = text.IndexOf("'");
                }
                if (index > 0)
                {
                    return text.Substring(0, index);
                }
            }
            return "";
        }

        public static Size GetImageSize(string imageHtml)
        {
            Size size = new Size();
            size.Width = GetImageWidthOrHeight(imageHtml, "width=");
            size.Height = GetImageWidthOrHeight(imageHtml, "height=");
            return size;
        }

        public static int GetImageWidthOrHeight(string imageHtml, string tag)
        {
            string image = imageHtml;
            if (image.StartsWith("<img ") || image.StartsWith("<img ".ToUpper()))
            {
                int index = IndexOf(image, tag);
                if (index > 0)
                {
                    string value = image.Substring(index + tag.Length);
                    string temp = "";
                    foreach (char ch in value)
                    {
                        if (!char.IsDigit(ch))
                        {
                            break;
                        }
                        temp = temp + ch;
                    }
                    if (temp.Length > 0)
                    {
                        return GetChapterOrVerse(temp);
                    }
                }
            }
            return 0;
        }

        public static Image GetImage(int type, bool large, bool allowCopy)
        {
            if (large)
            {
                return GetLargeImage(type, allowCopy);
            }
            return GetSmallImage(type, allowCopy);
        }

        public static Image GetLargeImage(int type, bool allowCopy)
        {
            switch ((TypeAndStore.PAGE_VIEWER_TYPE)type)
            {
                case TypeAndStore.PAGE_VIEWER_TYPE.BIB:
                    return Resources.Bible;
                case TypeAndStore.PAGE_VIEWER_TYPE.BOK:
                    return (!allowCopy) ? Resources.Book : Resources.Book_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.COM:
                    return (!allowCopy) ? Resources.Comparison : Resources.Comparison_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.DIC:
                case TypeAndStore.PAGE_VIEWER_TYPE.SDC:
                    return (!allowCopy) ? Resources.Dictionary : Resources.Dictionary_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.INT:
                    return (!allowCopy) ? Resources.Interpretation : Resources.Interpretation_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.NIT:
                    return (!allowCopy) ? Resources.Note_Interpretation : Resources.Note_Interpretation_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.NOT:
                    return (!allowCopy) ? Resources.Note : Resources.Note_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.CVR:
                    return (!allowCopy) ? Resources.Compare_Version : Resources.Compare_Version_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.SME:
                    return (!allowCopy) ? Resources.See_More : Resources.See_More_Copy;
                case TypeAndStore.PAGE_VIEWER_TYPE.NTV:
                    return Resources.New_Tab;
                case TypeAndStore.PAGE_VIEWER_TYPE.PNE:
                    return Resources.Private_Note;
                case TypeAndStore.PAGE_VIEWER_TYPE.SEA:
                    return Resources.Tab_Search;
                case TypeAndStore.PAGE_VIEWER_TYPE.MAP:
                    return Resources.Map;
                case TypeAndStore.PAGE_VIEWER_TYPE.STG:
                    return Resources.Setting;
                default:
                    return Resources.Bible;
            }
        }

        public static Image GetSmallImage(int type, bool allowCopy)
        {
            switch ((TypeAndStore.PAGE_VIEWER_TYPE)type)
            {
                case TypeAndStore.PAGE_VIEWER_TYPE.BIB:
                    return Resources.Bible_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.BOK:
                    return (!allowCopy) ? Resources.Book_Small : Resources.Book_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.COM:
                    return (!allowCopy) ? Resources.Comparison_Small : Resources.Comparison_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.DIC:
                case TypeAndStore.PAGE_VIEWER_TYPE.SDC:
                    return (!allowCopy) ? Resources.Dictionary_Small : Resources.Dictionary_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.INT:
                    return (!allowCopy) ? Resources.Interpretation_Small : Resources.Interpretation_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.NIT:
                    return (!allowCopy) ? Resources.Note_Interpretation_Small : Resources.Note_Interpretation_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.NOT:
                    return (!allowCopy) ? Resources.Note_Small : Resources.Note_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.CVR:
                    return (!allowCopy) ? Resources.Compare_Version_Small : Resources.Compare_Version_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.SME:
                    return (!allowCopy) ? Resources.See_More_Small : Resources.See_More_Copy_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.NTV:
                    return Resources.New_Tab_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.PNE:
                    return Resources.Private_Note_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.SEA:
                    return Resources.Tab_Search_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.MAP:
                    return Resources.Map_Small;
                case TypeAndStore.PAGE_VIEWER_TYPE.STG:
                    return Resources.Setting_Small;
                default:
                    return Resources.Bible_Small;
            }
        }

        public static string GetBaseRefText(string headerHtml, bool privateNote)
        {
            string result = headerHtml;
            if (privateNote)
            {
                int index = IndexOf(result, "<img ");
                if (index >= 0)
                {
                    result = result.Substring(index);
                    index = result.IndexOf(">");
                    if (index > 0)
                    {
                        result = result.Substring(0, index + 1);
                        index = IndexOf(result, "src=");
                        if (index > 0)
                        {
                            result = result.Substring(index + "src=".Length + 1);
                            index = result.IndexOf("'");
                            if (index < 0)
                            {
                                index = result.IndexOf("\"");
                            }
                            if (index > 0)
                            {
                                return result.Substring(0, index);
                            }
                        }
                    }
                }
            }
            else if (result.StartsWith("<head>") || result.StartsWith("<HEAD>"))
            {
                int index = IndexOf(result, "<base ");
                if (index > 0)
                {
                    result = result.Substring(index);
                    index = result.IndexOf(">");
                    if (index > 0)
                    {
                        return result.Substring(0, index + 1);
                    }
                }
            }
            return "";
        }

        public static string GetBibleNoteText(string note, string url, string sizeStyle, char noteIcon)
        {
            string noteHead = "<span style=\"color: #984806\">";
            string tailString = "</span>";
            noteHead = AddUrlNoteAndSizeText(noteHead, url, note, sizeStyle);
            noteHead = AddHandCursor(noteHead);
            string replaceText = "(" + noteIcon + ")";
            return noteHead + replaceText + tailString;
        }

        public static string GetLibraryNoteText(string note, string sizeStyle, int noteIcon)
        {
            string noteHead = "<span style=\"color: #984806\">";
            string tailString = "</span>";
            noteHead = AddNoteAndSizeText(noteHead, note, sizeStyle);
            noteHead = AddHandCursor(noteHead);
            noteHead = AddTitleText(noteHead, "(xem thêm)");
            string replaceText = "[<U>" + noteIcon + "</U>]";
            return noteHead + replaceText + tailString;
        }

        public static string GetContentOfChapterText(string planText, string name)
        {
            int index = IndexOf(planText, name);
            if (index >= 0)
            {
                int nameIndex = index + name.Length;
                string text = planText.Substring(nameIndex);
                int lastIndex = text.IndexOf("]");
                if (lastIndex > 0)
                {
                    return text.Substring(0, lastIndex);
                }
                return text;
            }
            return "";
        }

        public static string GetDecodeContentOfChapterText(string planText, string name)
        {
            int index = IndexOf(planText, name);
            if (index >= 0)
            {
                int nameIndex = index + name.Length;
                string text = planText.Substring(nameIndex);
                text = text.ToUpper();
                int lastIndex = text.IndexOf("]");
                if (lastIndex > 0)
                {
                    return HtmlDecode(text.Substring(0, lastIndex));
                }
                return HtmlDecode(text);
            }
            return "";
        }

        public static string GetContentText(string contentHtml)
        {
            string sp = GetSpanText(contentHtml);
            int index = IndexOf(sp, "vbcontent=");
            if (index > 0)
            {
                index = index + "vbcontent=".Length + 1;
                sp = sp.Substring(index);
                index = sp.IndexOf("\"");
                if (index > 0 && index < sp.Length)
                {
                    return sp.Substring(0, index);
                }
            }
            return "";
        }

        public static string GetDecodeTextFromXML(string planText, string name)
        {
            int index = IndexOf(planText, name);
            if (index >= 0)
            {
                int nameIndex = index + name.Length;
                string text = planText.Substring(nameIndex);
                int lastIndex = text.IndexOf("@");
                if (lastIndex >= 0)
                {
                    return HtmlDecode(text.Substring(0, lastIndex));
                }
                lastIndex = text.IndexOf("]");
                if (lastIndex > 0)
                {
                    return HtmlDecode(text.Substring(0, lastIndex));
                }
            }
            return "";
        }

        public static string GetFontSize(string context)
        {
            string findString = "style='font-size:";
            int index = IndexOf(context, findString);
            if (index >= 0)
            {
                index += findString.Length;
                string text = context.Substring(index);
                int lastIndex = IndexOf(text, "pt");
                if (lastIndex >= 0)
                {
                    return context.Substring(index, lastIndex);
                }
            }
            return "";
        }

        public static double GetDoubleFontSize(string text)
        {
            if (text.Length > 0)
            {
                try
                {
                    int index = text.IndexOf(".");
                    if (index < 0)
                    {
                        index = text.IndexOf(",");
                    }
                    if (index > 0)
                    {
                        string frac = text.Substring(index + 1);
                        text = text.Substring(0, index);
                        if (frac.Length == 0)
                        {
                            return Convert.ToDouble(text);
                        }
                        else
                        {
                            return Convert.ToDouble(text) + Convert.ToDouble(frac) / 10;
                        }
                    }
                    else
                    {
                        return Convert.ToDouble(text);
                    }
                }
                catch
                {
                }
            }
            return 0;
        }

        public static string GetHRefText(string noteHtml)
        {
            int index = IndexOf(noteHtml, "href=");
            if (index >= 0)
            {
                string text = noteHtml.Substring(index + "href=".Length + 1);
                int endIndex = text.IndexOf("'");
                if (endIndex < 0)
                {
                    endIndex = text.IndexOf("\"");
                }
                if (endIndex > 0)
                {
                    text = text.Substring(0, endIndex);
                }
                return text;
            }
            return "";
        }

        public static string GetRefText(string noteHtml)
        {
            string reff = GetSpanText(noteHtml).Trim();
            string text = GetPlanText(noteHtml);
            text = text.Trim();
            if (reff.Length > 0 && text.Length > 0)
            {
                int index = IndexOf(reff, "vbref=");
                if (index >= 0)
                {
                    string aText = reff.Substring(index + "vbref=".Length + 1);
                    int idex = aText.IndexOf("'");
                    if (idex > 0)
                    {
                        aText = aText.Substring(0, idex);
                    }
                    else
                    {
                        idex = aText.IndexOf("\"");
                        if (idex > 0)
                        {
                            aText = aText.Substring(0, idex);
                        }
                    }
                    if (aText.Contains(text))
                    {
                        return aText;
                    }
                }
            }
            return "";
        }

        public static string GetLinkText(string noteHtml)
        {
            string sp = GetSpanText(noteHtml);
            int index = IndexOf(sp, "vblink=");
            if (index > 0)
            {
                index = index + "vblink=".Length + 1;
                sp = sp.Substring(index);
                index = sp.IndexOf("'");
                if (index > 0 && index < sp.Length)
                {
                    return sp.Substring(0, index);
                }
                index = sp.IndexOf("\"");
                if (index > 0 && index < sp.Length)
                {
                    return sp.Substring(0, index);
                }
            }
            return "";
        }

        public static string GetSpanText(string noteHtml)
        {
            int index = IndexOf(noteHtml, "<span ");
            if (index >= 0)
            {
                string text = noteHtml.Substring(index);
                int endIndex = text.IndexOf(">") + 1;
                if (endIndex > 1)
                {
                    return text.Substring(0, endIndex);
                }
            }
            return "";
        }

        public static string GetLastSpanText(string noteHtml)
        {
            int index = LastIndexOf(noteHtml, "<span ");
            if (index >= 0)
            {
                string text = noteHtml.Substring(index);
                int endIndex = text.IndexOf(">");
                if (endIndex > 0)
                {
                    return text.Substring(0, endIndex + 1);
                }
            }
            return "";
        }

        public static string GetSpanBlockText(string noteHtml)
        {
            int beginIndex = 0;
            int len = "<span ".Length;
            beginIndex = IndexOf(noteHtml, "<span ");
            if (beginIndex >= 0)
            {
                noteHtml = noteHtml.Substring(beginIndex);
                int endIndex = 0;
                int endTagLength = "</span>".Length;
                endIndex = IndexOf(noteHtml, "</span>") + endTagLength;
                if (endIndex > endTagLength)
                {
                    noteHtml = noteHtml.Substring(0, endIndex);
                    if (noteHtml.Length > len)
                    {
                        string temp = noteHtml.Substring(len);
                        temp = GetSpanBlockText(temp);
                        if (temp.Length > 0)
                        {
                            noteHtml = temp;
                        }
                    }
                    return noteHtml;
                }
            }
            return "";
        }

        public static string GetSentenceBlockText(string noteHtml)
        {
            int point = noteHtml.IndexOf(".");
            int semicolon = noteHtml.IndexOf(";");
            int index = 0;
            if (point > 0 && semicolon > 0)
            {
                index = (point < semicolon) ? point : semicolon;
            }
            else if (point > 0)
            {
                index = point;
            }
            else if (semicolon > 0)
            {
                index = semicolon;
            }
            if (index > 0)
            {
                return noteHtml.Substring(0, index + 1);
            }
            return "";
        }

        public static string GetPlanTextAndReplaceText(string htmlText, string replacedText, string text)
        {
            htmlText = htmlText.Trim();
            if (htmlText.Contains("<") || htmlText.Contains(">"))
            {
                int index = IndexOf(htmlText, replacedText);
                if (index > 0)
                {
                    string part1 = htmlText.Substring(0, index);
                    string part2 = htmlText.Substring(index + replacedText.Length);
                    part1 = GetPlanText(part1);
                    part2 = GetPlanTextAndReplaceText(part2, replacedText, text);
                    if (part1.Trim().Length > 0 && part2.Trim().Length > 0)
                    {
                        return part1 + text + part2;
                    }
                    return part1 + part2;
                }
            }
            return GetPlanText(htmlText);
        }

        public static string GetPlanTextOfGt(string htmlText, string begin, string end)
        {
            htmlText = htmlText.Trim();
            if (htmlText.Contains("<") || htmlText.Contains(">"))
            {
                string bodyText = htmlText;
                string result = "";
                while (true)
                {
                    int index = IndexOf(bodyText, begin);
                    if (index >= 0)
                    {
                        result = result + bodyText.Substring(0, index);
                        bodyText = bodyText.Substring(index);
                        string tagText = "";
                        index = IndexOf(bodyText, end);
                        if (index > 0)
                        {
                            tagText = bodyText.Substring(0, index + 1);
                            int tagTextBegin = 0;
                            string text = "";
                            foreach (char aChar in tagText)
                            {
                                if (aChar == '<')
                                {
                                    text = aChar.ToString();
                                }
                                else if (aChar == '>')
                                {
                                    text += aChar.ToString();
                                    if (text.Contains("<span ") || text.Contains("<span ".ToUpper()))
                                    {
                                        tagTextBegin++;
                                    }
                                    else if (text.Contains("</span>") || text.Contains("</span>".ToUpper()))
                                    {
                                        tagTextBegin--;
                                    }
                                    text = "";
                                }
                                else
                                {
                                    text += aChar.ToString();
                                }
                            }

                            tagText = GetPlanText(tagText);
                            if (tagTextBegin > 0)
                            {
                                if ((index + 1) < bodyText.Length)
                                {
                                    bodyText = bodyText.Substring(index + 1);
                                    index = IndexOf(bodyText, "</span>");
                                    if (index >= 0)
                                    {
                                        bodyText = bodyText.Substring(index + "</span>".Length);
                                    }
                                }
                                else
                                {
                                    bodyText = "";
                                }
                            }
                            else if (tagTextBegin == 0)
                            {
                                if ((index + 1) < bodyText.Length)
                                {
                                    bodyText = bodyText.Substring(index + 1);
                                }
                                else
                                {
                                    bodyText = "";
                                }
                            }
                            else
                            {
                                if ((index + 1) < bodyText.Length)
                                {
                                    bodyText = bodyText.Substring(index + 1);
                                }
                                else
                                {
                                    bodyText = "";
                                }
                                index = LastIndexOf(result, "<span ");
                                if (index >= 0)
                                {
                                    result = result.Substring(0, index);
                                }
                            }
                            result = result + tagText;
                            continue;
                        }
                    }
                    result += bodyText;
                    break;
                }
                htmlText = result;
            }
            return htmlText;
        }
        
        public static string GetPlanText(string htmlText)
        {
            htmlText = htmlText.Trim();
            if (htmlText.Contains("<") || htmlText.Contains(">"))
            {
                bool inTag = false;
                string text = "";
                foreach (char ch in htmlText)
                {
                    if (ch == '<')
                    {
                        inTag = true;
                    }
                    else if (ch == '>')
                    {
                        inTag = false;
                    }
                    else
                    {
                        if (!inTag)
                        {
                            text += ch;
                        }
                    }
                }
                return text;
            }
            return htmlText;
        }

        public static string GetVBUrlText(string htmlText)
        {
            htmlText = htmlText.Trim();
            int index = IndexOf(htmlText, "vburl=");
            if (index >= 0)
            {
                string text = htmlText.Substring(index + "vburl=".Length + 1);
                int endIndex = text.IndexOf("'");
                if (endIndex > 0)
                {
                    return text.Substring(0, endIndex);
                }
                else
                {
                    endIndex = text.IndexOf("\"");
                    if (endIndex > 0)
                    {
                        return text.Substring(0, endIndex);
                    }
                }
            }
            return "";
        }

        public static string GetVBContentText(string htmlText)
        {
            htmlText = htmlText.Trim();
            int index = IndexOf(htmlText, "content=");
            if (index >= 0)
            {
                string text = htmlText.Substring(index + ("content=").Length + 1);
                int endIndex = text.IndexOf("'");
                if (endIndex > 0)
                {
                    return text.Substring(0, endIndex);
                }
                else
                {
                    endIndex = text.IndexOf("\"");
                    if (endIndex > 0)
                    {
                        return text.Substring(0, endIndex);
                    }
                }
            }
            return "";
        }

        public static bool GetAllUrlByOr(List<string> firstArray, ref List<string> urlArray)
        {
            if (urlArray.Count > 0)
            {
                List<string> old = new List<string>(urlArray);
                foreach (string url in firstArray)
                {
                    if (!old.Contains(url))
                    {
                        urlArray.Add(url);
                    }
                }
            }
            else
            {
                urlArray.AddRange(firstArray);
            }
            return urlArray.Count > 0;
        }

        public static bool GetAllUrlByAnd(List<string> firstArray, ref List<string> urlArray)
        {
            if (urlArray.Count > 0)
            {
                List<string> old = new List<string>(urlArray);
                urlArray.Clear();
                foreach (string url in old)
                {
                    if (firstArray.Contains(url))
                    {
                        urlArray.Add(url);
                    }
                }
            }
            else
            {
                urlArray.AddRange(firstArray);
            }
            return urlArray.Count > 0;
        }

        public static bool GetAllUrlByAnd(string fromBible, string toBible, List<string> firstArray, ref List<string> urlArray)
        {
            if (urlArray.Count > 0)
            {
                List<string> old = new List<string>(urlArray);
                urlArray.Clear();
                foreach (string url in old)
                {
                    if (firstArray.Contains(url))
                    {
                        string bible = GetBibShort(url);
                        if (IsBelong(bible, fromBible, toBible))
                        {
                            urlArray.Add(url);
                        }
                    }
                }
            }
            else
            {
                foreach (string url in firstArray)
                {
                    string bible = GetBibShort(url);
                    if (IsBelong(bible, fromBible, toBible))
                    {
                        urlArray.Add(url);
                    }
                }
            }
            return urlArray.Count > 0;
        }

        public static bool GetAllUrl(string item, ref List<string> urlArray)
        {
            List<string> aUrlArray = new List<string>();
            if (SpiltPlanTextIntoArray(item, ',', ref aUrlArray))
            {
                GetAllUrlByAnd(aUrlArray, ref urlArray);
            }
            return urlArray.Count > 0;
        }

        public static bool GetAllUrl(string item, string fromBible, string toBible, ref List<string> urlArray)
        {
            List<string> aUrlArray = new List<string>();
            if (SpiltPlanTextIntoArray(item, ',', ref aUrlArray))
            {
                GetAllUrlByAnd(fromBible, toBible, aUrlArray, ref urlArray);
            }
            return urlArray.Count > 0;
        }

        public static bool GetArrayWordDic(string planText, ref List<string> arrayWord)
        {
            if (planText != null && planText.Length > 0)
            {
                List<string> texts = new List<string>();
                if (SpiltPlanTextIntoArray(planText, '(', ')', ref texts))
                {
                    foreach (string text in texts)
                    {
                        SpiltPlanTextIntoArray(text, ',', ref arrayWord);
                    }
                }
            }
            return arrayWord.Count > 0;
        }

        public static void GetViAndEnWikipedia(string wikipedia, ref string[] viWikipedia, ref string[] enWikipedia)
        {
            string vietWiki = wikipedia;
            int index = vietWiki.IndexOf("(");
            if (index > 0)
            {
                vietWiki = vietWiki.Substring(0, index);
                string engWiki = wikipedia.Substring(index + 1);
                index = engWiki.IndexOf(")");
                if (index > 0)
                {
                    engWiki = engWiki.Substring(0, index);
                }
                enWikipedia = engWiki.Split(',');
            }
            viWikipedia = vietWiki.Split(',');
        }

        public static bool GetGoogleMapPosition(string location, ref double x, ref double y)
        {
            try
            {
                string[] locations = location.Split(',');
                if (locations.Length == 2)
                {
                    x = Convert.ToDouble(locations[0]);
                    y = Convert.ToDouble(locations[1]);
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        public static bool GetPosition(string location, ref int x, ref int y)
        {
            try
            {
                string[] locations = location.Split(',');
                if (locations.Length == 2)
                {
                    x = Convert.ToInt32(locations[0]);
                    y = Convert.ToInt32(locations[1]);
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        public static string GetShortName(string text)
        {
            string result = "";

            string[] textTemp = text.Split(' ');
            foreach (string item in textTemp)
            {
                if (item.Length > 0)
                {
                    result += item[0].ToString().ToUpper();
                }
            }
            return result;
        }

        public static Point GetNewPosition(Point formPositon, Size formSize)
        {
            Size size = Screen.PrimaryScreen.WorkingArea.Size;
            Point result = formPositon;
            if (result.X + formSize.Width > size.Width)
            {
                result.X = result.X - formSize.Width;
            }
            if (result.Y + formSize.Height > size.Height)
            {
                result.Y = result.Y - formSize.Height;
            }
            return result;
        }

        public static int GetNoteIndexOfText(string data, int index)
        {
            int result = index;
            bool phrase = true;
            for (int i = 0; i < data.Length; i++)
            {
                char ch = data[i];
                if (ch == '>')
                {
                    phrase = true;
                }
                else if (ch == '<')
                {
                    phrase = false;
                }
                else if (phrase && ch != ' ')
                {
                    result--;
                    if (result < 0)
                    {
                        result = i;
                        break;
                    }
                }
            }
            return result;
        }

        public static int GetVerseIndexOfText(string data, string url, bool lastIndex)
        {
            int verseIdIndex = -1;
            if (lastIndex)
            {
                verseIdIndex = LastIndexOf(data, "'" + url + "VE'");
                if (verseIdIndex < 0)
                {
                    verseIdIndex = LastIndexOf(data, "\"" + url + "VE\"");
                    if (verseIdIndex < 0)
                    {
                        verseIdIndex = LastIndexOf(data, "'" + url + "VE,");
                        if (verseIdIndex < 0)
                        {
                            verseIdIndex = LastIndexOf(data, "\"" + url + "VE,");
                            if (verseIdIndex < 0)
                            {
                                verseIdIndex = url.IndexOf(":");
                                if (verseIdIndex > 0)
                                {
                                    string text = url.Substring(verseIdIndex + 1);
                                    verseIdIndex = LastIndexOf(data, "," + text + "VE");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                verseIdIndex = IndexOf(data, "'" + url + "VE'");
                if (verseIdIndex < 0)
                {
                    verseIdIndex = IndexOf(data, "\"" + url + "VE\"");
                    if (verseIdIndex < 0)
                    {
                        verseIdIndex = IndexOf(data, "'" + url + "VE,");
                        if (verseIdIndex < 0)
                        {
                            verseIdIndex = IndexOf(data, "\"" + url + "VE,");
                            if (verseIdIndex < 0)
                            {
                                verseIdIndex = url.IndexOf(":");
                                if (verseIdIndex > 0)
                                {
                                    string text = url.Substring(verseIdIndex + 1);
                                    verseIdIndex = IndexOf(data, "," + text + "VE");
                                }
                            }
                        }
                    }
                }
            }
            return verseIdIndex;
        }

        public static string GetColorFromTag(string tagName, List<TypeAndStore.TAG_ENTRY> tagEntryBlock)
        {
            foreach (TypeAndStore.TAG_ENTRY item in tagEntryBlock)
            {
                if (item.Name.ToUpper() == tagName.ToUpper())
                {
                    return item.Color;
                }
            }
            return "";
        }

        public static string GetRGBFromColor(Color backColor)
        {
            return backColor.R.ToString() + ","
                + backColor.G.ToString() + ","
                    + backColor.B.ToString();
        }

        public static string GetColorHtmlFromRGB(string color)
        {
            string[] values = color.Split(',');
            if (values.Length > 2)
            {
                int r = Convert.ToInt32(values[0]);
                int g = Convert.ToInt32(values[1]);
                int b = Convert.ToInt32(values[2]);
                return ColorTranslator.ToHtml(Color.FromArgb(r, g, b));
            }
            return ColorTranslator.ToHtml(m_ColorDefault);
        }

        public static Color GetColorFromRGB(string color)
        {
            string[] values = color.Split(',');
            if (values.Length > 2)
            {
                int a = Convert.ToInt32(values[0]);
                int b = Convert.ToInt32(values[1]);
                int c = Convert.ToInt32(values[2]);
                return Color.FromArgb(a, b, c);
            }
            return m_ColorDefault;
        }

        public static Color GetColorFromColorHtml(string colorHtml)
        {
            if (colorHtml.Length > 0)
            {
                return ColorTranslator.FromHtml(colorHtml);
            }
            return m_ColorDefault;
        }

        public static Color GetColorFromRGB(string[] name, string[] color, string tag)
        {
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i].ToUpper() == tag.ToUpper())
                {
                    string[] values = color[i].Split(',');
                    if (values.Length > 2)
                    {
                        int a = Convert.ToInt32(values[0]);
                        int b = Convert.ToInt32(values[1]);
                        int c = Convert.ToInt32(values[2]);
                        return Color.FromArgb(a, b, c);
                    }
                    break;
                }
            }
            return m_ColorDefault;
        }

        public static Color GetColorFromRGB(List<TypeAndStore.TAG_ENTRY> tagEntry, string tag)
        {
            foreach (TypeAndStore.TAG_ENTRY item in tagEntry)
            {
                if (item.Name.ToUpper() == tag.ToUpper())
                {
                    string[] values = item.Color.Split(',');
                    if (values.Length > 2)
                    {
                        int a = Convert.ToInt32(values[0]);
                        int b = Convert.ToInt32(values[1]);
                        int c = Convert.ToInt32(values[2]);
                        return Color.FromArgb(a, b, c);
                    }
                    break;
                }
            }
            return m_ColorDefault;
        }

        public static string GetColorHtmlFromRGB(List<TypeAndStore.TAG_ENTRY> tagEntry, string tag)
        {
            foreach (TypeAndStore.TAG_ENTRY item in tagEntry)
            {
                if (item.Name.ToUpper() == tag.ToUpper())
                {
                    string[] values = item.Color.Split(',');
                    if (values.Length > 2)
                    {
                        int a = Convert.ToInt32(values[0]);
                        int b = Convert.ToInt32(values[1]);
                        int c = Convert.ToInt32(values[2]);
                        return ColorTranslator.ToHtml(Color.FromArgb(a, b, c));
                    }
                    break;
                }
            }
            return ColorTranslator.ToHtml(m_ColorDefault);
        }

        public static TypeAndStore.DRAG_OVER_PART GetPartOfDragOverOnDocument(int halfWidth, int halfHeight, int x, int y)
        {
            if (x <= halfWidth && y <= halfHeight)
            {
                return TypeAndStore.DRAG_OVER_PART.LEFT_TOP;
            }
            if (x > halfWidth && y <= halfHeight)
            {
                return TypeAndStore.DRAG_OVER_PART.RIGHT_TOP;
            }
            if (x <= halfWidth && y > halfHeight)
            {
                return TypeAndStore.DRAG_OVER_PART.LEFT_BOTTOM;
            }
            if (x >= halfWidth && y > halfHeight)
            {
                return TypeAndStore.DRAG_OVER_PART.RIGHT_BOTTOM;
            }
            return TypeAndStore.DRAG_OVER_PART.NONE;
        }

        public static bool GetSizeAndLocationOfDragOver(Point docLocation, Size docSize, TypeAndStore.DRAG_OVER_PART part,
            ref Point dragLocation, ref Size dragSize)
        {
            switch (part)
            {
                case TypeAndStore.DRAG_OVER_PART.LEFT_TOP:
                    dragLocation.X = docLocation.X;
                    dragLocation.Y = docLocation.Y;
                    dragSize.Width = docSize.Width / 2;
                    dragSize.Height = docSize.Height;
                    return true;
                case TypeAndStore.DRAG_OVER_PART.RIGHT_TOP:
                    dragLocation.X = docLocation.X;
                    dragLocation.Y = docLocation.Y;
                    dragSize.Width = docSize.Width;
                    dragSize.Height = docSize.Height / 2;
                    return true;
                case TypeAndStore.DRAG_OVER_PART.LEFT_BOTTOM:
                    dragLocation.X = docLocation.X;
                    dragLocation.Y = docLocation.Y + docSize.Height / 2;
                    dragSize.Width = docSize.Width;
                    dragSize.Height = docSize.Height / 2;
                    return true;
                case TypeAndStore.DRAG_OVER_PART.RIGHT_BOTTOM:
                    dragLocation.X = docLocation.X + docSize.Width / 2;
                    dragLocation.Y = docLocation.Y;
                    dragSize.Width = docSize.Width / 2;
                    dragSize.Height = docSize.Height;
                    return true;
            }
            return false;
        }

        public static Point GetPointToScreen(Window doc)
        {
            Point location = new Point(0, 0);
            if (doc != null)
            {
                return doc.PointToScreen(new Point(0, 0));
            }
            return location;
        }
        
        public static System.Text.Encoding GetFileEncoding(string filePath)
        {
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            System.Text.Encoding result = System.Text.Encoding.UTF8;
            try
            {
                if (fs.CanSeek)
                {
                    byte[] bom = new byte[4];
                    fs.Read(bom, 0, 4);
                    // UTF-8
                    if ((bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF))
                    {
                        result = System.Text.Encoding.UTF8;
                    }
                    // UTF-16LE
                    else if (bom[0] == 0xFF && bom[1] == 0xFE)
                    {
                        result = System.Text.Encoding.Unicode;
                    }
                    // UTF-16BE
                    else if (bom[0] == 0xFE && bom[1] == 0xFF)
                    {
                        result = System.Text.Encoding.BigEndianUnicode;
                    }
                    // UTF-32BE
                    else if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xFE && bom[3] == 0xFF)
                    {
                        result = new System.Text.UTF32Encoding(true, true);
                    }
                    else
                    {
                        result = System.Text.Encoding.UTF8;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return result;
        }

        public static string GetBibleFileName(string fileName, bool privateLibrary, ref string bib)
        {
            if (!File.Exists(fileName))
            {
                string file = Path.GetFileNameWithoutExtension(fileName);
                string extention = Path.GetExtension(fileName);
                string filePath = Path.GetDirectoryName(fileName);
                string fileBible = GetBibShort(file);
                string bibVerIndex = GetLastShortByCharacter(file, "_");
                string bibleName = GetBibleFullTextFromUrl((privateLibrary ? "PRI_" : "LIB_") + bibVerIndex, fileBible);
                if (IsBibleNameLetter(ref fileBible))
                {
                    bib = bibVerIndex + "_" + GetBibleNumberName((privateLibrary ? "PRI_" : "LIB_") + bibVerIndex, bibleName);
                }
                else
                {
                    bib = bibVerIndex + "_" + GetBibleLetterName((privateLibrary ? "PRI_" : "LIB_") + bibVerIndex, bibleName);
                }
                fileName = filePath + "\\" + bib + extention;
            }
            return fileName;
        }

        public static string GetFirstCharcter(string text)
        {
            text = text.ToUpper().Trim();
            if (text.Length > 0)
            {
                string first = text.Substring(0, 1);
                if ("#A#Á#À#Ả#Ã#Ạ#Ă#Ắ#Ằ#Ẳ#Ẵ#Ặ#Â#Ấ#Ầ#Ẩ#Ẵ#Ậ#".Contains("#" + first + "#"))
                {
                    return "A";
                }
                else if ("#B#".Contains("#" + first + "#"))
                {
                    return "B";
                }
                else if ("#C#".Contains("#" + first + "#"))
                {
                    return "C";
                }
                else if ("#D#Đ#".Contains("#" + first + "#"))
                {
                    return "D";
                }
                else if ("#E#É#È#Ẻ#Ẽ#Ẹ#Ê#Ế#Ề#Ể#Ễ#Ệ#".Contains("#" + first + "#"))
                {
                    return "E";
                }
                else if ("#F#".Contains("#" + first + "#"))
                {
                    return "F";
                }
                else if ("#G#".Contains("#" + first + "#"))
                {
                    return "G";
                }
                else if ("#H#".Contains("#" + first + "#"))
                {
                    return "H";
                }
                else if ("#I#Í#Ì#Ỉ#Ĩ#Ị#".Contains("#" + first + "#"))
                {
                    return "I";
                }
                else if ("#J#".Contains("#" + first + "#"))
                {
                    return "J";
                }
                else if ("#K#".Contains("#" + first + "#"))
                {
                    return "K";
                }
                else if ("#L#".Contains("#" + first + "#"))
                {
                    return "L";
                }
                else if ("#M#".Contains("#" + first + "#"))
                {
                    return "M";
                }
                else if ("#N#".Contains("#" + first + "#"))
                {
                    return "N";
                }
                else if ("#O#Ó#Ò#Ỏ#Õ#Ọ#Ô#Ố#Ồ#Ổ#Ỗ#Ộ#Ơ#Ớ#Ờ#Ở#Ỡ#Ợ#".Contains("#" + first + "#"))
                {
                    return "O";
                }
                else if ("#P#".Contains("#" + first + "#"))
                {
                    return "P";
                }
                else if ("#Q#".Contains("#" + first + "#"))
                {
                    return "Q";
                }
                else if ("#R#".Contains("#" + first + "#"))
                {
                    return "R";
                }
                else if ("#S#".Contains("#" + first + "#"))
                {
                    return "S";
                }
                else if ("#T#".Contains("#" + first + "#"))
                {
                    return "T";
                }
                else if ("#W#".Contains("#" + first + "#"))
                {
                    return "W";
                }
                else if ("#X#".Contains("#" + first + "#"))
                {
                    return "X";
                }
                else if ("#Y#Ý#Ỳ#Ỷ#Ỹ#Ỵ#".Contains("#" + first + "#"))
                {
                    return "Y";
                }
                else if ("#Z#".Contains("#" + first + "#"))
                {
                    return "Z";
                }
                return first;
            }
            return "";
        }

        public static string GetTimeString(string text)
        {
            if (text.Length == 1)
            {
                text = "0" + text;
            }
            return text;
        }

        public static int GetIndexOfText(string htmlText, string text)
        {
            int result = IndexOf(htmlText, " " + text);
            if (result < 0)
            {
                result = IndexOf(htmlText, ";" + text);
                if (result < 0)
                {
                    result = IndexOf(htmlText, "\"" + text);
                    if (result < 0)
                    {
                        result = IndexOf(htmlText, "'" + text);
                    }
                }
            }
            return result;
        }

        public static int GetCurrentPageType(string url, bool isSearch, ref bool isBible)
        {
            int index = -1;
            if (url.StartsWith("TT_"))
            {
                isBible = true;
                index = isSearch ? 0 : 2;
            }
            else if (url.StartsWith("TTHD_"))
            {
                isBible = true;
                index = isSearch ? 1 : 2;
            }
            else if (url.StartsWith("BDM_"))
            {
                isBible = true;
                index = isSearch ? 2 : 2;
            }
            else if (url.StartsWith("HD_"))
            {
                isBible = true;
                index = isSearch ? 3 : 2;
            }
            else if (url.StartsWith("DNB_"))
            {
                isBible = true;
                index = isSearch ? 4 : 2;
            }
            else if (url.StartsWith("NC_"))
            {
                isBible = true;
                index = isSearch ? 5 : 2;
            }
            else if (url.StartsWith("BPT_"))
            {
                isBible = true;
                index = isSearch ? 6 : 2;
            }
            else if (url.StartsWith("GKPV_"))
            {
                isBible = true;
                index = isSearch ? 7 : 2;
            }
            else if (url.StartsWith("BDPX_"))
            {
                isBible = true;
                index = isSearch ? 8 : 2;
            }
            else if (url.StartsWith("LHPLVS_"))
            {
                isBible = true;
                index = isSearch ? 9 : 2;
            }
            else if (url.StartsWith("BOK_"))
            {
                isBible = false;
                index = isSearch ? 0 : 3;
            }
            else if (url.StartsWith("DIC_"))
            {
                isBible = false;
                index = isSearch ? 1 : 4;
            }
            else if (url.StartsWith("INT_"))
            {
                isBible = false;
                index = isSearch ? 2 : 5;
            }
            else if (url.StartsWith("NIT_"))
            {
                isBible = false;
                index = isSearch ? 5 : 8;
            }
            else if (url.StartsWith("NOT_"))
            {
                isBible = false;
                index = isSearch ? 4 : 7;
            }
            else if (url.StartsWith("COM_"))
            {
                isBible = false;
                index = isSearch ? 3 : 6;
            }
            else if (url.StartsWith("CVR_"))
            {
                isBible = false;
                index = isSearch ? -1 : 11;
            }
            else if (url.StartsWith("PNE_"))
            {
                isBible = false;
                index = isSearch ? -1 : 9;
            }
            else if (url.StartsWith("SEA_"))
            {
                isBible = false;
                index = isSearch ? -1 : 14;
            }
            else if (url.StartsWith("SME_"))
            {
                isBible = false;
                index = isSearch ? -1 : 10;
            }
            else if (url.StartsWith("SDC_"))
            {
                isBible = false;
                index = isSearch ? -1 : 13;
            }
            else if (url.StartsWith("MAP_"))
            {
                isBible = false;
                index = isSearch ? 6 : 16;
            }
            else
            {
                isBible = true;
                index = isSearch ? 0 : 2;
            }
            return index;
        }

        public static int GetCurrentPageTypeAndReplace(ref string url)
        {
            int index = -1;
            if (url.StartsWith("TT_"))
            {
                index = 2;
            }
            else if (url.StartsWith("TTHD_"))
            {
                index = 2;
            }
            else if (url.StartsWith("HDTT_"))
            {
                index = 2;
            }
            else if (url.StartsWith("BDM_"))
            {
                index = 2;
            }
            else if (url.StartsWith("HD_"))
            {
                index = 2;
            }
            else if (url.StartsWith("DNB_"))
            {
                index = 2;
            }
            else if (url.StartsWith("NC_"))
            {
                index = 2;
            }
            else if (url.StartsWith("BPT_"))
            {
                index = 2;
            }
            else if (url.StartsWith("GKPV_"))
            {
                index = 2;
            }
            else if (url.StartsWith("BDPX_"))
            {
                index = 2;
            }
            else if (url.StartsWith("LHPLVS_"))
            {
                index = 2;
            }
            else if (url.StartsWith("BOK_"))
            {
                index = 3;
                url = url.Substring(4);
            }
            else if (url.StartsWith("DIC_"))
            {
                index = 4;
                url = url.Substring(4);
            }
            else if (url.StartsWith("INT_"))
            {
                index = 5;
                url = url.Substring(4);
            }
            else if (url.StartsWith("NIT_"))
            {
                index = 8;
                url = url.Substring(4);
            }
            else if (url.StartsWith("NOT_"))
            {
                index = 7;
                url = url.Substring(4);
            }
            else if (url.StartsWith("COM_"))
            {
                index = 6;
                url = url.Substring(4);
            }
            else if (url.StartsWith("CVR_"))
            {
                index = 11;
                url = url.Substring(4);
            }
            else if (url.StartsWith("PNE_"))
            {
                index = 9;
                url = url.Substring(4);
            }
            else if (url.StartsWith("SEA_"))
            {
                index = 14;
                url = url.Substring(4);
            }
            else if (url.StartsWith("SME_"))
            {
                index = 10;
                url = url.Substring(4);
            }
            else if (url.StartsWith("SDC_"))
            {
                index = 13;
                url = url.Substring(4);
            }
            else if (url.StartsWith("MAP_"))
            {
                index = 16;
                url = url.Substring(4);
            }
            else
            {
                index = 2;
            }
            return index;
        }

        public static bool IsAllowCopy(Window document)
        {
            if (document is DocumentViewer)
            {
                DocumentViewer doc = (DocumentViewer)document;
                return doc.AllowCopy;
            }
            else if (document is SearchViewer)
            {
                SearchViewer doc = (SearchViewer)document;
                return doc.AllowCopy;
            }
            return false;
        }

        public static bool GetWindowInfo(Window document, ref string title, ref string url, ref string address, ref bool privateLibrary)
        {
            if (document is BibleDocumentViewer)
            {
                BibleDocumentViewer doc = (BibleDocumentViewer)document;
                title = doc.Title;
                url = doc.DocumentCurrentUrl;
                address = GetFirstAddressShortByCharacter(doc.DocumentCurrentUrl, "_");
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is LibraryDocumentViewer)
            {
                LibraryDocumentViewer doc = (LibraryDocumentViewer)document;
                title = doc.Title;
                url = AddCurrentPage(doc.DocumentCurrentUrl, (TypeAndStore.PAGE_VIEWER_TYPE)doc.PageType);
                address = doc.DocumentCurrentUrl;
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is SearchViewer)
            {
                SearchViewer doc = (SearchViewer)document;
                title = doc.Title;
                url = AddCurrentPage(doc.SearchText, (TypeAndStore.PAGE_VIEWER_TYPE)doc.PageType);
                address = doc.SearchText;
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is SeeMoreViewer)
            {
                SeeMoreViewer doc = (SeeMoreViewer)document;
                title = doc.Title;
                url = AddCurrentPage(doc.DocumentCurrentUrl, (TypeAndStore.PAGE_VIEWER_TYPE)doc.PageType);
                address = doc.DocumentCurrentUrl;
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is SettingViewer)
            {
                SettingViewer doc = (SettingViewer)document;
                title = doc.Title;
                url = "";
                address = doc.ShortTitle;
                privateLibrary = false;
                return true;
            }
            return false;
        }

        public static bool GetWindowInfo(Window document, ref int type, ref string title, ref string url, ref bool privateLibrary)
        {
            if (document is BibleDocumentViewer)
            {
                BibleDocumentViewer doc = (BibleDocumentViewer)document;
                type = doc.PageType;
                title = doc.Title;
                url = doc.DocumentCurrentUrl;
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is LibraryDocumentViewer)
            {
                LibraryDocumentViewer doc = (LibraryDocumentViewer)document;
                type = doc.PageType;
                title = doc.Title;
                url = doc.DocumentCurrentUrl;
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is SearchViewer)
            {
                SearchViewer doc = (SearchViewer)document;
                type = doc.PageType;
                title = doc.Title;
                url = doc.SearchText;
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is SeeMoreViewer)
            {
                SeeMoreViewer doc = (SeeMoreViewer)document;
                type = doc.PageType;
                title = doc.Title;
                url = doc.DocumentCurrentUrl;
                privateLibrary = doc.PrivateLibrary;
                return true;
            }
            else if (document is SettingViewer)
            {
                SettingViewer doc = (SettingViewer)document;
                type = doc.PageType;
                title = doc.Title;
                url = "";
                privateLibrary = false;
                return true;
            }
            return false;
        }

        public static string GetBiblePath(bool privateLibrary, string key, string firstCharacter, string extention)
        {
            return (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + "\\" + firstCharacter + "_" + (privateLibrary ? "P" : "") + key + extention;
        }

        public static string GetLibraryPath(bool privateLibrary, string key, string firstCharacter, string extention)
        {
            string libFile = "";
            switch (key)
            {
                case "BOK":
                    libFile = ((privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + "\\" + firstCharacter + (privateLibrary ? "_PBOK" : "_BOK") + extention);
                    break;
                case "DIC":
                    libFile = ((privateLibrary ? "Data\\PRI\\DIC" : "Data\\DIC") + "\\" + firstCharacter + (privateLibrary ? "_PDIC" : "_DIC") + extention);
                    break;
                case "INT":
                    libFile = ((privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + "\\" + firstCharacter + (privateLibrary ? "_PINT" : "_INT") + extention);
                    break;
                case "NIT":
                    libFile = ((privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + "\\" + firstCharacter + (privateLibrary ? "_PNIT" : "_NIT") + extention);
                    break;
                case "NOT":
                    libFile = ((privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + "\\" + firstCharacter + (privateLibrary ? "_PNOT" : "_NOT") + extention);
                    break;
                case "COM":
                    libFile = ((privateLibrary ? "Data\\PRI\\COM" : "Data\\COM") + "\\" + firstCharacter + (privateLibrary ? "_PCOM" : "_COM") + extention);
                    break;
                case "MAP":
                    libFile = ((privateLibrary ? "Data\\PRI\\MAP" : "Data\\MAP") + "\\" + firstCharacter + (privateLibrary ? "_PMAP" : "_MAP") + extention);
                    break;
            }
            return libFile;
        }

        public static bool GetTitleArray(HashManager hash, string text, ref List<string> titleRef)
        {
            text = text.Trim();
            if (text.Length > 0)
            {
                text = text.ToLower();
                object value = hash.GetValue(text);
                if (value != null)
                {
                    string titles = value.ToString();
                    string[] temp = titles.Split(',');
                    foreach (string title in temp)
                    {
                        if (!titleRef.Contains(title))
                        {
                            titleRef.Add(title);
                        }
                    }
                }
                value = hash.GetValue(text.ToUpper());
                if (value != null)
                {
                    string titles = value.ToString();
                    string[] temp = titles.Split(',');
                    foreach (string title in temp)
                    {
                        if (!titleRef.Contains(title))
                        {
                            titleRef.Add(title);
                        }
                    }
                }
                text = GetTitleToShow(text);
                value = hash.GetValue(text);
                if (value != null)
                {
                    string titles = value.ToString();
                    string[] temp = titles.Split(',');
                    foreach (string title in temp)
                    {
                        if (!titleRef.Contains(title))
                        {
                            titleRef.Add(title);
                        }
                    }
                }
                return titleRef.Count > 0;
            }
            return false;
        }

        public static string GetTitleToShow(string title)
        {
            if (title.Length > 0)
            {
                return title[0].ToString().ToUpper() + ((title.Length > 1) ? title.Substring(1, title.Length - 1).ToLower() : "");
            }
            return "";
        }

        public static string GetBeginPContent(string data)
        {
            string result = "";
            if (data.Length > 0)
            {
                int index = LastIndexOf(data, "<p>");
                if (index < 0)
                {
                    index = LastIndexOf(data, "<p ");
                }
                if (index >= 0)
                {
                    data = data.Substring(index);
                    index = data.IndexOf(">");
                    if (index > 0)
                    {
                        result = data.Substring(0, index + 1);
                    }
                }
            }
            return result;
        }

        public static string GetShortTextWithLength(string text, int len)
        {
            if (text.Length > len)
            {
                if (Char.IsLetterOrDigit(text[len]))
                {
                    if (text.Length > (len + 1))
                    {
                        if (Char.IsLetterOrDigit(text[len + 1]))
                        {
                            text = text.Substring(0, len);
                            int index = text.LastIndexOf(" ");
                            if (index > 0)
                            {
                                text = text.Substring(0, index);
                            }
                        }
                        else
                        {
                            text = text.Substring(0, (len + 1));
                        }
                    }
                    else
                    {
                        text = text.Substring(0, len);
                        int index = text.LastIndexOf(" ");
                        if (index > 0)
                        {
                            text = text.Substring(0, index);
                        }
                    }
                }
                else
                {
                    text = text.Substring(0, len);
                }
            }
            return text;
        }

        public static string ReplaceForeColorInSpan(string htmlText, string url, string foreColor)
        {
            int index = htmlText.IndexOf(">");
            if (index > 0)
            {
                string part1 = htmlText.Substring(0, index + 1);
                string part2 = htmlText.Substring(index + 1);
                if (part1.ToUpper().Contains("<sup><span".ToUpper()) || part1.ToUpper().Contains("vbnote=".ToUpper()))
                {
                    return (part1 + ReplaceForeColorInSpan(part2, url, foreColor));
                }
                index = part2.IndexOf("<");
                if (index > 0)
                {
                    string text = part2.Substring(0, index);
                    part2 = part2.Substring(index);
                    return (part1 + string.Format("<font color=\"{0}\" vburl=\"{1}\" id=vb100>", foreColor, url) + text + "</font>"
                        + ReplaceForeColorInSpan(part2, url, foreColor));

                }
            }
            return htmlText;
        }

        public static string ReplaceHighlightInSpan(string htmlText, string url, string highlightColor)
        {
            int index = htmlText.IndexOf(">");
            if (index > 0)
            {
                string part1 = htmlText.Substring(0, index + 1);
                string part2 = htmlText.Substring(index + 1);
                if (part1.ToUpper().Contains("<sup><span".ToUpper()) || part1.ToUpper().Contains("vbnote=".ToUpper()))
                {
                    return (part1 + ReplaceHighlightInSpan(part2, url, highlightColor));
                }
                index = part2.IndexOf("<");
                if (index > 0)
                {
                    string text = part2.Substring(0, index);
                    part2 = part2.Substring(index);
                    return (part1 + string.Format("<font style=\"background-color: {0}\" vburl=\"{1}\" id=vb100>", highlightColor, url) + text + "</font>"
                        + ReplaceHighlightInSpan(part2, url, highlightColor));

                }
            }
            return htmlText;
        }

        public static string ReplaceTextIndent(string htmlText)
        {
            int index = IndexOf(htmlText, "text-indent:");
            if (index > 0)
            {
                string part1 = htmlText.Substring(0, index);
                string part2 = htmlText.Substring(index);
                index = IndexOf(part2, "cm");
                if (index > 0)
                {
                    return (part1 + part2.Substring(index + 2));
                }
            }
            return htmlText;
        }

        public static string ReplaceBibleNameIntoUrl(string url, string bibleName)
        {
            int index = url.IndexOf(" ");
            if (index > 0)
            {
                url = url.Substring(index);
            }
            return (GetLastAddressShortByCharacter(bibleName, "_") + url);
        }

        public static string ReplaceItemInString(string htmlText, string item, string replacedItem, bool matchCase)
        {
            if (htmlText.Contains("<") || htmlText.Contains(">"))
            {
                int index = htmlText.IndexOf("<");
                if (index >= 0)
                {
                    string part1 = htmlText.Substring(0, index);
                    string part2 = htmlText.Substring(index);
                    index = part2.IndexOf(">");
                    if (index > 0)
                    {
                        string part3 = part2.Substring(0, index + 1);
                        part2 = part2.Substring(index + 1);
                        htmlText = ReplaceItemInString(part1, item, replacedItem, matchCase) + part3
                            + ReplaceItemInString(part2, item, replacedItem, matchCase);
                    }
                    else
                    {
                        htmlText = ReplaceItemInString(part1, item, replacedItem, matchCase) + part2;
                    }
                }
            }
            else
            {
                int index = htmlText.IndexOf(item);
                if (index < 0 && !matchCase)
                {
                    index = htmlText.ToUpper().IndexOf(item.ToUpper());
                }
                if (index >= 0)
                {
                    bool check = false;
                    if (index > 0)
                    {
                        check = Char.IsLetter(htmlText[index - 1]);
                    }
                    if (!check)
                    {
                        if (htmlText.Length > (index + item.Length))
                        {
                            check = Char.IsLetter(htmlText[index + item.Length]);
                        }
                        else
                        {
                            check = false;
                        }
                    }
                    if (!check)
                    {
                        string part1 = htmlText.Substring(0, index);
                        string part2 = htmlText.Substring(index, item.Length);
                        string part3 = htmlText.Substring(index + item.Length);
                        htmlText = part1 + string.Format(replacedItem, part2) + ReplaceItemInString(part3, item, replacedItem, matchCase);
                    }
                    else
                    {
                        string part1 = htmlText.Substring(0, index + item.Length);
                        string part2 = htmlText.Substring(index + item.Length);
                        htmlText = part1 + ReplaceItemInString(part2, item, replacedItem, matchCase);
                    }
                }
            }
            return htmlText;
        }

        public static string ReplaceHtmlDecode(string decode)
        {
            decode = decode.Replace("&nbsp;", " ");
            decode = decode.Replace("<o:p>", "");
            decode = decode.Replace("</o:p>", "");
            decode = decode.Replace("lang=VI ", "");
            decode = decode.Replace("lang=EN ", "");
            decode = decode.Replace("lang=DE ", "");
            decode = decode.Replace("lang=FR ", "");
            decode = decode.Replace("mso-ansi-language:VI", "");
            decode = decode.Replace("mso-ansi-language:EN", "");
            decode = decode.Replace("mso-ansi-language:DE", "");
            decode = decode.Replace("mso-ansi-language:FR", "");
            return decode;
        }

        public static string ReduceSameSpan(string htmlText)
        {
            int beginIndex = 0, endIndex = 0;
            string result = "";
            while (true)
            {
                beginIndex = endIndex = 0;
                string block = GetSpanBlockText(htmlText, ref beginIndex, ref endIndex);
                if (beginIndex >= 0 && endIndex > beginIndex)
                {
                    bool change = false;
                    if (endIndex < htmlText.Length)
                    {
                        string rest = htmlText.Substring(endIndex);
                        int nextBegin = 0, nextEnd = 0;
                        string nextBlock = GetSpanBlockText(rest, ref nextBegin, ref nextEnd);
                        // nextBegin is 0 or 1 only when the next span starts right away or after
                        // a single character.
                        if (nextBegin <= 1 && nextEnd > nextBegin)
                        {
                            string span = GetSpanText(block);
                            string nextSpan = GetSpanText(nextBlock);
                            span = span.Replace("; ", ";");
                            nextSpan = nextSpan.Replace("; ", ";");
                            if (span.ToUpper() == nextSpan.ToUpper())
                            {
                                change = true;
                                result += htmlText.Substring(0, beginIndex);
                                htmlText = span + GetPlanText(block) + (nextBegin == 1 ? " " : "") + GetPlanText(nextBlock) + "</span>";
                                if (nextEnd < rest.Length)
                                {
                                    htmlText += rest.Substring(nextEnd);
                                }
                            }
                        }
                    }
                    if (!change)
                    {
                        string span = GetSpanText(block);
                        string text = block.Replace(span, "");
                        text = text.Replace("</span>", "");
                        text = text.Replace("</span>".ToUpper(), "");
                        if (text.Trim().Length == 0)
                        {
                            if (endIndex < htmlText.Length)
                            {
                                htmlText = htmlText.Substring(0, beginIndex) + text + htmlText.Substring(endIndex);
                            }
                            else
                            {
                                htmlText = htmlText.Substring(0, beginIndex) + text;
                            }
                        }
                        else
                        {
                            result += htmlText.Substring(0, endIndex);
                            if (endIndex < htmlText.Length)
                            {
                                htmlText = htmlText.Substring(endIndex);
                            }
                            else
                            {
                                return result;
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            result += htmlText;
            return result;
        }

        public static string ReduceBlankSpan(string htmlText)
        {
            int beginIndex = 0, endIndex = 0;
            string result = "";
            while (true)
            {
                beginIndex = endIndex = 0;
                string block = GetSpanBlockText(htmlText, ref beginIndex, ref endIndex);
                if (beginIndex >= 0 && endIndex > beginIndex)
                {
                    string span = GetSpanText(block);
                    if (span.Length > 0)
                    {
                        string text = block.Replace(span, "");
                        text = text.Replace("</span>", "");
                        text = text.Replace("</span>".ToUpper(), "");
                        if (text.Trim().Length == 0)
                        {
                            if (endIndex < htmlText.Length)
                            {
                                htmlText = htmlText.Substring(0, beginIndex) + text + htmlText.Substring(endIndex);
                            }
                            else
                            {
                                htmlText = htmlText.Substring(0, beginIndex) + text;
                            }
                        }
                        else
                        {
                            result += htmlText.Substring(0, endIndex);
                            if (endIndex < htmlText.Length)
                            {
                                htmlText = htmlText.Substring(endIndex);
                            }
                            else
                            {
                                return result;
                            }
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            result += htmlText;
            return result;
        }

        public static string ReduceSpan(string htmlText)
        {
            string aHtml = ReduceBlankSpan(htmlText);
            aHtml = ReduceSameSpan(aHtml);
            return aHtml;
        }


        public static string RemoveFirstSpan(string htmlText)
        {
            string result = htmlText;
            int index = IndexOf(result, "<span ");
            if (index >= 0)
            {
                string part1 = result.Substring(0, index);
                string part2 = result.Substring(index);
                index = IndexOf(part2, ">");
                if (index >= 0)
                {
                    result = part1 + part2.Substring(index + 1);
                    index = IndexOf(result, "</span>");
                    if (index >= 0)
                    {
                        part1 = result.Substring(0, index);
                        part2 = result.Substring(index + ("</span>").Length);
                        result = part1 + part2;
                    }
                }
            }
            return result;
        }

        public static string ReplaceSpecialCharacter(string text)
        {
            string result = text;
            for (int index = 0; index < TypeAndStore.SPECIAL_CHARACTER_ARRAY.Length; index++)
            {
                result = result.Replace(TypeAndStore.SPECIAL_CHARACTER_ARRAY[index], TypeAndStore.REPLACE_SPECIAL_CHARACTER[index]);
            }
            return result;
        }

        public static int SetDocumentFocus(Window control)
        {
            int zoomIndex = 0;
            if (control is DocumentViewer)
            {
                DocumentViewer docControl = (DocumentViewer)control;
                zoomIndex = (docControl.Zoom - 60) / 20;
                docControl.DocumentFocus();
            }
            else if (control is SearchViewer)
            {
                SearchViewer docControl = (SearchViewer)control;
                zoomIndex = (docControl.Zoom - 60) / 20;
                docControl.DocumentFocus();
            }
            else if (control is SeeMoreViewer)
            {
                SeeMoreViewer docControl = (SeeMoreViewer)control;
                zoomIndex = (docControl.Zoom - 60) / 20;
                docControl.DocumentFocus();
            }
            else if (control is SettingViewer)
            {
                SettingViewer docControl = (SettingViewer)control;
                zoomIndex = (docControl.Zoom - 60) / 20;
                docControl.DocumentFocus();
            }
            return zoomIndex;
        }

        public static string SpiltBible(string bibName, string tempSen)
        {
            string head = "<span style=\"color: blue\">";
            string tail = "</span>";
            head = AddHandCursor(head);
            string bib = "";
            string result = "";
            string reff = "";
            if (tempSen.IndexOf(",") > 0)
            {
                string[] bibs = tempSen.Split(',');
                string lastBib = "";
                string lastChapter = "";
                foreach (string text in bibs)
                {
                    int index = text.IndexOf(" ");
                    if (index > 0)
                    {
                        reff = text;
                        result = AddRefAndTitleText(head, reff);
                        lastBib = text.Substring(0, index);
                        if (bib.Length == 0)
                        {
                            bib = result + text + tail;
                        }
                        else
                        {
                            bib = bib + "<span style=\"color: blue\">,</span>" + result + text + tail;
                        }
                        int colonIndex = text.IndexOf(":");
                        if (colonIndex > 0)
                        {
                            lastChapter = text.Substring(index + 1, colonIndex - index - 1);
                        }
                    }
                    else
                    {
                        if (lastBib.Length == 0)
                        {
                            lastBib = bibName;
                        }
                        index = text.IndexOf(":");
                        if (index > 0)
                        {
                            reff = lastBib + " " + text;
                            result = AddRefAndTitleText(head, reff);
                            if (bib.Length == 0)
                            {
                                bib = result + text + tail;
                            }
                            else
                            {
                                bib = bib + "<span style=\"color: blue\">,</span>" + result + text + tail;
                            }
                            int colonIndex = text.IndexOf(":");
                            if (colonIndex > 0)
                            {
                                lastChapter = text.Substring(0, colonIndex);
                            }
                        }
                        else
                        {
                            reff = lastBib + " " + lastChapter + ":" + text;
                            result = AddRefAndTitleText(head, reff);
                            if (bib.Length == 0)
                            {
                                bib = result + text + tail;
                            }
                            else
                            {
                                bib = bib + "<span style=\"color: blue\">,</span>" + result + text + tail;
                            }
                        }
                    }
                }
            }
            else
            {
                reff = tempSen;
                int index = tempSen.IndexOf(" ");
                if (index < 0)
                {
                    reff = bibName + " " + tempSen;
                }
                result = AddRefAndTitleText(head, reff);
                bib = result + tempSen + tail;
            }
            return bib;
        }

        public static bool SpiltPlanTextIntoWordArray(string planText, ref List<string> wordArray)
        {
            string text = "";
            foreach (char ch in planText)
            {
                if (Char.IsLetterOrDigit(ch))
                {
                    text += ch;
                }
                else if (text.Length > 0)
                {
                    if (!wordArray.Contains(text))
                    {
                        wordArray.Add(text);
                    }
                    text = "";
                }
            }
            if (text.Length > 0 && !wordArray.Contains(text))
            {
                wordArray.Add(text);
            }
            return wordArray.Count > 0;
        }

        public static bool SpiltPlanTextIntoBibleUrl(string planText, ref List<string> bibleArray)
        {
            if (planText != null && planText.Length > 0)
            {
                string[] firstArray = planText.Split(';');
                string bib = "";
                string chapter = "";
                foreach (string first in firstArray)
                {
                    string lastResult = "";
                    // After a split on '-', a part with no space and no colon is the end of a
                    // range. The previous single result (lastResult) is taken back out and rebuilt
                    // as "lastResult-end", then expanded below.
                    string[] previusArray = first.Split('-');
                    foreach (string previus in previusArray)
                    {
                        string[] secondArray = previus.Split(',');
                        foreach (string second in secondArray)
                        {
                            string result = "";
                            string item = second;
                            int index = second.IndexOf(" ");
                            if (index > 0)
                            {
                                bib = item.Substring(0, index);
                                item = item.Substring(index + 1);
                            }
                            int colonIndex = item.IndexOf(":");
                            if (colonIndex > 0)
                            {
                                chapter = item.Substring(0, colonIndex);
                                item = item.Substring(colonIndex + 1);
                                result = bib + " " + chapter + ":" + item;
                            }
                            else if (index > 0)
                            {
                                result = bib + " " + item;
                            }
                            else if (secondArray.Length > 1)
                            {
                                if (chapter.Length > 0)
                                {
                                    result = bib + " " + chapter + ":" + item;
                                }
                                else
                                {
                                    result = bib + " " + item;
                                }
                            }
                            else
                            {
                                bibleArray.Remove(lastResult);
                                result = lastResult + "-" + item;
                            }

                            if (result.Contains("-"))
                            {
                                index = result.IndexOf(" ");
                                if (index > 0)
                                {
                                    bib = result.Substring(0, index);
                                    item = result.Substring(index + 1);
                                    index = item.IndexOf(":");
                                    if (index > 0)
                                    {
                                        chapter = item.Substring(0, index);
                                        item = item.Substring(index + 1);
                                        index = item.IndexOf("-");
                                        if (index > 0)
                                        {
                                            string fromVerse = item.Substring(0, index);
                                            string toVerse = item.Substring(index + 1);
                                            for (int j = Convert.ToInt32(fromVerse); j <= Convert.ToInt32(toVerse); j++)
                                            {
                                                result = bib + " " + chapter + ":" + j.ToString();
                                                if (!bibleArray.Contains(result))
                                                {
                                                    lastResult = result;
                                                    bibleArray.Add(result);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        index = item.IndexOf("-");
                                        if (index > 0)
                                        {
                                            string fromVerse = item.Substring(0, index);
                                            string toVerse = item.Substring(index + 1);
                                            for (int j = Convert.ToInt32(fromVerse); j <= Convert.ToInt32(toVerse); j++)
                                            {
                                                result = bib + " " + j.ToString();
                                                if (!bibleArray.Contains(result))
                                                {
                                                    lastResult = result;
                                                    bibleArray.Add(result);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (!bibleArray.Contains(result))
                            {
                                lastResult = result;
                                bibleArray.Add(result);
                            }
                        }
                    }
                }
            }
            return bibleArray.Count > 0;
        }

        public static bool SpiltPlanTextIntoBibleUrlByCharacter(string planText, string character, ref List<string> bibleArray)
        {
            if (planText != null && planText.Length > 0)
            {
                string bib = "";
                string chapter = "";
                string[] secondArray = planText.Split(character[0]);
                foreach (string second in secondArray)
                {
                    string result = second;
                    int index = second.IndexOf(" ");
                    string item = second;
                    if (index > 0)
                    {
                        bib = second.Substring(0, index);
                        item = second.Substring(index + 1);
                    }
                    int colonIndex = item.IndexOf(":");
                    if (colonIndex > 0)
                    {
                        chapter = item.Substring(0, colonIndex).Trim();
                        if (index < 0)
                        {
                            result = bib + " " + item.Trim();
                        }
                    }
                    else
                    {
                        result = bib + " " + chapter + ":" + item.Trim();
                    }
                    bibleArray.Add(result);
                }
            }
            return bibleArray.Count > 0;
        }

        public static bool SpiltPlanTextIntoArray(string planText, char character, char replaceCharacter, ref List<string> arrayWord)
        {
            if (planText != null && planText.Length > 0)
            {
                string[] firstArray = planText.Split(character);
                foreach (string first in firstArray)
                {
                    arrayWord.Add(first.Replace(replaceCharacter.ToString(), "").Trim());
                }
            }
            return arrayWord.Count > 0;
        }

        public static bool SpiltPlanTextIntoArray(string planText, char character, ref List<string> arrayWord)
        {
            if (planText != null && planText.Length > 0)
            {
                string[] firstArray = planText.Split(character);
                foreach (string first in firstArray)
                {
                    if (first.Trim().Length > 0)
                    {
                        arrayWord.Add(first.Trim());
                    }
                }
            }
            return arrayWord.Count > 0;
        }

        public static bool CaptureLayout(Rectangle screen, string fileName)
        {
            bool result = false;
            using (Bitmap bmp = new Bitmap(screen.Width, screen.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                    int width = WIDTH_SIZE;
                    int height = WIDTH_SIZE * screen.Height / screen.Width;
                    using (Bitmap _bmp = new Bitmap(width, height))
                    {
                        using (Graphics _g = Graphics.FromImage(_bmp))
                        {
                            _g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            _g.DrawImage(bmp, 0, 0, width, height);
                        }
                        _bmp.Save(fileName, ImageFormat.Jpeg);
                        result = true;
                    }
                }
            }
            return result;
        }

        public static Region CreateRegion(int width, int height)
        {
            Point[] gDots = GetGraphicsPathPoint(width, height);
            using (GraphicsPath gPath = new GraphicsPath())
            {
                gPath.AddLines(gDots);
                return new Region(gPath);
            }
        }

        public static Region CreateRegion(int left, int right, int top, int bottom, int width, int height)
        {
            Point[] gDots = GetGraphicsPathPoint(left, right, top, bottom, width, height);
            using (GraphicsPath gPath = new GraphicsPath())
            {
                gPath.AddLines(gDots);
                return new Region(gPath);
            }
        }

        private static Point[] GetGraphicsPathPoint(int width, int height)
        {
            Point[] result = new Point[16];
            result[0] = new Point(3, -1);
            result[1] = new Point(width - 3, -1);
            result[2] = new Point(width - 3, -1);
            result[3] = new Point(width, 3);
            result[4] = new Point(-1, 3);
            result[5] = new Point(-1, height - 4);
            result[6] = new Point(width, height - 4);
            result[7] = new Point(width - 3, height);
            result[8] = new Point(3, height);
            result[9] = new Point(width - 3, height);
            result[10] = new Point(3, height);
            result[11] = new Point(-1, height - 4);
            result[12] = new Point(width, height - 4);
            result[13] = new Point(width, 3);
            result[14] = new Point(-1, 3);
            result[15] = new Point(3, -1);
            return result;
        }

        private static Point[] GetGraphicsPathPoint(int left, int right, int top, int bottom, int width, int height)
        {
            Point[] result = new Point[16];
            result[0] = new Point(left, top);
            result[1] = new Point(width - 1 - left - right, top);
            result[2] = new Point(width - 1 - left - right, top);
            result[3] = new Point(width - right, top);
            result[4] = new Point(left, top);
            result[5] = new Point(left, height - 1 - top - bottom);
            result[6] = new Point(width - right, height - 1 - top - bottom);
            result[7] = new Point(width - 1 - left - right, height - bottom);
            result[8] = new Point(left, height - bottom);
            result[9] = new Point(width - 1 - left - right, height - bottom);
            result[10] = new Point(left, height - bottom);
            result[11] = new Point(left, height - 1 - top - bottom);
            result[12] = new Point(width - right, height - 1 - top - bottom);
            result[13] = new Point(width - right, top);
            result[14] = new Point(left, top);
            result[15] = new Point(left, top);
            return result;
        }

        public static void DrawBorder(Graphics g, int width, int height)
        {
            g.DrawLine(m_GrayPenSecond, new Point(0, 0), new Point(width - 1, 0));
            g.DrawLine(m_GrayPenSecond, new Point(0, 1), new Point(0, height - 1));
            g.DrawLine(m_GrayPenSecond, new Point(0, height - 1), new Point(width - 1, height - 1));
            g.DrawLine(m_GrayPenSecond, new Point(width - 1, height - 1), new Point(width - 1, 0));
        }

        public static void DrawBorderHighlightItem(Graphics g, Pen p, int width, int height)
        {
            g.DrawLine(p, new Point(1, 0), new Point(width - 2, 0));
            g.DrawLine(p, new Point(0, 1), new Point(0, height - 2));
            g.DrawLine(p, new Point(1, height - 1), new Point(width - 2, height - 1));
            g.DrawLine(p, new Point(width - 1, height - 2), new Point(width - 1, 1));
            g.DrawLine(p, new Point(1, 0), new Point(0, 1));
            g.DrawLine(p, new Point(0, height - 2), new Point(1, height - 1));
            g.DrawLine(p, new Point(width - 2, height - 1), new Point(width - 1, height - 2));
            g.DrawLine(p, new Point(width - 1, 1), new Point(width - 2, 0));
        }

        public static void DrawBorderHighlightItem(Graphics g, int width, int height)
        {
            g.DrawLine(m_SelectedPenThird, new Point(1, 0), new Point(width - 2, 0));
            g.DrawLine(m_SelectedPenThird, new Point(0, 1), new Point(0, height - 2));
            g.DrawLine(m_SelectedPenThird, new Point(1, height - 1), new Point(width - 2, height - 1));
            g.DrawLine(m_SelectedPenThird, new Point(width - 1, height - 2), new Point(width - 1, 1));
            g.DrawLine(m_SelectedPenThird, new Point(1, 0), new Point(0, 1));
            g.DrawLine(m_SelectedPenThird, new Point(0, height - 2), new Point(1, height - 1));
            g.DrawLine(m_SelectedPenThird, new Point(width - 2, height - 1), new Point(width - 1, height - 2));
            g.DrawLine(m_SelectedPenThird, new Point(width - 1, 1), new Point(width - 2, 0));
        }

        public static void DrawBorderForm(Graphics g, int width, int height, bool selected)
        {
            Pen penFirst = selected ? m_SelectedPenFirst : m_GrayPenFirst;
            Pen penSecond = selected ? m_SelectedPenSecond : m_GrayPenSecond;
            Pen penThird = selected ? m_SelectedPenThird : m_GrayPenThird;

            //draw boundary
            g.DrawLine(penFirst, new Point(4, 2), new Point(width - 6, 2));
            g.DrawLine(penFirst, new Point(2, 4), new Point(2, height - 6));
            g.DrawLine(penFirst, new Point(4, height - 3), new Point(width - 6, height - 3));
            g.DrawLine(penFirst, new Point(width - 3, height - 6), new Point(width - 3, 4));
            g.DrawLine(penFirst, new Point(3, 2), new Point(2, 3));
            g.DrawLine(penFirst, new Point(2, height - 5), new Point(3, height - 3));
            g.DrawLine(penFirst, new Point(width - 5, height - 3), new Point(width - 3, height - 5));
            g.DrawLine(penFirst, new Point(width - 5, 2), new Point(width - 3, 3));

            g.DrawLine(penSecond, new Point(4, 1), new Point(width - 6, 1));
            g.DrawLine(penSecond, new Point(1, 4), new Point(1, height - 6));
            g.DrawLine(penSecond, new Point(4, height - 2), new Point(width - 6, height - 2));
            g.DrawLine(penSecond, new Point(width - 2, height - 6), new Point(width - 2, 4));
            g.DrawLine(penSecond, new Point(3, 1), new Point(1, 3));
            g.DrawLine(penSecond, new Point(1, height - 5), new Point(3, height - 2));
            g.DrawLine(penSecond, new Point(width - 5, height - 2), new Point(width - 2, height - 5));
            g.DrawLine(penSecond, new Point(width - 5, 1), new Point(width - 2, 3));

            g.DrawLine(penThird, new Point(6, 0), new Point(width - 8, 0));
            g.DrawLine(penThird, new Point(0, 6), new Point(0, height - 8));
            g.DrawLine(penThird, new Point(6, height - 1), new Point(width - 8, height - 1));
            g.DrawLine(penThird, new Point(width - 1, height - 8), new Point(width - 1, 6));

            g.DrawArc(penSecond, new Rectangle(1, 1, 6, 6), 180, 90);
            g.DrawArc(penSecond, new Rectangle(1, height - 8, 6, 6), 90, 90);
            g.DrawArc(penSecond, new Rectangle(width - 8, height - 8, 6, 6), 0, 90);
            g.DrawArc(penSecond, new Rectangle(width - 8, 1, 6, 6), 270, 90);
        }

        public static void DrawEllipse(Graphics g, int left, int top, int width, int height)
        {
            g.DrawEllipse(m_SelectedPenSecond, left, top, width, height);
        }

        public static void DrawEllipse(Graphics g, Pen pen, int left, int top, int width, int height)
        {
            g.DrawEllipse(pen, left, top, width, height);
        }

        public static void CopyImageFileTo(string srcPath, string destPath, List<string> imgSrc)
        {
            foreach (string image in imgSrc)
            {
                try
                {
                    string srcImage = srcPath + "\\" + image;
                    string destImage = destPath + "\\" + image;
                    string path = Path.GetDirectoryName(destImage);
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    File.Copy(srcImage, destImage, true);
                }
                catch
                {
                }
            }
        }

        public static void SavePrivateDocument(string fileName, string tempFileName, string xmlFile)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }
            File.WriteAllText(tempFileName, EncDecManager.ObfuscateSISO(xmlFile));
            GZipManager.CompressFile(tempFileName, fileName);
            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }
        }

        public static string FormatString(string innerHtml, string replace, string end)
        {
            try
            {
                innerHtml = string.Format(innerHtml, "", end);
            }
            catch
            {
                innerHtml = innerHtml.Replace(replace, end);
            }
            return innerHtml;
        }

        public static void ShowHelp(Window parent, string installPath)
        {
            if (installPath.Length == 0)
            {
                installPath = RegistryManager.GetCurrentInstallPath();
            }
            if (installPath.Length > 0)
            {
                string file = installPath + @"\MelriNo.chm";
                if (!File.Exists(file))
                {
                    file = "MelriNo.chm";
                    if (!File.Exists(file))
                    {
                        file = "";
                    }
                }
                if (file.Length > 0)
                {
                    Help.ShowHelp(parent, file, HelpNavigator.TableOfContents);
                }
            }
        }

        public static void ShowHelp(Window parent, string installPath, string keyword)
        {
            if (keyword.Length == 0)
            {
                ShowHelp(parent, installPath);
                return;
            }
            if (installPath.Length == 0)
            {
                installPath = RegistryManager.GetCurrentInstallPath();
            }
            if (installPath.Length > 0)
            {
                string file = installPath + @"\MelriNo.chm";
                if (!File.Exists(file))
                {
                    file = "MelriNo.chm";
                    if (!File.Exists(file))
                    {
                        file = "";
                    }
                }
                if (file.Length > 0)
                {
                    Help.ShowHelp(parent, file, HelpNavigator.KeywordIndex, keyword);
                }
            }
        }

        public static int IndexOf(string noteHtml, string text)
        {
            int index = noteHtml.IndexOf(text);
            if (index < 0)
            {
                index = noteHtml.ToUpper().IndexOf(text.ToUpper());
            }
            return index;
        }

        public static int LastIndexOf(string noteHtml, string text)
        {
            int index = noteHtml.LastIndexOf(text);
            if (index < 0)
            {
                index = noteHtml.ToUpper().LastIndexOf(text.ToUpper());
            }
            return index;
        }

        public static bool Contains(string noteHtml, string text)
        {
            return noteHtml.ToUpper().Contains(text.ToUpper());
        }

        public static bool Contains(string noteHtml, string text, ref bool isUpper)
        {
            if (noteHtml.Contains(text))
            {
                isUpper = false;
                return true;
            }
            if (noteHtml.Contains(text.ToUpper()))
            {
                isUpper = true;
                return true;
            }
            return false;
        }

        public static void CopyHTMLToClipBoard(string html)
        {
            System.Text.Encoding enc = System.Text.Encoding.UTF8;
            // The CF_HTML header uses fixed six-digit offsets, so the header has the same byte
            // length whatever numbers are filled in. headerLength is measured on a filled header.
            string prebuild = "Version:0.9\r\nStartHTML:{0:000000}\r\nEndHTML:{1:000000}\r\nStartFragment:{2:000000}\r\nEndFragment:{3:000000}\r\n";
            string begin = "<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset="
                + enc.WebName
                + "\">\r\n<title>HTML clipboard</title>\r\n</head>\r\n<body>\r\n<!--StartFragment-->";
            string end = "<!--EndFragment-->\r\n</body>\r\n</html>\r\n";

            int headerLength = enc.GetByteCount(string.Format(prebuild, 0, 0, 0, 0));
            int beginLength = enc.GetByteCount(begin);
            int htmlLength = enc.GetByteCount(html);
            int endLength = enc.GetByteCount(end);

            // The offsets are UTF-8 byte counts, not character counts, measured from the start of
            // the header. For example, with an 89-byte header, a 150-byte begin and a 20-byte
            // fragment, StartFragment is 239 and EndFragment is 259.
            string prefix = string.Format(prebuild, headerLength, headerLength + beginLength + htmlLength + endLength, headerLength + beginLength, headerLength + beginLength + htmlLength);
            string htmldata = prefix + begin + html + end;

            string planText = GetPlanText(html);
            IDataObject datao = new DataObject();
            datao.SetData(DataFormats.Html, new MemoryStream(enc.GetBytes(htmldata)));
            datao.SetData(DataFormats.Text, planText);
            if (Clipboard.ContainsText())
            {
                Clipboard.Clear();
            }
            Clipboard.SetDataObject(datao, true);
        }
    }
}
