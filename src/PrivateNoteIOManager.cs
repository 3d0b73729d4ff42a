/*
 * Stores private notes and tags as line-per-element XML text under Data\PRI\PNE in the shared
 * current directory. MyNote.pne holds item lines grouped in note blocks per bible, each naming a
 * CONTENT file that holds the note body, and MyTag.pne holds tag lines inside a taglist. Writers
 * read every line, find a position by substring matching, insert or remove lines and write the
 * whole file back, so one element per line must be kept. Readers hand the file paths to
 * BlockManager for parsing. The directory comes from the static IOManger.m_CurrentDirectory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;

namespace LanriRex
{
	class PrivateNoteIOManager : IOManger
	{
		private string m_DataFileName = "";

		public PrivateNoteIOManager()
		{ }

		public PrivateNoteIOManager(string dir)
		{
			// Sets the static directory shared by every IOManger instance, so it changes the paths
			// used by all of them, not just this one.
			IOManger.m_CurrentDirectory = dir;
		}

		public string DataFileName
		{
			get { return m_DataFileName; }
			set { m_DataFileName = value; }
		}

		/// <summary>
		/// Replaces any earlier note for url. DeletePrivateNote first removes its item line, its
		/// body file and a block left empty. The item is then added to the block for bible,
		/// creating the block or the whole file when missing. The body is written only after the
		/// index update succeeded.
		/// </summary>
		public bool SavePrivateNote(string bible, string url, string title, string selected, string content, string date, string tag)
		{
			DeletePrivateNote(url);

			string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\CONTENT";
			if (!Directory.Exists(dataPath)) {
				Directory.CreateDirectory(dataPath);
			}

			bool success = false;
			// The body file name is the url plus .pne. The same name is stored in the item's
			// content attribute, and DeletePrivateNote later reads it back from there.
			string contentFileName = url + ".pne";
			string contentFilePath = dataPath + "\\" + contentFileName;

			string textFile = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyNote.pne";
			if (File.Exists(textFile)) {
				// Any read or write failure in this branch is swallowed and leaves success false,
				// so the body file is then not written.
				try {
					// This layout must stay as it is, because DeletePrivateNote finds items by a
					// line that starts with <item url="... The title and selected text are escaped
					// for the attribute, and the XML readers give them back as typed.
					string entryItem = string.Format("<item url=\"{0}\" title=\"{1}\" date=\"{2}\" selected=\"{3}\" content=\"{4}\" tag=\"{5}\"/>", url, SecurityElement.Escape(title), date, SecurityElement.Escape(selected), contentFileName, tag);

					List<string> lines = new List<string>();
					lines.AddRange(File.ReadAllLines(textFile));

					// i counts lines until the matching note line. If none matches, the loop ends
					// with i equal to lines.Count, which selects the new-block branch below.
					int i = 0;
					bool found = false;
					foreach (string line in lines) {
						// The closing quote in the pattern keeps bible "ab" from matching the
						// block for "a". The same holds for the url pattern below.
						if (line.Contains("<note bible=\"" + bible + "\"")) {
							// Inside the block, i moves to the item line with the same url, or to
							// the line just before </note> so that a new item goes at the end of
							// the block.
							for (int j = i + 1; j < lines.Count; j++) {
								string bLine = lines[j];

								if (bLine.Contains("<item url=\"" + url + "\"")) {
									i = j;
									found = true;
									break;
								} else if (bLine.Contains("</note>")) {
									i = j - 1;
									break;
								}
							}
							break;
						} else {
							i += 1;
						}
					}
					// Example: lines [declaration, <notelist>, <note bible="A" …>, item, </note>,
					// </notelist>] with bible A give i = 3 after the scan, so the new item is
					// inserted at 4, just before </note>.
					if (i < lines.Count) {
						if (found) {
							lines.RemoveAt(i);
							lines.Insert(i, entryItem);
						} else {
							lines.Insert((i + 1), entryItem);
						}
					} else {
						// With no block for bible, i equals lines.Count, so the three lines go in
						// at Count - 1, before the last line. Inserting each at the same index in
						// reverse order leaves them as note opener, item, </note>.
						lines.Insert((i - 1), "</note>");
						lines.Insert((i - 1), entryItem);
						lines.Insert((i - 1), string.Format("<note bible=\"{0}\" date=\"{1}\">", bible, date));
					}
					File.WriteAllLines(textFile, lines.ToArray(), Encoding.UTF8);

					success = true;
				} catch { }
			} else {
				// A new file gets the whole skeleton with one block and one item. This branch has
				// no try, so a failure to create the file surfaces as an exception.
				using (StreamWriter outFile = new StreamWriter(textFile, true, Encoding.UTF8)) {
					string entry = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
					outFile.WriteLine(entry);
					entry = string.Format("<notelist>");
					outFile.WriteLine(entry);
					entry = string.Format("<note bible=\"{0}\" date=\"{1}\">", bible, date);
					outFile.WriteLine(entry);
					entry = string.Format("<item url=\"{0}\" title=\"{1}\" date=\"{2}\" selected=\"{3}\" content=\"{4}\" tag=\"{5}\"/>", url, SecurityElement.Escape(title), date, SecurityElement.Escape(selected), contentFileName, tag);
					outFile.WriteLine(entry);
					entry = string.Format("</note>");
					outFile.WriteLine(entry);
					entry = "</notelist>";
					outFile.WriteLine(entry);

					success = true;
				}
			}

			//Save File Content
			if (success) {
				try {
					// The old body file is deleted before the write. If the write fails, the
					// method returns false while the index line written above stays in place.
					if (File.Exists(contentFilePath)) {
						File.Delete(contentFilePath);
					}

					File.WriteAllText(contentFilePath, content, Encoding.UTF8);
				} catch {
					success = false;
				}
			}

			return success;
		}

		/// <summary>
		/// Returns true whenever the index file exists, whether or not an item for url was found,
		/// and rewrites the file in every such case.
		/// </summary>
		public bool DeletePrivateNote(string url)
		{
			string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyNote.pne";
			if (File.Exists(dataPath)) {
				List<string> lines = new List<string>();
				lines.AddRange(File.ReadAllLines(dataPath));

				int i = 0;
				bool found = false;
				string contentFile = "";
				foreach (string line in lines) {
					// When nothing matches, i ends at lines.Count, so no line is removed and
					// contentFile stays empty.
					if (line.StartsWith("<item url=\"" + url + "\"")) {
						found = true;
						break;
					}
					i += 1;
				}
				if (i > 0 && i < lines.Count) {
					if (found) {
						// The value taken from the item line is used as the body file name under
						// CONTENT.
						contentFile = Functions.GetVBContentText(lines[i]);
						lines.RemoveAt(i);
						// After the removal, lines[i] is the line that followed the item. If the
						// item was its block's only one, the opener sits at i - 1 and </note> at
						// i, and two RemoveAt(i - 1) calls drop both: opener at 2, item at 3 and
						// </note> at 4 all disappear.
						if (lines[i - 1].StartsWith("<note ") && lines[i].StartsWith("</note>")) {
							lines.RemoveAt(i - 1);
							lines.RemoveAt(i - 1);
						}
					}
				}
				File.WriteAllLines(dataPath, lines.ToArray(), Encoding.UTF8);

				//Delete File Content
				dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\CONTENT\\" + contentFile;
				if ((File.Exists(dataPath))) {
					File.Delete(dataPath);
				}

				return true;
			}

			return false;
		}

		public string ReadContentPrivateNote(string contentName)
		{
			// Returns the file text when the body file exists. Otherwise, including for an empty
			// name, it returns the name it was given.
			if (contentName.Length > 0) {
				string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\CONTENT\\" + contentName;
				if (File.Exists(dataPath)) {
					contentName = File.ReadAllText(dataPath);
				}
			}

			return contentName;
		}

		public bool ReadPrivateNote(string url, ref TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK noteSearchBlock)
		{
			// An empty url after trimming, or a missing index file, gives false without calling
			// BlockManager.
			url = url.Trim();
			if (url.Length > 0) {
				string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyNote.pne";
				if (File.Exists(dataPath)) {
					return BlockManager.GetPrivateNoteInfo(dataPath, url, ref noteSearchBlock);
				}
			}

			return false;
		}

		public bool ReadAllPrivateNoteInfos(ref List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock)
		{
			string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyNote.pne";
			if (File.Exists(dataPath)) {
				return BlockManager.GetAllPrivateNoteInfo(dataPath, ref noteSearchBlock);
			}

			return false;
		}

		public void ReadAllPrivateNoteInfosWithBible(string topic, ref List<TypeAndStore.DOCUMENT_ENTRY> notInfoBlock)
		{
			// Nothing is checked first. Any exception from BlockManager is swallowed, leaving
			// notInfoBlock as it was at that point.
			try {
				string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyNote.pne";
				BlockManager.GetAllPrivateNoteWithBible(dataPath, topic, ref notInfoBlock);
			} catch { }
		}

		public bool ReadAllPrivateNoteInfos(string url, ref List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock)
		{
			url = url.Trim();
			if (url.Length > 0) {
				// The url is cut at its first colon, so "abc:12" becomes "abc" and notes under
				// that prefix are requested. A colon at position 0 leaves the url whole.
				int i = url.IndexOf(":");
				if (i > 0) {
					url = url.Substring(0, i);
				}

				string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyNote.pne";
				if (File.Exists(dataPath)) {
					return BlockManager.GetAllPrivateNoteInfo(dataPath, url, ref noteSearchBlock);
				}
			}

			return false;
		}

		public bool ReadAllPrivateNoteByTag(string tag, ref List<TypeAndStore.PRIVATE_NOTE_SEARCH_BLOCK> noteSearchBlock)
		{
			if (tag.Length > 0) {
				string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyNote.pne";
				if (File.Exists(dataPath)) {
					return BlockManager.GetAllPrivateNoteInfoByTag(dataPath, tag, ref noteSearchBlock);
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true only when it creates MyTag.pne. Updating an existing file ends with false.
		/// </summary>
		public bool SaveTag(string tag, string color)
		{
			string dPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE";
			if (!Directory.Exists(dPath)) {
				Directory.CreateDirectory(dPath);
			}

			string textFile = dPath + "\\MyTag.pne";
			if (File.Exists(textFile)) {
				string entry = string.Format("<tag name=\"{0}\" color=\"{1}\"/>", tag, color);

				List<string> lines = new List<string>();
				lines.AddRange(File.ReadAllLines(textFile));

				// The scan stops at the matching tag line or at </taglist>. A match is replaced in
				// place; otherwise the entry goes before </taglist>, or is appended when neither
				// is found and i equals lines.Count.
				int i = 0;
				bool found = false;
				foreach (string line in lines) {
					if (line.Contains("<tag name=\"" + tag + "\"")) {
						found = true;
						break;
					} else if (line.Contains("</taglist>")) {
						break;
					} else {
						i += 1;
					}
				}
				if (found) {
					lines.RemoveAt(i);
				}
				lines.Insert(i, entry);
				File.WriteAllLines(textFile, lines.ToArray(), Encoding.UTF8);
			} else {
				// The new file uses StreamWriter's default encoding, while updates are written
				// with Encoding.UTF8.
				using (StreamWriter outFile = new StreamWriter(textFile, true)) {
					string entry = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
					outFile.WriteLine(entry);
					entry = string.Format("<taglist>");
					outFile.WriteLine(entry);
					entry = string.Format("<tag name=\"{0}\" color=\"{1}\"/>", tag, color);
					outFile.WriteLine(entry);
					entry = string.Format("</taglist>");
					outFile.WriteLine(entry);

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Only tag is used. The method removes the &lt;tag name&gt; line that SaveTag wrote for
		/// it in the tag file.
		/// </summary>
		public bool DeleteTag(string url, string title, string selected, string content, string date, string tag)
		{
			string textFile = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyTag.pne";
			if (File.Exists(textFile)) {
				List<string> lines = new List<string>();
				lines.AddRange(File.ReadAllLines(textFile));

				int i = 0;
				bool found = false;
				foreach (string line in lines) {
					// Uses the same exact-name match as SaveTag. The file is rewritten and true is
					// returned whenever it exists, even when no tag line matched.
					if (line.Contains("<tag name=\"" + tag + "\"")) {
						found = true;
						break;
					} else {
						i += 1;
					}
				}
				if (i < lines.Count) {
					if (found) {
						lines.RemoveAt(i);
					}
				}
				File.WriteAllLines(textFile, lines.ToArray(), Encoding.UTF8);

				return true;
			}

			return false;
		}

		public bool ReadAllTag(ref List<TypeAndStore.TAG_ENTRY> tagBlock)
		{
			string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyTag.pne";
			// A missing tag file gives false without calling BlockManager.
			if (File.Exists(dataPath)) {
				return BlockManager.GetAllTagInfo(dataPath, ref tagBlock);
			}

			return false;
		}

		public string GetColorOfTag(string tagName)
		{
			string dataPath = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\MyTag.pne";
			// A missing tag file gives an empty color string.
			if (File.Exists(dataPath)) {
				return BlockManager.GetColorOfTag(dataPath, tagName);
			}
			return "";
		}

		public bool ExportPrivateNote(string name, string fileNamePath, int exportType, int pageSize)
		{
			bool success = false;
			// Any failure, including a converter exception, ends with false. A missing body file
			// also gives false, without an exception.
			try {
				string path = IOManger.m_CurrentDirectory + "\\Data\\PRI\\PNE\\CONTENT\\" + name + ".pne";
				if (File.Exists(path)) {
					string content = File.ReadAllText(path);
					// The stored body is copied to a .html file beside it, and that copy's path is
					// what each converter receives. The finally block deletes the copy even when a
					// converter throws.
					path = Path.GetDirectoryName(path) + "\\" + name + ".html";
					File.WriteAllText(path, content);

					try {
						// exportType is cast to EXPORT_TYPE. A value with no matching case leaves
						// success false.
						switch ((TypeAndStore.EXPORT_TYPE)exportType) {
							case TypeAndStore.EXPORT_TYPE.WORD:
								success = ExportManager.ConvertToWord(path, fileNamePath, pageSize);
								break;
							case TypeAndStore.EXPORT_TYPE.PDF:
								success = ExportManager.ConvertToPdf(path, fileNamePath, pageSize);
								break;
							case TypeAndStore.EXPORT_TYPE.HTML:
								success = ExportManager.ConvertToHtml(path, fileNamePath, pageSize);
								break;
						}
					} finally {
						File.Delete(path);
					}
				}
			} catch { }
			return success;
		}
	}
}
