namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    using System;

    /// <summary>
    /// Defines the counter parameters.
    /// </summary>
    public sealed class CounterParameter : ObjectBase
    {
        #region Private Enumeration(s)

        /// <summary>
        /// Defines indice's into the underlying data structure.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Offsets within the 8-byte counter block. Bytes 4..7 are not used by any field here.
            /// </summary>
            Area = 0,
            Category = 1,
            Trigger = 2,
            EnablePulseCountChange = 3,
        }

        /// <summary>
        /// Defines the mask's into the underlying data structure.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// Only bit 0 of byte 3 is used for the flag. The other bits of that byte are left to
            /// the base helpers.
            /// </summary>
            EnablePulseCountChange = 0x01
        }

        #endregion



        #region Public Constant(s)

        /// <summary>
        /// Defines the maximum number of Counter Parameters that can exist.
        /// </summary>
        public const Int32 MaxCounterParameters = 32;

        /// <summary>
        /// Defines the maximum number of Areas that can exist.
        /// </summary>
        public const Int32 MaxAreas = 256;

        /// <summary>
        /// Defines the maximum number of Triggers that can exist.
        /// </summary>
        public const Int32 MaxTriggers = 256;

        /// <summary>
        /// Specifies the block size that a CounterParameter has.
        /// </summary>
        public const Int32 BlockSize = 0x08;

        #endregion



        #region Public Constant(s)

        /// <summary>
        /// Specifies the identifer string for the CounterParameter.
        /// </summary>
        public const string Identifier = "BM1";

        #endregion



        #region Public Constructor(s)

        /// <summary>
        /// Overloaded. Initializes a new instance of the CounterParameter class, using the default block size.
        /// </summary>
        public CounterParameter(Int32 logicalId) : this(logicalId, new Byte[BlockSize])
        {
        }

        /// <summary>
        /// Overloaded. Initializes a new instance of the CounterParameter class, using the specified configuration data.
        /// </summary>
        public CounterParameter(Int32 logicalId, Byte[] configurationData) : base(ConfigurationType.CounterParameter, logicalId, configurationData)
        {
            // The block must be exactly 8 bytes, because each field is a fixed offset.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
            // The logical id is one-based and limited to 1..32. Note that the exception names
            // configurationData as the parameter.
            if (logicalId < 1 || logicalId > MaxCounterParameters)
                throw new ArgumentOutOfRangeException("configurationData", logicalId + " is not a valid value.");
        }

        #endregion



        #region Private Method(s) [helper]

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The Field in which to access.</param>
        /// <returns></returns>
        private Byte getField(FieldIndicies index) { return this.GetField((Int32)index); }

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The Field in which to access.</param>
        /// <param name="mask">The mask to get the boolean value.</param>
        /// <returns></returns>
        private Boolean getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return this.GetBooleanField((Int32)index, (Byte)mask);
        }

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The Field in which to access.</param>
        /// <param name="value">The value to set.</param>
        /// <returns></returns>
        private void setField(FieldIndicies index, Byte value) { this.SetField((Int32)index, value); }

        /// <summary>
        /// Indexer access into the underlying data structure.
        /// </summary>
        /// <param name="index">The Field in which to access.</param>
        /// <param name="value">The value to set.</param>
        /// <param name="mask">The mask to set the boolean value.</param>
        /// <returns></returns>
        private void setBoolField(FieldIndicies index, Boolean value, FieldMasks mask)
        {
            this.SetBooleanField((Int32)index, value, (Byte)mask);
        }

        #endregion



        #region Public Propert(ies)

        /// <summary>
        /// Gets or sets the field containing the area.
        /// </summary>
        public Int32 Area
        {
            // Area is stored zero-based. Example: stored 0 reads as area 1, and stored 255 reads
            // as 256.
            get { return this.getField(FieldIndicies.Area) + 1; }
            set
            {
                // 1..256 is exactly the range that fits in one byte after subtracting one.
                if (value < 1 || value > MaxAreas)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                this.setField(FieldIndicies.Area, (Byte)(value - 1));
            }
        }

        /// <summary>
        /// Gets or sets the field containing the category.
        /// </summary>
        public PulseCounterCategory Category
        {
            // Category is stored as a raw byte and cast to the enum without checking, so unknown
            // byte values pass through.
            get { return (PulseCounterCategory)this.getField(FieldIndicies.Category); }
            set { this.setField(FieldIndicies.Category, (Byte)value); }
        }

        /// <summary>
        /// Gets or sets the field containing the trigger.
        /// </summary>
        public Int32 Trigger
        {
            // Trigger is stored zero-based in byte 2, the same way as Area.
            get { return this.getField(FieldIndicies.Trigger) + 1; }
            set
            {
                if (value < 1 || value > MaxTriggers)
                    throw new ArgumentOutOfRangeException("value", value + " is not a valid value.");
                this.setField(FieldIndicies.Trigger, (Byte)(value - 1));
            }
        }

        /// <summary>
        /// Gets or sets the field containing the pulse count change state.
        /// </summary>
        public Boolean EnablePulseCountChange
        {
            // Reads and writes only the masked bit of byte 3.
            get { return this.getBoolField(FieldIndicies.EnablePulseCountChange, FieldMasks.EnablePulseCountChange); }
            set { this.setBoolField(FieldIndicies.EnablePulseCountChange, value, FieldMasks.EnablePulseCountChange); }
        }

        #endregion
    }
}
