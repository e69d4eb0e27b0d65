/*
 * Converts an Input's Sia code to and from a localized label and offers only the codes allowed for
 * the input's InputCategory. The list is offered only when the Input has a parent, has
 * EnableGroups off and its controller reports in SIA format; asking in any other case sets SiaCode
 * to Sia.Undefined. The list field holds the labels of the latest fill, and currentCategory holds
 * the category last seen by ConvertTo. ConvertTo rebuilds the list when the category changes and
 * moves SiaCode to an allowed code if the old one is not. ConvertFrom reads labels back from the
 * same list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Class is used to convert integer value to string value and vice versa for SiaCode Enum property.
    /// </summary>
    public class SiaCodeConverter : EnumConverter
    {
        /// <summary>
        /// Holds the list of enum options.
        /// </summary>
        private Dictionary<string, Sia> list = new Dictionary<string, Sia>();

        /// <summary>
        /// Holds the current main category so that when it changes we can reset the default Sia value.
        /// </summary>
        private MainCategory currentCategory;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SiaCodeConverter"/> class.
        /// </summary>
        /// <param name="type">Defines the type editor.</param>
        public SiaCodeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Gets if will show editor button.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>true or false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts false, so a non-Input instance or an Input without a parent gets no drop-down
            // button.
            bool returnValue = false;
            try
            {
                Input input = context.Instance as Input;
                if (input != null && input.ParentId > 0)
                {
                    // The controller object is looked up by the Input's ControllerId and cast. An
                    // object of another type makes the cast throw, which is reported and leaves
                    // false.
                    Controller controller = (Controller)input.Controller.GetAlveVik(input.ControllerId);
                    // Codes are offered only when groups are disabled and the controller uses the
                    // SIA reporting format.
                    if (input.EnableGroups == false && controller.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.SiaFormat)
                    {
                        returnValue = true;
                    }
                    else
                    {
                        // A side effect of the query: whenever the list is hidden for an Input
                        // with a parent, its SiaCode is reset to Undefined, so the shown code is
                        // Undefined whenever it cannot be chosen.
                        input.SiaCode = Sia.Undefined;
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // False for every non-Input instance, every Input without a parent, and every lookup
            // that threw.
            return returnValue;
        }

        /// <summary>
        /// Gets the Editor collection.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>Returns the standard values collection.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
            try
            {
                // Cleared first because SetSiaList adds through IDictionary.Add, which throws on a
                // label already present.
                list.Clear();

                Input input = context.Instance as Input;
                if (input != null)
                {
                    // The entries depend only on the category; a non-Input instance leaves the
                    // list empty.
                    SetSiaList(list, input.InputCategory);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // The collection holds Sia values, and each one is shown through ConvertTo.
            return new StandardValuesCollection(list.Values);
		}

        /// <summary>
        /// Gets are standard values exclusive.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <returns>Returns the value.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only listed codes can be chosen; free text is not accepted.
            return true;
        }

        /// <summary>
        /// Gets if can convert current value to string.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="destinationType">Defines the destination type.</param>
        /// <returns>Returns the value.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Starts false; an exception in the base check is reported and leaves false.
            bool returnValue = false;
            
            try
            {
                // A Sia target is always allowed; every other target is decided by EnumConverter.
                if (destinationType == typeof(Sia))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts the editor value display.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="culture">Defines the culture info.</param>
        /// <param name="value">Defines the value.</param>
        /// <param name="destinationType">Defines the destination type.</param>
        /// <returns>Returns the result.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;

            try
            {
                // Only Sia-to-string conversion is customised here; other pairings go to
                // EnumConverter.
                if (destinationType == typeof(string) && value is Sia)
                {
                    Input input = null;
                    // A null context leaves input null, so the category checks below are skipped
                    // and only an empty list triggers a rebuild.
                    if (context != null)
                    {
                        input = context.Instance as Input;
                    }

                    // Checks if the editor list has been set so that it can look for the current
                    // editor value.
                    if (list.Count == 0 || (input != null && input.InputCategory != currentCategory))
                    {
                        // Rebuilt when the list was never filled, or when the Input's category
                        // differs from the one last recorded. currentCategory starts at the
                        // default MainCategory value, and the empty list covers the first call.
                        GetStandardValues(context);
                    }

                    if (input != null && input.InputCategory != currentCategory)
                    {
                        // After a category change the current code may no longer be offered.
                        // Example: FireAlarm is set under Fire, then the category becomes Tamper,
                        // whose list holds Undefined, TamperAlarm and DoNotSend. The first value
                        // met while enumerating then replaces both the value to show and the
                        // Input's SiaCode.
                        if (!list.ContainsValue((Sia)value))
                        {
                            // Gets the first SIA code default its value then break so the dialog can be displayed.
                            foreach (Sia s in list.Values)
                            {
                                value = s;
                                input.SiaCode = s;
                                break;
                            }
                        }

                        // Recorded so that later calls with the same category keep the user's
                        // choice instead of resetting it.
                        currentCategory = input.InputCategory;
                    }

                    // Grabs the displayed name of the SIA Code so that it can be returned.
                    foreach (KeyValuePair<string, Sia> kvp in list)
                    {
                        // Takes the first label holding the matching code; a code not in the list
                        // leaves the empty string.
                        if (kvp.Value == (Sia)value)
                        {
                            returnValue = kvp.Key;
                            break;
                        }
                    }
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // Empty string when the code has no label in the current list.
            return returnValue;
        }

        /// <summary>
        /// Gets if can convert from a string.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="sourceType">Defines the source type.</param>
        /// <returns>Returns the result.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;

            try
            {
                // Text is accepted only under the same parent, groups and SIA-format test as
                // GetStandardValuesSupported. Unlike that method, this one does not reset SiaCode
                // when the test fails.
                if (sourceType == typeof(string))
                {
                    Input input = context.Instance as Input;
                    if (input != null && input.ParentId > 0)
                    {
                        Controller controller = (Controller)input.Controller.GetAlveVik(input.ControllerId);
                        if (input.EnableGroups == false && controller.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.SiaFormat)
                        {
                            returnValue = true;
                        }
                    }
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Converts from a string.
        /// </summary>
        /// <param name="context">Defines the context.</param>
        /// <param name="culture">Defines the culture info.</param>
        /// <param name="value">Defines the value.</param>
        /// <returns>Returns the result.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;

            try
            {
                string s = value as string;
                if (s != null)
                {
                    // Maps a label from the latest fill back to its code. An unknown label throws
                    // KeyNotFoundException, which is reported below and leaves null.
                    returnValue = list[s];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets SIA editor options.
        /// </summary>
        /// <param name="listOfStrings">Defines list of string object.</param>
        /// <param name="category">Defines the category.</param>
        private static void SetSiaList(IDictionary listOfStrings, MainCategory category)
        {
            // Fills the dictionary with label-to-code pairs for one category, each label read from
            // resources under "Input_Enum_SIA_" plus the code's name. Every case except one starts
            // with Undefined, and a category with no case gets only the DoNotSend entry added at
            // the end.
            switch (category)
            {
                case MainCategory.Burglary:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.BurglaryAlarm.ToString()), Sia.BurglaryAlarm);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.UntypedZoneAlarm.ToString()), Sia.UntypedZoneAlarm);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.MedicalAlarm.ToString()), Sia.MedicalAlarm);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.PanicAlarm.ToString()), Sia.PanicAlarm);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.HoldupAlarm.ToString()), Sia.HoldupAlarm);
                    break;
                case MainCategory.Tamper:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.TamperAlarm.ToString()), Sia.TamperAlarm);
                    break;
                case MainCategory.Perimeter:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.BurglaryAlarm.ToString()), Sia.BurglaryAlarm);
                    break;
                case MainCategory.Fence:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.BurglaryAlarm.ToString()), Sia.BurglaryAlarm);
                    break;
                case MainCategory.ExitRoute:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.BurglaryAlarm.ToString()), Sia.BurglaryAlarm);
                    break;
                case MainCategory.Storage:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.BurglaryAlarm.ToString()), Sia.BurglaryAlarm);
                    break;
                case MainCategory.HighSecurity:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.BurglaryAlarm.ToString()), Sia.BurglaryAlarm);
                    break;
                case MainCategory.Restricted:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.BurglaryAlarm.ToString()), Sia.BurglaryAlarm);
                    break;
                case MainCategory.SwingingDoor:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.UntypedZoneAlarm.ToString()), Sia.UntypedZoneAlarm);
                    break;
                case MainCategory.PanicExit:
                case MainCategory.PanicExitCombined:
                case MainCategory.MonitoringInput:
                    // These three categories share one list with no Undefined entry, so a code
                    // reset to Undefined is not among their choices.
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.InternalUsedOnly.ToString()), Sia.InternalUsedOnly);
                    break;
                case MainCategory.GateLoop:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.OpenClosed.ToString()), Sia.OpenClosed);
                    break;
                case MainCategory.Fire:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    // Fire has the longest list: with DoNotSend it offers five codes.
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.FireAlarm.ToString()), Sia.FireAlarm);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.SupervisoryAlarm.ToString()), Sia.SupervisoryAlarm);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.FireTrouble.ToString()), Sia.FireTrouble);
                    break;
                case MainCategory.Hold:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.HoldupAlarm.ToString()), Sia.HoldupAlarm);
                    break;
                case MainCategory.Override:
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.Undefined.ToString()), Sia.Undefined);
                    listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.UntypedZoneAlarm.ToString()), Sia.UntypedZoneAlarm);
                    break;
            }

            // Added for every category, including those with no case above, so every list includes
            // DoNotSend. Its label must differ from the category's other labels, or Add throws.
            listOfStrings.Add(ResourceManager.GetString("Input_Enum_SIA_" + Sia.DoNotSend.ToString()), Sia.DoNotSend);
        }
    }
}
