/*
 * Reads, checks and validates license files made of a file header, a content header and a run of
 * encrypted KeyDesc records. load checks both headers, decrypts each record with rc6_ and appends
 * it to keyList_. save writes the headers and one record per list entry. setDevice must be called
 * before validate, which scans keyList_ in order against device_ and the clock. keyList_ persists
 * between loads and is emptied only by deleteAllKeys.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Tools;
using Profiler.Tools;


namespace License {
    public class LicenseKey
    {
        #region Private Types
        #region Private Variables
        /// <summary>
        /// 16 bytes per cipher block; a KeyDesc record of 32 bytes spans two blocks.
        /// </summary>
        const int                       BLOCK_SIZE = 16;
        /// <summary>
        /// Sizes encryptKey_; 16 bytes times 8 gives the 128-bit length passed to setKey.
        /// </summary>
        const int                       KEY_SIZE = 16;
        #endregion

        #region Private Key File Types
        /// <summary>
        /// This structure is a key and stored in a file.
        /// </summary>
        struct KeyDesc {
            /// <summary>
            /// Holds an OLE Automation date, which validateKey turns back into a DateTime with
            /// DateTime.FromOADate.
            /// </summary>
            public double                   DateTime;               // date and time of registration
            /// <summary>
            /// Zero turns off both time checks in validateKey.
            /// </summary>
            public UInt16                   Expiration;             // expiration in days
            /// <summary>
            /// DeviceType, DeviceModel and DeviceSerialNo are compared in that order against
            /// device_ by validateKey.
            /// </summary>
            public UInt16                   DeviceType;             // the device type that this license is valid for
            public UInt16                   DeviceModel;
            public UInt16                   DeviceSerialNo;
            /// <summary>
            /// With the eight Reserved fields the struct marshals to 32 bytes, 8 for the double
            /// plus twelve 2-byte fields, which is the size of the buffer decodeKey decrypts into.
            /// </summary>
            public UInt16                   Reserved0;
            public UInt16                   Reserved1;
            public UInt16                   Reserved2;
            public UInt16                   Reserved3;
            public UInt16                   Reserved4;
            public UInt16                   Reserved5;
            public UInt16                   Reserved6;
            public UInt16                   Reserved7;
        }

        /// <summary>
        /// Do not store or change any of fields below
        /// </summary>
        struct LicFileHeader {
            public Int32                    FileTag;                // tag next three Int32 for further distinction
            public Int32                    D;
            public Int32                    MagicNo;                // file identification number
            public Int32                    FileType;               // lic file type
            public Int32                    VerMajor;               // lic file version
            public Int32                    VerMinor;               // lic file version
            /// <summary>
            /// save stores Marshal.SizeOf(licHeader_) here, 20 bytes for LicHeader's five Int32
            /// fields, and load rejects any file whose value differs.
            /// </summary>
            public Int32                    HeaderSize;             // structure TLicHeader size
            public Int32                    Reserved1;
            public Int32                    Reserved2;
        }

        /// <summary>
        /// Structure defining licensing file header
        /// </summary>
        struct LicHeader {
            public Int32                    Type;                   // file content type
            public Int32                    VerMajor;               // content version
            public Int32                    VerMinor;               // content version
            /// <summary>
            /// load reads this many KeyDesc records after the content header; zero or a negative
            /// count reads none.
            /// </summary>
            public Int32                    KeyCount;               // number of keys stored in file
            /// <summary>
            /// load reads this value but never checks it.
            /// </summary>
            public Int32                    KeyDescSize;
        }
        #endregion

        #region Private Validation Types
        #endregion
        #endregion


        #region Public Types
        #region Constants
        /// <summary>
        /// File formatmagic number
        /// </summary>
        const Int32 LIC_FILE_TAG = 0x0300;
        /// <summary>
        /// save writes these, and load throws ReadError when FileTag, MagicNo, FileType or VerMajor
        /// differ; VerMinor is not compared, so any minor value loads.
        /// </summary>
        const Int32 LIC_FILE_MAGIC_NO = 0x2963;
        const Int32 LIC_FILE_TYPE = 0x0010;
        const Int32 LIC_FILE_VERSION_MAJOR = 0x0100;
        const Int32 LIC_FILE_VERSION_MINOR = 0;

        // File contents identification numbers
        const Int32 LIC_TYPE = 0x0010;
        /// <summary>
        /// load checks Type and VerMajor against these; the minor value is not compared.
        /// </summary>
        const Int32 LIC_VERSION_MAJOR = 0x0100;
        const Int32 LIC_VERSION_MINOR = 0;

        #endregion
        #region Exceptions
        /// <summary>
        /// Parameterless exceptions with no message, so callers can tell them apart only by type;
        /// load throws ReadError for every header mismatch.
        /// </summary>
        [Serializable]
        public class NoError : Exception {
            public NoError() : base() { }
        }
        [Serializable]
        public class UnknownFileFormat : Exception
        {
            public UnknownFileFormat() : base() { }
        }
        [Serializable]
        public class UnsupportedVersion : Exception
        {
            public UnsupportedVersion() : base() { }
        }
        [Serializable]
        public class UnknownError : Exception
        {
            public UnknownError() : base() { }
        }
        [Serializable]
        public class ReadError : Exception
        {
            public ReadError() : base() { }
        }
        [Serializable]
        public class WriteError : Exception
        {
            public WriteError() : base() { }
        }
        [Serializable]
        public class UnableToOpen : Exception
        {
            public UnableToOpen() : base() { }
        }
        [Serializable]
        public class UnknownLicType : Exception
        {
            public UnknownLicType() : base() { }
        }
        [Serializable]
        public class UnsupportedLicVersion : Exception
        {
            public UnsupportedLicVersion() : base() { }
        }
        #endregion
        #endregion


        #region Private Variables
        /// <summary>
        /// Lic file header
        /// This structure describes lic file hedaer.
        /// </summary>
        LicFileHeader                   fileHeader_;
        
        LicHeader                       licHeader_;

        /// <summary>
        /// Remains null until setDevice is called; validateKey reads its fields, so validating
        /// before that throws NullReferenceException once a key reaches the device checks.
        /// </summary>
        Device                          device_;
        #endregion
        
        
        #region Private Key Variables
        byte[]                          encryptKey_ = new byte[KEY_SIZE];
        /// <summary>
        /// Given its key once in the constructor and reused by every decodeKey call.
        /// </summary>
        Rc6                             rc6_ = new Rc6();
        #endregion
        

        #region Internal Data Variables
        /// <summary>
        /// Kept in file order, so validate's index matches a record's position among the keys that
        /// loaded.
        /// </summary>
        List<KeyDesc>                   keyList_ = new List<KeyDesc>();
        #endregion


        #region Core Problem

        /// <summary>
        /// Three identifiers that a key must match exactly for validateKey to pass.
        /// </summary>
        public class Device
        {
            public UInt16                   model_;
            public UInt16                   type_;
            public UInt16                   serialNo_;

            /// <summary>
            /// The arguments come in the order type, model, serial, which differs from the order
            /// the fields are declared in.
            /// </summary>
            public Device(UInt16 aType, UInt16 aModel, UInt16 aSerialNo)
            {
                type_ = aType;
                model_ = aModel;
                serialNo_ = aSerialNo;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Fills encryptKey_ and hands it to rc6_ before any load, so decodeKey can decrypt as soon
        /// as the object exists.
        /// </summary>
        public LicenseKey() {
            // placeholder key, set the real key bytes here
            encryptKey_[0] = 0x00;
            encryptKey_[1] = 0x00;
            encryptKey_[2] = 0x00;
            encryptKey_[3] = 0x00;
            encryptKey_[4] = 0x00;
            encryptKey_[5] = 0x00;
            encryptKey_[6] = 0x00;
            encryptKey_[7] = 0x00;
            encryptKey_[8] = 0x00;
            encryptKey_[9] = 0x00;
            encryptKey_[10] = 0x00;
            encryptKey_[11] = 0x00;
            encryptKey_[12] = 0x00;
            encryptKey_[13] = 0x00;
            encryptKey_[14] = 0x00;
            encryptKey_[15] = 0x00;

            // 128 is the key length in bits, KEY_SIZE times 8.
            rc6_.setKey(encryptKey_, 128, Rc6.dir_flag.both);
        }

        #endregion
        #region Write License File

        #region Public Methods
        /// <summary>
        /// Writes the file header, the content header and then one record per keyList_ entry; field
        /// D is not assigned here, so it keeps its value from a prior load, or zero.
        /// </summary>
        public void save(Stream aStream) {

            fileHeader_.FileTag = LIC_FILE_TAG;
            fileHeader_.MagicNo = LIC_FILE_MAGIC_NO;
            fileHeader_.FileType = LIC_FILE_TYPE;
            fileHeader_.VerMajor = LIC_FILE_VERSION_MAJOR;
            fileHeader_.VerMinor = 0;
            fileHeader_.HeaderSize = Marshal.SizeOf(licHeader_);
            fileHeader_.Reserved1 = 0;
            fileHeader_.Reserved2 = 0;

            Raw.serialize(aStream, fileHeader_);
        
            licHeader_.Type = LIC_TYPE;
            licHeader_.VerMajor = LIC_VERSION_MAJOR;
            licHeader_.VerMinor = LIC_VERSION_MINOR;
            // The count written here is what load later uses to decide how many records to read.
            licHeader_.KeyCount = keyList_.Count;
            licHeader_.KeyDescSize = Marshal.SizeOf(licHeader_);

            Raw.serialize(aStream, licHeader_);

            for (Int32 i = 0; i < keyList_.Count; ++i) {
                writeKey(aStream, keyList_[i]);
            }

            return;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Writes one KeyDesc-sized record; save calls it once per list entry, in list order.
        /// </summary>
        private void writeKey(Stream aStream, KeyDesc aKey) {
            KeyDesc encReg;

            encReg = new KeyDesc();
            encodeKey(encReg, aKey);

            Raw.serialize(aStream, encReg);
        }
        #endregion
        #endregion


        #region Read License File & Validation

        #region public Methods
        /// <summary>
        /// fileHeader_ and licHeader_ are overwritten before their checks, so a rejected file still
        /// leaves its header values behind. Keys are appended, not replaced, so call deleteAllKeys
        /// first to reload from scratch.
        /// </summary>
        public void load(Stream aStream) {
            fileHeader_ = (LicFileHeader)Raw.deserialize(aStream, fileHeader_);

            if (fileHeader_.FileTag != LIC_FILE_TAG)
                throw new LicenseKey.ReadError();
            if (fileHeader_.MagicNo != LIC_FILE_MAGIC_NO)
                throw new LicenseKey.ReadError();
            if (fileHeader_.FileType != LIC_FILE_TYPE)
                throw new LicenseKey.ReadError();
            if (fileHeader_.VerMajor != LIC_FILE_VERSION_MAJOR)
                throw new LicenseKey.ReadError();
            // Rejects a file whose content header has a different size from this build's
            // LicHeader, because reading it with a different layout would misplace every later
            // field.
            if (fileHeader_.HeaderSize != Marshal.SizeOf(licHeader_))
                throw new LicenseKey.ReadError();

            licHeader_ = (LicHeader)Raw.deserialize(aStream, licHeader_);
            if (licHeader_.Type != LIC_TYPE)
                throw new LicenseKey.ReadError();
            if (licHeader_.VerMajor != LIC_VERSION_MAJOR)
                throw new LicenseKey.ReadError();

            for (Int32 I = 0; I < licHeader_.KeyCount; ++I) {
                KeyDesc Key = new KeyDesc();
                // A record that fails to read or decode is dropped and the loop moves on, so fewer
                // keys than KeyCount may be added.
                try {
                    readKey(aStream, ref Key);
                    keyList_.Add(Key);
                } catch (Exception) {

                }
            }
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Reads one encrypted record from the stream and leaves the decrypted fields in aKey.
        /// </summary>
        private void readKey(Stream aStream, ref KeyDesc aKey) {
            KeyDesc keyDesc = new KeyDesc();

            keyDesc = (KeyDesc)Raw.deserialize(aStream, keyDesc);
            decodeKey(ref aKey, keyDesc);
        }
        #endregion

        #region Validation
        #region Public Validation Types
        public enum ValidationResult {
            PASS = 0,
            FAIL,
            TIME_EXPIRED,
            WRONG_TYPE,
            WRONG_MODEL,
            WRONG_SERIAL,
            UNKNOWN_ERROR
        }
        #endregion

        #region Validation Methods

        /// <summary>
        /// The time checks run only when Expiration is non-zero: a key registered 10 days ago with
        /// Expiration 30 passes, one registered exactly 30 days ago fails because equality counts
        /// as expired, and a registration date later than now also fails. The device checks follow,
        /// and the first mismatch among type, model and serial is returned.
        /// </summary>
        private ValidationResult validateKey(KeyDesc aKey) {
            if (aKey.Expiration != 0) {
                DateTime dt = DateTime.FromOADate(aKey.DateTime);

                if (dt.AddDays(aKey.Expiration) <= getRegistersDate()) {
                    return ValidationResult.TIME_EXPIRED;
                } else if (dt > DateTime.Now) {
                    return ValidationResult.TIME_EXPIRED;
                }
            }
            if (aKey.DeviceType != device_.type_) {
                return ValidationResult.WRONG_TYPE;
            } else if (aKey.DeviceModel != device_.model_) {
                return ValidationResult.WRONG_MODEL;
            } else if (aKey.DeviceSerialNo != device_.serialNo_) {
                return ValidationResult.WRONG_SERIAL;
            }

            return ValidationResult.PASS;
        }

        #endregion
        #endregion
        #endregion



        #region Reg Key Modifiers
        public void setDevice(Device aDevice) {
            device_ = aDevice;
        }

        /// <summary>
        /// Returns PASS on the first key that passes, with aKeyIndex set to its position; for three
        /// keys where the second passes, aKeyIndex is 1. If none passes, the result of the last key
        /// is returned and aKeyIndex equals the key count. An empty list gives FAIL with index 0.
        /// </summary>
        public ValidationResult validate(out Int32 aKeyIndex) {
            ValidationResult result = ValidationResult.FAIL;

            aKeyIndex = 0;
            foreach (KeyDesc item in keyList_) {
                result = validateKey(item);
                
                if (result == ValidationResult.PASS) {
                    return result;
                }

                aKeyIndex++;
            }

            return result;
        }

        /// <summary>
        /// For callers who need only whether some key passes, not which one.
        /// </summary>
        public ValidationResult validateAny() {
            Int32 keyIndex;

            return validate(out keyIndex);
        }
        #endregion

        #region Encryption
        private void encodeKey(KeyDesc KeyDest, KeyDesc KeySrc) {
        }
        /// <summary>
        /// buf is sized for the 32-byte KeyDesc. The encrypted record bytes are decrypted into buf,
        /// which is then reinterpreted as a KeyDesc of the same type as KeyDest.
        /// </summary>
        private void decodeKey(ref KeyDesc KeyDest, KeyDesc KeySrc) {
            byte[] buf = new byte[32];
            byte[] buf2 = Raw.StructToByteArray(KeySrc);
            rc6_.decrypt(buf2, buf);

            KeyDest = (KeyDesc)Raw.byteArrayToStruct(buf, KeyDest.GetType());
        }
        #endregion

        /// <summary>
        /// Needed before a second load if the earlier keys should not remain, since load only
        /// appends.
        /// </summary>
        public void deleteAllKeys() {
            keyList_.Clear();
        }
        #region Misc
        /// <summary>
        /// Both time checks in validateKey read the local clock, through this method and directly
        /// through DateTime.Now.
        /// </summary>
        private DateTime getRegistersDate() {
            return DateTime.Now;
        }
        #endregion
    }
}
