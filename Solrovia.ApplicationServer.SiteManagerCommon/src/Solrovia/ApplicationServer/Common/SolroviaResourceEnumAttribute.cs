using System;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// An attribute that can be used to more finely specify the localization to use when
    /// converting a Solrovia enum to/from string values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SolroviaResourceEnumAttribute : Attribute
    {
        /// <summary>
        /// The default string format for building resource keys from enum values.
        /// </summary>
        public const string DefaultResourceKeyFormat = "Display_{1}_{0}";

        /// <summary>
        /// The format string used for building resource keys from enum values.
        /// </summary>
        private string resourceKeyFormat;

        /// <summary>
        /// Creates a new instance of the SolroviaResourceEnumAttribute class.
        /// </summary>
        public SolroviaResourceEnumAttribute()
            : this(DefaultResourceKeyFormat)
        {
        }

        /// <summary>
        /// Creates a new instance of the SolroviaResourceEnumAttribute class.
        /// </summary>
        /// <param name="resourceKeyFormat">The format string to use when creating resource keys from enum values</param>
        public SolroviaResourceEnumAttribute(string resourceKeyFormat)
        {
            // A null format throws NullReferenceException here, not ArgumentException. Only "{0}"
            // is required; "{1}" is optional and receives the enum type's name when keys are
            // built.
            if (!resourceKeyFormat.Contains("{0}"))
                throw new ArgumentException("ResourceKeyFormat must contain a placeholder for the enum value.", "resourceKeyFormat");

            // Example with the default format: value Open of enum DoorMode gives the key
            // "Display_DoorMode_Open".
            this.resourceKeyFormat = resourceKeyFormat;
        }

        /// <summary>
        /// Optional - An array of values that the converter is allowed to use. If specified, then the default enum values will be ignored.
        /// </summary>
        public object[] AllowedValues
        {
            // When null or empty, the converter falls back to every value of the enum type.
            get;
            set;
        }

        /// <summary>
        /// Optional - If different from the default specified, this value can be used to do the conversion.
        /// </summary>
        public Type EnumType
        {
            // When null, the converter uses the type it was constructed with.
            get;
            set;
        }

        /// <summary>
        /// Gets the format string that will be used for building resource keys from enum values.
        /// </summary>
        public string ResourceKeyFormat
        {
            get { return this.resourceKeyFormat; }
        }
    }
}
