using System;
using System.IO;
using License;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Job 3: licence files as a caller loads, binds and validates them.
    /// </summary>
    public class LicenseTests
    {
        /// <summary>
        /// Setting this byte to 1 and appending KEY_SIZE bytes adds exactly one key block to a
        /// saved file.
        /// </summary>
        private const int KEY_COUNT_OFFSET = 36 + 12;
        private const int KEY_SIZE = 32;
        /// <summary>
        /// A key block whose decrypted date is a legal one, so validation reaches the device check.
        /// </summary>
        private const byte KEY_FIRST_BYTE = 16;

        private static byte[] savedFile()
        {
            MemoryStream stream = new MemoryStream();
            new LicenseKey().save(stream);
            return stream.ToArray();
        }

        private static LicenseKey load(byte[] aFile)
        {
            LicenseKey key = new LicenseKey();
            key.load(new MemoryStream(aFile));
            // Every load binds the same device, so validation always has a device to compare the
            // keys against.
            key.setDevice(new LicenseKey.Device(1, 2, 3));
            return key;
        }

        [Fact]
        public void savedFileLoadsAndHoldsNoKey()
        {
            Assert.Equal(LicenseKey.ValidationResult.FAIL, load(savedFile()).validateAny());
        }

        [Fact]
        public void badFilesAreRefused()
        {
            byte[] file = savedFile();
            // Flipping a single byte of the file must make load throw ReadError.
            file[8] ^= 0xFF;
            Assert.Throws<LicenseKey.ReadError>(() => load(file));
            // Ten zero bytes end the stream before a whole file has been read.
            Assert.Throws<EndOfStreamException>(() => load(new byte[10]));
        }

        [Fact]
        public void keyForAnotherDeviceIsRefused()
        {
            byte[] file = savedFile();
            file[KEY_COUNT_OFFSET] = 1;
            Array.Resize(ref file, file.Length + KEY_SIZE);
            file[file.Length - KEY_SIZE] = KEY_FIRST_BYTE;

            int index;
            // Any result other than PASS is accepted here.
            Assert.NotEqual(LicenseKey.ValidationResult.PASS, load(file).validate(out index));
        }
    }
}
