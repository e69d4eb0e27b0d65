/*
 * Describes one macro condition that compares an analogue input's voltage against a threshold with
 * one of three comparisons, and supplies the converter that shows those comparisons as ">=", "="
 * and "<=". The property grid edits Voltage and Condition through their converters. GetRuleMarkup
 * then chooses a resource text from Condition and fills it with the object name, the voltage's
 * display name and the value. ValidateData appends an error to the owning macro when the voltage
 * is out of range. The converter builds its symbol-to-value table on first use and reads it in
 * both conversion directions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;

using Solrovia.Messaging;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common;
using VisualHint.SmartPropertyGrid;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Analogue Input Condition.
    /// </summary>
    [Serializable]
    public class AnalogueInputCondition : MacroConditionRule
    {
        #region Properties
        /// <summary>
        /// Threshold the input is compared against; it is edited through FloatValueConverter, and
        /// ValidateData accepts only values from 0 to 5 inclusive, so 5.0 passes and 5.1 fails.
        /// </summary>
        [LocDisplayName("AnalogueInputCondition_Display_Voltage")]
        [LocCategory("AnalogueInputCondition_Category_Parameters", 3)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloatValueConverter))]
        [LocDescription("AnalogueInputCondition_Description_Voltage")]
        [SortedProperty(7)]
        public float Voltage
        {
            get
            {
                return voltage;
            }
            set
            {
                voltage = value;
            }
        }

        /// <summary>
        /// Comparison applied to the voltage; the grid edits it through
        /// AnalogueInputConditionTypeConverter, so it appears as "&gt;=", "=" or "&lt;=" rather
        /// than as enum names.
        /// </summary>
        [LocDisplayName("AnalogueInputCondition_Display_Condition")]
        [LocCategory("AnalogueInputCondition_Category_Parameters", 3)]
        [MainProperty(true)]
        [LocDescription("AnalogueInputCondition_Description_Condition")]
        [TypeConverter(typeof(AnalogueInputConditionTypeConverter))]
        [SortedProperty(6)]
        public AnalogueInputConditionType Condition
        {
            get
            {
                return condition;
            }
            set
            {
                condition = value;
            }
        }


        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        public override OpenAlveVikType AlveVikType
        {
            // Fixed per class, so every instance reports the same object type whatever ObjectId
            // holds.
            get { return OpenAlveVikType.AnalogueInputCondition; }
        }

        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [SolroviaResourceEnum("{1}_Transition_{0}")]
        [PropertyHeightMultiplier(2)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public StatusConditionTransition StatusTransition { get; set; }

        /// <summary>
        /// Stores through the base property; the override only attaches this rule's grid
        /// attributes, and RefreshProperties.All makes the grid re-read every property after the
        /// subject changes.
        /// </summary>
        [LocDisplayName("CommandManagement_AnalogueInput_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_AnalogueInput_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.AnalogueInputCondition)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public override long ObjectId
        {
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds the rule's display sentence, with the object name and the voltage label each
        /// wrapped in startMarkup and endMarkup while the numeric voltage is left unwrapped.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string objectName = GetObjectName();
            PropertyDescriptorCollection props
                = TypeDescriptor.GetProperties(this);
            // The descriptor is used only for its DisplayName, so the sentence shows the same
            // voltage label as the property grid.
            PropertyDescriptor propertyDescriptor = props["Voltage"];

            // Fallback key, used when Condition is none of the three cases below.
            string key = "MacroRule_Text_AnalogueInputCondition";

            switch (this.Condition)
            {
                case AnalogueInputConditionType.Equal:
                    key = "MacroRule_Text_AnalogueInputCondition_Equal";
                    break;
                case AnalogueInputConditionType.GreaterOrEqual:
                    key = "MacroRule_Text_AnalogueInputCondition_GreatOrEqual";
                    break;
                case AnalogueInputConditionType.EqualOrLess:
                    key = "MacroRule_Text_AnalogueInputCondition_EqualOrLess";
                    break;
            }

            // InvariantCulture keeps the voltage independent of the user's locale, so 2.5 is
            // rendered as "2.5" even where the decimal separator is a comma.
            string ret = string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString(key),
                startMarkup + objectName + endMarkup,
                startMarkup + propertyDescriptor.DisplayName + endMarkup,
                this.Voltage);
            return ret;
        }

        /// <summary>
        /// Range check only; the rules argument is not consulted, and the result is false exactly
        /// when Voltage lies outside 0..5.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool valid = true;
            // The voltage must be from 0 to 5.
            if ((this.Voltage < 0) || (this.Voltage > 5))
            {
                // Appends rather than replaces, so messages from several rules of the same macro
                // accumulate, one per line; Macro must be set before validation.
                this.Macro.ErrorMessage
                    += ResourceManager.GetString("AnalogueInputCondition_ValidateData_Voltage")
                    + Environment.NewLine;
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// The first condition (Order 1) gets a prefix whose resource key ends in the macro's
        /// Occurrence value; every later condition gets the same second-position prefix.
        /// </summary>
        public override string GetListPrefix()
        {
            string prefix;
            if (Order == 1)
            {
                prefix = ResourceManager.GetString("MacroRule_Text_Prefix_Condition_1_"
                    + Macro.Occurrence.ToString());
            }
            else
            {
                prefix = ResourceManager.GetString("MacroRule_Text_Prefix_Condition_2");
            }
            return prefix;
        }
        #endregion

        #region Fields
        private float voltage;
        private AnalogueInputConditionType condition;
        #endregion
    }

    /// <summary>
    /// Maps the comparison enum to and from the symbols "&gt;=", "=" and "&lt;=" for the property
    /// grid, keeping one dictionary per converter instance.
    /// </summary>
    public class AnalogueInputConditionTypeConverter : EnumConverter
    {
        public AnalogueInputConditionTypeConverter(Type type)
            : base(type)
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Symbol-to-value table shared by all conversions of this instance; it is empty until
        /// GetStandardValues runs.
        /// </summary>
        Dictionary<string, AnalogueInputConditionType> list = new Dictionary<string, AnalogueInputConditionType>();
        /// <summary>
        /// Rebuilds the table and offers its values as the drop-down choices; on an exception it
        /// reports the error through the edited object's display provider and returns null.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection values = null;
            try
            {
                // Clearing first is required because Dictionary.Add throws on a key that already
                // exists, and this method runs on every drop-down request.
                list.Clear();
                list.Add(">=", AnalogueInputConditionType.GreaterOrEqual);
                list.Add("=", AnalogueInputConditionType.Equal);
                list.Add("<=", AnalogueInputConditionType.EqualOrLess);

                values = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }
            return values;
        }

        /// <summary>
        /// Restricts input to the listed values, so the grid offers a pick list instead of free
        /// text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Claims the enum type itself as a target and defers every other destination type to
        /// EnumConverter.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool ret = false;
            try
            {
                if (destinationType == typeof(AnalogueInputConditionType))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }
            return ret;
        }

        /// <summary>
        /// Turns an enum value into its symbol; for example, GreaterOrEqual becomes "&gt;=". A
        /// value without a symbol, or a failure, yields an empty string.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            string ret = String.Empty;
            try
            {
                if ((destinationType == typeof(string)) && (value is AnalogueInputConditionType))
                {
                    // Fills the table lazily when ConvertTo runs before any drop-down request.
                    if (!list.ContainsValue((AnalogueInputConditionType)value))
                    {
                        // The values has not be generated.
                        GetStandardValues(context);
                    }

                    // Reverse lookup by value; a linear scan is enough for three entries.
                    foreach (KeyValuePair<string, AnalogueInputConditionType> keyValue in list)
                    {
                        if (keyValue.Value == (AnalogueInputConditionType)value)
                        {
                            ret = keyValue.Key;
                            break;
                        }
                    }
                }
                else
                {
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }
            return ret;
        }

        /// <summary>
        /// Accepts strings, which are what the grid passes back after a choice, and defers other
        /// sources to EnumConverter.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    ret = true;
                }
                else
                {
                    ret = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception exception)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
            }
            return ret;
        }

        /// <summary>
        /// Turns a symbol back into its enum value; for example, "&lt;=" becomes EqualOrLess.
        /// Non-string input goes to EnumConverter.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = null;

            try
            {
                string strValue = value as string;
                if (strValue != null)
                {
                    if (!list.ContainsKey(strValue))
                    {
                        // The values has not be generated.
                        GetStandardValues(context);
                    }
                    // Text that is not one of the three symbols makes the indexer throw
                    // KeyNotFoundException; the catch below reports it, and null is returned.
                    ret = list[strValue];
                }
                else
                {
                    ret = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exception)
            {
                // This method alone checks context before reporting, so with a null context a
                // failure just returns null.
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exception);
                }
            }
            return ret;
        }
    }
}
