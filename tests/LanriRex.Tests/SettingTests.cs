/*
 * Opens the settings window from the tray, changes one setting, saves it, and then checks that the
 * registry getters, a new SettingViewer, the version store and newly made drop-downs or viewers
 * all pick up the change. Reset deletes the saved key and rebuilds the version store, so the next
 * test starts from defaults.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The settings window as the tray opens it, read back through the getters, the version store
    /// and the next drop-downs and viewers.
    /// </summary>
    [Collection("Program")]
    public class SettingTests
    {
        private static SettingViewer Open(out LanriRexForm tray)
        {
            tray = new LanriRexForm();
            tray.Show();
            Ui.Field<ToolStripMenuItem>(tray, "settingToolStripMenuItem").PerformClick();
            // The tray opens the settings page inside a GeneralForm, whose DocumentControl is the
            // SettingViewer.
            return (SettingViewer)Ui.OpenForm<GeneralForm>().DocumentControl;
        }

        private static void Save(SettingViewer viewer, LanriRexForm tray)
        {
            Ui.Field<Button>(viewer, "btnSave").PerformClick();
            Ui.Pump(50);
            viewer.FindForm().Hide();
            tray.Dispose();
        }

        private static void Reset()
        {
            // With false, no exception is thrown if the key is already gone; the store is rebuilt
            // so the default order comes back.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\MelriNo 3.0", false);
            Functions.InitBibleVersionStore();
        }

        [Fact]
        public void CurrentVersionIsWhereTheNextDropDownsStart()
        {
            LanriRexForm tray;
            SettingViewer viewer = Open(out tray);
            Assert.Equal("Truyền Thống", Ui.Field<BlankComboBox>(viewer, "cbxBibleVersion").Text);
            Ui.Field<BlankComboBox>(viewer, "cbxBibleVersion").SelectedIndex = 1;
            Save(viewer, tray);

            // Index 1 of the version list is saved as LIB_TTHD.
            Assert.Equal("LIB_TTHD", RegistryManager.GetCurrentBibleVersion());
            Assert.Equal("LIB_TTHD", new SettingViewer().CurrentBibleVersion);
            BibleDropDownForm bible = new BibleDropDownForm();
            bible.Show();
            // A drop-down created after the save starts on the saved version.
            Assert.True(Ui.Pump(() => bible.VersionIndex == "LIB_TTHD"));
            bible.Hide();
            SearchDropDownForm search = new SearchDropDownForm();
            search.Show();
            Assert.True(Ui.Pump(() => search.BibleVersion == "LIB_TTHD"));
            Ui.Pump(50);
            search.Hide();
            Reset();
        }

        [Fact]
        public void MovedVersionLeadsTheNextVersionList()
        {
            LanriRexForm tray;
            SettingViewer viewer = Open(out tray);
            ListBox order = Ui.Field<ListBox>(viewer, "lstOrderVersion");
            // Moving the item at index 3 up twice puts it at index 1, and the saved order then has
            // LIB_HD right after LIB_TT.
            order.SelectedIndex = 3;
            Ui.Field<Button>(viewer, "btnUp").PerformClick();
            Ui.Field<Button>(viewer, "btnUp").PerformClick();
            Save(viewer, tray);

            Assert.StartsWith("LIB_TT,LIB_HD,LIB_TTHD,LIB_BDM,", RegistryManager.GetOrderBibleVersion());
            Assert.Equal("LIB_HD", Functions.GetNextBibleVersionName("LIB_TT"));
            // The version list is rebuilt so it reads the saved order.
            Functions.InitBibleVersionStore();
            Assert.Equal("LIB_HD", Functions.GetAllBibleVersionName()[1]);
            BibleVersionToolStripButtonItem list = new BibleVersionToolStripButtonItem();
            list.LoadAllBibleVersion();
            Assert.Equal("Hiện Đại", Ui.Field<ToolStrip>(list, "tspBibleVersion").Items[1].Text.Trim());
            Reset();
        }

        [Fact]
        public void ZoomIsTakenByTheNextBibleViewer()
        {
            LanriRexForm tray;
            SettingViewer viewer = Open(out tray);
            Ui.Field<BlankComboBox>(viewer, "cbxBibleZoom").SelectedIndex = 4;
            Ui.Field<BlankComboBox>(viewer, "cbxSeeMoreZoom").SelectedIndex = 0;
            Save(viewer, tray);

            // Index 4 of the Bible zoom list saves as 140, and index 0 of the see-more list saves
            // as 60.
            Assert.Equal(140, RegistryManager.GetBibleZoom());
            Assert.Equal(60, RegistryManager.GetSeeMoreZoom());
            Assert.Equal(140, new SettingViewer().BibleZoom);
            GeneralForm form = new GeneralForm();
            form.CommandText = "LIB_TT_Sa 1:1";
            // A new viewer takes the saved zoom without the form ever being shown.
            Assert.Equal(140, ((DocumentViewer)Ui.Field<Panel>(form, "pnlBackground").Controls[0]).Zoom);
            form.Dispose();
            Reset();
        }
    }
}
