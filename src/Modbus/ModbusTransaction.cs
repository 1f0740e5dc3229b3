using System;

namespace Modbus
{
    /// <summary>
    /// Database for a new Modbus/TCP transaction
    /// </summary>
    public class ModbusTransaction
    {
        /// <summary>
        /// A new transaction always starts from fresh buffers and an empty info bundle.
        /// </summary>
        public ModbusTransaction()
        {
            reset();
        }
        /// <summary>
        /// Reset method to set fresh values to all attributes
        /// </summary>
        void reset()
        {
            id_ = 0;
            sender_ = null;
            // Buffers are replaced rather than cleared, so references held from an earlier use
            // keep their old contents.
            rxBuf_ = new byte[RX_BUFFER_SIZE];
            rxCount_ = 0;
            txBuf_ = new byte[TX_BUFFER_SIZE];
            txCount_ = 0;
            // info_ is a struct field, so this resets the transaction's own copy in place.
            info_.reset();
        }

        /// <summary>
        /// Global transaction id.
        /// </summary>
        public int id_;
        /// <summary>
        /// Link to originating client object.
        /// </summary>
        public ModbusClient sender_;
        /// <summary>
        /// Dynamic Rx buffer to allow for large returned reply messages
        /// </summary>
        public byte[] rxBuf_;
        /// <summary>
        /// A byte count can hold at most 255, one short of the 256-byte buffer size.
        /// </summary>
        public byte rxCount_;
        /// <summary>
        /// Dynamic Tx buffer to allow for large returned reply messages
        /// </summary>
        public byte[] txBuf_;
        public byte txCount_;
        /// <summary>
        /// additional transaction info bundle
        /// </summary>
        public TransactionInfo info_;

        /// <summary>
        /// Matches the byte range of rxCount_ and txCount_. Raising this needs a wider count type.
        /// </summary>
        public const uint RX_BUFFER_SIZE = 256;
        public const uint TX_BUFFER_SIZE = 256;
    }
    /// <summary>
    /// additional info structure
    /// </summary>
    public struct TransactionInfo
    {
        /// <summary>
        /// User assigned transaction Id
        /// </summary>
        public uint Id_;
        /// <summary>
        /// user specific data structure
        /// </summary>
        public byte[] userData_;
        /// <summary>
        /// Addressed server UID
        /// </summary>
        public byte serverAddress_;
        /// <summary>
        /// number of previously false sdnAttempts
        /// </summary>
        public ushort retries_;
        /// <summary>
        /// Reply and exception fields start as NONE and UNKNOWN after reset; exceptionCode_ stays 0
        /// until a server exception is recorded.
        /// </summary>
        public ServerReply reply_;
        public ServerException serverException_;
        public byte exceptionCode_;
        public void reset()
        {
            Id_ = 0;
            userData_ = null;
            serverAddress_ = 0;
            retries_ = 0;
            reply_ = ServerReply.NONE;
            serverException_ = ServerException.UNKNOWN;
            exceptionCode_ = 0;
        }
    }

    /// <summary>
    /// Contains all sorts of variables which are passed to the event method after a response from the server is received. Replaces the former event queue.
    /// </summary>
    public class TransactionDoneEventArgs : EventArgs
    {
        /// <summary>
        /// Stores nothing from aTransaction, so handlers get no transaction data through this
        /// argument.
        /// </summary>
        public TransactionDoneEventArgs(ModbusTransaction aTransaction)
        {
        }
    }
    /// <summary>
    /// Umbrella EventArgs class for all functions which access multiple bits simultaneously (Reading discrete inputs and writing coils).
    /// </summary>
    public class MultipleBitsAccessEventArgs : EventArgs
    {
        /// <summary>
        /// All parameters are dropped; the instance carries no data.
        /// </summary>
        public MultipleBitsAccessEventArgs(TransactionInfo aInfo, uint StartBit, uint BitCount, bool BitValues)
        {
        }
    }

