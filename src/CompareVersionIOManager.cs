/*
 * Builds HTML tables that set one passage side by side in several Bible versions. The input is an
 * '@'-separated list of addresses, each split by Functions.GetAddressShortWithLibAndPri into an
 * address and a private-library flag. Each is then read through the inherited ReadVerseInChapter
 * and Read. By-chapter views make one entry per verse up to the longest chapter found, and
 * by-verse views read each address once. Vertical views put versions in columns of one table,
 * horizontal views stack them as rows, and name and toolTip receive one entry per shown version in
 * display order.
 */
using System;
using System.Collections.Generic;

namespace LanriRex {
    /// <summary>
    /// Inherits every path rule of BibleIOManager, including the directory shared by all instances.
    /// </summary>
    class CompareVersionIOManager: BibleIOManager {

        public CompareVersionIOManager() { }

        public CompareVersionIOManager(string dir) : base(dir) {
            IOManger.m_CurrentDirectory = dir;
        }

        public string CreateCompareVersion(string refHtml, string shortUrl, bool byVerse, bool viewVertical, 
                                            ref List<string> name, ref List<string> toolTip)
        {
            // byVerse picks the single-verse views; shortUrl matters only for the vertical chapter
            // view, where it shades matching rows.
            if (byVerse)
            {
                return CreateCompareVersionByVerse(refHtml, viewVertical, ref name, ref toolTip);
            }
            return CreateCompareVersionByChapter(refHtml, shortUrl, viewVertical, ref name, ref toolTip);
        }

        private string CreateCompareVersionByChapter(string refHtml, string shortUrl, bool viewVertical,
                                                ref List<string> name, ref List<string> toolTip)
        {
            if (viewVertical)
                return CreateCompareVersionByChapterWithVertical(refHtml, shortUrl, ref name, ref toolTip);
            return CreateCompareVersionByChapterWithHorizontal(refHtml, ref name, ref toolTip);
        }

        private string CreateCompareVersionByChapterWithVertical(string refHtml, string shortUrl,
                                            ref List<string> name, ref List<string> toolTip)
        {
            // Each '@'-separated part is one version's address; an empty refHtml still gives one
            // empty part.
            string[] bibles = refHtml.Split('@');

            String src = string.Format("<table border=\"{0}\" cellpadding=\"{1}\">", 0, 10);
            List<string> inputAddress = new List<string>();
            int maxVerseInChapter = 0;
            // maxVerseInChapter grows during the verse-0 pass and the loop condition is re-read on
            // every turn. After the header pass the loop therefore runs verses 1 to the largest
            // count: versions with 31 and 25 verses give 31 rows. If no version reports a verse,
            // it stays 0 and an empty table is returned.
            for (int verseNumber = 0; verseNumber <= maxVerseInChapter; verseNumber++)
            {
                String row = "";
                if (verseNumber == 0)
                {
                    foreach (string bib in bibles)
                    {
                        bool privateLibrary = false;
                        string address = Functions.GetAddressShortWithLibAndPri(bib, ref privateLibrary);
                        int verse = ReadVerseInChapter(privateLibrary, address);
                        if(verse > maxVerseInChapter)
                            maxVerseInChapter = verse;
                        // Versions whose count is 0 or less (-1 for an empty address) are dropped,
                        // so name, toolTip and inputAddress stay in step with the columns.
                        if (verse > 0)
                        {
                            string text = Functions.GetLastShortByCharacter(address, "_");
                            name.Add(text);
                            toolTip.Add(Functions.GetBibleVersionText((privateLibrary ? "PRI_" : "LIB_") + text));
                            inputAddress.Add(bib);
                        }
                    }
                }
                else {
                    foreach (string bib in inputAddress)
                    {
                        bool privateLibrary = false;
                        string address = Functions.GetAddressShortWithLibAndPri(bib, ref privateLibrary);
                        address = Functions.GetFirstShortByCharacter(address, ":");
                        // The current verse number is appended after ':' to the
                        // GetFirstShortByCharacter result, giving one verse address per row.
                        address = address + ":" + verseNumber;
                        String text = Read(privateLibrary, address, false, true, false, false);
                        if (text.Length > 0)
                        {
                            text = Functions.RemovePBeginAndEnd(text, "<br>");
                            text = Functions.RemoveFirstSpan(text);
                            text = text.Replace("<sup>", "<sup style=\"font-size:9.0pt; color:brown;\">");
                            // The second Replace handles upper-case <SUP> tags, and its style text
                            // is upper-cased too.
                            text = text.Replace("<sup>".ToUpper(), "<sup style=\"font-size:9.0pt; color:brown;\">".ToUpper());
                        }

                        // The first version's cell opens the row, with vburl set to the book part
                        // of that version's address. A version with fewer verses still adds a
                        // cell, empty when Read returns an empty string, so columns stay under
                        // their names.
                        if (row.Length == 0)
                        {
                            string bibN = Functions.GetFirstAddressShortByCharacter(address, "_");
                            // The row is shaded grey when that book part equals shortUrl, ignoring
                            // case.
                            if (bibN.ToUpper() == shortUrl.ToUpper())
                            {
                                row = string.Format("<tr bgcolor=\"#EEEEEE\" vburl=\"{0}\">", bibN) +
                                        string.Format("<td valign=\"top\">{0}</td>", text.Trim());
                            }
                            else {
                                row = string.Format("<tr vburl=\"{0}\">", bibN) +
                                        string.Format("<td valign=\"top\">{0}</td>", text.Trim());
                            }
                        }
                        else {
                            row += string.Format("<td valign=\"top\">{0}</td>", text.Trim());
                        }
                    }
                }

                // Verse 0 is only the header pass and adds no row.
                if (verseNumber > 0) {
                    src = src + row + "</tr>";
                }
            }
            
            src += "</table>";
            return src;
        }

