/*
 * Shows, for the first eight series of an assigned ChartControl, the temperature and its rate of
 * change at one time point, and lets the check boxes switch those series on and off in the chart.
 * assignChart unsubscribes from any previous chart, clears the values, syncs the check boxes with
 * the chart and subscribes to the new chart's events. Each event goes through updateData, which
 * turns the event time into a point index; updateTemperature fills tempData and dtData at that
 * index, and updateLabels formats them in the selected unit. The parallel arrays are shared by all
 * these methods, and slot i always means chart series i.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

namespace Profiler.Controls
{
    public partial class TemperatureViewControl : UserControl
    {
        const int MAX_SERIES_COUNT = 8;
        CheckBox[] checkBoxes = new CheckBox[MAX_SERIES_COUNT];
        Label[] tempLabels = new Label[MAX_SERIES_COUNT];
        Label[] dtLabels = new Label[MAX_SERIES_COUNT];
        /// <summary>
        /// Double.NaN marks "no value" in both arrays; updateLabels shows it as "-.-".
        /// </summary>
        double[] tempData = new double[MAX_SERIES_COUNT];
        double[] dtData = new double[MAX_SERIES_COUNT];
        double[] data_ = new double[4];

        private Tools.Temperature.Unit temperatureUnit_;
        /// <summary>
        /// One decimal place, so 23.46 is displayed as "23.5".
        /// </summary>
        const string TEMPERATURE_DISPLAY_FORMAT = "0.0";

        public TemperatureViewControl()
        {
            InitializeComponent();

            // initialize lists
            checkBoxes[0] = checkBox1;
            checkBoxes[1] = checkBox2;
            checkBoxes[2] = checkBox3;
            checkBoxes[3] = checkBox4;
            checkBoxes[4] = checkBox5;
            checkBoxes[5] = checkBox6;
            checkBoxes[6] = checkBox7;
            checkBoxes[7] = checkBox8;

            tempLabels[0] = labelTemp1;
            tempLabels[1] = labelTemp2;
            tempLabels[2] = labelTemp3;
            tempLabels[3] = labelTemp4;
            tempLabels[4] = labelTemp5;
            tempLabels[5] = labelTemp6;
            tempLabels[6] = labelTemp7;
            tempLabels[7] = labelTemp8;

            dtLabels[0] = label_101;
            dtLabels[1] = label_102;
            dtLabels[2] = label_103;
            dtLabels[3] = label_104;
            dtLabels[4] = label_105;
            dtLabels[5] = label_106;
            dtLabels[6] = label_107;
            dtLabels[7] = label_108;

            for (int i = 0; i < tempData.Count(); i++)
            {
                tempData[i] = Double.NaN;
                dtData[i] = Double.NaN;
            }

            // No chart is assigned yet, so updateTemperature and updateLabels do nothing and only
            // the unit headers are set.
            this.updateView();
        }

        /// <summary>
        /// Headers and values are refreshed only when the unit actually changes.
        /// </summary>
        public void setTemperatureUnit(Profiler.Tools.Temperature.Unit aUnit) {
            if (aUnit != temperatureUnit_) {
                temperatureUnit_ = aUnit;
                updateTemperatureUnit();
            }
        }

        /// <summary>
        /// An unlisted unit leaves the headers as they are, but the values are still refreshed.
        /// </summary>
        private void updateTemperatureUnit() {
            switch (temperatureUnit_)
            {
                case Tools.Temperature.Unit.Celsius:
                    label1.Text = "Temp.[°C]:";
                    label2.Text = "dT[°C/s]:";
                    break;
                case Tools.Temperature.Unit.Fahrenheit:
                    label1.Text = "Temp.[°F]:";
                    label2.Text = "dT[°F/s]:";
                    break;
                default:
                    break;
            }

            this.updateLabels();
        }

        private ChartControl chartControl_;

        public void assignChart(ChartControl aChartControl)
        {
            if (aChartControl == chartControl_)
            { // nothing to do, same chart is assigned
                return;
            }
            if (chartControl_ != null)
            { // remove event handler from current chart control
                chartControl_.onDataChanged -= chartControl__onDataChanged;
                chartControl_.onCursorPosChanged -= chartControl__onCursorPosChanged;
            }

            // assign new chart control
            chartControl_ = aChartControl;
            // Resets the values so the previous chart's readings are not shown for the new one.
            clearData();

            // With fewer than eight series, nothing is synced, and updateTemperature and
            // updateLabels also skip their work, so the labels keep their old text.
            if (chartControl_.getSeriesCount() >= checkBoxes.Count())
            {
                int index = 0;
                foreach (CheckBox box in checkBoxes)
                {
                    // The box state goes to the chart, while the colour and legend text come from
                    // the chart to the box.
                    chartControl_.enableSeries(index, box.Checked);
                    box.ForeColor = chartControl_.getSeriesColor(index);
                    box.Text = chartControl_.CSeries[index].LegendText;
                    index++;
                }
            }

            // Shows the values at point index 0, the first sample.
            this.updateView();
            // listen to new chart control events
            chartControl_.onDataChanged += chartControl__onDataChanged;
            chartControl_.onCursorPosChanged += chartControl__onCursorPosChanged;
        }

        void chartControl__onCursorPosChanged(object sender, ChartControl.DataChangedEventArgs e)
        {
            // Cursor moves drive the display only while the cursor is enabled, and data changes
            // only while it is not, so just one of the two sources updates the view at a time.
            if (chartControl_.isCursorEnabled())
            {
                updateData(e);
            }
        }

        void chartControl__onDataChanged(object sender, ChartControl.DataChangedEventArgs e)
        {
            if (!chartControl_.isCursorEnabled())
            {
                updateData(e);
            }
        }

        private void updateData(ChartControl.DataChangedEventArgs e)
        {
            // The time index is the whole number of seconds since the first X value of series 0.
            // For example, a start of 10:00:00 and an event at 10:00:05.7 give ti = 5. This count
            // is used directly as a point index, so it matches the event time only when the points
            // are one second apart.
            DateTime measStart = DateTime.FromOADate(chartControl_.CSeries[0].Points[0].XValue);
            TimeSpan timeDiff = DateTime.FromOADate(e.time_.ToOADate()) - measStart;
            int ti = (int)timeDiff.TotalSeconds;
            // update temperature value
            this.updateTemperature(ti);
            // update subbox text
            this.updateLabels();
        }

        private void updateView()
        {
            this.updateTemperature(0);
            this.updateTemperatureUnit();
        }

        private void clearData()
        {
            for (int i = 0; i < tempData.Count(); i++)
            {
                tempData[i] = Double.NaN;
                dtData[i] = Double.NaN;
            }
        }

        /// <summary>
        /// An index that is negative or past the end of a series leaves that slot's earlier values
        /// unchanged. An empty point sets both values to NaN.
        /// </summary>
        private void updateTemperature(int aTimeIndex)
        {
            if (chartControl_ != null)
            {
                if (chartControl_.getSeriesCount() >= MAX_SERIES_COUNT)
                {
                    for (int seriesIndex = 0; seriesIndex < MAX_SERIES_COUNT; seriesIndex++)
                    {
                        Series series = chartControl_.CSeries[seriesIndex];

                        if (series.Points.Count() > aTimeIndex)
                        {
                            if (aTimeIndex >= 0)
                            {
                                DataPoint dp = series.Points[aTimeIndex];
                                if (dp.IsEmpty)
                                {
                                    tempData[seriesIndex] = Double.NaN;
                                    dtData[seriesIndex] = Double.NaN;
                                }
                                else
                                {
                                    tempData[seriesIndex] = dp.YValues[0];
                                    // calculate dT
                                    dtData[seriesIndex] = calcDt(series, aTimeIndex);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// dT is (y[i] - y[i-2]) / 2. For example, 100 at i and 96 at i-2 give 2.0 per second.
        /// Indices 0 and 1, or an empty point at either end, give NaN.
        /// </summary>
        private double calcDt(Series series, int aTimeIndex)
        {
            if (aTimeIndex < 2)
            {
                return Double.NaN;
            }
            double result;
            DataPoint v1 = series.Points[aTimeIndex];
            DataPoint v0 = series.Points[aTimeIndex - 2]; // two seconds
            if ((v1.IsEmpty) || (v0.IsEmpty))
            {
                result = Double.NaN;
            }
            else
            {
                result = v1.YValues[0] - v0.YValues[0];
                result /= 2;
            }
            return result;
        }

        private void updateLabels()
        {
            if (chartControl_ != null)
            {
                if (chartControl_.getSeriesCount() >= MAX_SERIES_COUNT)
                {
                    for (int i = 0; i < MAX_SERIES_COUNT; i++)
                    {
                        bool convertToFahrenheit = (temperatureUnit_ == Tools.Temperature.Unit.Fahrenheit);
                        double t = convertToFahrenheit ? Tools.Temperature.convertToFahrenheit(tempData[i]) : tempData[i];
                        double dt = convertToFahrenheit ? Tools.Temperature.convertDiffToFahrenheit(dtData[i]) : dtData[i];

                        // The temperature check uses the raw value and the dT check uses the
                        // converted one. Either way NaN stays NaN, so both show "-.-".
                        tempLabels[i].Text = Double.IsNaN(tempData[i]) ? "-.-" : t.ToString(TEMPERATURE_DISPLAY_FORMAT);
                        dtLabels[i].Text = Double.IsNaN(dt) ? "-.-" : dt.ToString(TEMPERATURE_DISPLAY_FORMAT);
                        // NaN and zero are not below 0, so they are coloured green.
                        dtLabels[i].ForeColor = (dt < 0.0) ? Color.Red : Color.Green;
                    }
                }
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (chartControl_ == null)
            {
                return;
            }
            // The sender is one of the eight boxes, and its position in checkBoxes is the series
            // index. Toggles made before a chart is assigned are only applied later, when
            // assignChart pushes the box states.
            CheckBox ucb = (CheckBox)sender;
            int index = Array.IndexOf(checkBoxes, ucb);
            chartControl_.enableSeries(index, ucb.Checked);
        }
    }
}
