using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Modbus;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Job 2: a ModbusClient on an open ModbusConnection, against the logger stand-in.
    /// </summary>
    public class ModbusTests : IDisposable
    {
        private Form owner_ = new Form();
        private ModbusConnection connection_;
        private ModbusClient client_ = new ModbusClient();

        public ModbusTests()
        {
            // Reading Handle creates the window handle now, before the form is given to
            // ModbusConnection.
            IntPtr handle = owner_.Handle;
            connection_ = new ModbusConnection(owner_);
            connection_.init();
            client_.assignModbusConnection(connection_);
            Assert.Equal(1u, connection_.getNumberOfDevices());
            Assert.True(connection_.open());
        }

        public void Dispose()
        {
            connection_.close();
            connection_.Dispose();
            owner_.Dispose();
        }

        [Fact]
        public void crcFollowsTheModbusSpecVector()
        {
            // The stored value 0x7687 goes on the wire low byte first: 0x87, then 0x76.
            ushort crc = new Crc16(new byte[] { 0x11, 0x03, 0x00, 0x6B, 0x00, 0x03 }, 6);
            Assert.Equal(0x7687, crc);
        }

        [Fact]
        public void registersWrittenAreReadBack()
        {
            MultipleRegistersAccessEventArgs written = null, read = null;
            client_.onMultipleRegistersWrite += (s, e) => written = e;
            client_.onHoldingRegistersRead += (s, e) => read = e;

            // Registers 10 to 12 get 1, 2, 3, then the single write replaces 11. The read must
            // return 1, 0xBEEF, 3, which shows the later write won.
            client_.writeMultipleRegisters(10, new ushort[] { 1, 2, 3 }, 3);
            client_.writeSingleRegister(11, 0xBEEF);
            client_.readHoldingRegisters(10, 3);
            Ui.waitFor(() => read != null);

            Assert.Equal(new uint[] { 10, 3 }, new[] { written.startReg_, written.regCount_ });
            Assert.Equal(ServerReply.NORMAL_REPLY, read.Info_.reply_);
            Assert.Equal(new ushort[] { 1, 0xBEEF, 3 }, read.registers_);
        }

        [Fact]
        public void fileRecordsOfSeveralEntriesAreWrittenAndRead()
        {
            FileRecordAccessEventArgs written = null, read = null;
            client_.onFileRecordWrite += (s, e) => written = e;
            client_.onFileRecordRead += (s, e) => read = e;
            ModbusFileRecordList records = new ModbusFileRecordList();
            records.Add(new ModbusFileRecord(1, 0, new ushort[] { 7, 8, 9 }, 3));
            records.Add(new ModbusFileRecord(2, 5, new ushort[] { 10, 11, 12, 13, 14 }, 5));
            ModbusFileRecordList request = new ModbusFileRecordList();
            request.Add(new ModbusFileRecord(1, 0, new ushort[3], 3));
            request.Add(new ModbusFileRecord(2, 5, new ushort[5], 5));

            client_.writeFileRecord(records);
            client_.readFileRecord(request);
            Ui.waitFor(() => read != null);

            foreach (ModbusFileRecordList list in new[] { written.fileList_, read.fileList_ })
            {
                Assert.Equal(records.Select(r => r.fileID), list.Select(r => r.fileID));
                Assert.Equal(records.Select(r => r.startReg), list.Select(r => r.startReg));
                Assert.Equal(records.SelectMany(r => r.regValues), list.SelectMany(r => r.regValues));
            }
        }

        [Fact]
        public void deviceIdentificationStreamsFromTheObjectAsked()
        {
            ReadDeviceIdentificationEventArgs read = null;
            client_.onReadDeviceIdentification += (s, e) => read = e;

            client_.readDeviceIdentification(DeviceId.GET_REGULAR_IDENT, ObjectId.PRODUCT_NAME);
            Ui.waitFor(() => read != null);

            Assert.Equal(3, read.aResponseInfo_.NumberOfObjects);
            Assert.Equal(new[] { ObjectId.PRODUCT_NAME, ObjectId.MODEL_NAME, ObjectId.USER_APPLICATION_NAME },
                read.ObjectList_.Select(o => o.id_).ToArray());
            Assert.All(read.ObjectList_, o => Assert.Contains("stand-in", new string(o.string_, 0, o.size_)));
        }

        [Fact]
        public void exceptionRepliesAndSilenceReachTranslateExceptionCode()
        {
            TranslateExceptionCodeEventArgs translated = null;
            client_.onTranslateExceptionCode += (s, e) => translated = e;

            client_.readHoldingRegisters(1000, 1);
            Ui.waitFor(() => translated != null);
            Assert.Equal(ServerReply.EXCEPTION_REPLY, translated.Info_.reply_);
            Assert.Equal(2, translated.exceptionCode_);
            Assert.Equal("ILLEGAL DATA ADDRESS", translated.descrition_);

            translated = null;
            client_.serverAddress = 1;
            client_.readHoldingRegisters(0, 1);
            Ui.waitFor(() => translated != null);
            Assert.NotEqual(ServerReply.NORMAL_REPLY, translated.Info_.reply_);
        }

        [Fact]
        public void pendingTransactionsAreDiscardedAndCloseEndsTheLink()
        {
            int answers = 0;
            client_.onHoldingRegistersRead += (s, e) => answers++;
            // Five reads are queued and then discarded, and one more is sent. Up to two answers
            // are allowed, since one discarded read may already be on the wire.
            for (int i = 0; i < 5; i++)
                client_.readHoldingRegisters(0, 1);
            connection_.discardPendingTransactions();
            client_.readHoldingRegisters(0, 1);
            Ui.waitFor(() => answers > 0);
            // Waits so that a late answer still has time to be counted.
            System.Threading.Thread.Sleep(300);
            Application.DoEvents();
            Assert.InRange(answers, 1, 2);

            Stopwatch watch = Stopwatch.StartNew();
            connection_.close();
            connection_.exit();
            Assert.False(connection_.isConnected());
            // close and exit must both finish within 2 s.
            Assert.InRange(watch.ElapsedMilliseconds, 0, 2000);
        }
    }
}