        private string CreateCompareVersionByChapterWithHorizontal(string refHtml, ref List<string> name, 
                                            ref List<string> toolTip)
        {
            string[] bibles = refHtml.Split('@');

            List<string> inputAddress = new List<string>();
            int maxVerseInChapter = 0;
            string src = "";
            // Uses the same growing bound as the vertical view. Here each verse gets its own
            // table, holding one row per version with a header cell for the version title and a
            // cell with the verse text.
            for (int verseNumber = 0; verseNumber <= maxVerseInChapter; verseNumber++)
            {
                if (verseNumber == 0)
                {
                    foreach (string bib in bibles)
                    {
                        bool privateLibrary = false;
                        string address = Functions.GetAddressShortWithLibAndPri(bib, ref privateLibrary);
                        int verse = ReadVerseInChapter(privateLibrary, address);
                        if (verse > maxVerseInChapter)
                            maxVerseInChapter = verse;
                        if (verse > 0)
                        {
                            string text = Functions.GetLastShortByCharacter(address, "_");
                            name.Add(text);
                            toolTip.Add(Functions.GetBibleVersionText((privateLibrary ? "PRI_" : "LIB_") + text));
                            inputAddress.Add(bib);
                        }
                    }
                }
                else
                {
                    String row = string.Format("<table border=\"{0}\" cellpadding=\"{1}\">", 0, 10);
                    foreach (string bib in inputAddress)
                    {
                        bool privateLibrary = false;
                        string address = Functions.GetAddressShortWithLibAndPri(bib, ref privateLibrary);
                        address = Functions.GetFirstShortByCharacter(address, ":");
                        address = address + ":" + verseNumber;
                        // vburl here carries the per-verse address from
                        // GetLastAddressShortByCharacter, not the book part used in the vertical
                        // view.
                        string addr = Functions.GetLastAddressShortByCharacter(address, "_");

                        row += string.Format("<tr vburl=\"{0}\">", addr);
                        string inputAddr = Functions.GetLastShortByCharacter(bib, "_");
                        string url = Functions.GetLastAddressShortByCharacter(inputAddr, "_");
                        string title = Functions.GetBibleVersionText(inputAddr);
                        // The header cell comes from the input entry's last '_' part, not from the
                        // address read, and its title is looked up by GetBibleVersionText.
                        string text = Functions.AddTitleAndHand(url, title);
                        row += string.Format("<th align=\"left\" style=\"color:#984806\">{0}</th>", text);

                        text = Read(privateLibrary, address, false, true, false, false);
                        if (text.Length > 0)
                        {
                            text = Functions.RemovePBeginAndEnd(text, "<br>");
                            text = Functions.RemoveFirstSpan(text);
                            text = text.Replace("<sup>", "<sup style=\"font-size:9.0pt; color:brown;\">");
                            text = text.Replace("<sup>".ToUpper(), "<sup style=\"font-size:9.0pt; color:brown;\">".ToUpper());
                        }

                        row += string.Format("<td align=\"left\">{0}</td>", text);
                        row += "</tr>";
                    }
                    // Verse tables are separated by <hr>, with none after the last verse.
                    if(verseNumber < maxVerseInChapter)
                        src = src + row + "</table><hr>";
                    else
                        src = src + row + "</table>";
                }
            }

            return src;
        }

