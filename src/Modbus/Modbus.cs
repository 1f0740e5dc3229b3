using System;


namespace Modbus
{
    public enum Mei
    {
        /// <summary>
        /// 0x0E is the MEI type for Read Device Identification and goes right after function code
        /// 0x2B.
        /// </summary>
        TYPE = 0x0E
    }


    /// <summary>
    /// NONE is the default value, so a reply that was never set reads as no reply.
    /// </summary>
    public enum ServerReply {
        NONE,
        UNMATCHED_REPLY,
        EXCEPTION_REPLY,
        NORMAL_REPLY
    };

    public enum DeviceId
    {
        /// <summary>
        /// Values match the Read Device Id code byte sent in the request.
        /// </summary>
        GET_BASIC_IDENT = 0x1,
        GET_REGULAR_IDENT = 0x2,
        GET_EXTENDED_IDENT = 0x3,
        GET_SPECIFIC_IDENT = 0x4
    };

    /// <summary>
    /// Possible exceptions that a slave may return 
    /// to a master during transaction
    /// </summary>
    public enum ServerException
    {
        /// <summary>
        /// UNKNOWN takes 0, so each later member's value equals its Modbus exception code:
        /// ILLEGAL_COMMAND is 1 and MEMORY_PARITYERROR is 8. Inserting or reordering members shifts
        /// every code.
        /// </summary>
        UNKNOWN,
        ILLEGAL_COMMAND,
        ILLEGAL_DATA_ADDRESS,
        ILLEGAL_DATA_VALUE,
        SERVER_FAILURE,
        ACKNOWLEDGE,
        SERVER_BUSY,
        NEGATIVE_ACKNOWLEDGE,
        MEMORY_PARITYERROR
    };


    public enum ObjectId
    {  // Required object Id in response

        // Basic category
        VENDOR_NAME,
        PRODUCT_CODE,
        MAJOR_MINOR_REVISION,

        // Regular category
        VENDOR_URL,         // 3
        PRODUCT_NAME,       // 4
        MODEL_NAME,         // 5
        USER_APPLICATION_NAME   // 6
    };

    // Read device identification
    /***
        Function code 0x2B, MEI type 0x0E; the requested Device Id selects which
        identification objects the slave returns
        Device Id 0x01: Basic identification (stream access):
        The Basic identification level, all objects are mandatory:
        VendorName VendorProductCode MajorMinorRevision
        Basic identification - Device ID = 01: The Device can support stream access only to the Basic category of Identification Objects.
         None Regular, Extended or Specific objects are supported.
        Regular identification - Device ID = 02: The Device can support stream access to Basic and Regular.
        None Extended or Specific Objects are supported.
        Extended identification - Device ID = 03: The Device can support Regular and Extended Identification Objects,
        but does not support Specific Identification Objects. Provides access to all identification objects defined.
        Specific identification - Device ID = 04: The Device provides access only to one Specific Identification Object.
    ***/

    //Basic category
    //Object Id	        Object Name / Description     Type	        M/O     Category
    //0x00	            VendorName      	            ASCII String	M       Basic
    //0x01	            ProductCode       	            ASCII String	M       Basic
    //0x02	            MajorMinorRevision              ASCII String	M       Basic
    //=============================================================================
    public struct ObjectResponseInfo {
        /// <summary>
        /// Fields follow the byte order of the identification response header that comes after the
        /// function code.
        /// </summary>
        public byte MEI_type;
        public byte DeviceIdCode;
        public byte ConformityLevel;
        /// <summary>
        /// The object reads as incomplete while MoreFollows is set; NextObjectId is the id to ask
        /// for next.
        /// </summary>
        public byte MoreFollows;
        public byte NextObjectId;
        public byte NumberOfObjects;
    }

    public struct ModbusObjectIdent {
        public ObjectId id_;
        /// <summary>
        /// The length is a single byte, so one object holds at most 255 characters.
        /// </summary>
        public byte size_;
        public char[] string_;
    }
    //=============================================================================
    /// <summary>
    /// Defines function codes of the PDU
    /// </summary>
    public enum ModbusFunctions {
        // Public function
        READ_INPUT_DISCRETE         = 0x02,
        READ_COILS                  = 0x01,
        WRITE_SINGLE_COIL           = 0x05,
        WRITE_MULTIPLE_COILS        = 0x0F,
        READ_INPUT_REGISTER         = 0X04,
        READ_MULTIPLE_REGISTERS     = 0x03,
        WRITE_SINGLE_REGISTER       = 0x06,
        WRITE_MULTIPLE_REGISTERS    = 0x10,
        READ_WRITE_MULTIPLE_REGISTERS = 0x17,
        MASK_WRITE_REGISTER         = 0x16,
        READ_FILE_RECORD            = 0x14,
        WRITE_FILE_RECORD           = 0x15,
        /// <summary>
        /// Written in decimal; 43 is 0x2B, the function code used with MEI type 0x0E.
        /// </summary>
        READ_DEVICE_IDENTIFICATION  = 43,
    };
    //=============================================================================
}
