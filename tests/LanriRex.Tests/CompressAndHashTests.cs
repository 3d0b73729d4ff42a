/*
 * Checks the stored-data helpers on files in a temporary folder. GZip and Deflate copies are made
 * while another stream holds the file open, and each round trip must return the original text.
 * HashManager per-letter files are written and read back. A table holding a non-string value must
 * be rejected. A dictionary index saved with SavePrivateDocument is searched by topic. Bible text
 * is read from the install under Ui.InstallPath. xUnit builds a new instance for each test, so
 * each test gets its own folder, which Dispose deletes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The stored-data helpers: GZip and Deflate file copies, the per-letter hash files and the
    /// dictionary index search, on files in a fresh folder.
    /// </summary>
    [Collection("Program")]
    public class CompressAndHashTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance's folder name is
        /// unique.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "lanrirex-tests-" + Guid.NewGuid().ToString("N"));

        public CompressAndHashTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            // Recursive, so files written by a test go with the folder.
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// Runs the action while another reader holds the file open, as a second copy of the suite would.
        /// </summary>
        private static void WhileOpen(string path, Action action)
        {
            // The held stream allows others only to read, so the action succeeds only if the
            // helper opens this file for reading with a share mode that accepts an existing
            // reader.
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                action();
        }

        [Fact]
        public void GZipCompressesAndDecompressesFilesThatAreOpenForReading()
        {
            string text = Path.Combine(m_Dir, "a.txt"), packed = Path.Combine(m_Dir, "a.txtz"), back = Path.Combine(m_Dir, "b.txt");
            File.WriteAllText(text, "Ban đầu Đức Chúa Trời dựng nên trời đất.");

            WhileOpen(text, () => GZipManager.CompressFile(text, packed));
            WhileOpen(packed, () => GZipManager.DecompressFile(packed, back));

            Assert.Equal(File.ReadAllText(text), File.ReadAllText(back));
        }

        [Fact]
        public void DeflateCompressesAndDecompressesFilesThatAreOpenForReading()
        {
            string text = Path.Combine(m_Dir, "a.txt"), packed = Path.Combine(m_Dir, "a.dfl"), back = Path.Combine(m_Dir, "b.txt");
            File.WriteAllText(text, "Ban đầu Đức Chúa Trời dựng nên trời đất.");

            WhileOpen(text, () => DeflatManager.CompressFile(text, packed));
            // DecompressFile is an instance member of DeflatManager, called by name through
            // Ui.Call.
            WhileOpen(packed, () => Ui.Call(new DeflatManager(), "DecompressFile", packed, back));

            Assert.Equal(File.ReadAllText(text), File.ReadAllText(back));
        }

        [Fact]
        public void PerLetterHashFilesSaveAndLoadWhenMostLettersHaveNoEntries()
        {
            // {0} is filled in for each letter, giving names of the same shape as B_TIT_PDIC.hash
            // in the next test.
            string format = m_Dir + "\\{0}_TIT_PDIC.hash";
            HashManager saved = new HashManager(m_Dir);
            saved.Add("bread", "Gen 1");

            // Only "bread" is added, so writing must succeed even though the files for most
            // letters get empty tables.
            Assert.True(saved.WriteAllHashTableIntoFile(format, false));

            HashManager loaded = new HashManager(m_Dir);
            Assert.True(loaded.ReadAllHashTableFromFile(format, false));
            Assert.Equal("Gen 1", loaded.GetValue("bread"));
        }

        [Fact]
        public void HashFileHoldingAnotherTypeIsNotLoaded()
        {
            string file = m_Dir + "\\B_TIT_PDIC.hash";
            Hashtable table = new Hashtable();
            // A Version value rather than a string, serialized with BinaryFormatter, stands for a
            // file of the wrong content.
            table.Add("bread", new Version(1, 2));
            using (FileStream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, table);

            HashManager hash = new HashManager(m_Dir);
            Assert.False(hash.ReadHashTableFromFile(file, false));
            // A failed load must leave no entry behind.
            Assert.Null(hash.GetValue("bread"));
        }

        [Fact]
        public void TopicSearchFindsTheDictionaryThatHoldsIt()
        {
            string folder = m_Dir + "\\Data\\DIC";
            Directory.CreateDirectory(folder);
            // The index is saved as the .idxz file that DictionaryIOManager reads from Data\DIC.
            // Its one item holds the topic in capitals.
            Functions.SavePrivateDocument(folder + "\\TDIC.idxz", folder + "\\TDIC.idx",
                "<all><dic name='TDIC' text='Từ Điển' type='0' character='A'><item url='1' type='0' content='ÂN ĐIỂN' begin='0' end='10'/></dic></all>");

            List<TypeAndStore.DICTIONARY_SEARCH_BLOCK> found = new List<TypeAndStore.DICTIONARY_SEARCH_BLOCK>();
            // The query is in lower case, so finding the item shows the topic match ignores case.
            new DictionaryIOManager(m_Dir).SearchTopicInAllDictionaryInfos(false, "ân điển", ref found);

            Assert.Equal("TDIC", Assert.Single(found).Name);
        }

        [Fact]
        public void BibleTextIsReadFromTheBookText()
        {
            // Reads reference "Sa 1" of "TT" from the installed files rather than from the test
            // folder.
            string text = new DictionaryIOManager(Ui.InstallPath).ReadBible(false, "TT", "Sa 1");

            Assert.Contains("Ban đầu Đức Chúa Trời dựng nên trời đất.", text);
        }
    }
}
