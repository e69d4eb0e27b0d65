/*
 * Models a custom event message and its optional block of extra bytes. CustomEvent packs three
 * data bytes and a timestamp into the base event message. When extended data is given, it is kept
 * in a CustomEventExtraParameters and written after the base bytes as a one-byte count followed by
 * the bytes. Parsing a raw message reads the same layout back, and binary serialization stores the
 * function code and the extra-parameter object as named values. The extra-parameter class gives
 * each of its bytes a field tag numbered from 1.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using System.Collections.ObjectModel;
using System.Security.Permissions;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// An object representing the extra parameters optionally accompanying a ZendenexEvent message.
    /// Not intended for reuse beyond this context.
    /// </summary>
    [Serializable]
    internal sealed class CustomEventExtraParameters : ZendenexData
    {
        #region Fields
        /// <summary>
        /// Prefix for the per-byte field tags: byte i (counting from 0) gets "extendedData"
        /// followed by i+1, so the third byte is tagged "extendedData3".
        /// </summary>
        private const string tag = "extendedData";
        private string[] tags;
        private bool tagsInitialised = false;
        #endregion

        #region FieldTags
        /// <summary>
        /// Each constructor fills tags with one entry per data byte and sets tagsInitialised. When
        /// that flag is false, this getter builds maxExtraBytes tags instead. A new read-only
        /// wrapper is returned on each call.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                if (!this.tagsInitialised)
                {
                    this.tags = new string[CustomEventExtraParameters.maxExtraBytes];
                    for (int i = 0; i < this.tags.Length; ++i)
                        this.tags[i] = tag + (i + 1).ToString(CultureInfo.InvariantCulture.NumberFormat);
                }
                return new ReadOnlyCollection<string>(this.tags);
            }
        }
        #endregion FieldTags

        #region Constructors
        private CustomEventExtraParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The tag count matches the restored byte count, so a 4-byte block gets the tags
            // "extendedData1" to "extendedData4".
            this.tags = new string[this.GetBytes().Length];
            for (int i = 0; i < this.tags.Length; ++i)
                this.tags[i] = tag + (i + 1).ToString(CultureInfo.InvariantCulture.NumberFormat);
            this.tagsInitialised = true;
        }

        /// <summary>
        /// Wraps byteCount bytes of messageData starting at offset; CustomEvent uses this to read
        /// the block that follows the count byte.
        /// </summary>
        public CustomEventExtraParameters(byte[] messageData, int offset, int byteCount)
            : base(messageData, offset, byteCount)
        {
            this.tags = new string[this.GetBytes().Length];
            for (int i = 0; i < this.tags.Length; ++i)
                this.tags[i] = tag + (i + 1).ToString(CultureInfo.InvariantCulture.NumberFormat);
            this.tagsInitialised = true;
        }

        /// <summary>
        /// Chains to the offset constructor with the whole array, so data.Length is read before any
        /// other step runs.
        /// </summary>
        public CustomEventExtraParameters(byte[] data)
            : this(data, 0, data.Length)
        {
            this.tags = new string[this.GetBytes().Length];
            for (int i = 0; i < this.tags.Length; ++i)
                this.tags[i] = tag + (i + 1).ToString(CultureInfo.InvariantCulture.NumberFormat);
            this.tagsInitialised = true;
        }
        #endregion

        public byte[] Data
        {
            get
            {
                return this.GetBytes();
            }
        }

        /// <summary>
        /// Tag count used only by the FieldTags getter when no constructor has built the tags.
        /// </summary>
        private static int maxExtraBytes = 2000;
    }

    /// <summary>
    /// An object representing the custom event.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class CustomEvent : ZendenexEvent
    {
        #region Fields
        /// <summary>
        /// Names the three leading message bytes, which Data1, Data2 and Data3 read.
        /// </summary>
        private static readonly string[] tags = new string[] { "data1", "data2", "data3" };
        private readonly byte functionCode;
        private readonly CustomEventExtraParameters extraParameters;
        #endregion

        /// <summary>
        /// Adds the extra block and its one-byte count to the base size, matching the layout that
        /// GetBytes produces.
        /// </summary>
        public override int ByteSize
        {
            get
            {
                int byteSize = base.ByteSize;
                if (this.HasExtraParameters)
                    byteSize += this.extraParameters.ByteSize + 1; // for byte count tag
                return byteSize;
            }
        }

        #region FieldTags
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<string>(tags);
            }
        }
        #endregion FieldTags

        #region Private constructors
        /// <summary>
        /// Restores the function code by scanning entries for "customEventFunctionCode", so a
        /// missing entry leaves it at 0. The extra parameters are read only when the restored base
        /// reports them.
        /// </summary>
        private CustomEvent(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }
            foreach (SerializationEntry entry in info)
                if (entry.Name == "customEventFunctionCode")
                    this.functionCode = Convert.ToByte(entry.Value, CultureInfo.InvariantCulture);
            if (this.HasExtraParameters)
                this.extraParameters = (CustomEventExtraParameters)info.GetValue(ExtraParametersTag, typeof(CustomEventExtraParameters));
        }
        #endregion

        #region Public constructors
        public CustomEvent(byte[] messageData)
            : base(messageData)
        {
            if (messageData == null) { throw new ArgumentNullException("messageData"); }
            if (this.HasExtraParameters)
            {

                // The count byte sits directly after the base message, at index base.ByteSize, and
                // the block starts one byte later. With a 7-byte base message, the count is
                // messageData[7] and the data begins at index 8. Because the count is a single
                // byte, the parsed block is at most 255 bytes.
                int extraParametersByteCount = (int) messageData[base.ByteSize];
                this.extraParameters = new CustomEventExtraParameters(messageData, base.ByteSize + 1, extraParametersByteCount);
            }
        }

        /// <summary>
        /// Message bytes are data1, data2 and data3 followed by the timestamp. The timestamp's
        /// second argument is true only when extendedData has at least one byte, and null or empty
        /// extendedData both leave extraParameters unset.
        /// </summary>
        public CustomEvent(byte functionCode, byte data1, byte data2, byte data3, DateTime time, byte[] extendedData)
            : base(BytePacker.ByteConcatenate(new byte[][] {
                                                            new byte[] {data1, data2, data3},
                                                            (extendedData == null || extendedData.Length == 0) ? new Timestamp(time, false).GetBytes() : new Timestamp(time, true).GetBytes()
                                                           })
                                                            )
        {
            this.functionCode = functionCode;
            // Create extraParameters object
            if (extendedData != null && extendedData.Length != 0)
                this.extraParameters = new CustomEventExtraParameters(extendedData);
        }
        #endregion

        #region ISerializable methods
        /// <summary>
        /// Writes the function code and, when present, the extra-parameter object under
        /// ExtraParametersTag; the serialization constructor reads them back under the same names.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }
            base.GetObjectData(info, context);
            info.AddValue("customEventFunctionCode", this.functionCode);
            if (this.HasExtraParameters)
                info.AddValue(ExtraParametersTag, this.extraParameters);
        }
        #endregion ISerializable methods

        /// <summary>
        /// Returns the stored function code cast to the enum, not a byte taken from the message.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                return (ZendenexFunctionCode)(functionCode);
            }
        }

        /// <summary>
        /// Data1 through Data3 read message bytes 0 to 2, where the public constructor places data1
        /// to data3.
        /// </summary>
        public byte Data1
        {
            get
            {
                return this.GetMessageByte(0);
            }
        }
        public byte Data2
        {
            get
            {
                return this.GetMessageByte(1);
            }
        }
        public byte Data3
        {
            get
            {
                return this.GetMessageByte(2);
            }
        }
        /// <summary>
        /// Returns the bytes held by extraParameters, which is assigned only in the constructor
        /// branches where extra parameters exist.
        /// </summary>
        public byte[] ExtendedData
        {
            get
            {
                return extraParameters.Data;
            }
        }

        /// <summary>
        /// Lists the runtime type name and the three data bytes as invariant-culture decimals.
        /// </summary>
        public override string ToDebugString()
        {
            return this.GetType().ToString() + ": " + Data1.ToString(CultureInfo.InvariantCulture.NumberFormat) + ", " + Data2.ToString(CultureInfo.InvariantCulture.NumberFormat) + ", " + Data3.ToString(CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// The layout is the base bytes, then one byte holding the extra block's length, then the
        /// block. For example, a 3-byte block gives the base bytes followed by 3, b1, b2, b3. The
        /// length is cast to byte, so only its low eight bits are written.
        /// </summary>
        public override byte[] GetBytes()
        {
            if (!this.HasExtraParameters) return base.GetBytes();
            // extra parameters
            byte[] extraParametersBytes = this.extraParameters.GetBytes();
            return BytePacker.ByteConcatenate(new byte[][] { base.GetBytes(), new byte[] { (byte)(extraParametersBytes.Length) }, extraParametersBytes });
        }
    }
}
