/*
 * Tests program startup and the version store it builds. `TrayStartsWithItsMenuAndExitEndsIt`
 * starts the tray form, opens the Bible and search drop-down forms from its menu, and then exits.
 * `RegistryManagerGivesItsDefaultsWhenNothingIsSaved` checks that the registry getters fall back
 * to defaults once the saved key is removed. `VersionStoreTests` covers how a saved order reshapes
 * the version list, how neighbour lookups stop at the ends, and how book names resolve. The static
 * version store and the registry key are shared by all of these tests, so each `VersionStoreTests`
 * instance rebuilds the store before its test runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The "Program" collection makes these tests run one after another with the other test
    /// classes, because they all touch the same static store, registry key and open forms.
    /// </summary>
    [Collection("Program")]
    public class StartTests
    {
        [Fact]
        public void TrayStartsWithItsMenuAndExitEndsIt()
        {
            // Showing the form and then pumping the message loop for 100 ms lets its load run, and
            // by the end of that the tray icon is up and the form itself is hidden.
            LanriRexForm form = new LanriRexForm();
            form.Show();
            Ui.Pump(100);

            // `Ui.Field` reads a private field, searching up through base types, so the test can
            // reach the menu without any public accessor.
            ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(form, "cmsContextMenuStrip");
            Assert.Equal(11, menu.Items.Count);
            // The tray icon sits on a private tray object inside the form, so it takes two field
            // reads to reach it.
            NotifyIcon icon = Ui.Field<NotifyIcon>(Ui.Field<LanriRexTray>(form, "g_LanriRex"), "SysTrayIcon");
            Assert.True(icon.Visible);
            Assert.NotNull(icon.Icon);
            Assert.False(form.Visible);
            // No order has been saved at this point, so the first version in the store is LIB_TT.
            Assert.Equal("LIB_TT", Functions.GetAllBibleVersionName()[0]);

            Ui.Field<ToolStripMenuItem>(form, "bibleToolStripMenuItem").PerformClick();
            // `OpenForm` returns the most recently opened form of this type, which is the one that
            // the menu click just created.
            BibleDropDownForm bible = Ui.OpenForm<BibleDropDownForm>();
            // The book combo fills after the form opens, so the test pumps until items appear;
            // `Pump` gives up after 10 seconds and the assertion then fails.
            Assert.True(Ui.Pump(() => Ui.Field<BlankToolStripComboBox>(Ui.Field<BibleDropButtonItem>(bible, "bibleDropButtonItem"), "commandToolStripComboBox").Items.Count > 0));
            Assert.Equal("LIB_TT", bible.VersionIndex);
            Assert.Contains("Sáng-thế Ký", Ui.Field<BlankToolStripComboBox>(Ui.Field<BibleDropButtonItem>(bible, "bibleDropButtonItem"), "commandToolStripComboBox").Items.Cast<string>());
            BibleVersionToolStripButtonItem versions = Ui.Field<BibleVersionToolStripButtonItem>(Ui.Field<BibleDropButtonItem>(bible, "bibleDropButtonItem"), "m_BibleVersionToolStripButtonItem");
            // The ten buttons match the ten version names that
            // `SavedOrderComesFirstAndTheRestFollowInLoadOrder` counts in the store.
            Assert.Equal(10, Ui.Field<ToolStrip>(versions, "tspBibleVersion").Items.Count);
            // Hiding the form rather than closing it keeps it open until the collection fixture
            // disposes the leftover forms.
            bible.Hide();

            Ui.Field<ToolStripMenuItem>(form, "searchToolStripMenuItem").PerformClick();
            SearchDropDownForm search = Ui.OpenForm<SearchDropDownForm>();
            // The search range is filled in after the form opens, so the test waits for the
            // from-name before it checks the to-name.
            Assert.True(Ui.Pump(() => search.FromBibleName == "Sa"));
            Assert.Equal("Kh", search.ToBibleName);
            Assert.Equal("LIB_TT", search.BibleVersion);
            Assert.Equal(135, Ui.Field<BlankToolStripTextBox>(Ui.Field<SearchDropButtonItem>(search, "searchDropButtonItem"), "commandToolStripTextBox").Width);
            search.Hide();

            Ui.Field<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick();
            // Exit takes effect through the message loop, so the test pumps before checking that
            // the form is disposed.
            Ui.Pump(100);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RegistryManagerGivesItsDefaultsWhenNothingIsSaved()
        {
            // Passing false means no exception is thrown when the key is already absent; deleting
            // the key leaves every getter below with nothing saved to read.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\MelriNo 3.0", false);
            // The default install path is the base directory with any trailing slash or backslash
            // trimmed off.
            Assert.Equal(System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'), RegistryManager.GetCurrentInstallPath());
            Assert.Equal("LIB_TT", RegistryManager.GetCurrentBibleVersion());
            Assert.Equal("", RegistryManager.GetOrderBibleVersion());
            Assert.Equal(100, RegistryManager.GetBibleZoom());
            Assert.Equal(100, RegistryManager.GetSeeMoreZoom());
        }
    }

    [Collection("Program")]
    public class VersionStoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts from a store rebuilt from
        /// whatever the registry holds at that moment.
        /// </summary>
        public VersionStoreTests()
        {
            Functions.InitBibleVersionStore();
        }

        [Fact]
        public void SavedOrderComesFirstAndTheRestFollowInLoadOrder()
        {
            // The saved order includes an empty entry and an unknown name, LIB_NONE, which lets
            // the test check that both are dropped.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\MelriNo 3.0"))
                key.SetValue("OrderBibleVersion", "LIB_HD,,LIB_NONE,LIB_TTHD");
            Functions.InitBibleVersionStore();
            List<string> names = Functions.GetAllBibleVersionName();

            // The key is deleted and the store rebuilt before any assertion runs, so a failing
            // assertion cannot leave the saved order behind for later tests.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\MelriNo 3.0", false);
            Functions.InitBibleVersionStore();

            // The two saved names that exist come first, in their saved order, and the rest follow
            // in load order; the count stays at 10, so nothing is added or duplicated.
            Assert.Equal(new[] { "LIB_HD", "LIB_TTHD", "LIB_TT", "LIB_BDM", "LIB_DNB" }, names.GetRange(0, 5));
            Assert.Equal(10, names.Count);
            Assert.Equal("LIB_TT", Functions.GetAllBibleVersionName()[0]);
        }

        [Fact]
        public void PreviousAndNextVersionStopAtTheEnds()
        {
            Assert.Equal("LIB_TTHD", Functions.GetNextBibleVersionName("LIB_TT"));
            Assert.Equal("LIB_TT", Functions.GetPreviousBibleVersionName("LIB_TTHD"));
            // An empty string marks "no neighbour": before the first name, after the last name
            // (LIB_LHPLVS), and for a name the store does not know.
            Assert.Equal("", Functions.GetPreviousBibleVersionName("LIB_TT"));
            Assert.Equal("", Functions.GetNextBibleVersionName("LIB_LHPLVS"));
            Assert.Equal("", Functions.GetNextBibleVersionName("LIB_NONE"));
        }

        [Fact]
        public void BookNamesAreFoundByLetterNumberAndFullName()
        {
            // A book can be looked up by its letter name, with case ignored ("gi"), or by its book
            // number ("43"); an unknown name gives an empty string.
            Assert.Equal("Giăng", Functions.GetBibleText("LIB_TT", "gi"));
            Assert.Equal("Giăng", Functions.GetBibleText("LIB_TT", "43"));
            Assert.Equal("", Functions.GetBibleText("LIB_TT", "Zz"));
            Assert.Equal("Mat", Functions.GetBibleLetterName("LIB_TT", "ma-thi-ơ"));
            Assert.Equal("40", Functions.GetBibleNumberName("LIB_TT", "Ma-thi-ơ"));
            // Input that is a reference rather than a bare book name comes back unchanged.
            Assert.Equal("Sa 1:1", Functions.GetBibleNumberName("LIB_TT", "Sa 1:1"));
            Assert.Equal(66, Functions.GetBibleText("LIB_TT").Count);
            // An unknown version gives an empty book list, not an exception.
            Assert.Empty(Functions.GetBibleText("LIB_NONE"));
            Assert.Equal("Truyền Thống", Functions.GetBibleVersionText("LIB_TT"));
            Assert.Equal("LIB_TTHD", Functions.GetBibleVersionName("Truyền Thống Hiệu Đính"));
        }
    }
}
