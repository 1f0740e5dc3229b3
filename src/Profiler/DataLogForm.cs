using System;
using System.Drawing;
using System.Windows.Forms;
using Modbus;
using Profiler.Controls;
using Profiler.Tools;

namespace Profiler
{
    /// <summary>
    /// The main window: a tab with the chart and its three panels, fed once a second from holding
    /// registers 0 to 7 of the first logger found, each a signed value in tenths of °C.
    /// </summary>
    public class DataLogForm : Form
    {
        private const UInt16 CHANNEL_COUNT = 8;
        /// <summary>
        /// A register value of 235 reads as 23.5 °C.
        /// </summary>
        private const double REGISTER_SCALE = 10.0;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem unitMenuItem;
        private ToolStripMenuItem celsiusMenuItem;
        private ToolStripMenuItem fahrenheitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel1;
        private TabControlEx tabControl1;
        private TabPage tabPage1;
        private ChartControl chartControl1;
        private FlowLayoutPanel panelBox1;
        private TemperatureViewControl temperatureViewControl1;
        private MinMaxControl minMaxControl1;
        private TatControl tatControl1;
        private Timer timer1;

        private ModbusConnection connection_;
        private ModbusClient client_ = new ModbusClient();
        private DateTime measStart_;
        private int sampleCount_;

        public DataLogForm()
        {
            InitializeComponent();

            this.Text = ApplicationInfo.Title + " " + ApplicationInfo.Version;
            // The panels hook the chart's events here, so they follow every sample from the first
            // one on.
            temperatureViewControl1.assignChart(chartControl1);
            minMaxControl1.assignChart(chartControl1);
            tatControl1.assignChart(chartControl1);
        }

        private void DataLogForm_Load(object sender, EventArgs e)
        {
            // The form is the connection's owner, so replies come back on this UI thread.
            connection_ = new ModbusConnection(this);
            connection_.init();
            client_.assignModbusConnection(connection_);
            client_.onHoldingRegistersRead += client__onHoldingRegistersRead;
            client_.onTranslateExceptionCode += client__onTranslateExceptionCode;

            // Opening is tried only when a device is counted. The timer runs only once the device
            // is open.
            if (connection_.getNumberOfDevices() > 0 && connection_.open())
            {
                statusLabel1.Text = "Connected";
                timer1.Start();
            }
            else
            {
                statusLabel1.Text = "No logger found";
            }
        }

        private void DataLogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first, so no tick sends on a closing connection. Dispose then
            // ends the worker thread.
            timer1.Stop();
            connection_.close();
            connection_.Dispose();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (connection_.isConnected())
            {
                client_.readHoldingRegisters(0, CHANNEL_COUNT);
            }
        }

        /// <summary>
        /// Appends one sample, stamped at the measurement start (a whole second) plus n seconds for
        /// the n-th sample.
        /// </summary>
        private void client__onHoldingRegistersRead(object sender, MultipleRegistersAccessEventArgs e)
        {
            // A failed reply adds no point and does not advance sampleCount_. Timestamps therefore
            // count answered samples, not clock seconds, and a lost reply shifts the later points
            // one second earlier.
            if (e.Info_.reply_ != ServerReply.NORMAL_REPLY)
            {
                return;
            }
            if (sampleCount_ == 0)
            {
                DateTime now = DateTime.Now;
                // The start time is cut to a whole second: 12:00:03.740 becomes 12:00:03.000.
                measStart_ = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            }

            double[] temperatures = new double[CHANNEL_COUNT];
            for (int i = 0; i < CHANNEL_COUNT; i++)
            {
                // The Int16 cast makes the value signed: 0xFFF6 gives -10, which is -1.0 °C.
                temperatures[i] = (Int16)e.registers_[i] / REGISTER_SCALE;
            }
            // The post-increment places the first sample exactly at measStart_.
            chartControl1.addSample(measStart_.AddSeconds(sampleCount_++), temperatures);
        }

        private void client__onTranslateExceptionCode(object sender, TranslateExceptionCodeEventArgs e)
        {
            statusLabel1.Text = e.descrition_;
        }

        private void tabControl1_OnClose(object sender, TabControlEx.CloseEventArgs e)
        {
            tabControl1.TabPages.RemoveAt(e.TabIndex);
        }

        private void unitMenuItem_Click(object sender, EventArgs e)
        {
            // One handler serves both items; any sender other than the °F item means Celsius.
            Temperature.Unit unit = (sender == fahrenheitMenuItem) ? Temperature.Unit.Fahrenheit : Temperature.Unit.Celsius;
            celsiusMenuItem.Checked = (unit == Temperature.Unit.Celsius);
            fahrenheitMenuItem.Checked = (unit == Temperature.Unit.Fahrenheit);
            temperatureViewControl1.setTemperatureUnit(unit);
            minMaxControl1.setTemperatureUnit(unit);
            tatControl1.setTemperatureUnit(unit);
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this,
                ApplicationInfo.ProductName + Environment.NewLine + ApplicationInfo.Description + Environment.NewLine
                + ApplicationInfo.CopyrightHolder + Environment.NewLine + ApplicationInfo.CompanyName,
                "About " + ApplicationInfo.Title);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.unitMenuItem = new ToolStripMenuItem("Unit");
            this.celsiusMenuItem = new ToolStripMenuItem("°C", null, this.unitMenuItem_Click);
            this.fahrenheitMenuItem = new ToolStripMenuItem("°F", null, this.unitMenuItem_Click);
            this.helpMenuItem = new ToolStripMenuItem("Help");
            this.aboutMenuItem = new ToolStripMenuItem("About", null, this.aboutMenuItem_Click);
            this.statusStrip1 = new StatusStrip();
            this.statusLabel1 = new ToolStripStatusLabel();
            this.tabControl1 = new TabControlEx();
            this.tabPage1 = new TabPage("Measurement");
            this.chartControl1 = new ChartControl();
            this.panelBox1 = new FlowLayoutPanel();
            this.temperatureViewControl1 = new TemperatureViewControl();
            this.minMaxControl1 = new MinMaxControl();
            this.tatControl1 = new TatControl();
            this.timer1 = new Timer();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.celsiusMenuItem.Checked = true;
            this.unitMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.celsiusMenuItem, this.fahrenheitMenuItem });
            this.helpMenuItem.DropDownItems.Add(this.aboutMenuItem);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.unitMenuItem, this.helpMenuItem });
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.Add(this.statusLabel1);
            // 
            // panelBox1
            // 
            this.panelBox1.AutoSize = true;
            this.panelBox1.Dock = DockStyle.Bottom;
            this.panelBox1.Controls.AddRange(new Control[] { this.temperatureViewControl1, this.minMaxControl1, this.tatControl1 });
            // 
            // tabControl1
            // 
            this.chartControl1.Dock = DockStyle.Fill;
            this.tabPage1.Controls.Add(this.chartControl1);
            this.tabPage1.Controls.Add(this.panelBox1);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Padding = new Point(20, 3);
            this.tabControl1.TabPages.Add(this.tabPage1);
            this.tabControl1.OnClose += new TabControlEx.OnHeaderCloseDelegate(this.tabControl1_OnClose);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // DataLogForm
            // 
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DataLogForm";
            this.Load += new EventHandler(this.DataLogForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.DataLogForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
