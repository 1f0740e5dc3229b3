// Stand-in for FTDI's D2XX wrapper (FTD2XX_NET.FTDI), not FTDI's code: only the members that
// Profiler's SerialDevice calls, written from those calls. One device is attached: the logger
// stand-in of Logger.cs, which answers each frame written with the bytes that Read then gives.
using System;
using System.Collections.Generic;
using System.Threading;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED
        }

        const uint DEVICE_COUNT = 1;
        const uint PURGE_RX = 1;

        Logger logger_ = new Logger();
        Queue<byte> rxBuffer_ = new Queue<byte>();
        bool isOpen_;
        uint readTimeout_;

        public bool IsOpen
        {
            get { return isOpen_; }
        }

        /// <summary>
        /// This always reports one device; the real call counts the devices attached.
        /// </summary>
        public FT_STATUS GetNumberOfDevices(ref uint aDeviceCount)
        {
            aDeviceCount = DEVICE_COUNT;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByIndex(uint aIndex)
        {
            if (aIndex >= DEVICE_COUNT)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            lock (rxBuffer_)
            {
                rxBuffer_.Clear();
                isOpen_ = true;
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            lock (rxBuffer_)
            {
                if (!isOpen_)
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                isOpen_ = false;
                Monitor.PulseAll(rxBuffer_);
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// This ignores its arguments, as SetBaudRate and SetLatency do, and only reports whether
        /// the device is open; the real calls configure the chip.
        /// </summary>
        public FT_STATUS SetDataCharacteristics(byte aDataBits, byte aStopBits, byte aParity)
        {
            return openStatus();
        }

        public FT_STATUS SetBaudRate(uint aBaudRate)
        {
            return openStatus();
        }

        public FT_STATUS SetLatency(byte aLatency)
        {
            return openStatus();
        }

        /// <summary>
        /// The write timeout is ignored.
        /// </summary>
        public FT_STATUS SetTimeouts(uint aReadTimeout, uint aWriteTimeout)
        {
            readTimeout_ = aReadTimeout;
            return openStatus();
        }

        public FT_STATUS Purge(uint aPurgeMask)
        {
            lock (rxBuffer_)
            {
                if ((aPurgeMask & PURGE_RX) != 0)
                    rxBuffer_.Clear();
            }
            return openStatus();
        }

        /// <summary>
        /// Hands the frame to the logger and queues its answer, if any, for Read.
        /// </summary>
        public FT_STATUS Write(byte[] aBuffer, int aCount, ref uint aWritten)
        {
            lock (rxBuffer_)
            {
                if (!isOpen_)
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                byte[] frame = new byte[aCount];
                Array.Copy(aBuffer, frame, aCount);
                byte[] answer = logger_.answer(frame);
                if (answer != null)
                {
                    foreach (byte b in answer)
                        rxBuffer_.Enqueue(b);
                    Monitor.PulseAll(rxBuffer_);
                }
                aWritten = (uint)aCount;
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Waits at most the read timeout for aCount bytes and gives those that came.
        /// </summary>
        public FT_STATUS Read(byte[] aBuffer, uint aCount, ref uint aRead)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(readTimeout_);
            lock (rxBuffer_)
            {
                while (isOpen_ && rxBuffer_.Count < aCount)
                {
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(rxBuffer_, left))
                        break;
                }
                if (!isOpen_)
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                aRead = 0;
                while (aRead < aCount && rxBuffer_.Count > 0)
                    aBuffer[aRead++] = rxBuffer_.Dequeue();
            }
            return FT_STATUS.FT_OK;
        }

        FT_STATUS openStatus()
        {
            return isOpen_ ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }
    }
}
