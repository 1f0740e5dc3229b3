using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Profiler.Tools
{
    /// <summary>
    /// Reads and writes a struct as its marshalled bytes (Marshal.SizeOf of it, sequential layout).
    /// </summary>
    public static class Raw
    {
        public static void serialize(Stream aStream, object aStruct)
        {
            byte[] data = StructToByteArray(aStruct);
            aStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Reads as many bytes as aStruct's type marshals to and returns a boxed struct of that
        /// type. A stream that ends early throws EndOfStreamException.
        /// </summary>
        public static object deserialize(Stream aStream, object aStruct)
        {
            byte[] data = new byte[Marshal.SizeOf(aStruct)];
            int count = 0;
            while (count < data.Length)
            {
                int read = aStream.Read(data, count, data.Length - count);
                if (read == 0)
                {
                    throw new EndOfStreamException();
                }
                count += read;
            }
            return byteArrayToStruct(data, aStruct.GetType());
        }

        public static byte[] StructToByteArray(object aStruct)
        {
            byte[] data = new byte[Marshal.SizeOf(aStruct)];
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(aStruct, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return data;
        }

        public static object byteArrayToStruct(byte[] aData, Type aType)
        {
            GCHandle handle = GCHandle.Alloc(aData, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), aType);
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
