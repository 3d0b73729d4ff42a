/*
 * Covers how the tray ties its forms to other processes. One test pauses and then stops a running
 * search and checks that the search header's pause state resets. The other clicks the MelriNo item
 * many times while a background thread keeps starting and ending short-lived processes. It then
 * waits for the log file and for every MelriNo process to end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The tray's forms and header bars as the tray joins them: the search header's pause and
    /// stop, and the MelriNo item while other programs come and go.
    /// </summary>
    [Collection("Program")]
    public class FormTests
    {
        public FormTests()
        {
            Functions.InitBibleVersionStore();
        }

        [Fact]
        public void StopAfterPauseLeavesTheSearchHeaderRunningForTheNextPause()
        {
            GeneralForm form = new GeneralForm();
            form.StartSearch("Chúa", "LIB_TT", "Sa", "Kh");
            SearchViewer viewer = (SearchViewer)Ui.Field<Panel>(form, "pnlBackground").Controls[0];
            SearchTitle title = Ui.Field<SearchTitle>(viewer, "stlSearchTitle");
            ToolStrip strip = Ui.Field<ToolStrip>(title, "tspSearchTitle");

            strip.Items["pauseToolStripButton"].PerformClick();
            Assert.True(title.IsPause);
            // Stopping while paused has to clear the pause as well as the search.
            strip.Items["stopToolStripButton"].PerformClick();

            Assert.False(viewer.IsSearching);
            Assert.False(title.IsPause);
            // The pause button's tooltip is back to its pause wording, ready for the next pause.
            Assert.Equal("Tạm Ngừng Tìm Kiếm", strip.Items["pauseToolStripButton"].ToolTipText);
            form.Dispose();
        }

        [Fact]
        public void MelriNoItemStartsItWhileOtherProcessesEnd()
        {
            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            Environment.SetEnvironmentVariable("STUB_LOG", log);
            // HandOverTests sets this to 20 and still finds the process running after the first
            // click; here it is 0.
            Environment.SetEnvironmentVariable("MELRINO_SECONDS", "0");
            LanriRexForm tray = new LanriRexForm();
            tray.Show();
            ToolStripMenuItem melrino = Ui.Field<ToolStripMenuItem>(tray, "melrinoToolStripMenuItem");
            bool done = false;
            // Keeps starting and waiting on processes until done is set, so MelriNo clicks happen
            // while other processes come and go.
            Thread others = new Thread(() =>
            {
                while (!done)
                    using (Process process = Process.Start("true"))
                        process.WaitForExit();
            });
            others.Start();

            try
            {
                for (int i = 0; i < 20; i++)
                    melrino.PerformClick();
            }
            finally
            {
                // Runs even when a click throws, so the thread ends, the variable is cleared and
                // the tray is disposed.
                done = true;
                others.Join();
                Environment.SetEnvironmentVariable("MELRINO_SECONDS", null);
                tray.Dispose();
            }
            // The log must exist and no MelriNo process may remain.
            Assert.True(Ui.Pump(() => File.Exists(log) && Process.GetProcessesByName("MelriNo").Length == 0));
        }
    }
}
