/*
 * Builds and decodes reply messages that carry a short header followed by a run of fixed-size
 * entries. Each class keeps the raw bytes in its base message and holds an array of entry objects
 * decoded from them. A class can be built from field values, which lays out the header and appends
 * the payload, or from a received byte array; both routes end in its own initialise method, which
 * slices the payload into entries. Serialization stores only the header fields and the payload,
 * and the private deserialization constructor rebuilds the same bytes through the normal path, so
 * the entries are decoded again. Any decoding exception is swallowed and leaves an empty entry
 * array.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System;
    using System.Security.Permissions;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;

    #region CcuUploadAccountsToCpuResponse

    /// <summary>
    /// Reply whose byte 0 is 0: byte 1 is the segment number with 0x80 marking the last segment,
    /// byte 2 is the entry count, and 17-byte entries start at byte 3.
    /// </summary>
    [Serializable]
    public sealed class CcuUploadAccountsToCpuResponse : CcuUploadDatabaseResponseBase
    {
        /// <summary>
        /// Decoded entries, assigned by initialiseAccounts on every construction path and never
        /// left null, since the catch falls back to an empty array.
        /// </summary>
        private CcuAccountsToCpu[] accounts;

        /// <summary>
        /// The stored segment value is the whole of byte 1, flag included; cast to byte, it binds
        /// to the two-argument constructor, which writes it back unchanged, so a last-segment flag
        /// survives the round trip.
        /// </summary>
        [SuppressMessage( "Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents." )]
        private CcuUploadAccountsToCpuResponse( SerializationInfo info, StreamingContext context )
            :this( (byte) info.GetInt32( segmentTag ), (byte[]) info.GetValue( accountDataTag, typeof( byte[] ) ) )
        {
        }
        /// <summary>
        /// Folds the flag into the top bit: segment 5 with lastSegment true gives 0x85, which
        /// Segment reads back as 5 and LastSegment as true. Segment numbers must stay within 0 to
        /// 127, because higher values overlap the flag bit.
        /// </summary>
        public CcuUploadAccountsToCpuResponse( int segment, bool lastSegment, byte[] accountData )
            :this( lastSegment ? (byte) (segment | 0x80) : (byte) segment, accountData )
        {
        }
        /// <summary>
        /// Header is 0, the segment byte and an entry count from integer division, so 40 payload
        /// bytes give a count of 2 while all 40 bytes are still appended after the header.
        /// </summary>
        private CcuUploadAccountsToCpuResponse( int segment, byte[] accountData )
            :base( BytePacker.ByteConcatenate( new[] {new byte[] {0, (byte) segment, (byte) (accountData.Length / EntryLength)}, accountData } ) )
        {
            initialiseAccounts();
        }
        /// <summary>
        /// Takes a complete message, header included; the entries are derived from the message
        /// length, not from the count in byte 2.
        /// </summary>
        public CcuUploadAccountsToCpuResponse( byte[] data )
            : base( data )
        {
            initialiseAccounts();
        }
        // This is called from the constructor and deserialization constructor.
        private void initialiseAccounts()
        {
            // Any exception here, from GetBytes or an entry constructor, is caught, so callers see
            // NumberOfAccountEntries as 0 rather than a failure.
            try
            {
                byte[] data = GetBytes();
                // Integer division drops any trailing bytes that do not fill a whole entry, so a
                // short payload yields fewer entries rather than an error.
                int numberOfAccounts = (data.Length - accountDataOffset) / EntryLength;
                accounts = new CcuAccountsToCpu[numberOfAccounts];
                // Entry i starts at 3 + 17 * i, so the second entry begins at byte 20.
                for ( int i = 0; i < numberOfAccounts; ++i )
                    accounts[i] = new CcuAccountsToCpu( data, (i*EntryLength)+accountDataOffset );
            }
            catch
            {
                accounts = new CcuAccountsToCpu[ 0] ;
            }
        }
        #region ISerializable
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( info == null )
                throw new ArgumentNullException( nameof( info ) );
            // The base stores its own state first; the two values below are read back by the
            // private constructor under the same keys.
            base.GetObjectData( info, context );
            info.AddValue( segmentTag, GetMessageByte( 1 ) );
            info.AddValue( accountDataTag, GetRtuAccountData() );
        }
        #endregion
        /// <summary>
        /// Low seven bits of byte 1, with the last-segment flag masked off.
        /// </summary>
        public int Segment => BytePacker.GetMaskedData( GetMessageByte( 1 ), 0x7f );
        public bool LastSegment => BytePacker.GetMaskedData( GetMessageByte( 1 ), 0x80 ) != 0;
        /// <summary>
        /// Returns a new array holding everything from byte 3 onward, including trailing bytes too
        /// short for a whole entry; the message must be at least three bytes long.
        /// </summary>
        public byte[] GetRtuAccountData()
        {
            byte[] data = GetBytes();
            byte[] accountData = new byte[data.Length - accountDataOffset];
            Buffer.BlockCopy( data, accountDataOffset, accountData, 0, accountData.Length );
            return accountData;
        }
        /// <summary>
        /// Counts the decoded entries, which can differ from byte 2 because it is computed from the
        /// message length.
        /// </summary>
        public int NumberOfAccountEntries => accounts.Length;
        /// <summary>
        /// Indexes into the entries decoded at construction, so each call with the same index
        /// returns the same object.
        /// </summary>
        public CcuAccountsToCpu GetCcuAccountEntry( int index )
        {
            // An index outside the decoded entries returns null rather than throwing.
            if( ( index < 0 ) || ( index >= accounts.Length ) )
                return null;
            return accounts[index];
        }

        #region HardCoded Values and Constants
        /// <summary>
        /// These keys pair GetObjectData with the deserialization constructor; changing one stops
        /// objects serialized under the old name from being read back.
        /// </summary>
        private static string segmentTag = "segment";
        private static string accountDataTag = "accountData";
        /// <summary>
        /// Header length and the start of the first entry; CommandLength and NumberOfEntriesOffset
        /// expose the same layout as public values.
        /// </summary>
        private const int accountDataOffset = 3;
        public const int NumberOfEntriesOffset = 2;
        public const int CommandLength = 3;
        public const int EntryLength = 17;
        #endregion
    }
    #endregion

    #region CcuUploadAccountsToGmsResponse

    /// <summary>
    /// Same layout and behaviour as the Cpu upload reply, except that byte 0 is 1 and entries
    /// decode to CcuAccountsToGms.
    /// </summary>
    [Serializable]
    public sealed class CcuUploadAccountsToGmsResponse : CcuUploadDatabaseResponseBase
    {
        private CcuAccountsToGms[] accounts;

        /// <summary>
        /// Passes byte 1 whole, flag included, to the two-argument constructor, so the last-segment
        /// bit is kept.
        /// </summary>
        [SuppressMessage( "Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents." )]
        private CcuUploadAccountsToGmsResponse( SerializationInfo info, StreamingContext context )
            :this( (byte) info.GetInt32( segmentTag ), (byte[]) info.GetValue( accountDataTag, typeof( byte[] ) ) )
        {
        }
        /// <summary>
        /// Segment 3 with lastSegment false stays 0x03; with lastSegment true it becomes 0x83.
        /// </summary>
        public CcuUploadAccountsToGmsResponse( int segment, bool lastSegment, byte[] accountData )
            :this( lastSegment ? (byte) (segment | 0x80) : (byte) segment, accountData )
        {
        }
        /// <summary>
        /// Byte 0 is 1 here; the rest matches, with the segment at byte 1, the count at byte 2 and
        /// 17-byte entries from byte 3.
        /// </summary>
        private CcuUploadAccountsToGmsResponse( int segment, byte[] accountData )
            :base( BytePacker.ByteConcatenate( new[] {new byte[] {1, (byte) segment, (byte) (accountData.Length / EntryLength)}, accountData } ) )
        {
            initialiseAccounts();
        }
        public CcuUploadAccountsToGmsResponse( byte[] data )
            : base( data )
        {
            initialiseAccounts();
        }
        // This is called from the constructor and deserialization constructor.
        private void initialiseAccounts()
        {
            try
            {
                byte[] data = GetBytes();
                // Integer division ignores trailing bytes that do not fill an entry: a 43-byte
                // message holds 40 payload bytes and gives 2 entries.
                int numberOfAccounts = (data.Length - accountDataOffset) / EntryLength;
                accounts = new CcuAccountsToGms[numberOfAccounts];
                for ( int i = 0; i < numberOfAccounts; ++i )
                    accounts[i] = new CcuAccountsToGms( data, (i*EntryLength)+accountDataOffset );
            }
            catch
            {
                // Reached on any exception in the try, leaving zero entries instead of a partly
                // filled array.
                accounts = new CcuAccountsToGms[ 0] ;
            }
        }
        #region ISerializable
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( info == null )
                throw new ArgumentNullException( nameof( info ) );
            base.GetObjectData( info, context );
            // Byte 1 is saved with its flag bit, matching what the deserialization constructor
            // expects.
            info.AddValue( segmentTag, GetMessageByte( 1 ) );
            info.AddValue( accountDataTag, GetRtuAccountData() );
        }
        #endregion
        public int Segment => BytePacker.GetMaskedData( GetMessageByte( 1 ), 0x7f );
        /// <summary>
        /// True only when bit 0x80 of byte 1 is set.
        /// </summary>
        public bool LastSegment => BytePacker.GetMaskedData( GetMessageByte( 1 ), 0x80 ) != 0;
        public byte[] GetRtuAccountData()
        {
            byte[] data = GetBytes();
            byte[] accountData = new byte[data.Length - accountDataOffset];
            Buffer.BlockCopy( data, accountDataOffset, accountData, 0, accountData.Length );
            return accountData;
        }
        public int NumberOfAccountEntries => accounts.Length;
        /// <summary>
        /// An index outside the decoded entries returns null rather than throwing.
        /// </summary>
        public CcuAccountsToGms GetCcuAccountEntry( int index )
        {
            if( ( index < 0 ) || ( index >= accounts.Length ) )
                return null;
            return accounts[index];
        }

        #region HardCoded Values and Constants
        /// <summary>
        /// Must match the keys read in the deserialization constructor.
        /// </summary>
        private static string segmentTag = "segment";
        private static string accountDataTag = "accountData";
        private const int accountDataOffset = 3;
        public const int NumberOfEntriesOffset = 2;
        public const int CommandLength = 3;
        public const int EntryLength = 17;
        #endregion
    }
    #endregion

    #region CcuListPortProtocolsResponse

    /// <summary>
    /// Reply whose byte 0 is 3, with the entry count at byte 1 and 4-byte entries from byte 2; it
    /// has no segment byte.
    /// </summary>
    [Serializable]
    public sealed class CcuListPortProtocolsResponse : CcuUploadDatabaseResponseBase
    {
        private CcuLineProtocols[] protocolData;

        /// <summary>
        /// Only the payload is serialized, so this passes 0 for the unused count argument and the
        /// count byte is recomputed from the payload length.
        /// </summary>
        [SuppressMessage( "Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents." )]
        private CcuListPortProtocolsResponse( SerializationInfo info, StreamingContext context )
            :this( 0, (byte[])info.GetValue( accountDataTag, typeof( byte[] ) ) )
        {
        }

        /// <summary>
        /// The count byte comes from protocolData.Length / 4, not from protocolEntries: 10 payload
        /// bytes give a count of 2, with the extra 2 bytes still appended.
        /// </summary>
        [SuppressMessage( "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="protocolEntries", Justification="Can be fixed later, but for now we need to differentiate between constructors." )]
        public CcuListPortProtocolsResponse( int protocolEntries, byte[] protocolData )
            :base( BytePacker.ByteConcatenate( new[] {new byte[] {3, (byte) (protocolData.Length / 4) }, protocolData } ) )
        {
            initialiseProtocolData();
        }
        public CcuListPortProtocolsResponse( byte[] data )
            : base( data )
        {
            initialiseProtocolData();
        }
        // This is called from the constructor and deserialization constructor.
        private void initialiseProtocolData()
        {
            try
            {
                byte[] data = GetBytes();

                // Uses literal 2 and 4, which must stay in step with protocolDataOffset and
                // EntryLength below.
                int numberOfAccounts = (data.Length - 2) / 4;
                protocolData = new CcuLineProtocols[numberOfAccounts];
                // Entry i starts at 2 + 4 * i.
                for( int i = 0; i < numberOfAccounts; ++i )
                    protocolData[i] = new CcuLineProtocols( data, i * 4 + 2 );
            }
            catch
            {
                // Any failure leaves zero entries.
                protocolData = new CcuLineProtocols[ 0] ;
            }
        }

        #region ISerializable
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if( info == null )
                throw new ArgumentNullException( nameof( info ) );
            base.GetObjectData( info, context );
            // Stores only the bytes after the two-byte header; byte 1 is rebuilt from the payload
            // length on deserialization.
            info.AddValue( accountDataTag, GetProtocolData() );
        }
        #endregion

        /// <summary>
        /// Returns a new array copied from byte 2 to the end; the message must be at least two
        /// bytes long.
        /// </summary>
        public byte[] GetProtocolData()
        {
            byte[] data = GetBytes();
            byte[] accountData = new byte[data.Length - protocolDataOffset];
            Buffer.BlockCopy( data, protocolDataOffset, accountData, 0, accountData.Length );
            return accountData;
        }

        /// <summary>
        /// Number of decoded protocol entries, computed from the message length rather than read
        /// from byte 1.
        /// </summary>
        public int NumberOfAccountEntries => protocolData.Length;

        /// <summary>
        /// Returns null for an index outside the decoded entries.
        /// </summary>
        public CcuLineProtocols GetProtocolDataEntry(int index)
        {
            if( ( index < 0 ) || ( index >= protocolData.Length ) )
                return null;
            return protocolData[index];
        }

        #region HardCoded Values and Constants
        private static string accountDataTag = "accountData";
        /// <summary>
        /// These values must agree with the literals used in initialiseProtocolData.
        /// </summary>
        private const int protocolDataOffset = 2;
        public const int NumberOfEntriesOffset = 1;
        public const int CommandLength = 2;
        public const int EntryLength = 4;
        #endregion
    }
    #endregion

    #region CcuListActiveRtusWithGraphicStatusResponse

    /// <summary>
    /// Reply whose byte 0 is 4, with the same segment and count bytes as the account uploads but
    /// 4-byte entries.
    /// </summary>
    [Serializable]
    public sealed class CcuListActiveRtusWithGraphicStatusResponse : CcuUploadDatabaseResponseBase
    {
        private CcuActiveRtus[] accounts;

        /// <summary>
        /// Passes byte 1 whole, flag included, to the two-argument constructor.
        /// </summary>
        [SuppressMessage( "Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents." )]
        private CcuListActiveRtusWithGraphicStatusResponse( SerializationInfo info, StreamingContext context )
            :this( (byte) info.GetInt32( segmentTag ), (byte[]) info.GetValue( accountDataTag, typeof( byte[] ) ) )
        {
        }
        public CcuListActiveRtusWithGraphicStatusResponse( int segment, bool lastSegment, byte[] accountData )
            :this( lastSegment ? (byte) (segment | 0x80) : (byte) segment, accountData )
        {
        }
        /// <summary>
        /// With 4-byte entries, 12 payload bytes give a count byte of 3.
        /// </summary>
        private CcuListActiveRtusWithGraphicStatusResponse( int segment, byte[] accountData )
            :base( BytePacker.ByteConcatenate( new[] {new byte[] {4, (byte) segment, (byte) (accountData.Length / EntryLength)}, accountData } ) )
        {
            initialiseAccounts();
        }
        public CcuListActiveRtusWithGraphicStatusResponse( byte[] data )
            : base( data )
        {
            initialiseAccounts();
        }
        // This is called from the constructor and deserialization constructor.
        private void initialiseAccounts()
        {
            try
            {
                byte[] data = GetBytes();

                // A 16-byte message holds 13 payload bytes, which gives 3 entries at bytes 3, 7
                // and 11 and one unused byte.
                int numberOfAccounts = ( data.Length - accountDataOffset ) / EntryLength;
                accounts = new CcuActiveRtus[numberOfAccounts];
                for ( int i = 0; i < numberOfAccounts; ++i )
                    accounts[i] = new CcuActiveRtus( data, ( i * EntryLength ) + accountDataOffset );
            }
            catch
            {
                // Any exception in the try leaves zero entries.
                accounts = new CcuActiveRtus[ 0] ;
            }
        }
        #region ISerializable
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( info == null )
                throw new ArgumentNullException( nameof( info ) );
            base.GetObjectData( info, context );
            info.AddValue( segmentTag, GetMessageByte( 1 ) );
            info.AddValue( accountDataTag, GetRtuAccountData() );
        }
        #endregion
        public int Segment => BytePacker.GetMaskedData( GetMessageByte( 1 ), 0x7f );
        /// <summary>
        /// True only when bit 0x80 of byte 1 is set.
        /// </summary>
        public bool LastSegment => BytePacker.GetMaskedData( GetMessageByte( 1 ), 0x80 ) != 0;
        /// <summary>
        /// Returns a new array copied from byte 3 to the end.
        /// </summary>
        public byte[] GetRtuAccountData()
        {
            byte[] data = GetBytes();
            byte[] accountData = new byte[data.Length-accountDataOffset];
            Buffer.BlockCopy( data, accountDataOffset, accountData, 0, accountData.Length );
            return accountData;
        }
        public int NumberOfAccountEntries => accounts.Length;
        /// <summary>
        /// Returns null for an index outside the decoded entries.
        /// </summary>
        public CcuActiveRtus GetCcuActiveRtuEntry(int index)
        {
            if( ( index < 0 ) || ( index >= accounts.Length ) )
                return null;
            return accounts[index];
        }

        #region HardCoded Values and Constants
        /// <summary>
        /// Keys shared with the deserialization constructor.
        /// </summary>
        private static string accountDataTag = "accountData";
        private static string segmentTag = "segment";
        private const int accountDataOffset = 3;
        public const int NumberOfEntriesOffset = 2;
        public const int CommandLength = 3;
        /// <summary>
        /// Both the count byte and the slicing depend on this value, so it must match the size
        /// CcuActiveRtus reads.
        /// </summary>
        public const int EntryLength = 4;
        #endregion
    }
    #endregion

    #region NipUploadAccountsToCpuResponse

    /// <summary>
    /// Reply built on a different base with a four-byte header: byte 0 holds line, segment and a
    /// not-last bit, byte 1 is 0, byte 2 is the group number minus one and byte 3 is the entry
    /// count; entries are 16 or 7 bytes long.
    /// </summary>
    [Serializable]
    public sealed class NipUploadAccountsToCpuResponse : NipUploadDatabaseResponseBase
    {
        private NipAccountsToCpu[] accounts;

        /// <summary>
        /// Rebuilds the four header bytes from separate serialized values. Byte 0 comes back whole,
        /// with segment and flag, and byte 3 is set to the number of entries decoded before
        /// serialization.
        /// </summary>
        [SuppressMessage( "Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents." )]
        private NipUploadAccountsToCpuResponse( SerializationInfo info, StreamingContext context )
            :base( BytePacker.ByteConcatenate( new[] { new byte[] { (byte) info.GetInt32( lineTag ), 0, (byte) info.GetInt32( groupNumberTag ), (byte) info.GetInt32( accountEntriesTag ) }, (byte[])info.GetValue( accountDataTag, typeof( byte[] ) ) } ) )
        {
            // Runs the same length-based choice of entry size as the other constructors.
            initialiseAccounts();
        }

        /// <summary>
        /// Byte 0 combines line and segment through the 0xF0 mask; bit 0x08 is set only when this
        /// is not the last segment, the reverse of the 0x80 last-segment flag used by the Ccu
        /// replies. The group number is stored minus one, so 1 is written as 0, and 0 or less is
        /// written as 0.
        /// </summary>
        public NipUploadAccountsToCpuResponse( int line, int segment, bool lastSegment, int groupNumber, int accountEntries, byte[] accountData )
            : base( BytePacker.ByteConcatenate( new[] {new byte[] {lastSegment ? BytePacker.SetMaskedData( (byte) line, (byte) segment, 0xF0 ) : (byte) (BytePacker.SetMaskedData( (byte)line, (byte)segment, 0xF0 )| 8), 0, groupNumber > 0 ? (byte)(groupNumber-1) : (byte) 0, (byte) accountEntries }, accountData } ) )
        {
            // Byte 1 is always written as 0, and accountEntries goes into byte 3 unchecked against
            // the payload length.
            initialiseAccounts();
        }
        // This is called from the constructor and deserialization constructor.
        private void initialiseAccounts()
        {
            try
            {
                byte[] data = GetBytes();

                // Unlike the other replies, the entry count comes from byte 3 of the message
                // rather than from the payload length, so a count larger than the data makes an
                // entry constructor throw and the catch below leaves the list empty.
                int numberOfAccounts = data[3];
                int accountEntryLength = 0;
                // The entry size is inferred from total length: only when the payload is exactly
                // byte 3 times 16 bytes are entries read with a high level id, otherwise 7-byte
                // entries are assumed. For example 3 entries give 4 + 48 = 52 bytes for the long
                // form and 4 + 21 = 25 for the short form.
                if(data.Length==accountDataOffset + (data[3] * EntryLengthWithHighLevelId ) )
                    accountEntryLength       = EntryLengthWithHighLevelId;
                else
                    accountEntryLength = EntryLengthWithoutHighLevelId;

                // When byte 3 is 0, a 4-byte message matches the long form, but no entries are
                // read either way.
                accounts = new NipAccountsToCpu[numberOfAccounts];
                for ( int i = 0; i < numberOfAccounts; ++i )
                    accounts[i] = new NipAccountsToCpu( data, ( i * accountEntryLength ) + accountDataOffset, accountEntryLength==EntryLengthWithHighLevelId );
            }
            catch
            {
                // Also reached when the message is shorter than four bytes, because reading
                // data[3] throws.
                accounts = new NipAccountsToCpu[ 0] ;
            }
        }

        /// <summary>
        /// Takes a complete received message; the count in byte 3 is trusted over the message
        /// length.
        /// </summary>
        public NipUploadAccountsToCpuResponse( byte[] data )
            : base( data )
        {
            initialiseAccounts();
        }

        #region ISerializable
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( info == null )
                throw new ArgumentNullException( nameof( info ) );
            base.GetObjectData( info, context );
            // Stores the raw byte, which is group number minus one, matching how the
            // deserialization constructor writes it straight back into byte 2.
            info.AddValue( lineTag, (int)GetMessageByte( 0 ) );
            info.AddValue( groupNumberTag, (int)GetMessageByte( 2 ) );
            // Saves the number of entries actually decoded rather than byte 3, so a message that
            // failed to decode deserializes with a count of 0.
            info.AddValue( accountEntriesTag, accounts.Length );
            info.AddValue( accountDataTag, GetRtuAccountData() );
        }
        #endregion
        /// <summary>
        /// Reverses the minus-one stored by the constructor, so a stored byte of 0 reads back as
        /// group 1.
        /// </summary>
        public int GroupNumber => GetMessageByte( 2 ) + 1;

        /// <summary>
        /// Returns a new array copied from byte 4 onward, holding entries of either size.
        /// </summary>
        public byte[] GetRtuAccountData()
        {
            byte[] data = GetBytes();
            byte[] accountData = new byte[data.Length - accountDataOffset];
            Buffer.BlockCopy( data, accountDataOffset, accountData, 0, accountData.Length );
            return accountData;
        }
        public int NumberOfAccountEntries => accounts.Length;
        /// <summary>
        /// Returns null for an index outside the decoded entries.
        /// </summary>
        public NipAccountsToCpu GetNipAccountEntry( int index )
        {
            if( ( index < 0 ) || ( index >= accounts.Length ) )
                return null;
            return accounts[index];
        }

        #region HardCoded Values and Constants
        private static string groupNumberTag = "groupNumber";
        private static string accountDataTag = "accountData";
        private static string lineTag = "line";
        private static string accountEntriesTag = "accountEntries";

        /// <summary>
        /// Header length; entries start at byte 4.
        /// </summary>
        private const int accountDataOffset = 4;
        public const int NumberOfEntriesOffset = 3;
        public const int CommandLength = 4;
        /// <summary>
        /// The two entry sizes are told apart only by total message length in initialiseAccounts.
        /// </summary>
        public const int EntryLengthWithHighLevelId = 16;
        public const int EntryLengthWithoutHighLevelId = 7;
        #endregion
    }
    #endregion
}
