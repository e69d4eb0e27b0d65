namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using Solrovia.Emcs.Translation.Encoding;
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Indicates the Line Card information for the Solrovia 3000 controller. 
    /// </summary>
    [Serializable]
    public sealed class CpuLineCardsInformationResponse : CpuUploadDatabaseResponseBase
    {
        private static string lineCardsA = "lineCardsA";
        private static string dialupCardsA = "dialupCardsA";
        private static string backupCardsA = "backupCardsA";
        private static string lineCardsB = "lineCardsB";
        private static string dialupCardsB = "dialupCardsB";
        private static string backupCardsB = "backupCardsB";
        private static string dbType = "dbType";
        private static string cardTypes = "cardTypes";

        /// <summary>
        /// Order matches the header bytes 0 to 7, so tag index equals message byte index; "block"
        /// names byte 0, which the public constructor always writes as 0x01. The card type bytes
        /// are not in this list and are added separately in GetObjectData.
        /// </summary>
        private static string[] tags = new string[] { 
            "block", lineCardsA, dialupCardsA, backupCardsA, 
            lineCardsB, dialupCardsB, backupCardsB, dbType,
        };

        /// <summary>
        /// Gets the field tags.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // A new wrapper is built on every read, so callers cannot change the shared static
                // array through it.
                return new ReadOnlyCollection<string>(tags);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CpuLineCardsInformationResponse"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> to populate with data.  
        ///                     The data passed to this method may get stored in a dump file for later extraction by the development team.</param>
        /// <param name="context">The destination for this serialization (see <see cref="StreamingContext" />). 
        ///                         The data passed to this method may get stored in a dump file for later extraction by the development team.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Usage",
            "CA2236:CallBaseClassMethodsOnISerializableTypes",
            Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
        private CpuLineCardsInformationResponse(SerializationInfo info, StreamingContext context)
            : this(
                info.GetInt32(lineCardsA),
                info.GetInt32(dialupCardsA),
                info.GetInt32(backupCardsA),
                info.GetInt32(lineCardsB),
                info.GetInt32(dialupCardsB),
                info.GetInt32(backupCardsB),
                (DatabaseType)info.GetInt32(dbType),
                (byte[])info.GetValue(cardTypes, typeof(byte[])))
        {
        }

        /// <summary>
        /// Creates instance of <see cref="CpuLineCardsInformationResponse"/> from the specified data.
        /// </summary>
        /// <param name="lineCardsA">Indicates the max. number of line cards which may exist in side 'A'.</param>
        /// <param name="dialupCardsA">Indicates the max. number of dialup cards which may exist in side 'A'.</param>
        /// <param name="backupCardsA">Indicates the max. number of backup dialup cards which may exist in side 'A'.</param>
        /// <param name="lineCardsB">Indicates the max. number of line cards which may exist in side 'B'.</param>
        /// <param name="dialupCardsB">Indicates the max. number of dialup cards which may exist in side 'B'.</param>
        /// <param name="backupCardsB">Indicates the max. number of backup dialup cards which may exist in side 'B'.</param>
        /// <param name="databaseType">Type of the database.</param>
        /// <param name="lineCardTypes">The line card types.</param>
        public CpuLineCardsInformationResponse(
            int lineCardsA,
            int dialupCardsA,
            int backupCardsA,
            int lineCardsB,
            int dialupCardsB,
            int backupCardsB,
            DatabaseType databaseType,
            byte[] lineCardTypes)
            : base(BytePacker.ByteConcatenate(
                new byte[] { 0x01, (byte)lineCardsA, (byte)dialupCardsA, (byte)backupCardsA, (byte)lineCardsB, (byte)dialupCardsB, (byte)backupCardsB, (byte)databaseType },
                lineCardTypes))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CpuLineCardsInformationResponse"/> class.
        /// </summary>
        /// <param name="data">The data message to load from.</param>
        public CpuLineCardsInformationResponse(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with the data needed to serialize this response.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with the serialized object data.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"></see> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="info">info</paramref> parameter is null.
        ///   </exception>
        /// <PermissionSet>
        /// 	<IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Read="*AllFiles*" PathDiscovery="*AllFiles*"/>
        /// 	<IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="SerializationFormatter" />
        /// </PermissionSet>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);

            // always add the line card data tupels.
            info.AddValue(cardTypes, this.LineCardTypes);

        }

        /// <summary>
        /// Gets the number of line cards allowed in side 'A'.
        /// </summary>
        public int LineCardsA
        {
            get { return this.GetMessageByte(1); }
        }

        /// <summary>
        /// Gets the number of dial up cards allowed in side 'A'.
        /// </summary>
        public int DialupCardsA
        {
            get { return this.GetMessageByte(2); }
        }

        /// <summary>
        /// Gets the number of backup dial up cards allowed in side 'A'.
        /// </summary>
        public int BackupCardsA
        {
            get { return this.GetMessageByte(3); }
        }

        /// <summary>
        /// Gets the number of line cards allowed in side 'B'.
        /// </summary>
        public int LineCardsB
        {
            get { return this.GetMessageByte(4); }
        }

        /// <summary>
        /// Gets the number of dial up cards allowed in side 'B'.
        /// </summary>
        public int DialupCardsB
        {
            get { return this.GetMessageByte(5); }
        }

        /// <summary>
        /// Gets the number of backup dial up cards allowed in side 'B'.
        /// </summary>
        public int BackupCardsB
        {
            get { return this.GetMessageByte(6); }
        }

        /// <summary>
        /// Gets the type of the database.
        /// </summary>
        /// <value>
        /// The type of the database.
        /// </value>
        public DatabaseType DatabaseType
        {
            get { return (DatabaseType)this.GetMessageByte(7); }
        }

        /// <summary>
        /// Gets the line card types.
        /// </summary>
        /// <value>
        /// The line card types.
        /// </value>
        public byte[] LineCardTypes
        {
            get
            {
                byte[] data = this.GetBytes();
                // Bytes 0 to 7 are the fixed header, so the card type table is everything after
                // them. A message shorter than 8 bytes gives a negative length here and throws.
                byte[] lineCardTypes = new byte[data.Length - 8];
                // Returns a fresh copy, so callers may change the array without touching the
                // message bytes.
                System.Buffer.BlockCopy(data, 8, lineCardTypes, 0, lineCardTypes.Length);
                return lineCardTypes;
            }
        }

        /// <summary>
        /// Gets a <see cref="LineCardType"/> for the card identified by card number in line card A.
        /// </summary>
        /// <param name="cardNumber">The card index number (line card pair 1 is identified by the number 1).</param>
        /// <returns>A <see cref="LineCardType"/> for the card identified by the card number.</returns>
        public LineCardType GetCardTypeA(int cardNumber)
        {
            // Range is 1 to 128. At 2 bits per card that takes 32 bytes for side 'A', bytes 0 to
            // 31 of LineCardTypes.
            if (cardNumber < 1 || cardNumber > 128)
            {
                throw new ArgumentNullException("cardNumber");
            }


            byte[] types = this.LineCardTypes;
            // Four cards share one byte, two bits each, lowest bits first. Example: card 6 gives
            // byte (5 / 4) = 1 and shift (5 % 4) * 2 = 2, so bits 2 and 3 of byte 1.
            int targetByte = (cardNumber - 1) / 4;
            int offset = ((cardNumber - 1) % 4) * 2;
            // The mask keeps only this card's two bits, so the result is always 0 to 3.
            byte type = (byte)((types[targetByte] >> offset) & 0x03);
            return (LineCardType)type;
        }


        /// <summary>
        /// Gets a <see cref="LineCardType"/> for the card identified by card number in line card B.
        /// </summary>
        /// <param name="cardNumber">The card index number (line card pair 1 is identified by the number 1).</param>
        /// <returns>A <see cref="LineCardType"/> for the card identified by the card number.</returns>
        public LineCardType GetCardTypeB(int cardNumber)
        {
            if (cardNumber < 1 || cardNumber > 128)
            {
                throw new ArgumentNullException("cardNumber");
            }

            byte[] types = this.LineCardTypes;
            // Side 'B' follows the 32 bytes of side 'A', so card 1 of side 'B' is byte 32 and card
            // 128 is byte 63. The table must hold 64 bytes or this index throws.
            int targetByte = ((cardNumber - 1) / 4) + 32;
            int offset = ((cardNumber - 1) % 4) * 2;
            byte type = (byte)((types[targetByte] >> offset) & 0x03);
            return (LineCardType)type;
        }

    }
}
