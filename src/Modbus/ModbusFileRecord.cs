using System.Collections.Generic;

namespace Modbus
{
    /// <summary>
    /// Read/Write file record class
    /// </summary>
    public class ModbusFileRecord
    {
        /// <summary>
        /// Not used by the constructor, which accepts arrays of any length.
        /// </summary>
        const uint MAX_REG_VALUES = 128;

        /// <summary>
        /// The argument order differs from the field order: the values array comes before the
        /// count. Neither is checked against the other or against MAX_REG_VALUES.
        /// </summary>
        public ModbusFileRecord(ushort aFileID, ushort aStartReg, ushort[] aRegValues, ushort aRegCount)
        {
            this.fileID = aFileID;
            this.regValues = aRegValues;
            this.startReg = aStartReg;
            this.regCount = aRegCount;
        }
        /// <summary>
        /// Register value count. As some Modbus Servers might not know how many register they will send (they might not even know what a beast is doing modbus at all),
        /// the register count is included in the frame after the register bytes.
        /// This function explicitly returns the value.0 if no registers are present.
        /// This function is intended for unknown Modbus servers.
        /// </summary>
        /// <returns>Register count. 0 if no registers are present.</returns>
        public ushort getRegCount()
        {
            // A null array gives 0 even when regCount is nonzero; otherwise the stored count is
            // returned as it stands, even if it does not match the array length.
            return (regValues != null) ? regCount : (ushort)0;
        }
        public ushort fileID;
        public ushort[] regValues;
        public ushort startReg;
        public ushort regCount;
    }
    public class ModbusFileRecordList : List<ModbusFileRecord>
    {
        /// <summary>
        /// Order is kept as added, one entry for each file sub-request in a frame.
        /// </summary>
        public ModbusFileRecordList()
        {

        }
    }
}
