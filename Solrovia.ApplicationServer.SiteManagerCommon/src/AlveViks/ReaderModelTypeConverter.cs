/*
 * Supplies the reader-model choices for a legacy reader and converts between a ReaderModelType
 * value and its localized display name. GetStandardValues clears and refills a name-to-model
 * dictionary: NotSupported first, then the models for the reader's door controller type, taken
 * from the reader's own controller or from a parent found by ParentId. ConvertTo and ConvertFrom
 * then read that shared dictionary. ConvertTo rebuilds it when it is empty or the controller type
 * has changed, but ConvertFrom never rebuilds, so GetStandardValues or ConvertTo must have filled
 * it first. Exceptions in each override go to the edited object's DisplayProvider, and the method
 * returns its starting value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Holds one dictionary and one recorded controller type per instance. Every call to
    /// GetStandardValues overwrites both, so the last reader built for decides which names
    /// ConvertTo and ConvertFrom can resolve.
    /// </summary>
    public class ReaderModelTypeConverter : EnumConverter
    {
        #region Member variables

        /// <summary>
        /// Keys are localized display names and values are models. Names must be distinct within
        /// one build, because Dictionary.Add throws ArgumentException on a repeated key, and
        /// GetStandardValues' catch then returns null.
        /// </summary>
        private Dictionary<string, ReaderModelType> list = new Dictionary<string, ReaderModelType>();
        /// <summary>
        /// Controller type resolved at the last build that had a LegacyReader in context. ConvertTo
        /// compares it with the current reader's controller type to decide whether the dictionary
        /// is stale.
        /// </summary>
        private DoorControllerType currentInterface;

        #endregion

        #region Public methods

        /// <summary>
        /// Passes the enum type to EnumConverter, which handles every conversion this class sends
        /// to base.
        /// </summary>
        public ReaderModelTypeConverter(Type type)
            : base(type)
        { }

        /// <summary>
        /// True makes the collection returned by GetStandardValues available as the set of choices.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Builds the choices for the reader in context. Worked count: a reader on a Solrovia1061
        /// gets the not-supported entry plus 19 models, 20 in all. A Solrovia1062Cri or
        /// Solrovia1064Cri gets 24, and a Solrovia1067Cri gets 25. If any step throws, the error is
        /// displayed and null is returned instead of a collection.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null if any step below throws before the collection is created, so callers
            // receive null, not a partial collection.
            TypeConverter.StandardValuesCollection standardValues = null;

            try
            {
                // Without the clear, a second build would Add names already present and throw.
                // Clearing also keeps models from a previously selected controller out of the new
                // list.
                list.Clear();

                // NotSupported is added before the reader check. A null context or a non-reader
                // instance therefore still yields a one-entry collection.
                list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.NotSupported.ToString()), ReaderModelType.NotSupported);

                // If there is no reader, the switch is skipped and currentInterface keeps the
                // value from the previous build.
                LegacyReader reader = context == null ? null : context.Instance as LegacyReader;

                if (reader != null)
                {
                    // Both branches below overwrite this. Unknown has no case in the switch, so it
                    // would yield only the NotSupported entry.
                    DoorControllerType doorControllerType = DoorControllerType.Unknown;

                    // A ParentId of -1, or one equal to the reader's own controller's Id, means
                    // the reader's own DoorController decides the models. Any other ParentId makes
                    // the parent's interface type decide.
                    if ((reader.ParentId == -1) || (reader.ParentId == reader.DoorController.Id))
                    {
                        doorControllerType = reader.DoorController.InterfaceType;
                    }
                    else
                    {
                        // The hard cast throws InvalidCastException if the lookup returns
                        // something other than a DoorController. A null result makes the next line
                        // throw. In both cases the catch displays the error and the method returns
                        // null.
                        DoorController doorController = (DoorController)reader.Controller.GetAlveVik(reader.ParentId);

                        doorControllerType = doorController.InterfaceType;
                    }

                    // Each case appends to the NotSupported entry already present. A type with no
                    // case, for example Unknown, leaves a one-entry list but is still recorded in
                    // currentInterface.
                    switch (doorControllerType)
                    {
                        case DoorControllerType.Solrovia1061:

                            solrovia1061ReaderSupport();
                            break;

                        case DoorControllerType.Solrovia1062Cri:

                            solrovia1062CriReaderSupport();
                            break;

                        case DoorControllerType.Solrovia1062Keypad:

                            solrovia1062KeypadReaderSupport();
                            break;

                        case DoorControllerType.Solrovia1064Cri:

                            solrovia1064CriReaderSupport();
                            break;

                        case DoorControllerType.Solrovia1067Cri:

                            solrovia1067CriReaderSupport();
                            break;

                        // VirtualDoor and AlarmAreas offer the same models as Solrovia1076Cri.
                        case DoorControllerType.Solrovia1076Cri:
                        case DoorControllerType.VirtualDoor:
                        case DoorControllerType.AlarmAreas:

                            solrovia1076CriReaderSupport();
                            break;

                        case DoorControllerType.Timecon:

                            timeconTtcReaderSupport();
                            break;

                        case DoorControllerType.Wyreless:

                            wyrelessReaderSupport();
                            break;

                        case DoorControllerType.Aperio:

                            aperioSupport();
                            break;

                        case DoorControllerType.EyelockAccess:

                            eyelockAccessSupport();
                            break;

                        case DoorControllerType.Solrovia8501:

                            solrovia8501IOSupport();
                            break;
                    }

                    // Records the resolved type, which is the parent's type when the parent branch
                    // was taken. It is recorded whether or not a case matched.
                    currentInterface = doorControllerType;
                }


                // Only the model values go into the collection. Their display names come back
                // through ConvertTo, which searches this same dictionary.
                standardValues = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return standardValues;
        }

        /// <summary>
        /// True marks the collection as the complete set of valid values, so only listed models are
        /// offered.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Accepts ReaderModelType as a destination in addition to whatever EnumConverter accepts.
        /// Exceptions are displayed and false is returned.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(ReaderModelType))
                {
                    result = true;
                }
                else
                {
                    // Any other destination is decided by EnumConverter.
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns string.Empty when conversion throws, or when a model is not in the list and no
        /// reader is available for the fallback.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string str = string.Empty;

            try
            {
                // Only a ReaderModelType formatted as a string uses the dictionary. Every other
                // combination goes to the base converter.
                if (destinationType == typeof(string) && value is ReaderModelType)
                {
                    // The reader is used twice: to test whether the dictionary is stale and to
                    // supply the fallback name below.
                    var reader = context == null ? null : context.Instance as LegacyReader;

                    // Example: the list was built for a Solrovia1061 reader and a reader on a
                    // Solrovia1064Cri is now formatted. The types differ, so the list is rebuilt
                    // before the search. The test reads the reader's own DoorController, while the
                    // build may have recorded a parent controller's type.
                    if (list.Count == 0 || (reader != null && reader.DoorController.InterfaceType != currentInterface))
                    {
                        // Called for its effect on list and currentInterface; the returned
                        // collection is discarded. If the build throws partway, the error is
                        // displayed and the search below runs over the entries added before the
                        // failure.
                        GetStandardValues(context);
                    }

                    // Linear search by value over the current list, keeping the first name whose
                    // model matches. NotSupported always matches the first entry.
                    foreach (KeyValuePair<string, ReaderModelType> item in list)
                    {
                        if (item.Value == (ReaderModelType)value)
                        {
                            str = item.Key;
                            break;
                        }
                    }

                    // An empty result means the model is not offered for this controller. Without
                    // a reader, the empty string is returned as is.
                    if (string.IsNullOrEmpty(str) && reader != null)
                    {
                        // This call can set reader.Model to NotSupported, so formatting a value
                        // can change the reader being displayed.
                        str = unsupportedModelType(reader);
                    }
                }
                else
                {
                    // The cast to string throws if the base converter returns a non-string. The
                    // catch then leaves str empty.
                    str = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return str;
        }

        /// <summary>
        /// Accepts string as a source, in addition to whatever EnumConverter accepts. Exceptions
        /// are displayed and false is returned.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <summary>
        /// Resolves a display name against the dictionary as last built, without rebuilding it.
        /// Example: after a Timecon build the list holds only the NotSupported, ATR200 and
        /// MIFARE_Classic_Plus names, so converting the APR2000 name throws, the error is displayed
        /// and null is returned.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;

                if (stringValue != null)
                {
                    // The indexer throws KeyNotFoundException for a name not in the list. Matching
                    // uses the default string comparer, which is ordinal and case-sensitive, so
                    // the text must equal the resource string exactly.
                    result = list[stringValue];
                }
                else
                {
                    // Values that are not strings are converted by EnumConverter.
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Solrovia1061 models. This is the Solrovia1062 list without ParadoxScrambleKeypad,
        /// APR2000, MiFARE_Select and ParadoxProximityRMX.
        /// </summary>
        private void solrovia1061ReaderSupport()
        {
            // Each key is the resource string found under LegacyReader_Enum_ModelType_ plus the
            // enum member's name. Renaming a member changes which resource is read, both here and
            // in unsupportedModelType.
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR200.ToString()), ReaderModelType.ATR200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR220.ToString()), ReaderModelType.ATR220);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2200.ToString()), ReaderModelType.ATR2200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2210.ToString()), ReaderModelType.ATR2210);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2211.ToString()), ReaderModelType.ATR2211);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2212.ToString()), ReaderModelType.ATR2212);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR230.ToString()), ReaderModelType.ATR230);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM100.ToString()), ReaderModelType.MIFARE_RM100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM200.ToString()), ReaderModelType.MIFARE_RM200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM300.ToString()), ReaderModelType.MIFARE_RM300);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM400.ToString()), ReaderModelType.MIFARE_RM400);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM500.ToString()), ReaderModelType.MIFARE_RM500);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RBH.ToString()), ReaderModelType.RBH);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK404.ToString()), ReaderModelType.RPK404);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK804.ToString()), ReaderModelType.RPK804);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR100.ToString()), ReaderModelType.ATR100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.BCR101.ToString()), ReaderModelType.BCR101);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.LPR200.ToString()), ReaderModelType.LPR200);
		}

        /// <summary>
        /// Holds the same entries, in the same order, as solrovia1062KeypadReaderSupport.
        /// </summary>
        private void solrovia1062CriReaderSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxScrambleKeypad.ToString()), ReaderModelType.ParadoxScrambleKeypad);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.APR2000.ToString()), ReaderModelType.APR2000);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR200.ToString()), ReaderModelType.ATR200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR220.ToString()), ReaderModelType.ATR220);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2200.ToString()), ReaderModelType.ATR2200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2210.ToString()), ReaderModelType.ATR2210);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2211.ToString()), ReaderModelType.ATR2211);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2212.ToString()), ReaderModelType.ATR2212);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR230.ToString()), ReaderModelType.ATR230);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM100.ToString()), ReaderModelType.MIFARE_RM100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM200.ToString()), ReaderModelType.MIFARE_RM200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM300.ToString()), ReaderModelType.MIFARE_RM300);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM400.ToString()), ReaderModelType.MIFARE_RM400);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM500.ToString()), ReaderModelType.MIFARE_RM500);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MiFARE_Select.ToString()), ReaderModelType.MiFARE_Select);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxProximityRMX.ToString()), ReaderModelType.ParadoxProximityRMX);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RBH.ToString()), ReaderModelType.RBH);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK404.ToString()), ReaderModelType.RPK404);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK804.ToString()), ReaderModelType.RPK804);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR100.ToString()), ReaderModelType.ATR100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.BCR101.ToString()), ReaderModelType.BCR101);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.LPR200.ToString()), ReaderModelType.LPR200);
		}

        /// <summary>
        /// 23 models plus NotSupported gives 24 choices, the same as the Cri variant. An edit to
        /// one of the two 1062 lists does not carry over to the other.
        /// </summary>
        private void solrovia1062KeypadReaderSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxScrambleKeypad.ToString()), ReaderModelType.ParadoxScrambleKeypad);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.APR2000.ToString()), ReaderModelType.APR2000);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR200.ToString()), ReaderModelType.ATR200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR220.ToString()), ReaderModelType.ATR220);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2200.ToString()), ReaderModelType.ATR2200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2210.ToString()), ReaderModelType.ATR2210);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2211.ToString()), ReaderModelType.ATR2211);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2212.ToString()), ReaderModelType.ATR2212);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR230.ToString()), ReaderModelType.ATR230);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM100.ToString()), ReaderModelType.MIFARE_RM100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM200.ToString()), ReaderModelType.MIFARE_RM200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM300.ToString()), ReaderModelType.MIFARE_RM300);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM400.ToString()), ReaderModelType.MIFARE_RM400);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM500.ToString()), ReaderModelType.MIFARE_RM500);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MiFARE_Select.ToString()), ReaderModelType.MiFARE_Select);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxProximityRMX.ToString()), ReaderModelType.ParadoxProximityRMX);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RBH.ToString()), ReaderModelType.RBH);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK404.ToString()), ReaderModelType.RPK404);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK804.ToString()), ReaderModelType.RPK804);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR100.ToString()), ReaderModelType.ATR100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.BCR101.ToString()), ReaderModelType.BCR101);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.LPR200.ToString()), ReaderModelType.LPR200);
		}

        /// <summary>
        /// Only this list and the Solrovia1076Cri list offer ATR3200Lite and ATR3200Touch, and both
        /// omit ATR100 and LPR200. The Solrovia1076Cri list is this one without APR2000 and with
        /// HIDIclass.
        /// </summary>
        private void solrovia1064CriReaderSupport()
        {
            // 23 models plus NotSupported gives 24 choices.
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.APR2000.ToString()), ReaderModelType.APR2000);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR200.ToString()), ReaderModelType.ATR200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2200.ToString()), ReaderModelType.ATR2200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2211.ToString()), ReaderModelType.ATR2211);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2212.ToString()), ReaderModelType.ATR2212);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR230.ToString()), ReaderModelType.ATR230);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM100.ToString()), ReaderModelType.MIFARE_RM100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM200.ToString()), ReaderModelType.MIFARE_RM200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM400.ToString()), ReaderModelType.MIFARE_RM400);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MiFARE_Select.ToString()), ReaderModelType.MiFARE_Select);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MPCard.ToString()), ReaderModelType.MPCard);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_CLASSIC2K.ToString()), ReaderModelType.MIFARE_CLASSIC2K);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ClamCardsFormat1.ToString()), ReaderModelType.ClamCardsFormat1);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ClamCardsFormat2.ToString()), ReaderModelType.ClamCardsFormat2);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxProximityRMX.ToString()), ReaderModelType.ParadoxProximityRMX);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.SALTOFUSION.ToString()), ReaderModelType.SALTOFUSION);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RBH.ToString()), ReaderModelType.RBH);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK404.ToString()), ReaderModelType.RPK404);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR3200Lite.ToString()), ReaderModelType.ATR3200Lite);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK804.ToString()), ReaderModelType.RPK804);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.BCR101.ToString()), ReaderModelType.BCR101);
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR3200Touch.ToString()), ReaderModelType.ATR3200Touch);
		}

        /// <summary>
        /// Compared with the Solrovia1064Cri list, this adds ATR220, ATR2210, MIFARE_RM300,
        /// MIFARE_RM500, ATR100 and LPR200. It leaves out MPCard, MIFARE_CLASSIC2K,
        /// ClamCardsFormat2 and both ATR3200 models.
        /// </summary>
        private void solrovia1067CriReaderSupport()
        {
            // 24 models here make this the largest list, 25 choices including NotSupported.
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.APR2000.ToString()), ReaderModelType.APR2000);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR200.ToString()), ReaderModelType.ATR200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR220.ToString()), ReaderModelType.ATR220);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2200.ToString()), ReaderModelType.ATR2200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2210.ToString()), ReaderModelType.ATR2210);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2211.ToString()), ReaderModelType.ATR2211);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2212.ToString()), ReaderModelType.ATR2212);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR230.ToString()), ReaderModelType.ATR230);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM100.ToString()), ReaderModelType.MIFARE_RM100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM200.ToString()), ReaderModelType.MIFARE_RM200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM300.ToString()), ReaderModelType.MIFARE_RM300);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM400.ToString()), ReaderModelType.MIFARE_RM400);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM500.ToString()), ReaderModelType.MIFARE_RM500);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MiFARE_Select.ToString()), ReaderModelType.MiFARE_Select);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ClamCardsFormat1.ToString()), ReaderModelType.ClamCardsFormat1);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxProximityRMX.ToString()), ReaderModelType.ParadoxProximityRMX);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.SALTOFUSION.ToString()), ReaderModelType.SALTOFUSION);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK404.ToString()), ReaderModelType.RPK404);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RBH.ToString()), ReaderModelType.RBH);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK804.ToString()), ReaderModelType.RPK804);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR100.ToString()), ReaderModelType.ATR100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.BCR101.ToString()), ReaderModelType.BCR101);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.LPR200.ToString()), ReaderModelType.LPR200);
		}

        /// <summary>
        /// Serves three interface types: Solrovia1076Cri, VirtualDoor and AlarmAreas. 23 models
        /// plus NotSupported gives 24 choices, so an edit here changes the choices for all three.
        /// </summary>
        private void solrovia1076CriReaderSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR200.ToString()), ReaderModelType.ATR200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2200.ToString()), ReaderModelType.ATR2200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2211.ToString()), ReaderModelType.ATR2211);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR2212.ToString()), ReaderModelType.ATR2212);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR230.ToString()), ReaderModelType.ATR230);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM100.ToString()), ReaderModelType.MIFARE_RM100);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM200.ToString()), ReaderModelType.MIFARE_RM200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.HIDIclass.ToString()), ReaderModelType.HIDIclass);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_RM400.ToString()), ReaderModelType.MIFARE_RM400);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MiFARE_Select.ToString()), ReaderModelType.MiFARE_Select);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MPCard.ToString()), ReaderModelType.MPCard);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_CLASSIC2K.ToString()), ReaderModelType.MIFARE_CLASSIC2K);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ClamCardsFormat1.ToString()), ReaderModelType.ClamCardsFormat1);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ClamCardsFormat2.ToString()), ReaderModelType.ClamCardsFormat2);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxProximityRMX.ToString()), ReaderModelType.ParadoxProximityRMX);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.SALTOFUSION.ToString()), ReaderModelType.SALTOFUSION);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RBH.ToString()), ReaderModelType.RBH);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK404.ToString()), ReaderModelType.RPK404);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR3200Lite.ToString()), ReaderModelType.ATR3200Lite);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK804.ToString()), ReaderModelType.RPK804);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.BCR101.ToString()), ReaderModelType.BCR101);
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR3200Touch.ToString()), ReaderModelType.ATR3200Touch);
		}

        /// <summary>
        /// Two models plus NotSupported gives 3 choices.
        /// </summary>
        private void timeconTtcReaderSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ATR200.ToString()), ReaderModelType.ATR200);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
		}

        /// <summary>
        /// One model plus NotSupported gives 2 choices, the smallest list built from a matched
        /// case.
        /// </summary>
        private void wyrelessReaderSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
		}

        /// <summary>
        /// Two models plus NotSupported gives 3 choices. AperioNode is added in no other list.
        /// </summary>
        private void aperioSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxProximityRMX.ToString()), ReaderModelType.ParadoxProximityRMX);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.AperioNode.ToString()), ReaderModelType.AperioNode);
		}

        /// <summary>
        /// Two models plus NotSupported gives 3 choices. EyelockAccess is added only here, and
        /// HIDIclass appears only here and in the Solrovia1076Cri and Solrovia8501 lists.
        /// </summary>
        private void eyelockAccessSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.EyelockAccess.ToString()), ReaderModelType.EyelockAccess);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.HIDIclass.ToString()), ReaderModelType.HIDIclass);
		}

        /// <summary>
        /// Five models plus NotSupported gives 6 choices.
        /// </summary>
        private void solrovia8501IOSupport()
        {
            list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.MIFARE_Classic_Plus.ToString()), ReaderModelType.MIFARE_Classic_Plus);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.RPK404.ToString()), ReaderModelType.RPK404);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.SALTOFUSION.ToString()), ReaderModelType.SALTOFUSION);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.ParadoxProximityRMX.ToString()), ReaderModelType.ParadoxProximityRMX);
			list.Add(ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.HIDIclass.ToString()), ReaderModelType.HIDIclass);
		}

        /// <summary>
        /// Chooses the name for a model the current controller does not offer. The listed legacy
        /// models keep their own name and value, and any other model is reset to NotSupported.
        /// Example: a reader set to HIDprox on a Solrovia1061 shows the HIDprox name and stays
        /// HIDprox. A reader set to APR2000 on the same controller, whose list lacks APR2000, shows
        /// "not supported" and becomes NotSupported.
        /// </summary>
        private static string unsupportedModelType(LegacyReader reader)
        {
            // Starts from the NotSupported name. The listed cases replace it, and the default case
            // leaves it but also rewrites the reader's model.
            string stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.NotSupported.ToString());

            // Switches on reader.Model, not on the value passed to ConvertTo, so the name chosen
            // follows the reader's stored model.
            switch (reader.Model)
            {
                case ReaderModelType.EDGE_ATR200:
                    stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.EDGE_ATR200.ToString());
                    break;

                case ReaderModelType.OrgAtlasGenieOffline:
                    stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.OrgAtlasGenieOffline.ToString());
                    break;

                case ReaderModelType.EDGE_ATR230:
                    stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.EDGE_ATR230.ToString());
                    break;

                case ReaderModelType.HIDprox:
                    stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.HIDprox.ToString());
                    break;

                case ReaderModelType.PIV:
                    stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.PIV.ToString());
                    break;

                case ReaderModelType.EmbeddedwdManchester62bit:
                    stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.EmbeddedwdManchester62bit.ToString());
                    break;

                case ReaderModelType.EmbeddedwdWiegand26bit:
                    stringValue = ResourceManager.GetString("LegacyReader_Enum_ModelType_" + ReaderModelType.EmbeddedwdWiegand26bit.ToString());
                    break;

                default:
                    // Writing the model here means that, after a reader with an unlisted model is
                    // formatted, later reads of reader.Model return NotSupported.
                    reader.Model = ReaderModelType.NotSupported;
                    break;
            }

            return stringValue;
        }

        #endregion
    }
}
