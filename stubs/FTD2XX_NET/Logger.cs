// Stand-in for the eight-channel temperature logger behind the FTDI link: a small Modbus RTU
// slave at server address 247 that computes every answer from the request and its own memory.
// Setting: PROFILER_LOGGER_FILE, the path of a text file of lines of whitespace-separated
// integers; each read of holding registers first loads the next line into registers 0, 1, 2...
// (the last line stays once the file ends).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FTD2XX_NET
{
    class Logger
    {
        public const string REPLAY_FILE_SETTING = "PROFILER_LOGGER_FILE";

        const byte SERVER_ADDRESS = 247;
        const int REGISTER_COUNT = 64;
        const int RECORD_COUNT = 10000;
        const byte REFERENCE_TYPE = 6;
        const byte MEI_TYPE = 0x0E;
        const byte CONFORMITY_LEVEL = 0x82;
        const byte ILLEGAL_FUNCTION = 1;
        const byte ILLEGAL_DATA_ADDRESS = 2;
        const byte ILLEGAL_DATA_VALUE = 3;

        static readonly string[] identification_ =
        {
            "Profiler stand-in", "LOGGER-8", "1.0", "none", "Logger stand-in", "TC8 stand-in", "FTD2XX_NET stand-in"
        };

        ushort[] registers_ = new ushort[REGISTER_COUNT];
        Dictionary<uint, ushort> records_ = new Dictionary<uint, ushort>();
        string[] replayLines_ = new string[0];
        int replayIndex_;

        public Logger()
        {
            string path = Environment.GetEnvironmentVariable(REPLAY_FILE_SETTING);
            if (!String.IsNullOrEmpty(path))
                replayLines_ = File.ReadAllLines(path).Where(l => l.Trim().Length > 0).ToArray();
        }

        /// <summary>
        /// The reply frame to a request frame, or null where a slave stays silent (another server
        /// address, a broken frame).
        /// </summary>
        public byte[] answer(byte[] aFrame)
        {
            int count = aFrame.Length;
            if (count < 4 || aFrame[0] != SERVER_ADDRESS || crc(aFrame, count - 2) != (aFrame[count - 2] | aFrame[count - 1] << 8))
                return null;

            List<byte> reply = new List<byte> { aFrame[0], aFrame[1] };
            byte exception;
            switch (aFrame[1])
            {
                case 3: exception = readHoldingRegisters(aFrame, reply); break;
                case 6: exception = writeSingleRegister(aFrame, reply); break;
                case 16: exception = writeMultipleRegisters(aFrame, reply); break;
                case 20: exception = readFileRecord(aFrame, reply); break;
                case 21: exception = writeFileRecord(aFrame, reply); break;
                case 43: exception = readDeviceIdentification(aFrame, reply); break;
                default: exception = ILLEGAL_FUNCTION; break;
            }
            if (exception != 0)
                reply = new List<byte> { aFrame[0], (byte)(aFrame[1] | 0x80), exception };

            ushort c = crc(reply.ToArray(), reply.Count);
            reply.Add((byte)c);
            reply.Add((byte)(c >> 8));
            return reply.ToArray();
        }

        byte readHoldingRegisters(byte[] aFrame, List<byte> aReply)
        {
            int start = word(aFrame, 2);
            int count = word(aFrame, 4);
            if (start + count > REGISTER_COUNT)
                return ILLEGAL_DATA_ADDRESS;
            loadNextLine();
            aReply.Add((byte)(count * 2));
            for (int i = start; i < start + count; i++)
                addWord(aReply, registers_[i]);
            return 0;
        }

        byte writeSingleRegister(byte[] aFrame, List<byte> aReply)
        {
            int address = word(aFrame, 2);
            if (address >= REGISTER_COUNT)
                return ILLEGAL_DATA_ADDRESS;
            registers_[address] = word(aFrame, 4);
            aReply.AddRange(aFrame.Skip(2).Take(4));
            return 0;
        }

        byte writeMultipleRegisters(byte[] aFrame, List<byte> aReply)
        {
            int start = word(aFrame, 2);
            int count = word(aFrame, 4);
            if (start + count > REGISTER_COUNT)
                return ILLEGAL_DATA_ADDRESS;
            if (aFrame[6] != count * 2)
                return ILLEGAL_DATA_VALUE;
            for (int i = 0; i < count; i++)
                registers_[start + i] = word(aFrame, 7 + 2 * i);
            aReply.AddRange(aFrame.Skip(2).Take(4));
            return 0;
        }

        /// <summary>
        /// Sub-requests of 7 bytes each: reference type, file, first record, record count.
        /// </summary>
        byte readFileRecord(byte[] aFrame, List<byte> aReply)
        {
            List<byte> data = new List<byte>();
            for (int p = 3; p < 3 + aFrame[2]; p += 7)
            {
                int file = word(aFrame, p + 1);
                int record = word(aFrame, p + 3);
                int count = word(aFrame, p + 5);
                if (aFrame[p] != REFERENCE_TYPE || record + count > RECORD_COUNT)
                    return ILLEGAL_DATA_ADDRESS;
                data.Add((byte)(1 + 2 * count));
                data.Add(REFERENCE_TYPE);
                for (int i = 0; i < count; i++)
                {
                    ushort value;
                    records_.TryGetValue(recordKey(file, record + i), out value);
                    addWord(data, value);
                }
            }
            aReply.Add((byte)data.Count);
            aReply.AddRange(data);
            return 0;
        }

        /// <summary>
        /// Sub-requests as for a read, each followed by its record values; the reply echoes the request.
        /// </summary>
        byte writeFileRecord(byte[] aFrame, List<byte> aReply)
        {
            int end = 3 + aFrame[2];
            for (int p = 3; p < end; )
            {
                int file = word(aFrame, p + 1);
                int record = word(aFrame, p + 3);
                int count = word(aFrame, p + 5);
                if (aFrame[p] != REFERENCE_TYPE || record + count > RECORD_COUNT || p + 7 + 2 * count > end)
                    return ILLEGAL_DATA_ADDRESS;
                for (int i = 0; i < count; i++)
                    records_[recordKey(file, record + i)] = word(aFrame, p + 7 + 2 * i);
                p += 7 + 2 * count;
            }
            aReply.AddRange(aFrame.Skip(2).Take(end - 2));
            return 0;
        }

        /// <summary>
        /// MEI 14: read codes 1 (basic, objects 0 to 2), 2 and 3 (regular, objects 0 to 6) stream
        /// from the object asked; code 4 gives the one object asked.
        /// </summary>
        byte readDeviceIdentification(byte[] aFrame, List<byte> aReply)
        {
            if (aFrame.Length < 7 || aFrame[2] != MEI_TYPE)
                return ILLEGAL_FUNCTION;
            byte code = aFrame[3];
            int objectId = aFrame[4];
            if (code < 1 || code > 4)
                return ILLEGAL_DATA_VALUE;
            int last = (code == 1) ? 2 : identification_.Length - 1;
            if (code == 4)
            {
                if (objectId > last)
                    return ILLEGAL_DATA_ADDRESS;
                last = objectId;
            }
            else if (objectId > last)
            {
                objectId = 0;
            }

            aReply.AddRange(new byte[] { MEI_TYPE, code, CONFORMITY_LEVEL, 0, 0, (byte)(last - objectId + 1) });
            for (int id = objectId; id <= last; id++)
            {
                aReply.Add((byte)id);
                aReply.Add((byte)identification_[id].Length);
                aReply.AddRange(identification_[id].Select(ch => (byte)ch));
            }
            return 0;
        }

        void loadNextLine()
        {
            if (replayLines_.Length == 0)
                return;
            string[] values = replayLines_[Math.Min(replayIndex_++, replayLines_.Length - 1)]
                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < values.Length && i < REGISTER_COUNT; i++)
                registers_[i] = (ushort)int.Parse(values[i]);
        }

        static uint recordKey(int aFile, int aRecord)
        {
            return ((uint)aFile << 16) | (uint)aRecord;
        }

        static ushort word(byte[] aFrame, int aIndex)
        {
            return (ushort)((aFrame[aIndex] << 8) | aFrame[aIndex + 1]);
        }

        static void addWord(List<byte> aData, ushort aValue)
        {
            aData.Add((byte)(aValue >> 8));
            aData.Add((byte)aValue);
        }

        /// <summary>
        /// Modbus RTU CRC-16 (polynomial 0xA001, start 0xFFFF), sent low byte first.
        /// </summary>
        static ushort crc(byte[] aData, int aCount)
        {
            ushort c = 0xFFFF;
            for (int i = 0; i < aCount; i++)
            {
                c ^= aData[i];
                for (int bit = 0; bit < 8; bit++)
                    c = (ushort)(((c & 1) != 0) ? (c >> 1) ^ 0xA001 : c >> 1);
            }
            return c;
        }
    }
}
