using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Profiler;
using Profiler.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 1, 8 and 9: the main window as the program starts it.
    /// </summary>
    public class DataLogFormTests : IDisposable
    {
        private const string REPLAY_FILE_SETTING = "PROFILER_LOGGER_FILE";

        private string replayFile_ = Path.GetTempFileName();
        private DataLogForm form_;

        public DataLogFormTests()
        {
            // Each holding-register read loads the next line, and the second line stays once the
            // file ends. The channels are in tenths of a degree: 215 shows as "21.5". -55 is
            // stored as the ushort 65481 and is expected to show as "-5.5".
            File.WriteAllLines(replayFile_, new[] { "200 -50 0 1 2 3 4 5", "215 -55 0 1 2 3 4 5" });
            Environment.SetEnvironmentVariable(REPLAY_FILE_SETTING, replayFile_);
            form_ = new DataLogForm();
            form_.Show();
        }

        public void Dispose()
        {
            form_.Close();
            form_.Dispose();
            Environment.SetEnvironmentVariable(REPLAY_FILE_SETTING, null);
            File.Delete(replayFile_);
        }

        [Fact]
        public void startShowsTheLoggersChannelsLive()
        {
            // The first read shows 20.0, so this waits up to 10 s for the second line to arrive.
            Ui.waitFor(() => Ui.text(form_, "labelTemp1") == "21.5", 10000);
            Assert.Equal("-5.5", Ui.text(form_, "labelTemp2"));
            // label001 holds TC1's minimum over both lines (200 gives 20.0). label102 holds TC2's
            // maximum, where -50 beats -55.
            Assert.Equal("20.0", Ui.text(form_, "label001"));
            Assert.Equal("-5.0", Ui.text(form_, "label102"));
        }

        [Fact]
        public void closeButtonOfTheSelectedTabRaisesClosingThenClose()
        {
            TabControlEx tabs = form_.Controls.OfType<TabControlEx>().Single();
            string events = "";
            tabs.OnClosing += (s, e) => events += "closing " + e.TabIndex + ";";
            tabs.OnClose += (s, e) => events += "close " + e.TabIndex + ";";
            Rectangle header = tabs.GetTabRect(0);
            using (Bitmap bitmap = new Bitmap(tabs.Width, tabs.Height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Ui.raise(tabs, "OnDrawItem", new DrawItemEventArgs(graphics, tabs.Font, header, 0, DrawItemState.None));
            }

            // A click 20 px from the header's right edge misses the close mark and must raise
            // nothing; a click 10 px from the edge hits it.
            Ui.raise(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, header.Right - 20, 10, 0));
            Assert.Equal("", events);
            Ui.raise(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, header.Right - 10, 10, 0));
            Assert.Equal("closing 0;close 0;", events);
            Assert.Equal(0, tabs.TabCount);
            // With no tab left, a click on the same spot must raise no further events.
            Ui.raise(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, header.Right - 10, 10, 0));
            Assert.Equal("closing 0;close 0;", events);
        }

        [Fact]
        public void captionAndAboutShowTheAssemblysData()
        {
            Assert.Equal("Profiler 1.0.0.0", form_.Text);
            ToolStripItem about = form_.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Text == "About");
            // closeModalBox joins the box's caption and text with "|".
            string shown = Ui.closeModalBox(about.PerformClick);
            Assert.Equal("About Profiler|Profiler\nEight-channel temperature logger (TC1..TC8) over Modbus RTU\n"
                + "Copyright © 2026 Profiler developers\nProfiler developers", shown);
        }
    }
}
