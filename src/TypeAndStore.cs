/*
 * Holds the program-wide constants and record types: the tables of built-in versions and of the 66
 * books, replacement tables for special characters, the enums, and the plain structs passed
 * between readers, search and viewers. Most structs are passive field bags. The logic sits in
 * BIBLE_VERSION_STORE, which keeps versions in a list of slots, finds them by name and answers
 * book-name lookups for each version. Several tables are one array under several names, so they
 * always agree but also share every element change. Structs hold their lists by reference, so a
 * copied struct still shares those lists with the original.
 */
using System.Collections.Generic;

namespace LanriRex
{
    /// <summary>
    /// The shared enums, records and fixed tables: the built-in Bible versions and the 66 books
    /// in canon order (letter name, number name and full Vietnamese name at the same index).
    /// </summary>
    public class TypeAndStore
    {
        #region Versions and books
        /// <summary>
        /// BIB_VER_NAME, BIB_VER_TEXT and BIB_VER_INDEX list the ten built-in versions in the same
        /// order, so (int)BIB_VER_INDEX.BDM = 2 picks "BDM" and "Bản Dịch Mới".
        /// </summary>
        public static readonly string[] BIB_VER_NAME = new string[] { "TT", "TTHD", "BDM", "HD", "DNB", "NC", "BPT", "GKPV", "BDPX", "LHPLVS" };
        public static readonly string[] BIB_VER_TEXT = new string[] {
            "Truyền Thống", "Truyền Thống Hiệu Đính", "Bản Dịch Mới", "Hiện Đại", "Dịch Ngữ Bản",
            "Nguyễn Thế Thuấn", "Bản Phổ Thông", "Giáo Hội Công Giáo", "Bản Diễn Ý Phổ Xuất", "Lê Hoàng Phu" };
        /// <summary>
        /// This is the same array instance as BIB_VER_TEXT, not a copy. readonly fixes only the
        /// reference, so changing an element through either name changes both.
        /// </summary>
        public static readonly string[] BIB_VER_TOOLTIP = BIB_VER_TEXT;

        /// <summary>
        /// Index i is book number i + 1 in all three book tables. For example, index 39 is
        /// "Ma-thi-ơ", with letter name "Mat" and number name "40".
        /// </summary>
        public static readonly string[] ALL_BIB_TEXT = new string[] {
            "Sáng-thế Ký", "Xuất Ê-díp-tô Ký", "Lê-vi Ký", "Dân-số Ký", "Phục-truyền Luật-lệ Ký",
            "Giô-suê", "Các Quan Xét", "Ru-tơ", "I Sa-mu-ên", "II Sa-mu-ên",
            "I Các Vua", "II Các Vua", "I Sử-ký", "II Sử-ký", "E-xơ-ra",
            "Nê-hê-mi", "Ê-xơ-tê", "Gióp", "Thi-thiên", "Châm-ngôn",
            "Truyền-đạo", "Nhã-ca", "Ê-sai", "Giê-rê-mi", "Ca-thương",
            "Ê-xê-chi-ên", "Đa-ni-ên", "Ô-sê", "Giô-ên", "A-mốt",
            "Áp-đia", "Giô-na", "Mi-chê", "Na-hum", "Ha-ba-cúc",
            "Sô-phô-ni", "A-ghê", "Xa-cha-ri", "Ma-la-chi", "Ma-thi-ơ",
            "Mác", "Lu-ca", "Giăng", "Công-vụ Các Sứ-đồ", "Rô-ma",
            "I Cô-rinh-tô", "II Cô-rinh-tô", "Ga-la-ti", "Ê-phê-sô", "Phi-líp",
            "Cô-lô-se", "I Tê-sa-lô-ni-ca", "II Tê-sa-lô-ni-ca", "I Ti-mô-thê", "II Ti-mô-thê",
            "Tít", "Phi-lê-môn", "Hê-bơ-rơ", "Gia-cơ", "I Phi-e-rơ",
            "II Phi-e-rơ", "I Giăng", "II Giăng", "III Giăng", "Giu-đe",
            "Khải-huyền"
        };

