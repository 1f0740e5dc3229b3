using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Modbus
{
    /// <summary>
    /// Worker of a ModbusConnection: sends the queued transactions one at a time, in order, reads
    /// each reply frame and hands the transaction back, answered or not, on the owner form's thread.
    /// </summary>
    class ConnectionThread : IDisposable
    {
        /// <summary>
        /// rxCount_ is a byte, so a reply frame holds at most 255 bytes.
        /// </summary>
        const UInt32 RX_MAX_COUNT = 255;
        const UInt32 MIN_FRAME_COUNT = 4;

        public delegate void FrameEvent();
        public FrameEvent onFrameSend_;
        public FrameEvent onFrameRecive_;

        private SerialDevice device_;
        private Form ownerForm_;
        private Timeouts timeouts_ = new Timeouts();
        private Thread thread_;
        private bool terminated_;
        private Queue<ModbusTransaction> txQueue_ = new Queue<ModbusTransaction>();
        private Queue<ModbusTransaction> rxQueue_ = new Queue<ModbusTransaction>();

        public ConnectionThread(SerialDevice aDevice, Form aOwnerForm)
        {
            device_ = aDevice;
            ownerForm_ = aOwnerForm;
        }

        /// <summary>
        /// Starts the worker thread.
        /// </summary>
        public void init()
        {
            terminated_ = false;
            thread_ = new Thread(run);
            thread_.IsBackground = true;
            thread_.Start();
        }

        public void enqueueTxTransaction(ModbusTransaction aTransaction)
        {
            lock (txQueue_)
            {
                txQueue_.Enqueue(aTransaction);
                Monitor.Pulse(txQueue_);
            }
        }

        /// <summary>
        /// The next transaction that came back, or null.
        /// </summary>
        public ModbusTransaction popRxTransaction()
        {
            lock (rxQueue_)
            {
                return (rxQueue_.Count > 0) ? rxQueue_.Dequeue() : null;
            }
        }

        /// <summary>
        /// Drops the transactions that are not sent yet.
        /// </summary>
        public void discardPendingTransactions()
        {
            lock (txQueue_)
            {
                txQueue_.Clear();
            }
        }

        /// <summary>
        /// Ends the worker once its current transaction is done.
        /// </summary>
        public void terminate()
        {
            lock (txQueue_)
            {
                terminated_ = true;
                Monitor.Pulse(txQueue_);
            }
            if (thread_ != null)
            {
                thread_.Join();
                thread_ = null;
            }
        }

        public void Dispose()
        {
            terminate();
        }

        private void run()
        {
            while (true)
            {
                ModbusTransaction transaction;
                lock (txQueue_)
                {
                    while (!terminated_ && txQueue_.Count == 0)
                    {
                        Monitor.Wait(txQueue_);
                    }
                    if (terminated_)
                    {
                        return;
                    }
                    transaction = txQueue_.Dequeue();
                }

                transfer(transaction);

                lock (rxQueue_)
                {
                    rxQueue_.Enqueue(transaction);
                }
                ownerForm_.BeginInvoke(onFrameRecive_);
            }
        }

        /// <summary>
        /// Sends the request and reads the reply: the first read waits up to maxReadInterval_ for
        /// it, and a gap of minReadInterval_ ends the frame. A closed device or a failing write
        /// leaves the transaction unanswered.
        /// </summary>
        private void transfer(ModbusTransaction aTransaction)
        {
            try
            {
                device_.setTimeouts(timeouts_.maxReadInterval_, timeouts_.writeTotalConstant_);
                device_.write(aTransaction.txBuf_, aTransaction.txCount_);
                if (onFrameSend_ != null)
                {
                    onFrameSend_();
                }

                byte[] chunk = new byte[RX_MAX_COUNT];
                UInt32 count = 0;
                UInt32 received;
                while (count < RX_MAX_COUNT && (received = device_.read(chunk, RX_MAX_COUNT - count)) > 0)
                {
                    Array.Copy(chunk, 0, aTransaction.rxBuf_, count, received);
                    count += received;
                    device_.setReadTimeout(timeouts_.minReadInterval_);
                }
                aTransaction.rxCount_ = (byte)count;

                if (count >= MIN_FRAME_COUNT
                    && new Crc16(aTransaction.rxBuf_, (byte)(count - 2)) == ((aTransaction.rxBuf_[count - 2] << 8) | aTransaction.rxBuf_[count - 1]))
                {
                    aTransaction.info_.reply_ = ServerReply.NORMAL_REPLY;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
