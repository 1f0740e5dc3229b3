using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Profiler.Controls
{
    /// <summary>
    /// The chart of the DataLogForm: the eight temperature series TC1..TC8, one point a second,
    /// and a cursor. The panels assigned to it follow its events.
    /// </summary>
    public class ChartControl : UserControl
    {
        public class DataChangedEventArgs : EventArgs
        {
            public DateTime time_;

            public DataChangedEventArgs(DateTime aTime)
            {
                time_ = aTime;
            }
        }

        private const int MAX_SERIES_COUNT = 8;
        private static readonly Color[] SERIES_COLORS =
        {
            Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Magenta, Color.Brown, Color.DarkCyan, Color.Black
        };

        public Chart chart1;
        private CheckBox checkBoxCursor;

        /// <summary>
        /// The temperature series, the same objects as chart1.Series, in order.
        /// </summary>
        public Series[] CSeries = new Series[MAX_SERIES_COUNT];

        public event EventHandler<DataChangedEventArgs> onDataChanged;
        public event EventHandler<DataChangedEventArgs> onCursorPosChanged;
        public event EventHandler onAllDataChanged;

        public ChartControl()
        {
            InitializeComponent();

            for (int i = 0; i < MAX_SERIES_COUNT; i++)
            {
                CSeries[i] = new Series("TC" + (i + 1));
                CSeries[i].LegendText = CSeries[i].Name;
                CSeries[i].Color = SERIES_COLORS[i];
                chart1.Series.Add(CSeries[i]);
            }
        }

        public int getSeriesCount()
        {
            return CSeries.Length;
        }

        public Color getSeriesColor(int aIndex)
        {
            return CSeries[aIndex].Color;
        }

        public void enableSeries(int aIndex, bool aEnable)
        {
            CSeries[aIndex].Enabled = aEnable;
        }

        public bool isCursorEnabled()
        {
            return checkBoxCursor.Checked;
        }

        /// <summary>
        /// Appends one sample, the eight temperatures in °C at aTime, and raises onDataChanged.
        /// </summary>
        public void addSample(DateTime aTime, double[] aTemperatures)
        {
            for (int i = 0; i < MAX_SERIES_COUNT; i++)
            {
                CSeries[i].Points.AddXY(aTime, aTemperatures[i]);
            }
            if (onDataChanged != null)
            {
                onDataChanged(this, new DataChangedEventArgs(aTime));
            }
        }

        /// <summary>
        /// Empties all series and raises onAllDataChanged.
        /// </summary>
        public void clearData()
        {
            foreach (Series series in CSeries)
            {
                series.Points.Clear();
            }
            if (onAllDataChanged != null)
            {
                onAllDataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// While the cursor is on, a click sets it to the time under the mouse: linear over the
        /// chart's width, from the first sample to the last.
        /// </summary>
        private void chart1_MouseClick(object sender, MouseEventArgs e)
        {
            DataPointCollection points = CSeries[0].Points;
            if (!isCursorEnabled() || points.Count == 0)
            {
                return;
            }
            DateTime first = DateTime.FromOADate(points[0].XValue);
            DateTime last = DateTime.FromOADate(points[points.Count - 1].XValue);
            DateTime time = first.AddTicks((last - first).Ticks * e.X / Math.Max(chart1.Width, 1));
            if (onCursorPosChanged != null)
            {
                onCursorPosChanged(this, new DataChangedEventArgs(time));
            }
        }

        private void InitializeComponent()
        {
            this.chart1 = new Chart();
            this.checkBoxCursor = new CheckBox();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.BackColor = Color.White;
            this.chart1.Dock = DockStyle.Fill;
            this.chart1.Name = "chart1";
            this.chart1.MouseClick += new MouseEventHandler(this.chart1_MouseClick);
            // 
            // checkBoxCursor
            // 
            this.checkBoxCursor.Dock = DockStyle.Top;
            this.checkBoxCursor.Name = "checkBoxCursor";
            this.checkBoxCursor.Text = "Cursor";
            // 
            // ChartControl
            // 
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.checkBoxCursor);
            this.Name = "ChartControl";
            this.ResumeLayout(false);
        }
    }
}
