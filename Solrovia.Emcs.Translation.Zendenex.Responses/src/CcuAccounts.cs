using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Holds data for a controller.
    /// </summary>
    public sealed class CcuAccountsToCpu
    {
        /// <summary>
        /// holds actual data.
        /// </summary>
        private readonly Byte[] data;
        /// <summary>
        /// offset data begins at.
        /// </summary>
        private readonly Int32 offset;

        /// <summary>
        /// The data size in bytes for one record instance.
        /// </summary>
        public const Int32 Size = 17;

        /// <summary>
        /// Initializes a new instance of the <see cref="CcuAccountsToCpu"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        public CcuAccountsToCpu( Byte[] data, Int32 offset )
        {
            this.data   = data;
            this.offset = offset;
        }

        /// <summary>
        /// Gets or sets the rtu number.
        /// </summary>
        /// <value>The rtu number.</value>
        [Range( 1, 10000 )]
        public Int32 RtuNumber
        {
            get
            {
                // The RTU address is split across byte 0 and the low 7 bits of byte 1. Bit 7 of
                // byte 1 is CurrentlyActive.
                var rtuAddress1 = data[offset];                                     //  byte 0
                var rtuAddress2 = data[offset + 1].GetMaskedData( 0x7F );           //  byte 1 masked
                var result      = RtuAddressConverterForCcu.ConvertRtuAddress( rtuAddress1, rtuAddress2 );
                return result;
            }
            set
            {
                data[offset]        = (Byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress1( value );
                // Byte 1 is shared with CurrentlyActive, so it is written through the 0x7F mask
                // rather than assigned outright.
                data[offset + 1]    = data[offset + 1].SetMaskedData( (Byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress2( value ), 0x7F );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is currently active.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [currently active]; otherwise, <c>false</c>.
        /// </value>
        public Boolean CurrentlyActive
        {
            get
            {
                // Bit 7 of byte 1 is shared with the RTU address bits.
                return data[offset + 1].GetMaskedData( 0x80 ) != 0;
            }
            set
            {
                data[offset + 1] = data[offset + 1].SetMaskedData( value ? (Byte) 0x01 : (Byte) 0x00, 0x80 );
            }
        }

        /// <summary>
        /// Gets or sets the line mask.
        /// </summary>
        /// <value>The line mask.</value>
        public LineCardLineMasks LineMask
        {
            // Byte 2 is cast straight to the line mask, and any bit pattern is accepted.
            get { return (LineCardLineMasks) data[offset + 2]; }
            set { data[offset + 2] = (Byte) value; }
        }

        /// <summary>
        /// Gets or sets the cpu port.
        /// </summary>
        /// <value>The cpu port.</value>
        public Int32 CpuPort
        {
            get { return data[offset + 3]; }
            set { data[offset + 3] = (Byte) value; }
        }

        /// <summary>
        /// Gets or sets the summary status.
        /// </summary>
        /// <value>The summary status.</value>
        public SystemStates SummaryStatus
        {
            get { return (SystemStates) data[offset + 4]; }
            set { data[offset + 4] = (Byte) value; }
        }

        /// <summary>
        /// Gets or sets the master code.
        /// </summary>
        /// <value>The master code.</value>
        public Byte[] MasterCode
        {
            get
            {
                // This returns a copy, so changing the returned array does not change the record.
                var result = new Byte[3];
                Buffer.BlockCopy( data, offset + 5, result, 0, 3 );
                return result;
            }
            set
            {
                // The value must hold at least 3 bytes, and only the first 3 are written, into
                // bytes 5 to 7.
                Buffer.BlockCopy( value, 0, data, offset + 5, 3 );
            }
        }

        /// <summary>
        /// Gets or sets the high level id.
        /// </summary>
        /// <value>The high level id.</value>
        public Byte[] HighLevelId
        {
            get
            {
                // Bytes 8 to 16 fill the rest of the 17-byte record, and a copy is returned.
                var result = new Byte[9];
                Buffer.BlockCopy( data, offset + 8, result, 0, 9 );
                return result;
            }
            set
            {
                // The value must hold at least 9 bytes, or BlockCopy throws.
                Buffer.BlockCopy( value, 0, data, offset + 8, 9 );
            }
        }
    }

    /// <summary>
    /// Holds data for a CCU.
    /// </summary>
    public sealed class CcuAccountsToGms
    {
        /// <summary>
        /// holds actual data.
        /// </summary>
        private readonly Byte[] data;
        /// <summary>
        /// offset data begins at.
        /// </summary>
        private readonly Int32 offset;

        /// <summary>
        /// The data size in bytes for one record instance.
        /// </summary>
        public const Int32 Size = 17;

        /// <summary>
        /// Initializes a new instance of the <see cref="CcuAccountsToGms"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        public CcuAccountsToGms( Byte[] data, Int32 offset )
        {
            this.data   = data;
            this.offset = offset;
        }

        /// <summary>
        /// Gets or sets the rtu number.
        /// </summary>
        /// <value>The rtu number.</value>
        [Range( 1, 10000 )]
        public Int32 RtuNumber
        {
            get
            {
                // The address uses byte 0 and the low 7 bits of byte 1. Bit 7 of byte 1 is
                // CurrentlyActive.
                var rtuAddress1 = data[offset];                                     //  byte 0
                var rtuAddress2 = data[offset + 1].GetMaskedData( 0x7F );           //  byte 1 masked
                var result      = RtuAddressConverterForCcu.ConvertRtuAddress( rtuAddress1, rtuAddress2 );
                return result;
            }
            set
            {
                data[offset]        = (Byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress1( value );
                data[offset + 1]    = data[offset + 1].SetMaskedData( (Byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress2( value ), 0x7F );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is currently active.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [currently active]; otherwise, <c>false</c>.
        /// </value>
        public Boolean CurrentlyActive
        {
            get { return data[offset + 1].GetMaskedData( 0x80 ) != 0; }
            set { data[offset + 1] = data[offset + 1].SetMaskedData( value ? (Byte) 0x01 : (Byte) 0x00, 0x80 ); }
        }

        /// <summary>
        /// Gets or sets the line mask.
        /// </summary>
        /// <value>The line mask.</value>
        public LineCardLineMasks LineMask
        {
            get { return (LineCardLineMasks) data[offset + 2]; }
            set { data[offset + 2] = (Byte) value; }
        }

        /// <summary>
        /// Gets or sets the cpu port.
        /// </summary>
        /// <value>The cpu port.</value>
        public Int32 CpuPort
        {
            // Byte 3 is split. The low nibble is the CPU port and the high nibble is the active
            // line.
            get { return data[offset + 3].GetMaskedData( 0x0F ); }
            set { data[offset + 3] = data[offset + 3].SetMaskedData( (Byte) value, 0x0F ); }
        }

        /// <summary>
        /// Gets or sets the active line.
        /// </summary>
        /// <value>The active line.</value>
        public Int32 ActiveLine
        {
            // This is the high-nibble mask, and the value is returned as the masked data.
            get { return data[offset + 3].GetMaskedData( 0xF0 ); }
            set { data[offset + 3] = data[offset + 3].SetMaskedData( (Byte) value, 0xF0 ); }
        }

        /// <summary>
        /// Gets or sets the master code.
        /// </summary>
        /// <value>The master code.</value>
        public Byte[] MasterCode
        {
            get
            {
                var result = new Byte[3];
                // In this layout the master code is bytes 4 to 6, one earlier than in
                // CcuAccountsToCpu. A copy is returned.
                Buffer.BlockCopy( data, offset + 4, result, 0, 3 );
                return result;
            }
            set
            {
                Buffer.BlockCopy( value, 0, data, offset + 4, 3 );
            }
        }

        /// <summary>
        /// Gets or sets the type of the network address.
        /// </summary>
        /// <value>The type of the network address.</value>
        public NetworkAddressType NetworkAddressType
        {
            // Byte 7 is the network address type, a field that CcuAccountsToCpu lacks.
            get { return (NetworkAddressType) data[offset + 7]; }
            set { data[offset + 7] = (Byte) value; }
        }

        /// <summary>
        /// Gets or sets the high level id.
        /// </summary>
        /// <value>The high level id.</value>
        public Byte[] HighLevelId
        {
            get
            {
                var result = new Byte[9];
                Buffer.BlockCopy( data, offset + 8, result, 0, 9 );
                return result;
            }
            set
            {
                // The value must hold at least 9 bytes, which are written into bytes 8 to 16.
                Buffer.BlockCopy( value, 0, data, offset + 8, 9 );
            }
        }
    }

    /// <summary>
    /// Holds data for a controller.
    /// </summary>
    public sealed class CcuActiveRtus
    {
        /// <summary>
        /// holds actual data.
        /// </summary>
        private readonly Byte[] data;
        /// <summary>
        /// offset data begins at.
        /// </summary>
        private readonly Int32 offset;

        /// <summary>
        /// The data size in bytes for one record instance.
        /// </summary>
        public const Int32 Size = 4;

        /// <summary>
        /// Initializes a new instance of the <see cref="CcuActiveRtus"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        public CcuActiveRtus( Byte[] data, Int32 offset )
        {
            this.data   = data;
            this.offset = offset;
        }

        /// <summary>
        /// Gets or sets the rtu number.
        /// </summary>
        /// <value>The rtu number.</value>
        [Range( 1, 10000 )]
        public Int32 RtuNumber
        {
            get
            {
                var rtuAddress1 = data[offset];                                     //  byte 0
                // Only the low 6 bits of byte 1 belong to the address here. Bits 6 and 7 are the
                // two backup or dialup flags.
                var rtuAddress2 = data[offset + 1].GetMaskedData( 0x3F );           //  byte 1 masked
                var result      = RtuAddressConverterForCcu.ConvertRtuAddress( rtuAddress1, rtuAddress2 );
                return result;
            }
            set
            {
                data[offset]        = (Byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress1( value );
                // Byte 1 also holds both flags, so it is written through the 0x3F mask.
                data[offset + 1]    = data[offset + 1].SetMaskedData( (Byte) RtuAddressConverterForCcu.ConvertRtuNumberToAddress2( value ), 0x3F );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [currently active on backup or dialup].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [currently active on backup or dialup]; otherwise, <c>false</c>.
        /// </value>
        public Boolean CurrentlyActiveOnBackupOrDialup
        {
            // This is bit 6 of byte 1.
            get { return data[offset + 1].GetMaskedData( 0x40 ) != 0; }
            set { data[offset + 1] = data[offset + 1].SetMaskedData( value ? (Byte) 0x01 : (Byte) 0x00, 0x40 ); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [currently active on backup or dialup but not activated].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [currently active on backup or dialup but not activated]; otherwise, <c>false</c>.
        /// </value>
        public Boolean CurrentlyActiveOnBackupOrDialupButNotActivated
        {
            // This is bit 7 of byte 1.
            get { return data[offset + 1].GetMaskedData( 0x80 ) != 0; }
            set { data[offset + 1] = data[offset + 1].SetMaskedData( value ? (Byte) 0x01 : (Byte) 0x00, 0x80 ); }
        }

        /// <summary>
        /// Gets or sets the summary status.
        /// </summary>
        /// <value>The summary status.</value>
        public SystemStates SummaryStatus
        {
            get { return (SystemStates) data[offset + 2]; }
            set { data[offset + 2] = (Byte) value; }
        }

        /// <summary>
        /// Gets or sets the line active mask.
        /// </summary>
        /// <value>The line active mask.</value>
        public LineCardLineMasks LineActiveMask
        {
            get { return (LineCardLineMasks) data[offset + 3]; }
            set { data[offset + 3] = (Byte) value; }
        }
    }
}
