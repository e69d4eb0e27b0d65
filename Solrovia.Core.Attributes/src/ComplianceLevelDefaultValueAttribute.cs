/*
 * Pairs a default value with one compliance level, so a property can carry several of these
 * attributes, one per level; the value is kept boxed as an object and read back through Value.
 */
using System;
namespace Solrovia.Core.Attributes
{
    /// <summary> 
    /// Class to set the default valaue of any property depending 
    /// on the ComplianceLevel
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ComplianceLevelDefaultValueAttribute : Attribute
    {
        #region Fields
        private readonly Object value;
        private readonly ComplianceLevel level;
        #endregion

        #region constructor

        /// <summary>
        /// Each typed overload lets a bool, int, long or string argument bind to its own
        /// constructor and stores it boxed, so the runtime type of Value follows the overload
        /// chosen: 5 is stored as Int32 and 5L as Int64.
        /// </summary>
        public ComplianceLevelDefaultValueAttribute(Boolean value, ComplianceLevel level)
        {
            this.value = value;
            this.level = level;
        }

        public ComplianceLevelDefaultValueAttribute(Int32 value, ComplianceLevel level)
        {
            this.value = value;
            this.level = level;
        }

        public ComplianceLevelDefaultValueAttribute(Int64 value, ComplianceLevel level)
        {
            this.value = value;
            this.level = level;
        }

        public ComplianceLevelDefaultValueAttribute(Object value, ComplianceLevel level)
        {
            this.value = value;
            this.level = level;
        }

        public ComplianceLevelDefaultValueAttribute(String value, ComplianceLevel level)
        {
            this.value = value;
            this.level = level;
        }
        #endregion

        #region Properties
        /// <summary> Value </summary>
        public Object Value
        {
            // Returns the boxed value unchanged, so unboxing it needs the exact stored type.
            get { return value; }
        }

        /// <summary> Compliance Level </summary>
        public ComplianceLevel Level
        {
            get { return level; }
        }

        #endregion
    }
}