        public static readonly string[] ALL_BIB_LETTER_NAME = new string[] {
            "Sa", "Xu", "Le", "Dan", "Phu", "Gios", "Cac", "Ru", "1Sa", "2Sa", "1Vua",
            "2Vua", "1Su", "2Su", "Exo", "Ne", "Et", "Giop", "Thi", "Cham", "Tru", "Nha",
            "Es", "Gie", "Ca", "Exe", "Da", "Os", "Gio", "Am", "Ap", "Gion", "Mi",
            "Na", "Ha", "Sop", "Ag", "Xa", "Mal", "Mat", "Mac", "Lu", "Gi", "Cong",
            "Ro", "1Co", "2Co", "Ga", "Eph", "Phi", "Co", "1Te", "2Te", "1Ti", "2Ti",
            "Tit", "Phil", "He", "Gia", "1Phi", "2Phi", "1Gi", "2Gi", "3Gi", "Giu", "Kh"
        };

        /// <summary>
        /// Each number has two digits with a leading zero, so sorting the strings keeps canon order
        /// ("09" before "10").
        /// </summary>
        public static readonly string[] ALL_BIB_NUMBER_NAME = new string[] {
            "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11",
            "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22",
            "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33",
            "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44",
            "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55",
            "56", "57", "58", "59", "60", "61", "62", "63", "64", "65", "66"
        };

        /// <summary>
        /// The book order used for from/to ranges.
        /// </summary>
        public static readonly string[] ALL_BIB_NAME = ALL_BIB_LETTER_NAME;

