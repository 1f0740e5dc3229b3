using System;

namespace Modbus
{
    /// <summary>
    /// Modbus RTU CRC-16 (polynomial 0xA001, start value 0xFFFF). The wire wants the CRC's low byte
    /// first, and a frame sends the value's high byte first, so the value holds the CRC's low byte
    /// in its high byte: 11 03 00 6B 00 03 gives 0x7687.
    /// </summary>
    public class Crc16
    {
        const UInt16 POLYNOMIAL = 0xA001;
        const UInt16 START_VALUE = 0xFFFF;

        private UInt16 value_;

        /// <summary>
        /// Computes the CRC over the first aCount bytes of aBuffer.
        /// </summary>
        public Crc16(byte[] aBuffer, byte aCount)
        {
            UInt16 crc = START_VALUE;
            for (int i = 0; i < aCount; i++)
            {
                crc ^= aBuffer[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = ((crc & 1) != 0) ? (UInt16)((crc >> 1) ^ POLYNOMIAL) : (UInt16)(crc >> 1);
                }
            }
            value_ = (UInt16)((crc << 8) | (crc >> 8));
        }

        public static implicit operator UInt16(Crc16 aCrc)
        {
            return aCrc.value_;
        }
    }
}
