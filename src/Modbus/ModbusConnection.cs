/*
 * Connects Modbus clients to one serial device through a background ConnectionThread. Outgoing
 * transactions are queued on the thread. When the thread reports a received frame,
 * ProcessRemoteTransaction drains the completed transactions, raises onFrameReceive and hands each
 * one back to its sender. Registered clients sit in a set so that discardPendingTransactions can
 * reach each of them as well as the thread's queue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Modbus {
    /// <summary>
    /// Carries the received frame's byte array; the constructor keeps the reference it is given.
    /// </summary>
    public class FrameDataEventArgs : System.EventArgs {
        public byte[] data_;
        public FrameDataEventArgs(byte[] aData) {
            this.data_ = aData;
        }
    }

    public class ModbusConnection : IDisposable {
        /// <summary>
        /// Static, so one counter is shared by every connection; getUniqueId returns its current
        /// value and then increments it, giving 0 on the first call and 1 on the next.
        /// </summary>
        private static uint uniqueId_;
        private ConnectionThread connectionThread_;
        /// <summary>
        /// A HashSet, so registering a client twice keeps a single entry and removing an absent one
        /// does nothing.
        /// </summary>
        private HashSet<ModbusClient> clientList_ = new HashSet<ModbusClient>();
        private SerialDevice device_ = new SerialDevice();

        /// <summary>
        /// Binds the thread's send and receive callbacks to this instance, so a received frame on
        /// the thread ends up in ProcessRemoteTransaction.
        /// </summary>
        public ModbusConnection(Form aOwnerForm) {
            connectionThread_ = new ConnectionThread(device_, aOwnerForm);
            connectionThread_.onFrameSend_ = new ConnectionThread.FrameEvent(doFrameSend);
            connectionThread_.onFrameRecive_ = new ConnectionThread.FrameEvent(doFrameRecive);
        }

        private event EventHandler<FrameDataEventArgs> onFrameSend;
        private event EventHandler<FrameDataEventArgs> onFrameReceive;
        private event EventHandler<FrameDataEventArgs> onDiscardTransaction;

        /// <summary>
        /// The thread is disposed only when called from Dispose; the finalizer passes false, since
        /// other managed objects may already be finalized by then.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // Here the managed resources may be cleaned. Derived classes may override this method.
                connectionThread_.Dispose();
            }
        }

        public void Dispose() {
            Dispose(true);
        }

        ~ModbusConnection() {
            Dispose(false);
        }

        public uint getNumberOfDevices() {
            return device_.getNumberOfDevices();
        }

        public void init() {
            connectionThread_.init();
        }

        /// <summary>
        /// Reports success by reading device_.isOpen after the open attempt.
        /// </summary>
        public bool open() {
            device_.open();
            return device_.isOpen;
        }

        /// <summary>
        /// Discards pending work before closing the device, so queued transactions are not left
        /// waiting on a closed port.
        /// </summary>
        public void close() {
            discardPendingTransactions();

            device_.close();
        }

        public void exit() {
            connectionThread_.terminate();
        }

        public uint getUniqueId() {
            return uniqueId_++;
        }

        public void setDeviceId(uint aDeviceId) {
            device_.setDeviceId(aDeviceId);
        }

        public bool isConnected() {
            return connected_;
        }
        public void registerClient(ModbusClient aClient) {
            clientList_.Add(aClient);
        }

        public void unregisterClient(ModbusClient aClient) {
            clientList_.Remove(aClient);
        }

        /// <summary>
        /// Reflects the device's open state; the setter ignores any assigned value.
        /// </summary>
        private bool connected_ {
            get {
                return device_.isOpen;
            }

            set {

            }
        }
        public void enqueueTransaction(ModbusTransaction aTransaction) {
            connectionThread_.enqueueTxTransaction(aTransaction);
        }

        /// <summary>
        /// Empties the thread's queue first, then each registered client's own pending transaction.
        /// </summary>
        public void discardPendingTransactions() {
            connectionThread_.discardPendingTransactions();

            foreach (ModbusClient item in clientList_) {
                item.discardPendingTransaction();
            }
        }

        /// <summary>
        /// Loops until popRxTransaction returns null or the device closes. A transaction with no
        /// sender still raises onFrameReceive but is not handed back to any client.
        /// </summary>
        private void ProcessRemoteTransaction() {
            while (isConnected()) {
                ModbusTransaction transaction = connectionThread_.popRxTransaction();

                if (transaction == null) {
                    break;
                }
                if (onFrameReceive != null) {
                    onFrameReceive(this, new FrameDataEventArgs(transaction.rxBuf_));
                }
                if (transaction.sender_ != null) {
                    transaction.sender_.transactionComplete(transaction);
                }

            }
        }

        delegate void FrameEvent();
        private void doFrameSend() {
        }

        private void doFrameRecive() {
            ProcessRemoteTransaction();
        }

    }
}
