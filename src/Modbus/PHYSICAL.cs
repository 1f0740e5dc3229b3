using System;

namespace Modbus
{
    class Timeouts
    {
        public Timeouts()
        {
            minReadInterval_ = 5;
            maxReadInterval_ = 50;
            writeTotalConstant_ = 1000;
        }
        public UInt32 minReadInterval_ { get; set; }
        public UInt32 maxReadInterval_ { get; set; }
        public UInt32 writeTotalConstant_ { get; set; }
    }

    //============================================================
    // Class SerialDevice
    //============================================================
    class SerialDevice
    {
        //------------------------------------------------------------
        // private members
        //------------------------------------------------------------
        FTD2XX_NET.FTDI device_ = new FTD2XX_NET.FTDI();
        UInt32 portHandler_;
        UInt32 deviceId_;
        UInt32 boudRate_ = 57600;
        UInt32 readTimeOut_ = 1000;
        UInt32 writeTimeOut_ = 1000;
        byte latency_ = 1;
        //------------------------------------------------------------
        // public methods
        //------------------------------------------------------------
        public void open()
        {
            device_.OpenByIndex(deviceId_);
            device_.SetDataCharacteristics(8, 2, 0);
            setBaudRate(boudRate_);
            setLatency(latency_);

        }

        public UInt32 getNumberOfDevices()
        {
            uint deviceNumber = 0;
            FTD2XX_NET.FTDI.FT_STATUS state = device_.GetNumberOfDevices(ref deviceNumber);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
            return deviceNumber;
        }

        public void setDeviceId(UInt32 aDeviceId)
        {
            deviceId_ = aDeviceId;
        }

        public void close()
        {
            device_.Close();
        }

        public UInt32 read(Byte[] aBuffer, UInt32 aBufferSize)
        {
            uint numBytesRead = 0;
            FTD2XX_NET.FTDI.FT_STATUS state = device_.Read(aBuffer, aBufferSize, ref numBytesRead);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
            return numBytesRead;
        }

        public void write(byte[] aBuffer, UInt32 aSize)
        {
            uint numBytesWritten = 0;
            FTD2XX_NET.FTDI.FT_STATUS state = device_.Purge(3);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
            state = device_.Write(aBuffer, (int)aSize, ref numBytesWritten);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
            if (numBytesWritten != aSize)
                throw new Exception("numBytesWritten != aSize");
        }

        public bool isOpen
        {
            get { return device_.IsOpen; }
            set { }
        }

        public void setTimeouts(UInt32 aReadTimeouts, UInt32 aWriteTimeouts)
        {
            FTD2XX_NET.FTDI.FT_STATUS state = device_.SetTimeouts(aReadTimeouts, aWriteTimeouts);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
        }

        public void setReadTimeout(UInt32 aReadTimeouts)
        {
            FTD2XX_NET.FTDI.FT_STATUS state = device_.SetTimeouts(aReadTimeouts, writeTimeOut_);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
        }

        public void setBaudRate(UInt32 aBoudRate)
        {
            FTD2XX_NET.FTDI.FT_STATUS state = device_.SetBaudRate(aBoudRate);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
        }

        public void setLatency(byte aLatency)
        {
            FTD2XX_NET.FTDI.FT_STATUS state = device_.SetLatency(aLatency);
            if (state != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                throw new Exception(state.ToString());
        }
    }
}
