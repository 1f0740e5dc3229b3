using System;
using System.Linq;

namespace Modbus
{
    public class ModbusClient
    {
        public event EventHandler<TransactionDoneEventArgs> onTransactionComplete;
        public event EventHandler<MultipleBitsAccessEventArgs> onCoilsRead;
        public event EventHandler<DiagnosticsEventArgs> onDiagnostics;
        public event EventHandler<MultipleBitsAccessEventArgs> onDiscreteInputsRead;
        public event EventHandler<FileRecordAccessEventArgs> onFileRecordRead;
        public event EventHandler<FileRecordAccessEventArgs> onFileRecordWrite;
        public event EventHandler<MultipleRegistersAccessEventArgs> onHoldingRegistersRead;
        public event EventHandler<MultipleRegistersAccessEventArgs> onInputRegistersRead;
        public event EventHandler<MultipleBitsAccessEventArgs> onMultipleCoilsWrite;
        public event EventHandler<MultipleRegistersAccessEventArgs> onMultipleRegistersWrite;
        public event EventHandler<FakeEventArgs> onSingleCoilWrite;
        public event EventHandler<FakeEventArgs> onSingleRegisterMaskWrite;
        public event EventHandler<FakeEventArgs> onSingleRegisterWrite;
        public event EventHandler<ReadDeviceIdentificationEventArgs> onReadDeviceIdentification;
        public event EventHandler<TranslateExceptionCodeEventArgs> onTranslateExceptionCode;

        private ModbusConnection linkedConnection_ = null;

        private byte serverAddress_ = 247;
        public byte serverAddress
        {
            get { return serverAddress_; }
            set { serverAddress_ = value; }
        }

        public ModbusClient()
        {
            linkedConnection_ = null;
        }

        public bool isConnected()
        {
            if (linkedConnection_ == null)
                throw new Exception("Not defined connection");

            return linkedConnection_.isConnected();

        }

        public void assignModbusConnection(ModbusConnection aConnection)
        {
            aConnection.registerClient(this);
            linkedConnection_ = aConnection;
        }

        private void validateConnection()
        {
            if (linkedConnection_ == null)
                throw new Exception("Not defined connection");

            if (!linkedConnection_.isConnected())
                throw new Exception("Not connected");
        }

        public UInt32 readHoldingRegisters(UInt16 aStartReg, UInt16 aRegCount)
        {
            validateConnection();

            byte localTxPointer = 0;
            ModbusTransaction aModbusTransaction = new ModbusTransaction();

            aModbusTransaction.txBuf_[localTxPointer++] = serverAddress_;
            aModbusTransaction.txBuf_[localTxPointer++] = (int)ModbusFunctions.READ_MULTIPLE_REGISTERS;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aStartReg >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aStartReg;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aRegCount >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aRegCount;

            Crc16 Crc = new Crc16(aModbusTransaction.txBuf_, localTxPointer);

            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(Crc>>8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)Crc;

            aModbusTransaction.txCount_ = localTxPointer;
            aModbusTransaction.sender_ = this;
            aModbusTransaction.info_.Id_ = linkedConnection_.getUniqueId();

            linkedConnection_.enqueueTransaction(aModbusTransaction);

            return aModbusTransaction.info_.Id_;
        }

        public UInt32 writeSingleRegister(UInt16 aRegAddr, UInt16 aRegValue)
        {
            validateConnection();

            byte localTxPointer = 0;
            ModbusTransaction aModbusTransaction = new ModbusTransaction();

            aModbusTransaction.txBuf_[localTxPointer++] = serverAddress_;
            aModbusTransaction.txBuf_[localTxPointer++] = (int)ModbusFunctions.WRITE_SINGLE_REGISTER;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aRegAddr >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aRegAddr;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aRegValue >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aRegValue;

            Crc16 Crc = new Crc16(aModbusTransaction.txBuf_, localTxPointer);

            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(Crc>>8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)Crc;

            aModbusTransaction.txCount_ = localTxPointer;
            aModbusTransaction.sender_ = this;
            aModbusTransaction.info_.Id_ = linkedConnection_.getUniqueId();

            linkedConnection_.enqueueTransaction(aModbusTransaction);

            return aModbusTransaction.info_.Id_;
        }

