/*
 * Checks tray jobs that launch other programs by reading the log file named in STUB_LOG, where
 * each launch writes a line starting with the program's name. Each test creates a new log path, so
 * lines left by earlier tests cannot match.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LanriRex.Tests
{
    /// <summary>
    /// The tray jobs that hand over to other programs, through the stand-ins that record what they
    /// were asked.
    /// </summary>
    [Collection("Program")]
    public class HandOverTests
    {
        private static string StubLog()
        {
            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            Environment.SetEnvironmentVariable("STUB_LOG", log);
            return log;
        }

        private static string[] Lines(string log)
        {
            // Returns an empty array until something has written the log, so a check can run
            // before any launch.
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        [Fact]
        public void MelriNoStartsOnceAndNotAgainWhileItRuns()
        {
            string log = StubLog();
            Environment.SetEnvironmentVariable("MELRINO_SECONDS", "20");
            LanriRexForm tray = new LanriRexForm();
            tray.Show();
            ToolStripMenuItem melrino = Ui.Field<ToolStripMenuItem>(tray, "melrinoToolStripMenuItem");

            melrino.PerformClick();
            Assert.True(Ui.Pump(() => Process.GetProcessesByName("MelriNo").Length > 0));
            melrino.PerformClick();
            // Gives a second launch time to appear before the log is counted.
            Ui.Pump(500);

            // Exactly one MelriNo line shows that the second click started nothing while the first
            // process was running.
            Assert.Single(Lines(log), line => line.StartsWith("MelriNo.EXE"));
            foreach (Process process in Process.GetProcessesByName("MelriNo"))
                process.Kill();
            tray.Dispose();
        }

        [Fact]
        public void VideoIsHandedToThePlayerWithItsFullPath()
        {
            string log = StubLog();
            LanriRexForm tray = new LanriRexForm();
            tray.Show();
            Ui.Field<ToolStripMenuItem>(tray, "introduceToolStripMenuItem").PerformClick();
            Assert.True(Ui.Pump(() => Lines(log).Length > 0));
            // The player is handed the video by its full path under the install folder.
            Assert.Equal("WMPLAYER.EXE " + Ui.InstallPath + "\\MelriNo AD.wmv", Lines(log)[0]);
            tray.Dispose();
        }

        [Fact]
        public void NoPlayerStartsWhenTheVideoIsMissing()
        {
            string log = StubLog();
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            Assert.False(Functions.OpenVideo(folder));
            Environment.CurrentDirectory = current;
            // Waits so that a player, had one started, would have had time to write to the log.
            Ui.Pump(300);
            Assert.Empty(Lines(log));
        }
    }
}
