using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Profiler.Controls;
using Profiler.Tools;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs 4 to 7: the three panels assigned to a ChartControl, as the DataLogForm joins them.
    /// </summary>
    public class PanelTests : IDisposable
    {
        private ChartControl chart_ = new ChartControl();
        private TemperatureViewControl view_ = new TemperatureViewControl();
        private MinMaxControl minMax_ = new MinMaxControl();
        private TatControl tat_ = new TatControl();
        /// <summary>
        /// feed spaces samples one second apart from this fixed start, so the time-above counts
        /// come out in whole seconds.
        /// </summary>
        private DateTime start_ = new DateTime(2026, 1, 1, 10, 0, 0);
        private int samples_;

        public PanelTests()
        {
            chart_.Size = new Size(400, 300);
            view_.assignChart(chart_);
            minMax_.assignChart(chart_);
            tat_.assignChart(chart_);
        }

        public void Dispose()
        {
            chart_.Dispose();
        }

        /// <summary>
        /// One sample a second; TC1 gets aFirstChannel, the other channels 20 °C.
        /// </summary>
        private void feed(params double[] aFirstChannel)
        {
            foreach (double value in aFirstChannel)
            {
                double[] temperatures = { value, 20, 20, 20, 20, 20, 20, 20 };
                chart_.addSample(start_.AddSeconds(samples_++), temperatures);
            }
        }

        private void typeBase(string aText)
        {
            TextBox box = Ui.find<TextBox>(tat_, "textBox1");
            box.Text = aText;
            Ui.raise(box, "OnKeyPress", new KeyPressEventArgs((char)Keys.Enter));
        }

        [Fact]
        public void temperatureViewShowsNewestSampleOrCursorTime()
        {
            feed(100, 101, 104);
            Assert.Equal("104.0", Ui.text(view_, "labelTemp1"));
            Assert.Equal("2.0", Ui.text(view_, "label_101"));

            Ui.find<CheckBox>(chart_, "checkBoxCursor").Checked = true;
            // While the cursor is checked, a new sample must not change the readout. Only the
            // click below picks the time shown.
            feed(110);
            Assert.Equal("104.0", Ui.text(view_, "labelTemp1"));
            Ui.raise(chart_.chart1, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, chart_.chart1.Width / 2, 5, 0));
            Assert.Equal("101.0", Ui.text(view_, "labelTemp1"));
            Assert.Equal("-.-", Ui.text(view_, "label_101"));
        }

        [Fact]
        public void channelCheckBoxesShowAndHideSeries()
        {
            CheckBox box = Ui.find<CheckBox>(view_, "checkBox3");
            box.Checked = false;
            Assert.False(chart_.CSeries[2].Enabled);
            box.Checked = true;
            Assert.True(chart_.CSeries[2].Enabled);
        }

        [Fact]
        public void minMaxFollowsSamplesAndFullRecompute()
        {
            feed(200, 190, 180);
            string[] perSample = { Ui.text(minMax_, "label001"), Ui.text(minMax_, "label101"), Ui.text(minMax_, "label201"), Ui.text(minMax_, "label301") };
            Assert.Equal(new[] { "180.0", "200.0", "-10.0", "-10.0" }, perSample);

            // Switching to Fahrenheit and back recomputes from the data, so the strings must come
            // back unchanged.
            minMax_.setTemperatureUnit(Temperature.Unit.Fahrenheit);
            minMax_.setTemperatureUnit(Temperature.Unit.Celsius);
            Assert.Equal(perSample, new[] { Ui.text(minMax_, "label001"), Ui.text(minMax_, "label101"), Ui.text(minMax_, "label201"), Ui.text(minMax_, "label301") });

            // With no data, the labels show "-.-".
            chart_.clearData();
            Assert.Equal("-.-", Ui.text(minMax_, "label001"));
        }

        [Fact]
        public void minMaxCalloutsAnchorAtExtremesAndMarkOnHover()
        {
            feed(150, 120, 170, 160);
            Ui.find<CheckBox>(minMax_, "checkBox1").Checked = true;

            // Annotations 0 to 7 are the channels' minimum callouts and 8 to 15 their maximum
            // callouts, in channel order.
            Annotation minCallout = chart_.chart1.Annotations[0];
            Annotation maxCallout = chart_.chart1.Annotations[8];
            Assert.True(minCallout.Visible);
            // The minimum 120 is point 1 and the maximum 170 is point 2.
            Assert.Same(chart_.CSeries[0].Points[1], minCallout.AnchorDataPoint);
            Assert.Same(chart_.CSeries[0].Points[2], maxCallout.AnchorDataPoint);

            Label label = Ui.find<Label>(minMax_, "label001");
            Ui.raise(label, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Color.Red, minCallout.LineColor);
            Ui.raise(label, "OnMouseLeave", EventArgs.Empty);
            Assert.Equal(Color.Black, minCallout.LineColor);

            Annotation lastMaxCallout = chart_.chart1.Annotations[15];
            Label lastLabel = Ui.find<Label>(minMax_, "label108");
            Ui.raise(lastLabel, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Color.Red, lastMaxCallout.LineColor);
            Ui.raise(lastLabel, "OnMouseLeave", EventArgs.Empty);
            Assert.Equal(Color.Black, lastMaxCallout.LineColor);

            Ui.find<CheckBox>(minMax_, "checkBox1").Checked = false;
            Assert.False(minCallout.Visible);
        }

        [Fact]
        public void minMaxCheckBoxBeforeAChartAndOnAChartWithFewerSeries()
        {
            // This control has no chart yet, so toggling the box must not fail.
            MinMaxControl minMax = new MinMaxControl();
            CheckBox box = Ui.find<CheckBox>(minMax, "checkBox1");
            box.Checked = true;
            box.Checked = false;

            box.Checked = true;
            feed(150, 160);
            // With TC8's series removed, assigning the chart must show the callouts of the
            // remaining series and leave callout 7 hidden.
            chart_.chart1.Series.RemoveAt(7);
            minMax.assignChart(chart_);
            Assert.True(chart_.chart1.Annotations[0].Visible);
            Assert.False(chart_.chart1.Annotations[7].Visible);
        }

        [Fact]
        public void timeAboveTemperatureCountsFromTheTypedBase()
        {
            feed(290, 300, 310);
            Assert.Equal("00:00:02", Ui.text(tat_, "label001"));

            // With base 305, only the sample 310 counts, which gives one second.
            typeBase("305");
            Assert.Equal("00:00:01", Ui.text(tat_, "label001"));

            // A base that does not parse brings up a warning and keeps the previous count.
            string warning = Ui.closeModalBox(() => typeBase("abc"));
            Assert.Equal("Reference temperature|Incorrect format", warning);
            Assert.Equal("00:00:01", Ui.text(tat_, "label001"));
        }

        [Fact]
        public void unitSwitchConvertsThePanels()
        {
            feed(100, 100, 104);
            typeBase("102");
            view_.setTemperatureUnit(Temperature.Unit.Fahrenheit);
            minMax_.setTemperatureUnit(Temperature.Unit.Fahrenheit);
            tat_.setTemperatureUnit(Temperature.Unit.Fahrenheit);

            // Temperatures convert as C × 1.8 + 32 (104 gives 219.2). Differences only scale by
            // 1.8 (2.0 gives 3.6), and base 102 gives 215.6.
            Assert.Equal("219.2", Ui.text(view_, "labelTemp1"));
            Assert.Equal("3.6", Ui.text(view_, "label_101"));
            Assert.Equal("Temp.[°F]:", Ui.text(view_, "label1"));
            Assert.Equal("212.0", Ui.text(minMax_, "label001"));
            Assert.Equal("215.6", Ui.text(tat_, "textBox1"));

            // 212 °F is 100 °C, which all three samples reach.
            typeBase("212");
            Assert.Equal("00:00:03", Ui.text(tat_, "label001"));
        }
    }
}