        public UInt32 writeMultipleRegisters(UInt16 aStartReg, UInt16[] aRegValues, UInt16 aRegCount)
        {
            validateConnection();

            if (aRegCount*2+9 > ModbusTransaction.TX_BUFFER_SIZE)
                throw new Exception("Incorrect transaction");

            byte localTxPointer = 0;
            ModbusTransaction aModbusTransaction = new ModbusTransaction();

            aModbusTransaction.txBuf_[localTxPointer++] = serverAddress_;
            aModbusTransaction.txBuf_[localTxPointer++] = (int)ModbusFunctions.WRITE_MULTIPLE_REGISTERS;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aStartReg >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aStartReg;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aRegCount >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aRegCount;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aRegCount * 2);

            for (byte i = 0; i < aRegCount; i++)
            {
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aRegValues[i] >> 8);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)aRegValues[i];
            }

            Crc16 Crc = new Crc16(aModbusTransaction.txBuf_, localTxPointer);

            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(Crc >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)Crc;

            aModbusTransaction.txCount_ = localTxPointer;
            aModbusTransaction.sender_ = this;
            aModbusTransaction.info_.Id_ = linkedConnection_.getUniqueId();

            linkedConnection_.enqueueTransaction(aModbusTransaction);

            return aModbusTransaction.info_.Id_;
        }

        public UInt32 readFileRecord(ModbusFileRecordList aFileRecList)
        {
            ModbusTransaction aModbusTransaction = new ModbusTransaction();

            if (aFileRecList.Count() * 7 + 5 > ModbusTransaction.TX_BUFFER_SIZE)
                throw new Exception("Incorrect File Record List");

            byte localTxPointer = 0;

            //Set Adress, Function
            aModbusTransaction.txBuf_[localTxPointer++] = serverAddress_;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)ModbusFunctions.READ_FILE_RECORD;

            //set Byte Count for requests
            localTxPointer++;
            foreach (ModbusFileRecord aFileRec in aFileRecList)
            {
                aModbusTransaction.txBuf_[localTxPointer++] = 0x06;//Ref Type, ist stets 0x06
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.fileID >> 8);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.fileID);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.startReg >> 8);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.startReg);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.getRegCount() >> 8);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.getRegCount());
            }
            aModbusTransaction.txBuf_[2] = (byte)(localTxPointer - 3);

            Crc16 Crc = new Crc16(aModbusTransaction.txBuf_, localTxPointer);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(Crc >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)Crc;

            aModbusTransaction.txCount_ = localTxPointer;
            aModbusTransaction.sender_ = this;
            aModbusTransaction.info_.Id_ = linkedConnection_.getUniqueId();
            aModbusTransaction.info_.serverAddress_ = serverAddress;

            linkedConnection_.enqueueTransaction(aModbusTransaction);
            return aModbusTransaction.info_.Id_;
        }

        public UInt32 writeFileRecord(ModbusFileRecordList aFileRecList)
        {
            ModbusTransaction aModbusTransaction = new ModbusTransaction();

            byte localTxPointer = 0;

            //Set Adress, Function
            aModbusTransaction.txBuf_[localTxPointer++] = serverAddress_;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)ModbusFunctions.WRITE_FILE_RECORD;

            //set Byte Count for requests
            localTxPointer++;

            foreach (ModbusFileRecord aFileRec in aFileRecList)
            {
                if (localTxPointer + 7 + 2 * aFileRec.regValues.Length > 254)
                    throw new Exception("Incorrect File Record List");

                aModbusTransaction.txBuf_[localTxPointer++] = 0x06;//Ref Type, is always == 6
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.fileID >> 8);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.fileID);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.startReg >> 8);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.startReg);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.getRegCount() >> 8);
                aModbusTransaction.txBuf_[localTxPointer++] = (byte)(aFileRec.getRegCount());

                foreach (ushort regVal in aFileRec.regValues)
                {
                    aModbusTransaction.txBuf_[localTxPointer++] = (byte)(regVal >> 8);
                    aModbusTransaction.txBuf_[localTxPointer++] = (byte)(regVal);
                }
            }
            aModbusTransaction.txBuf_[2] = (byte)(localTxPointer - 3);

            Crc16 Crc = new Crc16(aModbusTransaction.txBuf_, localTxPointer);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(Crc >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)Crc;

            aModbusTransaction.txCount_ = localTxPointer;
            aModbusTransaction.sender_ = this;
            aModbusTransaction.info_.Id_ = linkedConnection_.getUniqueId();
            aModbusTransaction.info_.serverAddress_ = serverAddress;

            linkedConnection_.enqueueTransaction(aModbusTransaction);
            return aModbusTransaction.info_.Id_;
        }

        public UInt32 readDeviceIdentification(DeviceId aDeviceId, ObjectId aObjectId)
        {
            validateConnection();

            byte localTxPointer = 0;
            ModbusTransaction aModbusTransaction = new ModbusTransaction();

            //set Adress, Function
            aModbusTransaction.txBuf_[localTxPointer++] = serverAddress_;
            aModbusTransaction.txBuf_[localTxPointer++] = (int)ModbusFunctions.READ_DEVICE_IDENTIFICATION;

            aModbusTransaction.txBuf_[localTxPointer++] = (byte)Mei.TYPE;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aDeviceId;
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)aObjectId;

            Crc16 Crc = new Crc16(aModbusTransaction.txBuf_, localTxPointer);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)(Crc >> 8);
            aModbusTransaction.txBuf_[localTxPointer++] = (byte)Crc;

            aModbusTransaction.txCount_ = localTxPointer;
            aModbusTransaction.sender_ = this;
            aModbusTransaction.info_.Id_ = linkedConnection_.getUniqueId();

            linkedConnection_.enqueueTransaction(aModbusTransaction);
            return aModbusTransaction.info_.Id_;
        }

        public void transactionComplete(ModbusTransaction aTransaction)
        {
            if (aTransaction.info_.reply_ == ServerReply.NORMAL_REPLY)
            {
                // check serveraddess
                if (aTransaction.rxBuf_[0] != serverAddress_)
                {
                    aTransaction.info_.reply_ = ServerReply.UNMATCHED_REPLY;
                    aTransaction.info_.serverException_ = ServerException.UNKNOWN;
                    aTransaction.info_.exceptionCode_ = aTransaction.rxBuf_[2];
                }
                // check exception code
                else if ((aTransaction.rxBuf_[1] & 0x80) > 0)
                {

                    aTransaction.info_.reply_ = ServerReply.EXCEPTION_REPLY;
                    aTransaction.info_.serverException_ = ServerException.UNKNOWN;
                    aTransaction.info_.exceptionCode_ = aTransaction.rxBuf_[2];
                    doTranslateExceptionCode(aTransaction);
                }
                else
                {
                    aTransaction.info_.serverException_ = ServerException.UNKNOWN;
                    aTransaction.info_.exceptionCode_ = aTransaction.rxBuf_[2];
                }
            }
            else
            {
                doTranslateExceptionCode(aTransaction);
            }

            switch ((ModbusFunctions)aTransaction.txBuf_[1])
            {
                case ModbusFunctions.READ_MULTIPLE_REGISTERS:
                    doReadHoldingRegisters(aTransaction);
                    break;
                case ModbusFunctions.READ_FILE_RECORD:
                    doReadFileRecord(aTransaction);
                    break;
                case ModbusFunctions.WRITE_FILE_RECORD:
                    doWriteFileRecord(aTransaction);
                    break;
                case ModbusFunctions.WRITE_MULTIPLE_REGISTERS:
                    doWriteMultipleRegisters(aTransaction);
                    break;
                case ModbusFunctions.READ_DEVICE_IDENTIFICATION:
                    doReadDeviceIdentification(aTransaction);
                    break;
            }
        }

        private void doReadHoldingRegisters(ModbusTransaction aTransaction)
        {
            if (onHoldingRegistersRead != null)
            {
                UInt32 StartAddress = ((UInt32)aTransaction.txBuf_[2] << 8) + aTransaction.txBuf_[3];
                UInt32 RegistersCount = ((UInt32)aTransaction.txBuf_[4] << 8) + aTransaction.txBuf_[5];
                UInt16[] Registers;

                byteTab2WordTab(out Registers, aTransaction.rxBuf_, RegistersCount, 3);

                onHoldingRegistersRead(this, new MultipleRegistersAccessEventArgs(aTransaction.info_, StartAddress, RegistersCount, Registers));
            }
        }

        private void doReadFileRecord(ModbusTransaction aTransaction)
        {
            if (onFileRecordRead != null)
            {
                ModbusFileRecordList aResList = new ModbusFileRecordList();
                UInt16 fileID;
                UInt16 regStart;
                UInt32 i = 3;
                UInt32 j = 4;
                UInt32 dataCount = aTransaction.rxBuf_[i];
                while (i + 2 < aTransaction.rxCount_)
                {
                    UInt32 wordCount = (dataCount - 1) / 2;
                    if ((long)i + 2 + (long)wordCount * 2 > aTransaction.rxCount_ || (long)j + 4 > aTransaction.txCount_)
                        break;

                    fileID = aTransaction.txBuf_[j++]; fileID = (UInt16)((fileID << 8) + aTransaction.txBuf_[j++]);
                    regStart = aTransaction.txBuf_[j++]; regStart = (UInt16)((regStart << 8) + aTransaction.txBuf_[j++]);

                    UInt16[] aRegArray;
                    byteTab2WordTab(out aRegArray, aTransaction.rxBuf_, wordCount, i + 2);
                    aResList.Add(new ModbusFileRecord(fileID, regStart, aRegArray, (ushort)wordCount));

                    j += 3;
                    i += (dataCount  + 1);
                    if (i >= aTransaction.rxCount_)
                        break;
                    dataCount = aTransaction.rxBuf_[i];
                }
                onFileRecordRead(this, new FileRecordAccessEventArgs(aTransaction.info_, aResList));
            }
        }

        private void doWriteFileRecord(ModbusTransaction aTransaction)
        {
            if (onFileRecordWrite != null)
            {
                ModbusFileRecordList aResList = new ModbusFileRecordList();
                UInt16 fileID;
                UInt16 regStart;
                UInt32 i = 3;

                while (i + 2 < aTransaction.rxCount_)
                {
                    var refType = aTransaction.rxBuf_[i++];
                    fileID = aTransaction.rxBuf_[i++]; fileID = (UInt16)((fileID << 8) + aTransaction.rxBuf_[i++]);
                    regStart = aTransaction.rxBuf_[i++]; regStart = (UInt16)((regStart << 8) + aTransaction.rxBuf_[i++]);
                    UInt16 nRegCount = aTransaction.rxBuf_[i++]; nRegCount = (UInt16)((nRegCount << 8) + aTransaction.rxBuf_[i++]);

                    if (nRegCount*2 + i < aTransaction.rxCount_)
                    {

                        UInt16[] aRegArray;
                        byteTab2WordTab(out aRegArray, aTransaction.rxBuf_, nRegCount, i);
                        aResList.Add(new ModbusFileRecord(fileID, regStart, aRegArray, nRegCount));
                    }

                    i += (UInt16)( nRegCount * 2);
                }
                onFileRecordWrite(this, new FileRecordAccessEventArgs(aTransaction.info_, aResList));
            }
        }

        private void doWriteMultipleRegisters(ModbusTransaction aTransaction)
        {
            if (onMultipleRegistersWrite != null)
            {
                UInt32 StartAddress = ((UInt32)aTransaction.txBuf_[2] << 8) + aTransaction.txBuf_[3];
                UInt32 RegistersCount = ((UInt32)aTransaction.txBuf_[4] << 8) + aTransaction.txBuf_[5];
                UInt16[] Registers = new UInt16[RegistersCount];
                onMultipleRegistersWrite(this, new MultipleRegistersAccessEventArgs(aTransaction.info_, StartAddress, RegistersCount, Registers));
            }
        }

        private void doReadDeviceIdentification(ModbusTransaction aTransaction)
        {
            if (onReadDeviceIdentification != null)
            {
                ObjectList aResList = new ObjectList();
                ObjectResponseInfo aObjectInfo;
                int localPtr = 0;

                aObjectInfo.MEI_type = aTransaction.rxBuf_[2];
                aObjectInfo.DeviceIdCode = aTransaction.rxBuf_[3];
                aObjectInfo.ConformityLevel = aTransaction.rxBuf_[4];
                aObjectInfo.MoreFollows = aTransaction.rxBuf_[5];
                aObjectInfo.NextObjectId = aTransaction.rxBuf_[6];
                aObjectInfo.NumberOfObjects = aTransaction.rxBuf_[7];

                for (UInt32 i = aObjectInfo.NumberOfObjects; i > 0; i--)
                {
                    if (8 + localPtr + 2 > aTransaction.rxCount_)
                        break;

                    ModbusObjectIdent aObjectIdent = new ModbusObjectIdent();

                    aObjectIdent.id_ = (ObjectId)aTransaction.rxBuf_[8 + localPtr++];
                    aObjectIdent.size_ = aTransaction.rxBuf_[8 + localPtr++];

                    if (8 + localPtr + aObjectIdent.size_ > aTransaction.rxCount_)
                        break;

                    aObjectIdent.string_ = new char[aObjectIdent.size_ + 1];

                    Array.Copy(aTransaction.rxBuf_, 8 + localPtr, aObjectIdent.string_, 0, aObjectIdent.size_);

                    aObjectIdent.string_[aObjectIdent.size_] = '\0';

                    localPtr += aObjectIdent.size_;

                    aResList.Add(aObjectIdent);

                    if (localPtr > aTransaction.rxCount_)
                        break;
                }
                onReadDeviceIdentification(this, new ReadDeviceIdentificationEventArgs(aTransaction.info_, aResList, aObjectInfo));
            }
        }

        private void doTranslateExceptionCode(ModbusTransaction aTransaction)
        {
            if (onTranslateExceptionCode != null)
            {
                byte ec = aTransaction.info_.exceptionCode_;
                onTranslateExceptionCode(this, new TranslateExceptionCodeEventArgs(aTransaction.info_, ec, exceptionCodeToStr(ec)));
            }
        }

        private String exceptionCodeToStr(byte ExceptionCode)
        {
            switch (ExceptionCode)
            {
                case (0x1):
                    return "ILLEGAL FUNCTION";
                case (0x2):
                    return "ILLEGAL DATA ADDRESS";
                case (0x3):
                    return "ILLEGAL DATA VALUE";
                case (0x4):
                    return "SLAVE DEVICE FAILURE";
                case (0x5):
                    return "ACKNOWLEDGE";
                case (0x6):
                    return "SLAVE DEVICE BUSY";
                case (0x8):
                    return "MEMORY PARITY ERROR";
                case (0x0A):
                    return "GATEWAY PATH UNAVAILABLE";
                case (0x0B):
                    return "GATEWAY TARGET DEVICE FAILED TO RESPOND";
            }
            return "unknown error";
        }

        private void byteTab2WordTab(out UInt16[] aRegisters, byte[] aData, UInt32 aRegCount, UInt32 aOffset)
        {
            aRegisters = new UInt16[aRegCount];

            for (UInt32 i = 0; i < aRegCount; i++)
            {
                UInt16 reg = aData[aOffset++];
                reg <<= 8;
                reg += aData[aOffset++];
                aRegisters[i] = reg;
            }
        }

        public virtual void discardPendingTransaction()
        {
        }
    }
}