        private string CreateCompareVersionByVerse(string refHtml, bool viewVertical,
                                                    ref List<string> name, ref List<string> toolTip)
        {
             // A list with no ':' anywhere returns "" without reading anything, leaving name and
             // toolTip untouched.
             if (refHtml.Contains(":"))
             {
                 if (viewVertical)
                     return CreateCompareVersionByVerseWithVertical(refHtml, ref name, ref toolTip);
                 return CreateCompareVersionByVerseWithHorizontal(refHtml, ref name, ref toolTip);
             }
             return "";
        }
        private string CreateCompareVersionByVerseWithVertical(string refHtml, ref List<string> name,
                                                                ref List<string> toolTip)
        {
            string[] bibles = refHtml.Split('@');

            String src = string.Format("<table border=\"{0}\" cellpadding=\"{1}\">", 0, 10);
            List<string> inputAddress = new List<string>();
            // Pass 0 gathers versions that report at least one verse in their chapter, and pass 1
            // builds the single row from them, so the table holds at most one row.
            for (int pass = 0; pass < 2; pass++)
            {
                String row = "";
                if (pass == 0)
                {
                    foreach (string bib in bibles)
                    {
                        bool privateLibrary = false;
                        string address = Functions.GetAddressShortWithLibAndPri(bib, ref privateLibrary);
                        int verse = ReadVerseInChapter(privateLibrary, address);
                        if (verse > 0)
                        {
                            string text = Functions.GetLastShortByCharacter(address, "_");
                            name.Add(text);
                            toolTip.Add(Functions.GetBibleVersionText((privateLibrary ? "PRI_" : "LIB_") + text));
                            // The raw input entry is kept, not the short address, so pass 1 splits
                            // out the address and private flag again.
                            inputAddress.Add(bib);
                        }
                    }
                }
                else
                {
                    foreach (string bib in inputAddress)
                    {
                        bool privateLibrary = false;
                        string address = Functions.GetAddressShortWithLibAndPri(bib, ref privateLibrary);
                        String text = Read(privateLibrary, address, false, true, false, false);
                        if (text.Length > 0)
                        {
                            text = Functions.RemovePBeginAndEnd(text, "<br>");
                        }
                        // Every version gathered in pass 0 adds a cell, an empty one when it has
                        // no text for this verse, so the first version opens the row and the cells
                        // stay under their names.
                        if (row.Length == 0)
                        {
                            string url = Functions.GetFirstAddressShortByCharacter(address, "_");
                            row = string.Format("<tr vburl=\"{0}\">", url) +
                                    string.Format("<td valign=\"top\">{0}</td>", text);
                        }
                        else {
                            row += string.Format("<td valign=\"top\">{0}</td>", text);
                        }
                    }
                    src = src + row + "</tr>";
                }
            }
           
            src += "</table>";
            return src;
        }

        private string CreateCompareVersionByVerseWithHorizontal(string refHtml,  ref List<string> name,
                                                                ref List<string> toolTip)
        {
            string[] bibles = refHtml.Split('@');

            string src = string.Format("<table border=\"{0}\" cellpadding=\"{1}\">", 0, 10);
            // There is no verse-count check here. A version whose Read returns an empty string is
            // skipped entirely and gets no row and no name or tooltip entry.
            foreach (string bib in bibles)
            {
                bool privateLibrary = false;
                string address = Functions.GetAddressShortWithLibAndPri(bib, ref privateLibrary);
                string text = Read(privateLibrary, address, false, true, false, false);
                if (text.Length > 0)
                {
                    text = Functions.RemovePBeginAndEnd(text, "<br>");
                    // name receives the last '_' part of the address read, while the tooltip title
                    // comes from the last '_' part of the input entry.
                    string input = Functions.GetLastShortByCharacter(bib, "_");
                    string addr = Functions.GetLastShortByCharacter(address, "_");
                    string title = Functions.GetBibleVersionText(input);
                    name.Add(addr);
                    toolTip.Add(title);
                    string header = Functions.AddTitleAndHand(addr, title);
                    // vburl is the book part of the address, the same value the vertical views
                    // use.
                    string url = Functions.GetFirstAddressShortByCharacter(address, "_");
                    string row = string.Format("<tr vburl=\"{0}\">", url) +
                        string.Format("<th align=\"left\" style=\"color:#984806\">{0}</th>", header);
                    row = row + string.Format("<td align=\"left\">{0}</td>", text) + "</tr>";
                    src = src + row;
                }
            }
            src += "</table>";
            return src;
        }
    }
}
