/*
 * Shows, for each of eight chart series, how long its samples stayed at or above a user-set base
 * temperature, formatted as a time span. assignChart binds a ChartControl, copies series colors
 * and legend texts into the name labels, recounts every total and subscribes to the chart's
 * events. A full-data change triggers a complete recount, while a single data change adds only the
 * newly arrived point to the running totals in taT. The base is entered and shown in the current
 * temperature unit through the text box and applied on Enter or when focus leaves the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Profiler.Controls
{
    public class TatControl : UserControl
    {
        /// <summary>
        /// Sizes the label arrays and taT; per-series work runs only when the chart has at least
        /// this many series.
        /// </summary>
        private const int MAX_SERIES_COUNT = 8;

        private IContainer components = null;
        private GroupBox groupBox1;
        private Label label1;
        private Label Label011;
        private Label Label012;
        private Label Label013;
        private Label Label014;
        private Label label001;
        private Label label002;
        private Label label004;
        private Label label003;
        private TextBox textBox1;
        private Label Label015;
        private Label Label016;
        private Label Label017;
        private Label Label018;
        private Label label005;
        private Label label006;
        private Label label008;
        private Label label007;

        private ToolTip toolTip1_ = new ToolTip();
        /// <summary>
        /// Entry k shows the legend name of series k, and entry k of tatLabels shows that series'
        /// time; both are filled in the constructor.
        /// </summary>
        private Label[] channelLebels = new Label[MAX_SERIES_COUNT];
        private Label[] tatLabels = new Label[MAX_SERIES_COUNT];
        /// <summary>
        /// Seconds at or above the base for each series, indexed like the chart's series.
        /// </summary>
        private double[] taT = new double[MAX_SERIES_COUNT];
        private ChartControl chartControl_;
        private Profiler.Tools.Temperature.Unit temperatureUnit_;
        /// <summary>
        /// Base temperature; Fahrenheit input is converted to Celsius before being stored here, and
        /// updateRefLabel converts it back for display.
        /// </summary>
        private double refTemperature_ = 300.0;
        /// <summary>
        /// Last text that parsed successfully; leaving the box re-applies the value only when the
        /// text differs from this, so an untouched box causes no recount.
        /// </summary>
        private string oldText_ = "";

        public TatControl()
        {
            // The arrays below are filled after the designer creates the labels; doing it earlier
            // would store null entries.
            InitializeComponent();

            channelLebels[0] = Label011;
            channelLebels[1] = Label012;
            channelLebels[2] = Label013;
            channelLebels[3] = Label014;
            channelLebels[4] = Label015;
            channelLebels[5] = Label016;
            channelLebels[6] = Label017;
            channelLebels[7] = Label018;

            tatLabels[0] = label001;
            tatLabels[1] = label002;
            tatLabels[2] = label003;
            tatLabels[3] = label004;
            tatLabels[4] = label005;
            tatLabels[5] = label006;
            tatLabels[6] = label007;
            tatLabels[7] = label008;

            initToolTip();
        }

        private void initToolTip()
        {
            toolTip1_.SetToolTip(textBox1, "Base temperature");
        }

        /// <summary>
        /// Only a changed unit refreshes anything; the stored base is not converted, so the totals
        /// stay valid and only the box text is rewritten in the new unit.
        /// </summary>
        public void setTemperatureUnit(Profiler.Tools.Temperature.Unit aUnit)
        {
            if (aUnit != temperatureUnit_)
            {
                temperatureUnit_ = aUnit;

                updateTemperatureUnit();
            }
        }

        private void updateTemperatureUnit()
        {
            updateLabels();

            updateRefLabel();
        }

        public void assignChart(ChartControl aChartControl)
        {
            // Binding the same chart again does nothing, which also avoids subscribing its
            // handlers twice.
            if (aChartControl == chartControl_) return;

            if (chartControl_ != null)
            {
                chartControl_.onDataChanged -= chartControl__onDataChanged;
                chartControl_.onAllDataChanged -= chartControl__onAllDataChanged;
            }

            chartControl_ = aChartControl;

            // Colors and legend texts are copied only when the chart has at least eight series;
            // otherwise the labels keep their designer texts.
            if (chartControl_.getSeriesCount() >= channelLebels.Count())
            {
                int index = 0;
                foreach (Label label in channelLebels)
                {
                    label.ForeColor = chartControl_.getSeriesColor(index);
                    label.Text = chartControl_.CSeries[index].LegendText;
                    index++;
                }
            }

            // Totals are computed from existing points before subscribing, so incremental updates
            // start from a complete count.
            updateAll();

            chartControl_.onDataChanged += chartControl__onDataChanged;
            chartControl_.onAllDataChanged += chartControl__onAllDataChanged;
        }

        void chartControl__onAllDataChanged(object sender, EventArgs e)
        {
            updateAll();
        }

        private void updateAll()
        {
            updateValues();
            updateLabels();
            updateRefLabel();
        }

        /// <summary>
        /// Turns the event time into whole seconds since the first point of series 0 and uses that
        /// as the point index, which presumes one point per second from that first point. Example:
        /// first point at 10:00:00 and event time 10:00:05.7 give index 5, since the cast
        /// truncates.
        /// </summary>
        void chartControl__onDataChanged(object sender, ChartControl.DataChangedEventArgs e)
        {
            DateTime time = DateTime.FromOADate(
                chartControl_.CSeries[0].Points[0].XValue);

            TimeSpan span = DateTime.FromOADate(e.time_.ToOADate()) - time;
            int index = (int)span.TotalSeconds;
            updateTat(index);
            updateLabels();
        }

        /// <summary>
        /// Full recount of every series from its points; an empty series is reset to zero.
        /// </summary>
        private void updateValues()
        {
            if (chartControl_ == null) return;

            if (chartControl_.getSeriesCount() >= channelLebels.Count())
            {
                double temperature = getRefTemperature();

                for (int k = 0; k < channelLebels.Count(); k++)
                {
                    System.Windows.Forms.DataVisualization.Charting.Series series = chartControl_.CSeries[k];

                    if (series.Points.Count() > 0)
                    {
                        calcTat(series.Points, ref taT[k], temperature);
                    }
                    else
                    {
                        taT[k] = 0.0;
                    }
                }
            }
        }

        private double getRefTemperature()
        {
            return refTemperature_;
        }

        private void updateLabels()
        {
            if (chartControl_ == null) return;

            // Example: a total of 125 seconds is shown as 00:02:05.
            if (chartControl_.getSeriesCount() >= channelLebels.Count())
            {
                for (int k = 0; k < channelLebels.Count(); k++)
                {
                    tatLabels[k].Text = TimeSpan.FromSeconds(taT[k]).ToString();
                }
            }
        }

        private void updateRefLabel()
        {
            // Only Celsius and Fahrenheit have branches; any other unit leaves the box text
            // unchanged. The "0.0" format follows the current culture.
            switch (temperatureUnit_)
            {
                case Tools.Temperature.Unit.Celsius:
                    textBox1.Text = refTemperature_.ToString("0.0");
                    break;
                case Tools.Temperature.Unit.Fahrenheit:
                    textBox1.Text = Tools.Temperature.convertToFahrenheit(refTemperature_).ToString("0.0");
                    break;
            }
        }

        private void calcTat(System.Windows.Forms.DataVisualization.Charting.DataPointCollection aDataCollection, ref double aTime, double aTemperature)
        {
            // Resets the total first, so a recount never adds to the previous value.
            aTime = 0.0;

            for (int k = 0; k < aDataCollection.Count(); k++)
            {
                // Only the first Y value of each point is treated as the temperature.
                calcTatPoint(ref aTime, aDataCollection[k].YValues[0], aTemperature);
            }
        }

        /// <summary>
        /// Each sample at or above the base adds PERIOD, one second, so a total equals the count of
        /// such samples. Example: samples 299, 300, 305 with a base of 300 give 2 seconds, because
        /// equality counts.
        /// </summary>
        private void calcTatPoint(ref double aTime, double aTemperature, double aRefTemperature)
        {
            const double PERIOD = 1.0;

            //update tat
            if (aTemperature >= aRefTemperature)
                // temperature exceeds the base
                aTime += PERIOD;
        }

        /// <summary>
        /// Updates the TAT values incrementally with the point that was added,
        /// without recalculating the whole series.
        /// </summary>
        /// <param name="aTimeIndex">Index of the added point (equals the number of seconds).</param>
        private void updateTat(int aTimeIndex)
        {
            if (chartControl_ == null) return;

            if (chartControl_.getSeriesCount() >= MAX_SERIES_COUNT)
            {
                double temperature = getRefTemperature();

                for (int k = 0; k < MAX_SERIES_COUNT; k++)
                {
                    System.Windows.Forms.DataVisualization.Charting.Series series = chartControl_.CSeries[k];

                    // A series with fewer points than the index is skipped and keeps its total.
                    if (series.Points.Count() > aTimeIndex)
                    {
                        calcTatPoint(ref taT[k], series.Points[aTimeIndex].YValues[0], temperature);
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the box applies the base only when its text changed since the last successful
        /// parse.
        /// </summary>
        private void textBox1_Leave(object sender, EventArgs e)
        {
            string text = ((TextBox)sender).Text;

            if (text != oldText_)
            {
                applyNewRefValue(text);
            }
        }

        private void applyNewRefValue(string aText)
        {
            try
            {
                // Parsing follows the current culture; on any failure the warning is shown, and
                // both the stored base and oldText_ keep their previous values.
                double value = double.Parse(aText);

                setRefTemperature(value);

                oldText_ = aText;
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Incorrect format", "Reference temperature", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Totals depend on the base, so they are recounted in full; the box itself is not
        /// rewritten and keeps the typed text.
        /// </summary>
        private void setRefTemperature(double aRefTemp)
        {
            if (temperatureUnit_ == Tools.Temperature.Unit.Fahrenheit)
            {
                refTemperature_ = Tools.Temperature.convertToCelsius(aRefTemp);
            }
            else
            {
                refTemperature_ = aRefTemp;
            }

            updateValues();
            updateLabels();
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter always applies the text, even when unchanged; marking the key as handled keeps
            // the Enter character from reaching the box.
            if (e.KeyChar == (char)Keys.Enter)
            {
                string text = textBox1.Text;

                applyNewRefValue(text);

                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose releases the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the base text box sits at the top, with names at x 13 and times at x 96
        /// in rows 18 pixels apart starting at y 34.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.Label015 = new Label();
            this.Label016 = new Label();
            this.Label017 = new Label();
            this.Label018 = new Label();
            this.label005 = new Label();
            this.label006 = new Label();
            this.label008 = new Label();
            this.label007 = new Label();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.Label011 = new Label();
            this.Label012 = new Label();
            this.Label013 = new Label();
            this.Label014 = new Label();
            this.label001 = new Label();
            this.label002 = new Label();
            this.label004 = new Label();
            this.label003 = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Label015);
            this.groupBox1.Controls.Add(this.Label016);
            this.groupBox1.Controls.Add(this.Label017);
            this.groupBox1.Controls.Add(this.Label018);
            this.groupBox1.Controls.Add(this.label005);
            this.groupBox1.Controls.Add(this.label006);
            this.groupBox1.Controls.Add(this.label008);
            this.groupBox1.Controls.Add(this.label007);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Label011);
            this.groupBox1.Controls.Add(this.Label012);
            this.groupBox1.Controls.Add(this.Label013);
            this.groupBox1.Controls.Add(this.Label014);
            this.groupBox1.Controls.Add(this.label001);
            this.groupBox1.Controls.Add(this.label002);
            this.groupBox1.Controls.Add(this.label004);
            this.groupBox1.Controls.Add(this.label003);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(157, 180);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time above temp.";
            // 
            // Label015
            // 
            this.Label015.ForeColor = SystemColors.MenuHighlight;
            this.Label015.Location = new Point(13, 106);
            this.Label015.Name = "Label015";
            this.Label015.Size = new Size(80, 16);
            this.Label015.TabIndex = 44;
            this.Label015.Text = "TC5";
            // 
            // Label016
            // 
            this.Label016.Location = new Point(13, 124);
            this.Label016.Name = "Label016";
            this.Label016.Size = new Size(80, 16);
            this.Label016.TabIndex = 45;
            this.Label016.Text = "TC6";
            // 
            // Label017
            // 
            this.Label017.Location = new Point(13, 142);
            this.Label017.Name = "Label017";
            this.Label017.Size = new Size(80, 16);
            this.Label017.TabIndex = 46;
            this.Label017.Text = "TC7";
            // 
            // Label018
            // 
            this.Label018.Location = new Point(13, 160);
            this.Label018.Name = "Label018";
            this.Label018.Size = new Size(80, 16);
            this.Label018.TabIndex = 47;
            this.Label018.Text = "TC8";
            // 
            // label005
            // 
            this.label005.Location = new Point(96, 106);
            this.label005.Name = "label005";
            this.label005.Size = new Size(50, 16);
            this.label005.TabIndex = 48;
            this.label005.Text = "0,0";
            this.label005.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label006
            // 
            this.label006.Location = new Point(96, 124);
            this.label006.Name = "label006";
            this.label006.Size = new Size(50, 16);
            this.label006.TabIndex = 49;
            this.label006.Text = "0,0";
            this.label006.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label008
            // 
            this.label008.Location = new Point(96, 160);
            this.label008.Name = "label008";
            this.label008.Size = new Size(50, 16);
            this.label008.TabIndex = 51;
            this.label008.Text = "0,0";
            this.label008.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label007
            // 
            this.label007.Location = new Point(96, 142);
            this.label007.Name = "label007";
            this.label007.Size = new Size(50, 16);
            this.label007.TabIndex = 50;
            this.label007.Text = "0,0";
            this.label007.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(15, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(43, 20);
            this.textBox1.TabIndex = 43;
            this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Leave += new EventHandler(this.textBox1_Leave);
            // 
            // label1
            // 
            this.label1.Location = new Point(96, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(50, 16);
            this.label1.TabIndex = 26;
            this.label1.Text = "Time:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Label011
            // 
            this.Label011.ForeColor = SystemColors.MenuHighlight;
            this.Label011.Location = new Point(13, 34);
            this.Label011.Name = "Label011";
            this.Label011.Size = new Size(80, 16);
            this.Label011.TabIndex = 18;
            this.Label011.Text = "TC1";
            // 
            // Label012
            // 
            this.Label012.Location = new Point(13, 52);
            this.Label012.Name = "Label012";
            this.Label012.Size = new Size(80, 16);
            this.Label012.TabIndex = 19;
            this.Label012.Text = "TC2";
            // 
            // Label013
            // 
            this.Label013.Location = new Point(13, 70);
            this.Label013.Name = "Label013";
            this.Label013.Size = new Size(80, 16);
            this.Label013.TabIndex = 20;
            this.Label013.Text = "TC3";
            // 
            // Label014
            // 
            this.Label014.Location = new Point(13, 88);
            this.Label014.Name = "Label014";
            this.Label014.Size = new Size(80, 16);
            this.Label014.TabIndex = 21;
            this.Label014.Text = "TC4";
            // 
            // label001
            // 
            this.label001.Location = new Point(96, 34);
            this.label001.Name = "label001";
            this.label001.Size = new Size(50, 16);
            this.label001.TabIndex = 22;
            this.label001.Text = "0,0";
            this.label001.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label002
            // 
            this.label002.Location = new Point(96, 52);
            this.label002.Name = "label002";
            this.label002.Size = new Size(50, 16);
            this.label002.TabIndex = 23;
            this.label002.Text = "0,0";
            this.label002.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label004
            // 
            this.label004.Location = new Point(96, 88);
            this.label004.Name = "label004";
            this.label004.Size = new Size(50, 16);
            this.label004.TabIndex = 25;
            this.label004.Text = "0,0";
            this.label004.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label003
            // 
            this.label003.Location = new Point(96, 70);
            this.label003.Name = "label003";
            this.label003.Size = new Size(50, 16);
            this.label003.TabIndex = 24;
            this.label003.Text = "0,0";
            this.label003.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TatControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox1);
            this.Name = "TatControl";
            this.Size = new Size(163, 186);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