        /// <summary>
        /// Every built-in version refers to the same ALL_BIB_ arrays, so each gets the same 66
        /// names. AddBibleVersion copies them into its own lists, so later element changes here do
        /// not reach a filled store.
        /// </summary>
        public static readonly string[] TT_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] TT_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] TT_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] TTHD_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] TTHD_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] TTHD_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] BDM_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] BDM_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] BDM_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] HD_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] HD_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] HD_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] DNB_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] DNB_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] DNB_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] NC_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] NC_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] NC_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] BPT_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] BPT_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] BPT_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] GKPV_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] GKPV_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] GKPV_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] BDPX_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] BDPX_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] BDPX_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;
        public static readonly string[] LHPLVS_BIB_TEXT = ALL_BIB_TEXT;
        public static readonly string[] LHPLVS_BIB_LETTER_NAME = ALL_BIB_LETTER_NAME;
        public static readonly string[] LHPLVS_BIB_NUMBER_NAME = ALL_BIB_NUMBER_NAME;

        /// <summary>
        /// Misspelt book names flagged by the error check.
        /// </summary>
        public static readonly string[] BIB_ERROR_NAME = new string[] { "Sang", "Xuat", "Giang", "Khai" };
        #endregion

        #region Special characters
        /// <summary>
        /// Pairs by index with REPLACE_SPECIAL_CHARACTER, fourteen entries each. The two nbsp forms
        /// become a space, "&amp;" becomes "và", "/" and "\\" become "-", and the rest become "".
        /// "&amp;nbsp" sits ahead of "&amp;", which matters to any pass that replaces in array
        /// order.
        /// </summary>
        public static readonly string[] SPECIAL_CHARACTER_ARRAY = new string[] { "&nbsp", "&NBSP", "&", "'", "$", "%", "@", "|", "#", "<", ">", "\"", "/", "\\" };
        public static readonly string[] REPLACE_SPECIAL_CHARACTER = new string[] { " ", " ", "và", "", "", "", "", "", "", "", "", "", "-", "-" };
        public static readonly string[] WEB_SPECIAL_CHARACTER_ARRAY = new string[] { "<", ">", "\"", "'", "&", "|", "\\" };
        #endregion

        #region Enums
        public enum BIB_VER_INDEX { TT, TTHD, BDM, HD, DNB, NC, BPT, GKPV, BDPX, LHPLVS }
        public enum DOCUMENT_TYPE { BODY = 0, CHAPTER = 1 }
        /// <summary>
        /// The values are explicit because viewers expose them as int through their PageType
        /// properties, e.g. SME = 10 and STG = 15; renumbering changes what those properties
        /// return.
        /// </summary>
        public enum PAGE_VIEWER_TYPE { NONE = 0, IMG = 1, BIB = 2, BOK = 3, DIC = 4, INT = 5, COM = 6, NOT = 7, NIT = 8, PNE = 9, SME = 10, CVR = 11, NTV = 12, SDC = 13, SEA = 14, STG = 15, MAP = 16 }
        public enum PageType { BIB = PAGE_VIEWER_TYPE.BIB }
        public enum OPEN_WINDOW_TYPE { None }
        public enum SCROLL_TYPE { None }
        public enum EXPORT_TYPE { WORD, PDF, HTML }
        /// <summary>
        /// NONE is 0, the value of an unset field of this type.
        /// </summary>
        public enum HASH_ALGORITHM_TYPE { NONE, MD5, SHA1, SHA256, SHA384, SHA512 }
        public enum DRAG_OVER_PART { NONE, LEFT_TOP, RIGHT_TOP, LEFT_BOTTOM, RIGHT_BOTTOM }
        /// <summary>
        /// One member per Latin letter and then ELSE, so A = 0 and ELSE = 26.
        /// </summary>
        public enum DIC_HASH_CHARACTER { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, ELSE }
        #endregion

        #region Bible records
        public struct BIBLE_INFO
        {
            public string Name, Text, TypeName, TypeText;
            public int Chapter;
        }

        public struct BIBLE_BLOCK_POSTION
        {
            public string Url;
            public int Verse;
            public DOCUMENT_TYPE Type;
            public int Begin, End;
        }

        public struct BIB_SEARCH_BLOCK
        {
            public string Name, Text, TypeName, TypeText;
            public int BeginHead, EndHead, BeginBody, EndBody, Chapter;
        }

        public struct DOCUMENT_ADDRESS
        {
            public string Name;
            public int Chapter, Verse;
        }

        public struct DOCUMENT_ENTRY
        {
            public string Text, Url, Address;
            public bool AllowCopy;
        }

        public struct BOOKMARK_ENTRY
        {
            public string FolderName;
            /// <summary>
            /// Null in a default BOOKMARK_ENTRY; it must be created before entries are added.
            /// </summary>
            public List<DOCUMENT_ENTRY> Entry;
        }

        public struct REFERENCE_ENTRY
        {
            public string Url, Name, Link, Tag;
        }

        public struct REFERENCE_LINK_ENTRY
        {
            public string DocumentName;
            public List<REFERENCE_ENTRY> Entry;
        }

        public struct TAG_ENTRY
        {
            public string Name, Color;
        }

        public struct BIBLE_ADDRESS
        {
            public string Url, ForeColor, HighlightColor;
            public bool Bold, Italic, Underline;

            /// <summary>
            /// A default struct has null strings; Init sets them to "" and the flags to false, so
            /// string methods can be called on them without a null check.
            /// </summary>
            public void Init()
            {
                Url = ForeColor = HighlightColor = "";
                Bold = Italic = Underline = false;
            }
        }

        /// <summary>
        /// The saved styles of the verses of one chapter: the urls in bold, italic and underline,
        /// and the urls with their fore and highlight colours at the same index.
        /// </summary>
        public struct BIBLE_ADDRESS_ENTRY
        {
            public List<string> m_Bold, m_Italic, m_Underline;
            private List<string> m_ForeColorUrl, m_ForeColor, m_HighlightUrl, m_HighlightColor;

            /// <summary>
            /// Must run before any Add call or accessor, because a default instance has null lists
            /// and the Add methods would throw NullReferenceException. Copies of the struct share
            /// these lists.
            /// </summary>
            public void Init()
            {
                m_Bold = new List<string>();
                m_Italic = new List<string>();
                m_Underline = new List<string>();
                m_ForeColorUrl = new List<string>();
                m_ForeColor = new List<string>();
                m_HighlightUrl = new List<string>();
                m_HighlightColor = new List<string>();
            }

            public void AddBold(string url) { m_Bold.Add(url); }
            public void AddItalic(string url) { m_Italic.Add(url); }
            public void AddUnderline(string url) { m_Underline.Add(url); }
            /// <summary>
            /// Adds to two lists at once so url i pairs with color i, and readers of ForeColorUrl
            /// and ForeColor must keep that pairing. The same url can be added more than once.
            /// AddHighlight works the same way.
            /// </summary>
            public void AddForeColor(string url, string color) { m_ForeColorUrl.Add(url); m_ForeColor.Add(color); }
            public void AddHighlight(string url, string color) { m_HighlightUrl.Add(url); m_HighlightColor.Add(color); }
            /// <summary>
            /// These return the stored lists themselves, so changes made by the caller change this
            /// entry.
            /// </summary>
            public List<string> ForeColorUrl() { return m_ForeColorUrl; }
            public List<string> ForeColor() { return m_ForeColor; }
            public List<string> HighlightUrl() { return m_HighlightUrl; }
            public List<string> HighlightColor() { return m_HighlightColor; }
        }

        /// <summary>
        /// The keys the error check looks for, and the number of errors it found.
        /// </summary>
        public struct ALL_ERROR_ENTRY
        {
            /// <summary>
            /// The key fields are only stored; the Add methods below ignore their arguments.
            /// </summary>
            public string FirstKey, ChapterKey, ContentKey, NoteKey, BeginElseKey, EndElseKey;
            public int ErrorCount;

            /// <summary>
            /// Each call only adds 1 to ErrorCount. Because this is a struct, a call on a copy,
            /// such as a value read from a List indexer, counts into the copy and leaves the
            /// original unchanged.
            /// </summary>
            public void AddError(string key, string line, long lineIndex) { ErrorCount++; }
            public void AddHideError(string key, string line, long lineIndex) { ErrorCount++; }
            public void AddAddressError(string key, string line, long lineIndex) { ErrorCount++; }
            public void AddMaybeError(string key, string line, long lineIndex) { ErrorCount++; }
        }
        #endregion

        #region Bible versions
        /// <summary>
        /// One version with its books: letter name, number name and full name at the same index.
        /// </summary>
        public struct BIBLE_VERSION
        {
            public string Name, Text, ToolTip;
            public List<string> LetterName, NumberName, BibleText;

            /// <summary>
            /// Sets "" names and new empty lists. A default BIBLE_VERSION has a null Name instead,
            /// which the store treats as an empty slot.
            /// </summary>
            public void Initialze()
            {
                Name = Text = ToolTip = "";
                LetterName = new List<string>();
                NumberName = new List<string>();
                BibleText = new List<string>();
            }
        }

        /// <summary>
        /// The versions in their display order, keyed by name with its prefix ("LIB_TT",
        /// "PRI_ABC"). A removed version leaves an empty slot, so indexes stay valid while a
        /// caller moves the versions out one by one.
        /// </summary>
        public struct BIBLE_VERSION_STORE
        {
            /// <summary>
            /// Null until Initialze. GetBibleVersionCount and IsEmpty treat null as empty, but
            /// Clear and AddBibleVersion need the list to exist.
            /// </summary>
            private List<BIBLE_VERSION> m_Versions;

            public void Initialze()
            {
                m_Versions = new List<BIBLE_VERSION>();
            }

            public void Clear()
            {
                // Keeps the same list object, so copies of this store made earlier see the cleared
                // list too.
                m_Versions.Clear();
            }

            public bool IsEmpty()
            {
                return (m_Versions == null || m_Versions.Count == 0);
            }

            /// <summary>
            /// AddRange copies the arrays' elements into the new lists, so the store does not share
            /// them with the static tables. Names are not checked for duplicates; IndexOf then
            /// finds only the first.
            /// </summary>
            public void AddBibleVersion(string name, string text, string toolTip, string[] letterName, string[] numberName, string[] bibleText)
            {
                BIBLE_VERSION version = new BIBLE_VERSION();
                version.Initialze();
                version.Name = name;
                version.Text = text;
                version.ToolTip = toolTip;
                version.LetterName.AddRange(letterName);
                version.NumberName.AddRange(numberName);
                version.BibleText.AddRange(bibleText);
                m_Versions.Add(version);
            }

            public void AddBibleVersion(BIBLE_VERSION version)
            {
                // Stores the struct as given, so its lists remain the caller's list objects.
                m_Versions.Add(version);
            }

            /// <summary>
            /// Adds a book to a version; a book of a private version has one name, used as both
            /// its letter and its number name.
            /// </summary>
            public void AddBible(string versionName, string name, string text)
            {
                // An unknown version name is ignored.
                int index = IndexOf(versionName);
                if (index >= 0)
                {
                    // m_Versions[index] yields a copy of the struct, but the lists in it are
                    // references, so these Add calls reach the stored version; a field of the copy
                    // cannot be assigned this way.
                    m_Versions[index].LetterName.Add(name);
                    m_Versions[index].NumberName.Add(name);
                    m_Versions[index].BibleText.Add(text);
                }
            }

            public int GetBibleVersionCount()
            {
                return (m_Versions == null ? 0 : m_Versions.Count);
            }

            public bool IsBibleVersionExist(string name)
            {
                return (IndexOf(name) >= 0);
            }

            public bool IsBibleVersionExist(int index)
            {
                // An index counts only if its slot has a Name; slots emptied by RemoveBibleVersion
                // hold a default struct with a null Name.
                return (index >= 0 && index < GetBibleVersionCount() && m_Versions[index].Name != null);
            }

            public BIBLE_VERSION GetBibleVersion(string name)
            {
                return GetBibleVersion(IndexOf(name));
            }

            public BIBLE_VERSION GetBibleVersion(int index)
            {
                // Unknown names and empty slots give a default BIBLE_VERSION with null Name and
                // null lists, so callers must check it before using the lists.
                return (IsBibleVersionExist(index) ? m_Versions[index] : new BIBLE_VERSION());
            }

            public void RemoveBibleVersion(string name)
            {
                int index = IndexOf(name);
                if (index >= 0)
                    m_Versions[index] = new BIBLE_VERSION();
            }

            public List<string> GetBibleText(string versionName)
            {
                int index = IndexOf(versionName);
                // Gives the stored list itself, not a copy; an unknown version gives a new empty
                // list. The two getters below work the same way.
                return (index >= 0 ? m_Versions[index].BibleText : new List<string>());
            }

            public List<string> GetBibleLetterName(string versionName)
            {
                int index = IndexOf(versionName);
                return (index >= 0 ? m_Versions[index].LetterName : new List<string>());
            }

            public List<string> GetBibleNumberName(string versionName)
            {
                int index = IndexOf(versionName);
                return (index >= 0 ? m_Versions[index].NumberName : new List<string>());
            }

            /// <summary>
            /// The full name of a book given by its letter or number name; "" when unknown.
            /// </summary>
            public string GetBibleText(string versionName, string bibleName)
            {
                int index = IndexOf(versionName);
                if (index >= 0)
                {
                    // Letter names are tried before number names, ignoring case. "mat" finds "Mat"
                    // at index 39 and "40" matches the number name, so both give "Ma-thi-ơ".
                    int bible = IndexOfIgnoreCase(m_Versions[index].LetterName, bibleName);
                    if (bible < 0)
                        bible = IndexOfIgnoreCase(m_Versions[index].NumberName, bibleName);
                    if (bible >= 0)
                        return m_Versions[index].BibleText[bible];
                }
                return "";
            }

            /// <summary>
            /// The letter name of a book given by its full name; "" when unknown.
            /// </summary>
            public string GetBibleLetterName(string versionName, string bibleText)
            {
                int index = IndexOf(versionName);
                if (index >= 0)
                {
                    int bible = IndexOfIgnoreCase(m_Versions[index].BibleText, bibleText);
                    if (bible >= 0)
                        return m_Versions[index].LetterName[bible];
                }
                return "";
            }

            /// <summary>
            /// The number name of a book given by its full name. Any other text, such as a typed
            /// address "Sa 1:1", comes back as it is.
            /// </summary>
            public string GetBibleNumberName(string versionName, string bibleText)
            {
                int index = IndexOf(versionName);
                if (index >= 0)
                {
                    int bible = IndexOfIgnoreCase(m_Versions[index].BibleText, bibleText);
                    if (bible >= 0)
                        return m_Versions[index].NumberName[bible];
                }
                // Returned unchanged when either the version or the full name is unknown.
                return bibleText;
            }

            public List<string> GetAllBibleVersionName()
            {
                List<string> names = new List<string>();
                // Skips empty slots, so list positions match slot indexes only until a version is
                // removed.
                for (int i = 0; i < GetBibleVersionCount(); i++)
                    if (IsBibleVersionExist(i))
                        names.Add(m_Versions[i].Name);
                return names;
            }

            /// <summary>
            /// The names of the private ("PRI_") or the built-in ("LIB_") versions, without that
            /// prefix when removeStartWiths is set.
            /// </summary>
            public List<string> GetAllBibleVersionName(bool privateLibrary, bool removeStartWiths)
            {
                // Example: "PRI_ABC" with removeStartWiths gives "ABC". When privateLibrary is
                // true, every "LIB_" name is left out.
                string prefix = (privateLibrary ? "PRI_" : "LIB_");
                List<string> names = new List<string>();
                foreach (string name in GetAllBibleVersionName())
                    if (name.StartsWith(prefix))
                        names.Add(removeStartWiths ? name.Substring(prefix.Length) : name);
                return names;
            }

            /// <summary>
            /// Walks the slots in the same order and with the same test as
            /// GetAllBibleVersionName(), so item i of both lists is the same version.
            /// </summary>
            public List<string> GetAllBibleVersionText()
            {
                List<string> texts = new List<string>();
                for (int i = 0; i < GetBibleVersionCount(); i++)
                    if (IsBibleVersionExist(i))
                        texts.Add(m_Versions[i].Text);
                return texts;
            }

            public List<string> GetAllBibleVersionText(bool privateLibrary)
            {
                // Uses the same filter and order as GetAllBibleVersionName(privateLibrary, false),
                // so the two lists pair by index.
                string prefix = (privateLibrary ? "PRI_" : "LIB_");
                List<string> texts = new List<string>();
                for (int i = 0; i < GetBibleVersionCount(); i++)
                    if (IsBibleVersionExist(i) && m_Versions[i].Name.StartsWith(prefix))
                        texts.Add(m_Versions[i].Text);
                return texts;
            }

            public List<string> GetAllBibleVersionToolTip()
            {
                List<string> toolTips = new List<string>();
                for (int i = 0; i < GetBibleVersionCount(); i++)
                    if (IsBibleVersionExist(i))
                        toolTips.Add(m_Versions[i].ToolTip);
                return toolTips;
            }

            public string GetBibleVersionName(string versionText)
            {
                // An exact, case-sensitive match on Text. With duplicate texts the first slot
                // wins, and no match gives "".
                for (int i = 0; i < GetBibleVersionCount(); i++)
                    if (IsBibleVersionExist(i) && m_Versions[i].Text == versionText)
                        return m_Versions[i].Name;
                return "";
            }

            public string GetBibleVersionText(string versionName)
            {
                int index = IndexOf(versionName);
                return (index >= 0 ? m_Versions[index].Text : "");
            }

            public string GetBibleVersionToolTip(string versionName)
            {
                int index = IndexOf(versionName);
                return (index >= 0 ? m_Versions[index].ToolTip : "");
            }

            /// <summary>
            /// The version before this one in the order, "" at the first or when unknown.
            /// </summary>
            public string GetPreviousBibleVersionName(string versionName)
            {
                // Works on the compact name list, so empty slots are skipped: with [LIB_TT,
                // removed, LIB_BDM], the version before "LIB_BDM" is "LIB_TT".
                List<string> names = GetAllBibleVersionName();
                int index = names.IndexOf(versionName);
                return (index > 0 ? names[index - 1] : "");
            }

            /// <summary>
            /// The version after this one in the order, "" at the last or when unknown.
            /// </summary>
            public string GetNextBibleVersionName(string versionName)
            {
                List<string> names = GetAllBibleVersionName();
                int index = names.IndexOf(versionName);
                // Example: with names [LIB_TT, LIB_BDM], the next of LIB_TT is LIB_BDM, and the
                // next of LIB_BDM is "".
                return (index >= 0 && index < names.Count - 1 ? names[index + 1] : "");
            }

            private int IndexOf(string versionName)
            {
                // Returns the first slot whose Name is exactly equal. Null-named slots never
                // match, and an uninitialised store gives -1 because its count is 0.
                for (int i = 0; i < GetBibleVersionCount(); i++)
                    if (m_Versions[i].Name != null && m_Versions[i].Name == versionName)
                        return i;
                return -1;
            }

            private static int IndexOfIgnoreCase(List<string> names, string name)
            {
                for (int i = 0; i < names.Count; i++)
                    if (names[i].ToUpper() == name.ToUpper())
                        return i;
                return -1;
            }
        }
        #endregion

        #region Library records
        /// <summary>
        /// Like the Bible records, these library records are plain field bags: strings start null,
        /// flags false and numbers 0 until set.
        /// </summary>
        public struct BOOK_INFO
        {
            public string Name, Text, Type, Author, Publisher, Source;
            public bool AllowCopy;
            public int Chapter;
        }

        public struct BOOK_BLOCK_POSTION
        {
            public DOCUMENT_TYPE Type;
            public string Url, Content;
            public int Begin, End;
        }

        public struct BOK_SEARCH_BLOCK
        {
            public string Name, Text;
            public int BeginHead, EndHead, BeginBody, EndBody;
            public bool AllowCopy;
        }

        public struct DIC_SEARCH_BLOCK
        {
            public string Name, Text;
            public int BeginHead, EndHead, BeginBody, EndBody;
            public bool AllowCopy;
        }

        public struct DICTIONARY_INFO
        {
            public string Name, Text, Type, Character;
            public bool AllowCopy;
            public int Chapter;
        }

        public struct DICTIONARY_BLOCK_POSTION
        {
            public DOCUMENT_TYPE Type;
            public string Url, Content;
            public int Begin, End;
        }

        public struct DICTIONARY_SEARCH_BLOCK
        {
            /// <summary>
            /// Null in a default instance, as are the other ContentBlock lists below; each must be
            /// created before blocks are added.
            /// </summary>
            public List<DICTIONARY_BLOCK_POSTION> ContentBlock;
            public string Name, Text, Type, Character, Url, Content;
            public int Begin, End;
            public bool AllowCopy;
        }

        public struct INTERPRETATION_INFO
        {
            public string Name, Text, Type, Author, Bible;
            public bool AllowCopy;
            public int Chapter;
        }

        public struct INTERPRETATION_BLOCK_POSTION
        {
            public DOCUMENT_TYPE Type;
            public string Url, Content, Name;
            public int Begin, End;
        }

        public struct INTERPRETATION_SEARCH_BLOCK
        {
            public List<INTERPRETATION_BLOCK_POSTION> ContentBlock;
            public string Name, Type, Url, Content;
            public int Begin, End;
            public bool AllowCopy;
        }

        public struct INT_SEARCH_BLOCK
        {
            public string Name, Text, Bible;
            public int BeginHead, EndHead, BeginBody, EndBody;
            public bool AllowCopy;
        }

        public struct COMPARISON_INFO
        {
            public string Name, Text, Type, VersionName, VersionText, Bible;
            public bool AllowCopy;
            public int Chapter;
        }

        public struct COMPARISON_BLOCK_POSTION
        {
            public DOCUMENT_TYPE Type;
            public string Url, Content, Name;
            public int Begin, End;
        }

        public struct COMPARISON_SEARCH_BLOCK
        {
            public List<COMPARISON_BLOCK_POSTION> ContentBlock;
            public string Name, Type, Url, Content;
            public int Begin, End;
            public bool AllowCopy;
        }

        public struct COM_SEARCH_BLOCK
        {
            public string Name, Text, Bible;
            public int BeginHead, EndHead, BeginBody, EndBody;
            public bool AllowCopy;
        }

        public struct NOTE_INFO
        {
            public string Name, Text, Type, VersionName, VersionText, Bible;
            public bool AllowCopy;
            public int Chapter;
        }

        public struct NOTE_BLOCK_POSTION
        {
            public DOCUMENT_TYPE Type;
            public string Url, Content, Name;
            public int Begin, End;
        }

        public struct NOTE_SEARCH_BLOCK
        {
            public List<NOTE_BLOCK_POSTION> ContentBlock;
            public string Name, Type, Url, Content;
            public int Begin, End;
            public bool AllowCopy;
        }

        public struct NOT_SEARCH_BLOCK
        {
            public string Name, Text, Bible;
            public int BeginHead, EndHead, BeginBody, EndBody;
            public bool AllowCopy;
        }

        public struct NOTE_INTERPRETATION_INFO
        {
            public string Name, Text, Type, VersionName, VersionText, Bible;
            public bool AllowCopy;
            public int Chapter;
        }

        public struct NOTE_INTERPRETATION_BLOCK_POSTION
        {
            public DOCUMENT_TYPE Type;
            public string Url, Content, Name;
            public int Begin, End;
        }

        public struct NOTE_INTERPRETATION_SEARCH_BLOCK
        {
            public string Name, Content;
            public List<NOTE_INTERPRETATION_BLOCK_POSTION> ContentBlock;
        }

        public struct NIT_SEARCH_BLOCK
        {
            public string Name, Text, Bible;
            public int BeginHead, EndHead, BeginBody, EndBody;
            public bool AllowCopy;
        }

        public struct PRIVATE_NOTE_BLOCK_POSTION
        {
            public string Url, Title, Date, Selected, Content, Tag;
        }

        public struct PRIVATE_NOTE_SEARCH_BLOCK
        {
            public string Bible, Date;
            public List<PRIVATE_NOTE_BLOCK_POSTION> ContentBlock;
        }

        public struct LAYOUT_BLOCK_POSTION
        {
            public string Url, Title, Time, Picture, Content;
        }

        public struct LAYOUT_SEARCH_BLOCK
        {
            public string Date, Day;
            public List<LAYOUT_BLOCK_POSTION> ContentBlock;
        }

        public struct MAP_INFO
        {
            public string Name, Text;
        }

        public struct MAP_BLOCK_POSTION
        {
            public string Name;
            public long X, Y, W, H;
        }

        public struct MAP_SEARCH_BLOCK
        {
            public string Name, Text, ImageName;
            public bool AllowCopy;
            public List<MAP_BLOCK_POSTION> ContentBlock;
        }
        #endregion
    }
}
