/*
 * Declares the shared vocabulary of the zip code: the numeric codes written into archive headers
 * (compression method, general-purpose bit flags, encryption algorithm IDs, host system), the
 * choices for testing, updating and Zip64, and the contracts that feed an archive. IEntryFactory
 * builds ZipEntry objects and names them through its replaceable INameTransform. IStaticDataSource
 * and IDynamicDataSource hand over a Stream with entry contents; the dynamic source is asked per
 * entry and may return null. ITaggedDataFactory turns a tag and byte range into an ITaggedData,
 * and IArchiveStorage supplies temporary output and converts it into the final archive.
 */
namespace ICSharpCode.SharpZipLib.Zip
{
    #region Imports

    using System;
    using System.IO;
    using ICSharpCode.SharpZipLib.Core;

    #endregion

    /// <summary>
    /// Compression methods used for Zip format entries.
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// These numbers are written unchanged into the compression-method field of entry headers
        /// and read back from it, so they must keep the zip format's codes or other tools will not
        /// understand the archive. Stored (0) means the entry bytes are copied without compression,
        /// so compressed and uncompressed sizes are equal.
        /// </summary>
        Stored = 0,
        /// <summary>
        /// Deflated (8) marks entry data as a deflate stream; bits 1 and 2 of
        /// GeneralBitFlags.Method further qualify entries of this method.
        /// </summary>
        Deflated = 8,
        /// <summary>
        /// Deflate64 (9) is the enhanced deflate variant with a 64 KB window, and the same two
        /// general-flag bits apply to it.
        /// </summary>
        Deflate64 = 9,
        /// <summary>
        /// Codes between the listed members have no name here; casting an unrecognised header value
        /// to this enum still succeeds and simply yields an unnamed value, so callers must check
        /// for it themselves.
        /// </summary>
        BZip2 = 11,
        /// <summary>
        /// WinZipAES (99) does not name a compression algorithm: it marks an AES-encrypted entry
        /// whose actual compression method is recorded in the entry's extra data.
        /// </summary>
        WinZipAES = 99
    }

    /// <summary>
    /// Defines the contents of the general bit flags field for an archive entry.
    /// </summary>
    [Flags]
    public enum GeneralBitFlags
    {
        /// <summary>
        /// Bit 0 if set indicates that the file is encrypted
        /// </summary>
        Encrypted               = 0x0001,

        /// <summary>
        /// Bits 1 and 2 - Two bits defining the compression method (only for Method 6 Imploding and 8,9 Deflating)
        /// </summary>
        Method                  = 0x0006,

        /// <summary>
        /// Bit 3 if set indicates a trailing data desciptor is appended to the entry data
        /// </summary>
        Descriptor              = 0x0008,

        /// <summary>
        /// Bit 4 is reserved for use with method 8 for enhanced deflation
        /// </summary>
        ReservedPKware4         = 0x0010,

        /// <summary>
        /// Bit 5 if set indicates the file contains Pkzip compressed patched data.
        /// Requires version 2.7 or greater.
        /// </summary>
        Patched                 = 0x0020,

        /// <summary>
        /// Bit 6 if set indicates strong encryption has been used for this entry.
        /// </summary>
        StrongEncryption        = 0x0040,

        /// <summary>
        /// Bit 7 is currently unused
        /// </summary>
        Unused7                 = 0x0080,
        
        /// <summary>
        /// Bit 8 is currently unused
        /// </summary>
        Unused8                 = 0x0100,

        /// <summary>
        /// Bit 9 is currently unused
        /// </summary>
        Unused9                 = 0x0200,
        
        /// <summary>
        /// Bit 10 is currently unused
        /// </summary>
        Unused10                = 0x0400,
        
        /// <summary>
        /// Bit 11 if set indicates the filename and 
        /// comment fields for this file must be encoded using UTF-8.
        /// </summary>
        UnicodeText             = 0x0800,

        /// <summary>
        /// Bit 12 is documented as being reserved by PKware for enhanced compression.
        /// </summary>
        EnhancedCompress        = 0x1000,

        /// <summary>
        /// Bit 13 if set indicates that values in the local header are masked to hide
        /// their actual values, and the central directory is encrypted.
        /// </summary>
        /// <remarks>
        /// Used when encrypting the central directory to hide local header values.
        /// </remarks>
        HeaderMasked            = 0x2000,

        /// <summary>
        /// Bit 14 is documented as being reserved for use by PKware
        /// </summary>
        ReservedPkware14        = 0x4000,

        /// <summary>
        /// Bit 15 is documented as being reserved for use by PKware
        /// </summary>
        ReservedPkware15        = 0x8000       
    }

    /// <summary>
    /// Defines the encryption algorithm used for an entry.
    /// </summary>
    public enum EncryptionAlgorithm
    {
        /// <summary>
        /// No encryption has been used.
        /// </summary>
        None = 0,

        /// <summary>
        /// Encrypted using PKZIP 2.0 or 'classic' encryption.
        /// </summary>
        PkzipClassic = 1,

        /// <summary>
        /// DES encryption has been used.
        /// </summary>
        Des     = 0x6601,

        /// <summary>
        /// RC2 encryption has been used for encryption.
        /// </summary>
        RC2     = 0x6602,

        /// <summary>
        /// Triple DES encryption with 168 bit keys has been used for this entry.
        /// </summary>
        TripleDes168    = 0X6603,

        /// <summary>
        /// Triple DES with 112 bit keys has been used for this entry.
        /// </summary>
        TripleDes112    = 0x6609,

        /// <summary>
        /// Like every member except None and PkzipClassic, these are algorithm identifiers compared
        /// for equality, never bit flags to combine; the three AES values differ only in key length
        /// (128, 192 and 256 bits) and are consecutive.
        /// </summary>
        Aes128  = 0x660e,
        Aes192  = 0x660f,
        Aes256  = 0x6610,

        /// <summary>
        /// RC2Corrected has its own identifier, separate from RC2, so an entry tagged with one must
        /// not be handled as the other.
        /// </summary>
        RC2Corrected    = 0x6702,

        /// <summary>
        /// Blowfish and Twofish use adjacent identifiers; the uppercase 0X prefix is the same
        /// hexadecimal notation as 0x.
        /// </summary>
        Blowfish        = 0X6720,

        Twofish         = 0X6721,

        /// <summary>
        /// RC4 sits in the 0x68xx block, apart from the 0x66xx and 0x67xx identifiers above it.
        /// </summary>
        RC4     = 0x6801,

        /// <summary>
        /// An unknown algorithm has been used for encryption.
        /// </summary>
        Unknown = 0xffff
    }

    /// <summary>
    /// Identifies the host system that created an entry
    /// </summary>
    public enum HostSystemID
    {
        /// <summary>
        /// These values occupy the upper byte of an entry's "version made by" field, whose lower
        /// byte holds the format version, and they tell a reader how to interpret the entry's
        /// external file attributes. With Msdos (0) those attributes are plain DOS attribute bits.
        /// </summary>
        Msdos   = 0,	// Microsoft Disk Operating System
        Amiga   = 1,
        OpenVms = 2,	// OpenVMS
        /// <summary>
        /// Unix (3) entries keep the file mode in the upper 16 bits of the external attributes, so
        /// permission bits are meaningful only when this host value is recorded.
        /// </summary>
        Unix    = 3,	// Unix
        VMCms   = 4,	// VM/CMS
        AtariST = 5,
        OS2     = 6,	// OS/2 H.P.F.S.
        Macintosh = 7,
        ZSystem   = 8,
        Cpm       = 9,	// CP/M
        WindowsNT = 10,	// Windows NT/FAT filesystem
        MVS       = 11,	// MVS
        Vse       = 12,	// VSE
        AcornRisc = 13,	// Acorn Risc
        Vfat      = 14,	// VFAT
        AlternateMvs = 15,
        BeOS         = 16,	// BeOS
        Tandem       = 17,	// Tandem
        OS400        = 18,
        /// <summary>
        /// OSX (19) ends the contiguous run that starts at 0; the only member beyond it is
        /// WinZipAES at 99, and a host byte with any other value still casts to this enum without
        /// error.
        /// </summary>
        OSX          = 19,
        WinZipAES    = 99 // WinZip using AES encryption.
    }

    #region Enumerations

    /// <summary>
    /// The stage of testing, for neatly passing
    /// status to event handlers.
    /// </summary>    
    public enum TestOperation
    {
        /// <summary>
        /// No member has an explicit value, so they take 0 to 5 in declaration order, and
        /// reordering them changes what a stored or logged number means. Initialising is 0, the
        /// first stage in that order.
        /// </summary>
        Initialising,

        /// <summary>
        /// EntryHeader, EntryData and EntryComplete take the implicit values 1, 2 and 3 and
        /// describe stages within a single entry.
        /// </summary>
        EntryHeader,

        EntryData,

        EntryComplete,

        /// <summary>
        /// MiscellaneousTests is 4, and Complete, as the last member, gets the highest value, 5.
        /// </summary>
        MiscellaneousTests,

        Complete
    }

    /// <summary>
    /// The strategy to use for performing CRC and general record integrity checks.
    /// </summary>
    public enum TestStrategy
    {
        /// <summary>
        /// Find the first error only.
        /// </summary>
        FindFirstError,

        /// <summary>
        /// Find all possible errors.
        /// </summary>
        FindAllErrors,
    }

    /// <summary>
    /// The mode used when updating an archive.
    /// </summary>
    public enum FileUpdateMode
    {
        /// <summary>
        /// Safe update mode.
        /// </summary>
        Safe,

        /// <summary>
        /// Target file is being updated in place.
        /// Fast, but less safe than <see cref="Safe"/>.
        /// </summary>
        Direct,
    }

    /// <summary>
    /// Determines when Zip64 extensions are used.
    /// </summary>
    public enum UseZip64
    {
        /// <summary>
        /// Off, On and Dynamic take the implicit values 0, 1 and 2. Off and On force the choice
        /// either way, while Dynamic leaves it to the size of the data, for example when a size or
        /// offset will not fit the 32-bit fields of the plain format.
        /// </summary>
        Off,
        On,

        /// <summary>
        /// If required
        /// </summary>
        Dynamic, 
    }
    #endregion

    #region Event Args

    /// <summary>
    /// Delegate invoked to report the result of a test.
    /// </summary>
    public delegate void ZipTestResultHandler(TestStatus status, string message);
    #endregion

    #region DataSources
    /// <summary>
    /// Provides a static source of data.
    /// </summary>
    public interface IStaticDataSource
    {
        /// <summary>
        /// Get a <see cref="Stream">stream</see> useful
        /// as the source of data.
        /// </summary>
        /// <returns>Returns a <see cref="Stream"/> that can be used as a source
        /// of data.</returns>
        Stream GetSource();
    }

    /// <summary>
    /// Provides a dynamic source of data.
    /// </summary>
    public interface IDynamicDataSource
    {
        /// <summary>
        /// Get a Stream useful as the source of data.
        /// </summary>
        /// <param name="entry">The entry to get data for.</param>
        /// <param name="name">The name given to the entry.</param>
        /// <returns>Returns a stream that can be used to add dynamic data
        /// to a zip; null if none is immediately available.</returns>
        Stream GetSource(ZipEntry entry, string name);
    }

    #endregion

    #region Factory
    /// <summary>
    /// Basic facility to create <see cref="ITaggedData"/> instances.
    /// </summary>
    internal interface ITaggedDataFactory
    {
        /// <summary>
        /// Create the instance.
        /// </summary>
        /// <returns>Returns the instance.</returns>
        ITaggedData Create(short tag, byte[] data, int offset, int count);
    }
    #endregion

    #region Tagged Data

    /// <summary>
    /// A tagged data value as per zip documentation.
    /// </summary>
    public interface ITaggedData
    {
        /// <summary>
        /// Get the ID for this tagged data value.
        /// </summary>
        short TagID { get; }

        /// <summary>
        /// Set the data from the raw values provided.
        /// </summary>
        /// <param name="data">The raw data to extract values from.</param>
        /// <param name="offset">The index to start extracting values from.</param>
        /// <param name="count">The number of bytes available.</param>
        void SetData(byte[] data, int offset, int count);

        /// <summary>
        /// Get the binary data representing this instance.
        /// </summary>
        /// <returns>The raw binary data representing this instance.</returns>
        byte[] GetData();
    }

    #endregion

    #region ArchiveStorage

    /// <summary>
    /// Defines facilities for data storage when updating Zip Archives.
    /// </summary>
    public interface IArchiveStorage
    {
        /// <summary>
        /// Gets a temporary output <see cref="Stream"/> for performing updates on.
        /// </summary>
        /// <returns>The temporary output stream.</returns>
        Stream GetTemporaryOutput();

        /// <summary>
        /// Converts a temporary <see cref="Stream"/> to its final form.
        /// </summary>
        /// <returns>A <see cref="Stream"/> that can be used to read
        /// the final storage for the archive.</returns>
        Stream ConvertTemporaryToFinal();

        /// <summary>
        /// Make a temporary copy of another <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> to copy.</param>
        /// <returns>A temporary <see cref="Stream"/> that is a copy of <paramref name="stream">the original</paramref>.</returns>
        Stream MakeTemporaryCopy(Stream stream);

        /// <summary>
        /// Gets the mode used for archive updates.
        /// </summary>
        FileUpdateMode UpdateMode
        {
            // The mode is read-only through this contract, so it is fixed by the implementation.
            // It separates in-place updating (Direct, which pairs with OpenForDirectUpdate) from
            // the route through GetTemporaryOutput and ConvertTemporaryToFinal.
            get;
        }

        /// <summary>
        /// Get an input <see cref="Stream"/> that can be used to sequentially read the final archive.
        /// </summary>
        /// <param name="stream">The original archive <see cref="Stream"/>.</param>
        /// <returns>An input <see cref="Stream"/> suitable for sequentially reading the final archive.</returns>
        Stream OpenForDirectUpdate(Stream stream);

        /// <summary>
        /// Disposes of this instance, ensuring all resources are cleaned up.
        /// </summary>
        void Dispose();
    }
    #endregion

    #region EntryFactory

    /// <summary>
    /// Facilitates creating <see cref="ZipEntry">entries</see> and <see cref="INameTransform">naming</see> them
    /// in a consistent way.
    /// </summary>
    public interface IEntryFactory
    {
        /// <summary>
        /// Create a <see cref="INameTransform">named</see> directory entry.
        /// </summary>
        /// <param name="directoryName">The name to use.  A trailing '/' is not required,
        /// but is preferred if the directory is not empty.</param>
        /// <returns>Returns a <see cref="ZipEntry">directory entry</see> based on the <see cref="NameTransform"/> rules.</returns>
        ZipEntry MakeDirectoryEntry(string directoryName);

        /// <summary>
        /// Create a named directory entry.
        /// </summary>
        /// <param name="directoryName">The name of the directory to create.
        /// A trailing '/' is always assumed.</param>
        /// <param name="useFileSystem">If true the file system time for the entry will be used.
        /// if false the current time is used.</param>
        /// <returns>Returns a <see cref="ZipEntry">directory entry</see> based on the <see cref="NameTransform"/> rules.</returns>
        ZipEntry MakeDirectoryEntry(string directoryName, bool useFileSystem);

        /// <summary>
        /// Create a file entry using a <see cref="INameTransform">named</see> file name.
        /// </summary>
        /// <param name="fileName">The name of the file to create.</param>
        /// <returns>Returns a <see cref="ZipEntry">file entry</see> based on the <see cref="NameTransform"/> rules.</returns>
        ZipEntry MakeFileEntry(string fileName);

        /// <summary>
        /// Create a file entry using a named file name.
        /// </summary>
        /// <param name="fileName">The name of the file to create.</param>
        /// <param name="useFileSystem">If true the file system time for the entry will be used.
        /// if false the current time is used.</param>
        /// <returns>Returns a <see cref="ZipEntry">file entry</see> based on the <see cref="NameTransform"/> rules.</returns>
        ZipEntry MakeFileEntry(string fileName, bool useFileSystem);

        /// <summary>
        /// Get/set the <see cref="INameTransform"/> applicable.
        /// </summary>
        INameTransform NameTransform
        {
            // Because the contract includes a setter, the transform can be replaced after the
            // factory exists, and the Make methods' comments tie entry names to whichever
            // transform is current.
            get;
            set;
        }
    }
    #endregion
}
