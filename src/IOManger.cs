/*
 * Reads the program's compressed library data (Bible, dictionary, book, interpretation and note
 * texts), checks single lines for malformed address patterns, and writes plain and serialized
 * files. Every compressed reader first calls _CreateDecompressFile, which expands the source into
 * a cached copy under m_TempDirectory via GZipManager. The reader then scans that copy line by
 * line over a 1-based range [begin, end] and reverses EncDecManager's encoding on each line it
 * keeps. The _Search* methods parse an address, ask BlockManager for the range from an index file,
 * and pass it to a reader. m_TempDirectory is set only by the constructor; while it is empty,
 * directory creation throws and these readers return their empty results.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace LanriRex
{
	/// <summary>
	/// Summary description for IOManger.
	/// </summary>
	internal class IOManger
	{
		////////////////////////////////////////////////////////////////////////////

		// READ WRITE METHOD

		////////////////////////////////////////////////////////////////////////////

		public IOManger()
		{
			// Both fields are static, so constructing any instance resets the install and temp
			// paths for every static reader in the class.
			m_CurrentDirectory = RegistryManager.GetCurrentInstallPath ();
			// Expands %AppData% to the current user's application-data folder; the name of the
			// subfolder is used exactly as written.
			m_TempDirectory = Environment.ExpandEnvironmentVariables ("%AppData%\\MelriNo 3.0");
			// A trailing backslash is removed because every path built later appends "\\" itself,
			// and a doubled separator would be produced otherwise.
			if (m_TempDirectory.EndsWith ("\\"))
				m_TempDirectory = m_TempDirectory.Substring (0, m_TempDirectory.Length - 1);
		}

		/// <summary>
		/// Returns the whole decompressed file as one string, or "" when the copy cannot be made or
		/// any step throws.
		/// </summary>
		public static string _ReadLine(string fileName)
		{
			try
			{
				string tempFileName = "";
				if (_CreateDecompressFile (fileName, m_TempDirectory, ref tempFileName))
				{
					StreamReader strm = new StreamReader (tempFileName, true);
					try
					{
						string text =  strm.ReadToEnd ();
						
						// CRLF pairs are first replaced with their encoded form, so the reverse
						// pass over the whole text sees them encoded like the rest of the content
						// rather than as raw control characters.
						if (text.Contains ("\r\n"))
							text = text.Replace ("\r\n", EncDecManager.ObfuscateSISO ("\r\n"));

						text = EncDecManager.DeobfuscateSISO (text);
						return text;
					}
					finally
					{
            // The reader is closed in finally, so the cached copy is released even when reading or
            // the transform throws.
            strm.Close ();
					}
				}
			}
			catch
			{
			}
			// A decompression failure and a swallowed exception both end here, so callers cannot
			// distinguish an error from an empty file.
			return "";
		}

		/// <summary>
		/// Reads a file that is not compressed or encoded; a missing file gives "" instead of an
		/// exception.
		/// </summary>
		public static string _ReadPlanText(string fileName)
		{
			if (File.Exists (fileName))
				return File.ReadAllText (fileName);
			return "";
		}

		/// <summary>
		/// Unlike _ReadPlanText, a missing file gives null, so callers must check for null before
		/// using the array.
		/// </summary>
		public static string[] _ReadPlanLines(string fileName)
		{
			if (File.Exists (fileName))
				return File.ReadAllLines (fileName);
			return null;
		}

		////////////////////////////////////////////////////////////////////////////

		// READ WRITE METHOD FOR READER FORM

		////////////////////////////////////////////////////////////////////////////

		public static string _ReadBibleFromTo(string fileName, string bib, string fromUrl, string toUrl, long begin, long end)
		{
			// Collects Bible text that starts at the verse marker for fromUrl and stops at the
			// marker for toUrl, searching only lines begin..end. Each search key is bib + " " +
			// verse, so bib "X" with fromUrl "1:2" searches for "X 1:2". After the first match,
			// fromUrl is replaced by toUrl. Every later search therefore looks for the end marker.
			try
			{
				string tempFileName = "";
				if (_CreateDecompressFile (fileName, m_TempDirectory, ref tempFileName))
				{
					// Only the part of bib that Functions.GetLastAddressShortByCharacter returns
					// for the "_" separator is used to build the keys.
					bib = Functions.GetLastAddressShortByCharacter (bib, "_");

					StreamReader strm = new StreamReader (tempFileName, true);
					try
					{
            // lineIndex counts lines from 1. Lines before begin are read but not transformed, and
            // reading stops once end lines have been consumed.
            long lineIndex = 0;
            // hasText becomes true once the start marker has been found. foundLast becomes true
            // once the end marker has been cut out, which lets a later "vburl=" line end the scan.
            bool hasText = false;
            bool foundLast = false;
            string lineRet = "";

						while(!strm.EndOfStream && lineIndex < end)
						{
							lineIndex++;
							string item = strm.ReadLine ();

							if (lineIndex >= begin && lineIndex <= end)
							{
								string deobfLine = EncDecManager.DeobfuscateSISO (item);
								// Heading lines (centered or carrying id=vbtitle) never contribute
								// text and never start or end the collection.
								if (deobfLine.Contains ("text-align:center") || deobfLine.Contains ("id=vbtitle"))
									continue;
								string tempStr = "";

								string url = bib + " " + fromUrl;
								// The third argument tells GetVerseIndexOfText whether the start
								// has already been passed. Only index > 0 counts as a hit, so a
								// marker at position 0 is treated as absent.
								int index = Functions.GetVerseIndexOfText (deobfLine, url, hasText);
								if (index > 0)
								{
									if (hasText)
									{
										// The end marker was found in a later line. Text before it
										// is cut back to the last "<sup><span", or failing that
										// the last "<span ", so the marker's own opening tags are
										// dropped. Both sides are uppercased, which makes the
										// search case-insensitive.
										string text = deobfLine.Substring (0, index);
										
										int t = text.ToUpper().LastIndexOf("<sup><span".ToUpper()); //<SUP><SPAN 
										if (t < 0)
											t = text.ToUpper().LastIndexOf("<span ".ToUpper());
										if (t > 0)
											tempStr = text.Substring(0, t);
										else
											tempStr = text;

										// A fragment that opens a paragraph but does not close it
										// gets its indent replaced and "</p>" appended, so the
										// returned HTML stays balanced.
										if (Functions.IsStartsWithP(tempStr) && !Functions.IsEndsWithP(tempStr))
										{
											tempStr = Functions.ReplaceTextIndent(tempStr);
											tempStr += "</p>";
										}
										lineRet += tempStr;
										foundLast = true;
									}
									else
									{
										// First match: the line is cut to start at the marker's
										// own tag, so anything from earlier verses on the same
										// line is discarded.
										String showText = deobfLine.Substring (0, index);
                    
										index = showText.ToUpper().LastIndexOf ("<sup><span".ToUpper()); //<SUP><SPAN 
										if (index < 0)
											index = showText.ToUpper().LastIndexOf ("<span ".ToUpper());

										// A span tag at position 0 is accepted here. The fallback
										// to the last "<" requires a position above 0; otherwise
										// tempStr stays "".
										if (index >= 0)
											tempStr = deobfLine.Substring(index);
										else
										{
											index = showText.LastIndexOf("<");
											if (index > 0)
												tempStr = showText.Substring(index);
										}

										deobfLine = tempStr;

										url = bib + " " + toUrl;
										// The end marker may sit on the same line as the start.
										// When it does, the piece is cut before the end marker's
										// tag and foundLast is set. When it does not, the whole
										// remainder of the line is kept.
										index = Functions.GetVerseIndexOfText (deobfLine, url, true);
										if (index > 0)
										{
                      showText = deobfLine.Substring (0, index);
											index = showText.ToUpper().LastIndexOf ("<sup><span".ToUpper()); //<SUP><SPAN 
											if (index < 0)
												index = showText.ToUpper().LastIndexOf ("<span ".ToUpper());
											
											if (index > 0)
												tempStr = showText.Substring (0, index);
											else
												tempStr = showText;
											foundLast = true;
										}
										else
											tempStr = deobfLine;
									
										// If the piece has lost its paragraph opening, the first
										// tag of the original line (up to its first ">", with the
										// indent replaced) is put back in front. "<p>" is used
										// only when that line has no ">" after position 0.
										if (Functions.IsStartsWithP(tempStr))
										{
											if (!Functions.IsEndsWithP(tempStr))
											{
												tempStr = Functions.ReplaceTextIndent(tempStr);
												tempStr += "</p>";
											}
										}
										else
										{
											string lineStart = EncDecManager.DeobfuscateSISO(item);
											int startIndex = lineStart.IndexOf(">");
											if (startIndex > 0)
											{
												lineStart = lineStart.Substring(0, startIndex + 1);
												lineStart = Functions.ReplaceTextIndent(lineStart);
												tempStr = lineStart + tempStr;
											}
											else
												tempStr = "<p>" + tempStr;
											if (!Functions.IsEndsWithP(tempStr))
												tempStr += "</p>";
										}

										lineRet += tempStr;
										// From here on, later lines are searched for the end
										// marker, and lines without it are appended whole.
										fromUrl = toUrl;
										hasText = true;
									}
								}
								else if (hasText)
								{
                  // After the end marker has been cut out, the next line containing "vburl=" (in
                  // lower or upper case) stops the scan.
                  if (foundLast && (deobfLine.Contains ("vburl=") || deobfLine.Contains ("vburl=".ToUpper())))
                    break;
                  
									// Empty lines are not appended; all other in-between lines are
									// appended with their indent replaced.
									if (deobfLine.Length > 0)
									{
										deobfLine = Functions.ReplaceTextIndent (deobfLine);
										lineRet += deobfLine;
									}
								}
							}
						}
						// If the end marker never appears, everything from the start marker to
						// line end is returned.
						return lineRet;
					}
					finally
					{
						strm.Close ();
					}
				}
			}
			catch
			{
			}
			// A thrown exception discards any partial text already collected and returns "".
			return "";
		}

		/// <summary>
		/// Extracts from one line the text of verse url and returns "" when nothing applies. After
		/// each matched marker it calls itself on the rest of the line. It sets finish when the
		/// next verse's marker, or a "VE'" marker past position 0 after text has begun, shows the
		/// verse has ended. hasBegin says whether earlier lines have already contributed.
		/// </summary>
		private static string _ReadBibleFromUrl(string deobfLine, string url, bool hasBegin, ref bool finish)
		{
			string line = "";
			string tempStr = "";

			int index = Functions.GetVerseIndexOfText (deobfLine, url, false);
			if (index > 0)
			{
				// showText is the text before the marker, and tempStr becomes the line from the
				// marker's tag to its end.
				string showText = deobfLine.Substring (0, index);
				string plusText = "";
				
				index = showText.ToUpper().LastIndexOf ("<sup><span".ToUpper()); //<SUP><SPAN 
				if (index < 0)
					index = showText.ToUpper().LastIndexOf ("<span ".ToUpper());

				if (index >= 0)
				{
					showText = showText.Substring(0, index);
					tempStr = deobfLine.Substring(index);
				}
				else
				{
					index = showText.LastIndexOf("<");
					if (index > 0)
					{
						showText = showText.Substring(0, index);
						tempStr = deobfLine.Substring(index);
					}
				}
				// If the kept prefix still holds a span tag, it belongs to another marker and is
				// dropped. Only plain text before this marker survives.
				if (showText.Contains ("<span ") || showText.ToUpper().Contains ("<span ".ToUpper()))
					showText = "";

				// tempLen records which closing sequence was found, so the cut lands just after
				// it. If Functions.IndexOf reports "</span>" at 9 in "<span>1:2</span> more",
				// tempLen is 7. The marker becomes the first 16 characters, and " more" becomes
				// plusText.
				int tempLen = "</span></sup>".Length;
				index = Functions.IndexOf (tempStr, "</span></sup>");
				if (index < 0)
				{
					tempLen = "</span>".Length;
					index = Functions.IndexOf (tempStr, "</span>");
				}

				if (index > 0)
				{
					plusText = tempStr.Substring (index + tempLen);
					tempStr = tempStr.Substring (0, index + tempLen);
				}
				// The recursion ends because an unsplit tempStr leaves plusText as "", and an
				// empty line matches neither branch.
				line = showText + tempStr + _ReadBibleFromUrl(plusText, url, true, ref finish);
			}
			else if (deobfLine.Length > 0)
			{
				// No marker for url on this line, so the next verse's key is built. If
				// GetChapterOrVerse returns 5 for "X 1:5", the key becomes "X 1:6".
				index = url.IndexOf (":");
				if (index > 0)
				{
					int verse = Functions.GetChapterOrVerse(url.Substring(index + 1)) + 1;
					string nextUrl = url.Substring (0, index + 1) + verse.ToString();
					index = Functions.GetVerseIndexOfText (deobfLine, nextUrl, false);
					if (index > 0)
					{
						// The text before the next verse's tag is kept only if it still contains
						// "vburl=". finish is set whether or not anything was kept.
						string text = deobfLine.Substring (0, index);
						index = text.ToUpper().LastIndexOf ("<sup><span".ToUpper()); //<SUP><SPAN 
						if (index < 0)
							index = text.ToUpper().LastIndexOf ("<span ".ToUpper());
						if (index >= 0)
						{
							text = text.Substring(0, index);
							if (text.Contains ("vburl=") || text.Contains ("vburl=".ToUpper()))
								line = text;
						}
						
						finish = true;
					}
					else if(hasBegin)
					{
						// With text already begun and no next-verse marker, "VE'" marks the stop.
						// Text before its tag is kept; otherwise the whole line is kept and
						// scanning continues.
						index = deobfLine.IndexOf ("VE'");
						if (index > 0)
						{
							string text = deobfLine.Substring (0, index);
							index = text.ToUpper().LastIndexOf ("<sup><span".ToUpper()); //<SUP><SPAN 
							if (index < 0)
								index = text.ToUpper().LastIndexOf ("<span ".ToUpper());
							if (index > 0)
								line = text.Substring(0, index);
							else
								line = deobfLine;
							finish = true;
						}
						else
							line = deobfLine;
					}
				}
			}

			return line;
		}

		public static string _ReadBibleTitleFromUrl(string fileName, string url, long begin, long end)
		{
			// Returns the plain text (via GetPlanText) of headings in lines begin..end. When url
			// has a ":" past position 0, collection starts only at a heading line containing url
			// wrapped in single or double quotes, and body lines are ignored. Without such a ":",
			// every line in the range is converted and concatenated.
			try
			{
				string tempFileName = "";
				if (_CreateDecompressFile (fileName, m_TempDirectory, ref tempFileName))
				{
					StreamReader strm = new StreamReader (tempFileName, true);
					try
					{
						int index = url.IndexOf (":");
						if (index > 0)
						{
							string text = "";
							long lineIndex = 0;
							bool hasText = false;
							while(!strm.EndOfStream && lineIndex < end)
							{
								lineIndex++;
								string lineStr = strm.ReadLine ();

								if (lineIndex >= begin && lineIndex <= end)
								{
									string deobfLine = EncDecManager.DeobfuscateSISO (lineStr);
									if (deobfLine.Contains ("text-align:center") || deobfLine.Contains ("id=vbtitle"))
									{
										// Searching for the quoted form keeps "1:1" from matching
										// inside "1:10", because the closing quote must follow
										// immediately.
										index = Functions.IndexOf (deobfLine, "'" + url + "'");
										if (index < 0)
											index = Functions.IndexOf (deobfLine, "\"" + url + "\"");

										if (index > 0)
										{
											deobfLine = Functions.GetPlanText (deobfLine);
											if (deobfLine.Length > 0)
											{
												text += deobfLine;
												hasText = true;
											}
										}
										else if (hasText)
										{
											// After the matching heading, further heading lines
											// are appended until one containing "vburl=" is
											// reached.
											if (deobfLine.Contains ("vburl=") || deobfLine.Contains ("vburl=".ToUpper()))
												break;
											if (deobfLine.Length > 0)
												text += Functions.GetPlanText (deobfLine);
										}
									}
								}
							}
							return text;
						}
						else
						{
							long lineIndex = 0;
							string text = "";

							while(!strm.EndOfStream && lineIndex < end)
							{
								lineIndex++;
								string lineStr = strm.ReadLine ();
								
								if (lineIndex >= begin && lineIndex <= end)
								{
									string deobfLine = EncDecManager.DeobfuscateSISO (lineStr);
									text += Functions.GetPlanText (deobfLine);
								}
							}
							return text;
						}
					}
					finally
					{
						strm.Close ();
					}
				}
			}
			catch
			{
			}
			return "";
		}

		/// <summary>
		/// Reads verse url from lines begin..end, or the whole range when url has no ":" past
		/// position 0. In verse mode, each line goes through the private overload. Each piece it
		/// returns gets its line's opening tag back if lost, and is closed with "&lt;/p&gt;".
		/// getVerse false strips the verse-number span from the result. getTitle and lineByLine
		/// apply only to the whole-range mode.
		/// </summary>
		public static string _ReadBibleFromUrl(string fileName, string url, long begin, long end, bool getVerse, bool getTitle, bool lineByLine)
		{
			try
			{
				string contentStr = "";
				string tempFileName = "";
				if (_CreateDecompressFile (fileName, m_TempDirectory, ref tempFileName))
				{
					StreamReader strm = new StreamReader (tempFileName, true);
					try
					{
						int index = url.IndexOf (":");
						if (index > 0)
						{
							long lineIndex = 0;
							bool hasText = false;
							while(!strm.EndOfStream && lineIndex < end)
							{
								lineIndex++;
								string lineStr = strm.ReadLine ();

								if (lineIndex >= begin && lineIndex <= end)
								{
									string deobfLine = EncDecManager.DeobfuscateSISO (lineStr);
									// Heading lines are skipped until verse text starts; the first
									// heading after that ends the verse, because it belongs to the
									// next section.
									if (deobfLine.Contains ("text-align:center") || deobfLine.Contains ("id=vbtitle"))
									{
										if (hasText)
											break;
										continue;
									}

									bool finish = false;
									string line = _ReadBibleFromUrl (deobfLine, url, hasText, ref finish);
									if (line.Length > 0)
									{
										// The piece is given its source line's opening tag only
										// when the source line starts a paragraph and the piece
										// does not.
										if (!Functions.IsStartsWithP(line) && Functions.IsStartsWithP(deobfLine))
										{
											index = deobfLine.IndexOf(">");
											if (index > 0)
											{
												deobfLine = deobfLine.Substring(0, index + 1);
												deobfLine = Functions.ReplaceTextIndent(deobfLine);
												line = deobfLine + line;
											}
										}

										if (!Functions.IsEndsWithP(line))
											line += "</p>";

										contentStr += line;
										// hasText is left unchanged when finish breaks out,
										// because nothing more is read.
										if (finish)
											break;
										hasText = true;
									}
									else
									{
										if (finish)
											break;
										if (hasText)
										{
											// Lines with no piece are appended raw once text has
											// begun, until a "vburl=" line marks the next entry.
											if (deobfLine.Contains ("vburl=") || deobfLine.Contains ("vburl=".ToUpper()))
												break;
											if (deobfLine.Length > 0)
												contentStr += deobfLine;
										}
									}
								}
							}

							// Removes the first verse-number marker: everything from the last
							// "<span " before it through the first "</span>" after it. If either
							// tag is missing, the collected text is returned unchanged.
							if (!getVerse)
							{
								index = Functions.GetVerseIndexOfText (contentStr, url, false);
								if (index >= 0)
								{
									string startStr = contentStr.Substring (0, index);
									string endStr = contentStr.Substring (index);
									index = startStr.ToUpper().LastIndexOf ("<span ".ToUpper());
									if (index > 0)
										startStr = startStr.Substring(0, index);
                  else
                    return contentStr;

									index = Functions.IndexOf (endStr, "</span>");
									if (index > 0)
                    endStr = endStr.Substring(index + "</span>".Length);
                  else
                    return contentStr;


									contentStr = startStr + endStr;
								}
							}
							return contentStr;
						}
						else
						{
							// Whole-range mode: headings are included only when getTitle is set,
							// and lineByLine makes AddTextToVerse insert "<br>" into each body
							// line.
							long lineIndex = 0;
							while(!strm.EndOfStream && lineIndex < end)
							{
								lineIndex++;
								string lineStr = strm.ReadLine ();

								if (lineIndex >= begin && lineIndex <= end)
								{
									string deobfLine = EncDecManager.DeobfuscateSISO (lineStr);
									if (deobfLine.Contains ("text-align:center") 
										|| deobfLine.Contains ("id=vbtitle"))
									{
										if (getTitle)
											contentStr += deobfLine;
									}
									else
									{
										if (lineByLine)
										{
											deobfLine = Functions.AddTextToVerse(deobfLine, "<br>", false);
											contentStr += deobfLine;
                    }
                    else
                    {
											contentStr += deobfLine;
                    }
									}
								}
							}
							return contentStr;
						}
					}
					finally
					{
						strm.Close ();
					}
				}
			}
			catch
			{
			}
			return "";
		}

		public static string _ReadLibraryFromUrl(string fileName, string url, long begin, long end)
		{
			// Returns the first line in begin..end whose trimmed text starts a paragraph tagged
			// with vburl equal to url, in either quote style. It returns "" if no such line
			// exists. Only that single line is returned, trimmed but in its original case.
			try
			{
				string tempFileName = "";
				if (_CreateDecompressFile (fileName, m_TempDirectory, ref tempFileName))
				{
					StreamReader strm = new StreamReader (tempFileName, true);
					try
					{
						long lineIndex = 0;
						string contentStr = "";
						// Both prefixes and each line are uppercased, so the match ignores case.
						// The trailing space requires the attribute value to end right after url,
						// so "A1" does not match "A10".
						string vbUrl = "<p vburl='" + url + "' ";
            string vbUrl2 = "<p vburl=\"" + url + "\" ";
						vbUrl = vbUrl.ToUpper();
            vbUrl2 = vbUrl2.ToUpper ();

						while(!strm.EndOfStream && lineIndex < end)
						{
							lineIndex++;
							string lineStr = strm.ReadLine ();

							if (lineIndex >= begin && lineIndex <= end)
							{
								string deobfLine = EncDecManager.DeobfuscateSISO (lineStr);
								deobfLine = deobfLine.Trim ();
								if (deobfLine.ToUpper().StartsWith(vbUrl) || deobfLine.ToUpper().StartsWith(vbUrl2))
								{
                  contentStr = deobfLine;
									break;
								}
							}
						}

            return contentStr;
					}
					finally
					{
						strm.Close ();
					}
				}
			}
			catch
			{
			}
			return "";
		}

		public static string _ReadLine(string fileName, long begin, long end)
		{
			// Concatenates the decoded lines begin..end with no separator between them, or returns
			// "" on any failure.
			try
			{
				string tempFileName = "";
				if (_CreateDecompressFile (fileName, m_TempDirectory, ref tempFileName))
				{
					StreamReader strm = new StreamReader (tempFileName, true);
					try
					{
						long lineIndex = 0;
						string lineStr = "";

						while(!strm.EndOfStream && lineIndex < end)
						{
							lineIndex++;

							string deobfLine = strm.ReadLine ();

							if (lineIndex >= begin && lineIndex <= end)
							{
								deobfLine = EncDecManager.DeobfuscateSISO (deobfLine);
								lineStr += deobfLine;
							}
						}
            return lineStr;
					}
					finally
					{
						strm.Close ();
					}
				}
			}
			catch
			{
			}
			return "";
		}

    public static string _ReadLineWithLen(string fileName, long begin, long end, int len)
    {
      // Returns at most len characters of plain text from lines begin..end. The line that would
      // overflow is cut and then trimmed back to its last space past position 0. With curLen 0,
      // len 8 and the line "hello world", the cut gives "hello wo", and the space at 5 trims it to
      // "hello".
      try
      {
        string tempFileName = "";
        if (_CreateDecompressFile (fileName, m_TempDirectory, ref tempFileName))
        {
          StreamReader strm = new StreamReader (tempFileName, true);
          try
          {
            long lineIndex = 0;
            string lineStr = "";
            
            int curLen = 0;
            while(!strm.EndOfStream && lineIndex < end)
            {
              lineIndex++;
              string item = strm.ReadLine ();
              if (lineIndex >= begin && lineIndex <= end)
              {
                string deobfLine = Functions.GetPlanText (EncDecManager.DeobfuscateSISO (item));
                int tempLen = deobfLine.Length;
                // curLen never exceeds len, so len - curLen below is never negative unless len
                // itself is negative. In that case Substring throws and the result is "".
                if (curLen + tempLen <= len)
                {
                  lineStr += deobfLine;
                  curLen += tempLen;
                }
                else
                {
                  deobfLine = deobfLine.Substring (0, len - curLen);

                  int pos = deobfLine.LastIndexOf (" ");
                  if (pos > 0)
                    deobfLine = deobfLine.Substring (0, pos);
                  lineStr += deobfLine;
                  break;
                }
              }
            }
            return lineStr;
          }
          finally
          {
            strm.Close ();
          }
        }
      }
      catch
      {
      }
      return "";
    }


		////////////////////////////////////////////////////////////////////////////

		// READ WRITE METHOD FOR SearchError FORM

		////////////////////////////////////////////////////////////////////////////

		public static bool _ReadLineSearchErrorByLine(string lineHtml, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// Runs every check on one line and adds findings to result. The hide-address check
			// works on the HTML; all the others work on its plain text from GetPlanText. It
			// returns true when result reports a non-zero ErrorCount afterwards. An exception in
			// any check skips the remaining checks and returns false.
			try
			{
			string linePlan = Functions.GetPlanText (lineHtml);

			CheckErrorHideBibleAddress (lineHtml, linePlan, lineIndex, ref result);
			CheckErrorBibleAddress (linePlan, lineIndex, ref result);
			CheckErrorSpaceBible (linePlan, lineIndex, ref result);

			CheckError (result.FirstKey, linePlan, lineIndex, ref result);
			CheckError (result.ChapterKey, linePlan, lineIndex, ref result);
			CheckError (result.ContentKey, linePlan, lineIndex, ref result);
			CheckErrorNote (result.NoteKey, linePlan, lineIndex, ref result);
			CheckErrorBeginElse(result.BeginElseKey, linePlan, lineIndex, ref result);
			CheckErrorEndElse(result.EndElseKey, linePlan, lineIndex, ref result);

			if (result.ErrorCount > 0)
				return true;
			}
			catch
			{
			}
			return false;
		}

		private static bool CheckErrorHideBibleAddress(string lineHtml, string linePlan, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// Walks the HTML one character at a time. Visible text between ">" and "<" builds
			// showText. Tag text builds hideText only while no visible text is pending. At each
			// ">" with nothing pending, hide records whether that tag text contains "cursor:
			// hand;" in any case. At each "<", a visible run with a ":" is searched for
			// chapter:verse numbers.
			bool hide = true;
			bool start = false;
			string hideText = "", showText = "";

			for (int i = 0; i < lineHtml.Length; i++)
			{
				if(lineHtml[i] == '>')
				{
					if (showText.Length == 0)
					{
						hide = hideText.ToUpper().Contains ("cursor: hand;".ToUpper());
						hideText = "";
					}
					start = true;
				}
				else if(lineHtml[i] == '<')
				{
					start = false;
					if (showText.Contains(":"))
					{
            string text = showText;

						// For each digit 1-9, digits after its first occurrence are read. A ":"
						// followed by a digit completes an address. In "Ge 12:3", j=1 finds "1" at
						// 4, then reads "2", ":" and "3", so se becomes "12:3".
						for (int j = 1; j < 10; j++)
						{
              bool ok = false;
              bool br = false;
							string se = j.ToString ();
							int index = Functions.IndexOf (text, se);
							if (index >= 0)
							{
								index += se.Length;
								string add = "";
								for (int k = index; k < text.Length; k++)
								{
									add += text [k].ToString ();
									if (text [k] == ':')
                  {
										br = true;
                  }
                  else if (text [k] < '0' || text [k] > '9')
										break;
                  else if (br)
                  {
                    se += add;
                    ok = true;
                    break;
                  }
								}

								// Reports only runs whose preceding tag lacked "cursor: hand;".
								// After a report, text is advanced past the match and j is
								// decremented, so the same digit is searched again in the rest.
								if(!hide)
								{
                  if (ok)
                  {
                    result.AddHideError (se, linePlan, lineIndex);
                    text = text.Substring (index);
                    j--;
                  }
                  else if (br && index > 0)
                  {
                    string showUpTo = text.Substring(0, index - 1);
                    if (Functions.IsBibleLast(showUpTo.Trim()))
                    {
                      result.AddHideError (se, linePlan, lineIndex);
                      text = text.Substring (index);
                      j--;
                    }
                  }
								}
							}
							else
								text = showText;
						}
						showText = "";
					}
					else
					{
						// A run without ":" is kept only if IsBibleLast accepts it, so it can join
						// the next visible run; otherwise it is cleared.
						if (Functions.IsBibleLast(showText.Trim()))
							showText += "";
						else
							showText = "";
					}
				}
				else if (start)
					showText += lineHtml[i];
				else if(showText.Length == 0)
					hideText += lineHtml[i];
			}
		
			return false;
		}

		private static bool CheckErrorBibleAddress(string linePlan, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// For each name in TypeAndStore.BIB_ERROR_NAME found with a trailing space, it looks
			// for name + " " + digit not preceded by another digit. A following run of digits
			// ending in ":" is reported. With name "X", "X 12:" is reported as key "X 12:" (the
			// digit "1" plus the added "2:").
			foreach (string bibErr in TypeAndStore.BIB_ERROR_NAME)
			{
				if(linePlan.Contains(bibErr + " "))
				{
          string text = linePlan;
					for (int i = 1; i < 10; i++)
					{
						string key = bibErr + " " + i.ToString ();
						int ind = Functions.IndexOf (text, key);
						if (ind >= 0)
						{
              if (ind == 0 || !Char.IsDigit(text[ind - 1]))
              {
                ind += key.Length;
                string add = "";
                for (int k = ind; k < text.Length; k++)
                {
                  add += text [k].ToString ();
                  if (text [k] == ':')
                  {
                    key += add;
                    result.AddAddressError (key, linePlan, lineIndex);
                    // After a report, the search continues past the match, with i decremented to
                    // look for the same digit again. A match preceded by a digit ends the search
                    // for that digit.
                    text = text.Substring (ind);
                    i--;
                    break;
                  }
                  else
                  {
                    if (text[k] < '0' || text[k] > '9')
                      break;
                  }
                }
              }
            }
					}
				}
			}
			return false;
		}

		private static bool CheckErrorSpaceBible(string linePlan, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// Looks for a digit followed by ", " at a position above 0 that is preceded by a colon
			// before any letter or space. If a number follows that has no colon after it and ends
			// in a non-digit, it is reported as a possible error. In "Ge 1:2, 3 and", ":2, 3" is
			// reported. A number at the very end of the text is not reported.
			string text = linePlan;

			for (int i = 0; i < 10; i++)
			{
				string key = i.ToString () + ", ";
				int index = text.IndexOf (key); 
				if (index > 0)
				{
					string book = "";
					bool isBib = false;
					// The backward scan starts on the digit itself. It stops at the first letter
					// or space, so only a digits-and-colon run like "1:2" qualifies.
					for (int k = index; k >= 0; k--)
					{
						if (text [k] == ':')
						{
							book += text.Substring (k, index - k);
            isBib = true;
            break;
          }
          else if (Char.IsLetter(text[k]) || text[k] == ' ')
            break;
					}
					if (isBib)
					{
						for (int j = 1; j < 10; j++)
						{
							string bib = book + key + j.ToString ();
							if (text.Contains (bib))
							{
								index += key.Length;
								for (int k = index; k < text.Length; k++)
								{
									if (text [k] == ':')
										break;
									else if (text [k] < '0' || text [k] > '9')
									{
										result.AddMaybeError (bib, linePlan, lineIndex);
										text = text.Substring (index);
										i--;
										break;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		private static bool CheckErrorNote(string key, string linePlan, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// For each occurrence of key, the character two positions after its start must be a
			// letter, digit or whitespace; otherwise an error is added. That offset is the
			// character right after key only for a two-character key. An occurrence too near the
			// end is not checked.
			string check = linePlan;
			while (true)
			{
				int ind = check.IndexOf (key);
				if (ind >= 0)
				{
					ind += 2;
					if (ind < check.Length)
					{
						if(!Char.IsLetterOrDigit(check[ind]) && !Char.IsWhiteSpace(check[ind]))
							result.AddError (key, linePlan, lineIndex);
					}
					check = check.Substring (ind);
				}
				else
					break;
			}
			return false;
		}
		private static bool CheckError(string key, string linePlan, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// Adds one error per occurrence of key, resuming the search two characters after each
			// match start.
			string check = linePlan;
			while (true)
			{
				int ind = check.IndexOf (key);
				if (ind >= 0)
				{
					ind += 2;
					result.AddError (key, linePlan, lineIndex);
					check = check.Substring (ind);
				}
				else
					break;
			}
			return false;
		}
		private static bool CheckErrorBeginElse(string key, string linePlan, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// Every "[" must be followed by a "]" past position 0, with the text between them
			// giving a value above 0 from GetChapterOrVerse. An empty "[]" or a missing "]" adds
			// an error. The search resumes at the "]" or, when none exists, just after the "[".
			string check = linePlan;
			while (true)
			{
				int ind1 = check.IndexOf ("[");
				if (ind1 >= 0)
				{
					string text = check.Substring (ind1 + 1);
					int ind2 = text.IndexOf ("]");
					if (ind2 > 0)
					{
						string str = text.Substring (0, ind2);
						if (Functions.GetChapterOrVerse(str) <= 0)
      						result.AddError (key, linePlan, lineIndex);
						check = text.Substring (ind2);
					}
					else
					{
						result.AddError (key, linePlan, lineIndex);
						check = text;
					}
				}
				else
					break;
			}
			return false;
		}
		private static bool CheckErrorEndElse(string key, string linePlan, long lineIndex, ref TypeAndStore.ALL_ERROR_ENTRY result)
		{
			// Mirror of the begin check: for every "]", the text since the previous "]" must hold
			// a "[" whose contents give a value above 0. A "]" with no "[" before it adds an
			// error. The loop stops when "]" is the last character.
			string check = linePlan;
			while (true)
			{
				int ind1 = check.IndexOf ("]");
				if (ind1 >= 0)
				{
					string text = check.Substring (0, ind1);
					int ind2 = text.IndexOf ("[");
					if (ind2 >= 0)
					{
						string str = text.Substring (ind2 + 1);
						if (Functions.GetChapterOrVerse(str) <= 0)
							result.AddError (key, linePlan, lineIndex);
					}
					else
						result.AddError (key, linePlan, lineIndex);

          if (ind1 + 1 < check.Length)
						check = check.Substring (ind1 + 1);
					else
						break;
				}
				else
					break;
			}
			return false;
		}

		////////////////////////////////////////////////////////////////////////////

		// READ WRITE METHOD FOR XML FILE

		////////////////////////////////////////////////////////////////////////////

		public static bool _CreateDecompressFile(string fileName, string tempDirectory, ref string tempFileName)
		{
			// The cached copy's name is the source file name with its last character removed, so
			// "X.ftrz" becomes "X.ftr" inside the temp directory. An existing copy is reused
			// without comparing it to the source. An empty or null tempDirectory falls back to
			// m_TempDirectory.
			try
			{
				bool exist = true;

        if (tempDirectory == null || tempDirectory.Length == 0)
          tempDirectory = m_TempDirectory;

        if (!Directory.Exists (tempDirectory))
				{
					DirectoryInfo info = Directory.CreateDirectory (tempDirectory);
					exist = info.Exists;
				}
				if (exist)
				{
					string name = Path.GetFileName (fileName);
					// A file name of zero length makes Substring throw, so this method returns
					// false for such a name.
					tempFileName = tempDirectory + "\\" + name.Substring (0, name.Length - 1);
					if (!File.Exists (tempFileName))
						GZipManager.DecompressFile (fileName, tempFileName);
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		
		public static bool _LoadXmlFile(string fileName, ref string xmlFile)
		{
			// Uses the same cached-copy naming as _CreateDecompressFile. It reads the whole copy,
			// reverses EncDecManager's encoding, and drops anything after the last ">" so only the
			// markup remains. It returns false if the copy still does not exist.
			try
			{
				bool exist = true;
				string tempDirectory = m_TempDirectory;
				if (!Directory.Exists (tempDirectory))
				{
					DirectoryInfo info = Directory.CreateDirectory (tempDirectory);
					exist = info.Exists;
				}
				if (exist)
				{
					string name = Path.GetFileName (fileName);
					string tempFileName = tempDirectory + "\\" + name.Substring (0, name.Length - 1);
					if (!File.Exists (tempFileName))
						GZipManager.DecompressFile (fileName, tempFileName);
					if (File.Exists (tempFileName))
					{
						xmlFile = EncDecManager.DeobfuscateSISO (File.ReadAllText (tempFileName));
						int pos = xmlFile.LastIndexOf (">");
						if (pos > 0 && pos < xmlFile.Length)
							xmlFile = xmlFile.Substring (0, pos + 1);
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
		/// Same as the two-argument overload, but also hands back the cached copy's path so the
		/// caller can remove it later.
		/// </summary>
		public static bool _LoadXmlFile(string fileName, ref string tempFileName, ref string xmlFile)
		{
			try
			{
				bool exist = true;
				string tempDirectory = m_TempDirectory;
				if (!Directory.Exists (tempDirectory))
				{
					DirectoryInfo info = Directory.CreateDirectory (tempDirectory);
					exist = info.Exists;
				}
				if (exist)
				{
					string name = Path.GetFileName (fileName);
					tempFileName = tempDirectory + "\\" + name.Substring (0, name.Length - 1);
					if (!File.Exists (tempFileName))
						GZipManager.DecompressFile (fileName, tempFileName);
					if (File.Exists (tempFileName))
					{
						xmlFile = EncDecManager.DeobfuscateSISO (File.ReadAllText (tempFileName));

						int pos = xmlFile.LastIndexOf (">");
						if (pos > 0 && pos < xmlFile.Length)
							xmlFile = xmlFile.Substring (0, pos + 1);
						return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}

		////////////////////////////////////////////////////////////////////////////

		// DELETE FILE, TEMP FILE

		////////////////////////////////////////////////////////////////////////////

		public static void _DeleteDecompressFile(string fileName, bool check)
		{
			// With check set, fileName is treated as a compressed source and its cached copy is
			// deleted. Without it, fileName itself is deleted as given. Errors are ignored in both
			// cases.
			try
			{
				if(check)
				{
					string name = Path.GetFileName (fileName);
					string tempFileName = m_TempDirectory + "\\" + name.Substring (0, name.Length - 1);
					if (File.Exists (tempFileName))
						File.Delete (tempFileName);
				}
				else
					File.Delete (fileName);
			}
			catch
			{
			}
		}

		public static void _DeleteAllDecompressFile()
		{
			// Deletes every file directly in the temp directory, but not its subdirectories. The
			// loop is inside the try, so the first failed deletion stops the rest silently.
			try
			{
				string[] fileList = Directory.GetFiles (m_TempDirectory);
				foreach (string item in fileList)
				{
					File.Delete (item);
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////////////////////////

		// READ WRITE METHOD FOR CATALOG FILE

		////////////////////////////////////////////////////////////////////////////
    
		public static void _Write(string fileName, byte[] data)
		{
			// FileMode.Open requires the file to already exist. The bytes are wrapped in a
			// MemoryStream, and that stream object is what BinaryFormatter writes, so a reader
			// must deserialize a MemoryStream.
			using (FileStream strm = new FileStream (fileName, FileMode.Open, FileAccess.Write))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				MemoryStream memStrm = new MemoryStream(data);
				formatter.Serialize (strm, memStrm);
			}
		}
    
		/// <summary>
		/// The file must already exist, and every key and value in the table must be serializable
		/// or Serialize throws to the caller.
		/// </summary>
		public static void _Write(string fileName, Hashtable hash)
		{
			using (FileStream strm = new FileStream (fileName, FileMode.Open, FileAccess.Write))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(strm, hash);
			}
		}

		////////////////////////////////////////////////////////////////////////////

		// READ WRITE METHOD FOR PLAN TEXT & XML TEXT

		////////////////////////////////////////////////////////////////////////////

		public static void _WriteLine(string fileName, string[] lines)
		{
			// Creates or overwrites the file, writing each array entry as a line in UTF-8. Unlike
			// the readers, it lets exceptions reach the caller.
			File.WriteAllLines (fileName, lines, Encoding.UTF8);
		}
    
		public static void _WriteText(string fileName, string text)
		{
			File.WriteAllText (fileName, text, Encoding.UTF8);
		}

		////////////////////////////////////////////////////////////////////////////

		// OTHER

		////////////////////////////////////////////////////////////////////////////

		public static void _Replace()
		{
		}

		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////

		public static string _SearchBibTitle(bool privateLibrary, string dir, string url)
		{
			// Uppercasing url makes every later key and comparison case-insensitive. Non-private
			// data lives under Data\BIB with .idxz index and .ftrz text files, and private data
			// under Data\PRI\BIB with .pidxz and .pftrz.
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetBibChapterAndVerse (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.BIBLE_BLOCK_POSTION bloPos = new TypeAndStore.BIBLE_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				// Index blocks are looked up by name + " " + chapter, so for chapter 3 of "X" the
				// key is "X 3". The verse is not part of the lookup.
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetBibBlockPosition (indexFile, verseKey, false, ref bloPos))
				{
					string textFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + 
						"\\" + curDoc.Name + (privateLibrary ? ".pftrz" : ".ftrz");
					// GetBibleFileName can change both the text file and the book name through
					// ref. The name in url is therefore replaced too, so the marker search matches
					// the file actually read.
					textFile = Functions.GetBibleFileName (textFile, privateLibrary, ref curDoc.Name);
					verseKey = Functions.ReplaceBibleNameIntoUrl (url, curDoc.Name);
					// Returns only the heading text for the address, read from the block's line
					// range.
					return _ReadBibleTitleFromUrl(textFile, verseKey, bloPos.Begin, bloPos.End);
				}
			}

			return "";
		}

		/// <summary>
		/// Same lookup as _SearchBibTitle, but returns the body text: no headings, no "&lt;br&gt;"
		/// insertion, and the verse-number span stripped.
		/// </summary>
		public static string _SearchBib(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetBibChapterAndVerse (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.BIBLE_BLOCK_POSTION bloPos = new TypeAndStore.BIBLE_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetBibBlockPosition (indexFile, verseKey, false, ref bloPos))
				{
					string textFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\BIB" : "Data\\BIB") + 
						"\\" + curDoc.Name + (privateLibrary ? ".pftrz" : ".ftrz");
					textFile = Functions.GetBibleFileName (textFile, privateLibrary, ref curDoc.Name);
					verseKey = Functions.ReplaceBibleNameIntoUrl (url, curDoc.Name);
					return _ReadBibleFromUrl(textFile, verseKey, bloPos.Begin, bloPos.End, false, false, false);
				}
			}

			return "";
		}

		/// <summary>
		/// Dictionary titles come directly from the index block's Content field; the text file is
		/// never opened.
		/// </summary>
		public static string _SearchDicTitle(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.DICTIONARY_BLOCK_POSTION bloPos = new TypeAndStore.DICTIONARY_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\DIC" : "Data\\DIC") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetDicBlockPosition (indexFile, verseKey, false, ref bloPos))
				{
					return bloPos.Content;
				}
			}

			return "";
		}

		/// <summary>
		/// Reads the dictionary text file only within the block's line range. It matches the entry
		/// by the full uppercased url, not by the name-and-chapter key.
		/// </summary>
		public static string _SearchDic(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.DICTIONARY_BLOCK_POSTION bloPos = new TypeAndStore.DICTIONARY_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\DIC" : "Data\\DIC") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetDicBlockPosition (indexFile, verseKey, false, ref bloPos))
				{
					string textFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\DIC" : "Data\\DIC") + 
						"\\" + curDoc.Name + (privateLibrary ? ".pftrz" : ".ftrz");
					return _ReadLibraryFromUrl(textFile, url, bloPos.Begin, bloPos.End);
				}
			}
			return "";
		}

		/// <summary>
		/// Book titles are taken from the index block's Content. This BlockManager call, like the
		/// interpretation and note ones below, takes no extra flag.
		/// </summary>
		public static string _SearchBokTitle(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.BOOK_BLOCK_POSTION bloPos = new TypeAndStore.BOOK_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetBokBlockPosition (indexFile, verseKey, ref bloPos))
				{
					return bloPos.Content;
				}
			}

			return "";
		}

		/// <summary>
		/// Returns the single book line whose vburl equals url, from the block's line range under
		/// Data\BOK or Data\PRI\BOK.
		/// </summary>
		public static string _SearchBok(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.BOOK_BLOCK_POSTION bloPos = new TypeAndStore.BOOK_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetBokBlockPosition (indexFile, verseKey, ref bloPos))
				{
					string textFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\BOK" : "Data\\BOK") + 
						"\\" + curDoc.Name + (privateLibrary ? ".pftrz" : ".ftrz");
					return _ReadLibraryFromUrl(textFile, url, bloPos.Begin, bloPos.End);
				}
			}
			return "";
		}

		/// <summary>
		/// Interpretation titles come from the index block's Content, without reading the text
		/// file.
		/// </summary>
		public static string _SearchIntTitle(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.INTERPRETATION_BLOCK_POSTION bloPos = new TypeAndStore.INTERPRETATION_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetIntBlockPosition (indexFile, verseKey, ref bloPos))
				{
					return bloPos.Content;
				}
			}

			return "";
		}

		/// <summary>
		/// Returns the interpretation line tagged with url, found in the block's line range under
		/// Data\INT or Data\PRI\INT.
		/// </summary>
		public static string _SearchInt(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.INTERPRETATION_BLOCK_POSTION bloPos = new TypeAndStore.INTERPRETATION_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetIntBlockPosition (indexFile, verseKey, ref bloPos))
				{
					string textFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\INT" : "Data\\INT") + 
						"\\" + curDoc.Name + (privateLibrary ? ".pftrz" : ".ftrz");
					return _ReadLibraryFromUrl(textFile, url, bloPos.Begin, bloPos.End);
				}
			}
			return "";
		}

		/// <summary>
		/// Titles under the NIT folders come from the index block's Content alone.
		/// </summary>
		public static string _SearchNitTitle(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION bloPos = new TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetNitBlockPosition (indexFile, verseKey, ref bloPos))
				{
					return bloPos.Content;
				}
			}

			return "";
		}

		/// <summary>
		/// Returns the matching line from the NIT text file within the block's range, or "" if the
		/// address does not parse or no block is found.
		/// </summary>
		public static string _SearchNit(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION bloPos = new TypeAndStore.NOTE_INTERPRETATION_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetNitBlockPosition (indexFile, verseKey, ref bloPos))
				{
					string textFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\NIT" : "Data\\NIT") + 
						"\\" + curDoc.Name + (privateLibrary ? ".pftrz" : ".ftrz");
					return _ReadLibraryFromUrl(textFile, url, bloPos.Begin, bloPos.End);
				}
			}

			return "";
		}

		/// <summary>
		/// Note titles come directly from the index block's Content.
		/// </summary>
		public static string _SearchNotTitle(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.NOTE_BLOCK_POSTION bloPos = new TypeAndStore.NOTE_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetNotBlockPosition (indexFile, verseKey, ref bloPos))
				{
					return bloPos.Content;
				}
			}

			return "";
		}

		/// <summary>
		/// Returns the note line tagged with url from the block's line range under Data\NOT or
		/// Data\PRI\NOT.
		/// </summary>
		public static string _SearchNot(bool privateLibrary, string dir, string url)
		{
			url = url.ToUpper ();

			TypeAndStore.DOCUMENT_ADDRESS curDoc = new TypeAndStore.DOCUMENT_ADDRESS (); 
			curDoc.Name = "";
			curDoc.Chapter = 0;
			curDoc.Verse = 0;

			if (Functions.GetLibNameAndChapter (url, false, ref curDoc))
			{
				//mo file index va tim chuoi van ban
				TypeAndStore.NOTE_BLOCK_POSTION bloPos = new TypeAndStore.NOTE_BLOCK_POSTION ();
				string indexFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + 
					"\\" + curDoc.Name + (privateLibrary ? ".pidxz" : ".idxz");
				string verseKey = curDoc.Name + " " + curDoc.Chapter;
				if (BlockManager.GetNotBlockPosition (indexFile, verseKey, ref bloPos))
				{
					string textFile = dir + "\\" + (privateLibrary ? "Data\\PRI\\NOT" : "Data\\NOT") + 
						"\\" + curDoc.Name + (privateLibrary ? ".pftrz" : ".ftrz");
					return _ReadLibraryFromUrl(textFile, url, bloPos.Begin, bloPos.End);
				}
			}

			return "";
		}

    
		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////

		// VAR PARAM

		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////

		public static string m_CurrentDirectory = "";
		/// <summary>
		/// Shared folder for every decompressed copy. It stays empty until an instance is
		/// constructed, and all read, load and delete methods depend on it.
		/// </summary>
		public static string m_TempDirectory = "";
	}
}