    /// <summary>
    /// Umbrella EventArgs class for the diagnostics function codes08 and 11
    /// </summary>
    public class DiagnosticsEventArgs : EventArgs
    {
        /// <summary>
        /// Parameters are ignored, like the multiple-bits variant.
        /// </summary>
        public DiagnosticsEventArgs(TransactionInfo aInfo, uint StartBit, uint BitCount, bool BitValues)
        {
        }
    }
    /// <summary>
    /// EventArgs class for the file record access functions.
    /// </summary>
    public class FileRecordAccessEventArgs : EventArgs
    {
        /// <summary>
        /// Holds a copy of the info struct, so later changes to the transaction do not show up
        /// here.
        /// </summary>
        public TransactionInfo info_;
        public ModbusFileRecordList fileList_;
        public FileRecordAccessEventArgs(TransactionInfo aInfo, ModbusFileRecordList aList)
        {
            info_ = aInfo;
            fileList_ = aList;
        }
    }
    /// <summary>
    /// EventArgs class for the function code access functions.
    /// </summary>
    public class MultipleRegistersAccessEventArgs : EventArgs
    {
        public TransactionInfo Info_;
        public uint startReg_;
        public uint regCount_;
        /// <summary>
        /// The array is held by reference, not copied; regCount_ is stored as given and is not
        /// checked against registers_.Length.
        /// </summary>
        public ushort[] registers_;
        /// <summary>
        /// EventArgs class for the function code access functions.07, 09, 10, 24
        /// </summary>
        /// <param name="aInfo"></param>
        /// <param name="aStartReg"></param>
        /// <param name="aRegCount"></param>
        /// <param name="aRegisters"></param>
        public MultipleRegistersAccessEventArgs(TransactionInfo aInfo, uint aStartReg, uint aRegCount, ushort[] aRegisters)
        {
            Info_ = aInfo;
            startReg_ = aStartReg;
            regCount_ = aRegCount;
            registers_ = aRegisters;
        }
    }
    /// <summary>
    /// EventArgs class for the function code 43=review device identification function evaluation.
    /// </summary>
    public class ReadDeviceIdentificationEventArgs : EventArgs
    {
        public TransactionInfo Info_;
        public ObjectList ObjectList_;
        /// <summary>
        /// Despite the leading a, this field is public data and not a parameter.
        /// </summary>
        public ObjectResponseInfo aResponseInfo_;
        /// <summary>
        /// EventArgs class for the function code 43=review device identification functions
        /// </summary>
        /// <param name="aInfo"></param>
        /// <param name="aObjectList">the received object list</param>
        /// <param name="aResponseInfo">additional info about the exchange, how many objects are supported</param>
        public ReadDeviceIdentificationEventArgs(TransactionInfo aInfo, ObjectList aObjectList, ObjectResponseInfo aResponseInfo)
        {
            Info_ = aInfo;
            ObjectList_ = aObjectList;
            aResponseInfo_ = aResponseInfo;
        }
    }
    /// <summary>
    /// EventArgs class for the translation exception codes.
    /// </summary>
    public class TranslateExceptionCodeEventArgs : EventArgs
    {
        public TransactionInfo Info_;
        public byte exceptionCode_;
        public String descrition_;
        /// <summary>
        /// EventArgs class for the function code translation exceptio codes. This function is usually not used.
        /// </summary>
        /// <param name="aInfo">Transaction info bundle of the transaction.</param>
        /// <param name="aExceptionCode">Server exception code.</param>
        /// <param name="aDescrition">Description of the exception code.</param>
        public TranslateExceptionCodeEventArgs(TransactionInfo aInfo, byte aExceptionCode, String aDescrition)
        {
            Info_ = aInfo;
            exceptionCode_ = aExceptionCode;
            descrition_ = aDescrition;
        }
    }
    /// <summary>
    /// EventArgs class for the monstrous navigation event and some others.
    /// </summary>
    public class FakeEventArgs : EventArgs
    {
        /// <summary>
        /// Accepts the same parameters as the bit-access events but keeps none of them.
        /// </summary>
        public FakeEventArgs(TransactionInfo aInfo, uint aStartBit, uint aBitCount, bool aBitValues)
        {

        }
    }

}
