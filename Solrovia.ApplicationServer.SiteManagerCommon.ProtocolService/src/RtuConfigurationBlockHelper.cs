/*
 * Works out which controller configuration data files, dependent download paths and license
 * strings must be sent when objects change. It reads RtuConfigurationBlockAttribute and
 * RtuLicenseAttribute markings on classes and properties through reflection and turns each record
 * into a ".DAT" file name. In standard alarm-panel mode, "RA" records are shifted by 100, and the
 * "RN*" wildcard expands into a port record and a priority record. To decide what changed, old and
 * new objects are compared with a recursive reflective equality check, guarded against cycles by a
 * per-call dictionary of type names and depths. Each public method builds its own result list and
 * passes it down to the private helpers, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using Solrovia.Messaging.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using System.Text.RegularExpressions;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using System.Globalization;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Configuration.ConfigurationCommon;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    public static class RtuConfigurationBlockHelper
    {
        /// <summary>
        /// Builds a freshly constructed instance of the matching class and hands it to the instance
        /// overload. Any values that the overload reads from the instance, such as a port's id and
        /// priority or nested property values, are therefore whatever that class's constructor
        /// sets.
        /// </summary>
        public static ICollection<String> GetRecordList(OpenAlveVikType objectType, string propertyName, AlarmPanelOperatingMode  operatingMode)
        {
            switch (objectType)
            {
                case OpenAlveVikType.Controller:
                    return GetRecordList(new Controller(), propertyName, operatingMode); 

                case OpenAlveVikType.Area:
                    return GetRecordList(new Area(), propertyName, operatingMode);

                case OpenAlveVikType.SolroviaPort:
                    return GetRecordList(new SolroviaPort(), propertyName, operatingMode);

                case OpenAlveVikType.Device:
                    return GetRecordList(new Device(), propertyName, operatingMode);

                case OpenAlveVikType.Keypad:
                    return GetRecordList(new Keypad(), propertyName, operatingMode);

                case OpenAlveVikType.Vault:
                    return GetRecordList(new Vault(), propertyName, operatingMode);

                case OpenAlveVikType.Camera:
                    return GetRecordList(new Camera(), propertyName, operatingMode);

                case OpenAlveVikType.Input:
                    return GetRecordList(new Input(), propertyName, operatingMode);

                case OpenAlveVikType.Output:
                    return GetRecordList(new Output(), propertyName, operatingMode);

                case OpenAlveVikType.Reader:
                    return GetRecordList(new LegacyReader(), propertyName, operatingMode);

                case OpenAlveVikType.DoorController:
                    return GetRecordList(new DoorController(), propertyName, operatingMode);

                case OpenAlveVikType.Door:
                    return GetRecordList(new Door(), propertyName, operatingMode);

                case OpenAlveVikType.PowerSupply:
                    return GetRecordList(new PowerSupply(), propertyName, operatingMode);

                case OpenAlveVikType.AreaProfile:
                    return GetRecordList(new AreaProfile(), propertyName, operatingMode);

                case OpenAlveVikType.CardType:
                    return GetRecordList(new CardType(), propertyName, operatingMode);

                case OpenAlveVikType.Counter:
                    return GetRecordList(new Counter(), propertyName, operatingMode);

                case OpenAlveVikType.Trigger:
                    return GetRecordList(new Trigger(), propertyName, operatingMode);

                case OpenAlveVikType.Elevator:
                    return GetRecordList(new Elevator(), propertyName, operatingMode);

                case OpenAlveVikType.AnalogInput:
                    return GetRecordList(new AnalogueInput(), propertyName, operatingMode);

                case OpenAlveVikType.Macro:
                    return GetRecordList(new Macro(), propertyName, operatingMode);
            }

            // A type with no case here returns null. The instance overload returns an empty list
            // for a null object instead, so callers see two different results for "nothing".
            return null;
        }

        /// <summary>
        /// Adds the class-level blocks first, then the blocks of the named property. If the class
        /// has no property with that name, it adds the blocks of each attributed property whose
        /// value contains a property of that name anywhere below it. For example, if propertyName
        /// exists only on an object held by attributed property P, then P's records are added.
        /// </summary>
        public static ICollection<String> GetRecordList(AlveVik alveVik, string propertyName, AlarmPanelOperatingMode operatingMode)
        {
            List<string> blocks = new List<string>();
            if (alveVik != null)
            {
                RtuConfigurationBlockAttribute[] attributes = alveVik.GetType().GetCustomAttributes(typeof(RtuConfigurationBlockAttribute), false) as RtuConfigurationBlockAttribute[];
                // Ports pass their physical id and priority so that an "RN*" record expands to
                // port-specific files. Every other object passes 0 and the default priority, for
                // which "RN*" adds nothing.
                if (alveVik is SolroviaPort)
                {
                    SolroviaPort port = alveVik as SolroviaPort;
                    AddConfigurationBlocks(attributes, blocks, operatingMode, port.PhysicalId, port.PortPriority);
                }
                else
                {
                    AddConfigurationBlocks(attributes, blocks, operatingMode);
                }

                // The lookup is by exact, case-sensitive public name; a null propertyName makes
                // Type.GetProperty throw ArgumentNullException.
                PropertyInfo property = alveVik.GetType().GetProperty(propertyName);
                if (property != null)
                {
                    RtuConfigurationBlockAttribute[] innerAttributes = property.GetCustomAttributes(typeof(RtuConfigurationBlockAttribute), false) as RtuConfigurationBlockAttribute[];
                    if ((innerAttributes != null) && (innerAttributes.Length > 0))
                    {
                        if (alveVik is SolroviaPort)
                        {
                            SolroviaPort port = alveVik as SolroviaPort;
                            AddConfigurationBlocks(innerAttributes, blocks, operatingMode, port.PhysicalId, port.PortPriority);
                        }
                        else
                        {
                            AddConfigurationBlocks(innerAttributes, blocks, operatingMode);
                        }
                    }
                }
                else
                {
                    // This fallback scan runs only when the named property is not declared
                    // directly on the object's type.
                    foreach (PropertyInfo currentProperty in alveVik.GetType().GetProperties())
                    {
                        RtuConfigurationBlockAttribute[] innerAttributes = currentProperty.GetCustomAttributes(typeof(RtuConfigurationBlockAttribute), false) as RtuConfigurationBlockAttribute[];
                        if ((innerAttributes != null) && (innerAttributes.Length > 0))
                        {
                            object value = currentProperty.GetValue(alveVik, null);
                            List<RtuConfigurationBlockAttribute> tempAttributes = new List<RtuConfigurationBlockAttribute>(innerAttributes);
                            // A match adds this outer property's own records, not any records
                            // declared on the nested property that matched.
                            if (HasProperty(value, propertyName, tempAttributes))
                            {
                                if (alveVik is SolroviaPort)
                                {
                                    SolroviaPort port = alveVik as SolroviaPort;
                                    AddConfigurationBlocks(tempAttributes, blocks, operatingMode, port.PhysicalId, port.PortPriority);
                                }
                                else
                                {
                                    AddConfigurationBlocks(tempAttributes, blocks, operatingMode);
                                }
                            }
                        }
                    }
                }
            }

            return blocks;        
        }

        /// <summary>
        /// Passing a null original makes every attributed property count as changed, so the full
        /// set of records is returned.
        /// </summary>
        public static ICollection<String> GetRecordList(AlveVik alveVik, AlarmPanelOperatingMode operatingMode)
        {
            return GetModifiedRecordList(null, alveVik, operatingMode);
        }

        /// <summary>
        /// Class-level blocks are always included. Each attributed property then adds its blocks
        /// when original is null or when its old and new values differ according to IsObjectEqual.
        /// original's type must expose every attributed public property of modified under the same
        /// name.
        /// </summary>
        public static ICollection<String> GetModifiedRecordList(AlveVik original, AlveVik modified, AlarmPanelOperatingMode operatingMode)
        {
            List<string> blocks = new List<string>();
            if (modified != null)
            {
                RtuConfigurationBlockAttribute[] attributes = modified.GetType().GetCustomAttributes(typeof(RtuConfigurationBlockAttribute), false) as RtuConfigurationBlockAttribute[];
                if (modified is SolroviaPort)
                {
                    SolroviaPort port = modified as SolroviaPort;
                    AddConfigurationBlocks(attributes, blocks, operatingMode, port.PhysicalId, port.PortPriority);
                }
                else
                {
                    AddConfigurationBlocks(attributes, blocks, operatingMode);
                }
                
                foreach (PropertyInfo currentProperty in modified.GetType().GetProperties())
                {
                    RtuConfigurationBlockAttribute[] innerAttributes = currentProperty.GetCustomAttributes(typeof(RtuConfigurationBlockAttribute), false) as RtuConfigurationBlockAttribute[];
                    if ((innerAttributes != null) && (innerAttributes.Length > 0))
                    {
                        object value = currentProperty.GetValue(modified, null);

                        if (original == null)
                        {
                            if (modified is SolroviaPort)
                            {
                                SolroviaPort port = modified as SolroviaPort;
                                AddConfigurationBlocks(innerAttributes, blocks, operatingMode, port.PhysicalId, port.PortPriority);
                            }
                            else
                            {
                                AddConfigurationBlocks(innerAttributes, blocks, operatingMode);
                            }
                        }
                        else
                        {
                            // The property is looked up by name on original's own type, so it is
                            // read even when the two objects are of different classes that share
                            // the property.
                            object originalValue = original.GetType().GetProperty(currentProperty.Name).GetValue(original, null);

                            // A new tree per property keeps the cycle tracking of one property
                            // from affecting the next. The comparison only passes tempAttributes
                            // along, so after AddRange it holds just this property's attributes.
                            List<RtuConfigurationBlockAttribute> tempAttributes = new List<RtuConfigurationBlockAttribute>();
                            if (!IsObjectEqual(originalValue, value, tempAttributes, 0, new Dictionary<string, int>()))
                            {
                                tempAttributes.AddRange(innerAttributes);
                                // Wildcard port details are read from the modified object, so a
                                // changed id or priority yields the new port's records.
                                if (original is SolroviaPort)
                                {
                                    SolroviaPort port = modified as SolroviaPort;
                                    AddConfigurationBlocks(tempAttributes, blocks, operatingMode, port.PhysicalId, port.PortPriority);
                                }
                                else
                                {
                                    AddConfigurationBlocks(innerAttributes, blocks, operatingMode);
                                }
                            }
                        }
                    }
                }
            }

            return blocks;
        }

        /// <summary>
        /// Reports changed calendar, schedule and card-profile references on both the container and
        /// the updated data object. A null original treats every reference as new, while modified
        /// is dereferenced and must not be null.
        /// </summary>
        public static ICollection<String> GetModifiedDependentList(AlveVikGeneric original, AlveVikGeneric modified)
        {
            List<string> blocks = new List<string>();

            //Solrovia object container level - not storage objectTime object, not data object. Example calendar
            getModifiedProperties(blocks, original == null ? null : original.Container, modified.Container, new List<Type>() { typeof(SolroviaCalendar) });

            //Solrovia data level schedules and card profiles. May include configuration object directly or indirectly through array within in data object
            getModifiedProperties(blocks, original == null ? null : original.GetUpdatedDataObject(), modified.GetUpdatedDataObject(), new List<Type>() { typeof(AreaSchedule), typeof(Reader8003Schedule), typeof(BasicSchedule), typeof(LegacyCardFormat) });

            return blocks;

        }

        /// <summary>
        /// Looks the property up on the data object first and on the container second. It returns
        /// an empty string when neither has the property, when the property lacks a
        /// NodeRelationAttribute, or when the relation type has no folder.
        /// </summary>
        public static string GetDependentDownLoadName(AlveVikGeneric alveVik, string propertyName)
        {
            string updateFileName = string.Empty;
            PropertyInfo property=alveVik.DataObject.GetType().GetProperty(propertyName);
            if(property==null)
                property= alveVik.Container.GetType().GetProperty(propertyName);
            
            if (property != null)
            {
                NodeRelationAttribute attribute = property.GetCustomAttribute(typeof(NodeRelationAttribute)) as NodeRelationAttribute;
                if (attribute != null)
                {
                    updateFileName = getDownLoadName(attribute.RelationType);
                }
            }
            return updateFileName;
        }

        /// <summary>
        /// Produces "LicenseType.count" strings for the license properties that changed. Both
        /// controllers must be non-null. A null modified license yields an empty list.
        /// </summary>
        public static ICollection<String> GetModifiedLicenseList(Controller original, Controller modified)
        {
            List<string> licenses = new List<string>();

            Type orignalLicenseType = null;
            Type modifiedLicenseType = null;
            License originalLicense = null;
            License modifiedLicense = null;

            if(original.License!=null)
                orignalLicenseType = original.License.GetType();
            if (modified.License != null)
                modifiedLicenseType = modified.License.GetType();
            // When the license class differs between the two controllers, the original license is
            // ignored, so every attributed property of the new license is reported as if new.
            if (orignalLicenseType == modifiedLicenseType)
                originalLicense = original.License;
            modifiedLicense = modified.License;

            if (modifiedLicense != null)
            {
                foreach (PropertyInfo currentProperty in modifiedLicenseType.GetProperties())
                {
                    RtuLicenseAttribute[] innerAttributes = currentProperty.GetCustomAttributes(typeof(RtuLicenseAttribute), false) as RtuLicenseAttribute[];
                    if ((innerAttributes != null) && (innerAttributes.Length > 0))
                    {
                        object value = currentProperty.GetValue(modifiedLicense, null);

                        if (originalLicense == null)
                        {
                            // Convert.ToInt32 turns enums and numbers into their integer value and
                            // booleans into 0 or 1. On a brand-new license, the memory model also
                            // goes through this path, as a single count rather than the two flags
                            // set below.
                            AddLicenses(innerAttributes, licenses, Convert.ToInt32(value, CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            object originalValue = modifiedLicenseType.GetProperty(currentProperty.Name).GetValue(originalLicense, null);
                            // Equals is called on boxed values, so an enum or number counts as
                            // unchanged only when both its type and its value match.
                            if (!value.Equals(originalValue)) 
                            {
                                // A changed memory model is expressed as two flags. For example,
                                // M2 emits "MemoryLimitError.0" and "MemoryLimitWarning.1", while
                                // M3 emits only "MemoryLimitError.1".
                                if (currentProperty.PropertyType == typeof(ControllerMemoryModel))
                                {
                                    ControllerMemoryModel memoryModel = (ControllerMemoryModel)value;
                                    switch (memoryModel)
                                    {
                                        case ControllerMemoryModel.M3:
                                            AddLicense(ControllerLicenseType.MemoryLimitError, licenses, 1);
                                            break;
                                        case ControllerMemoryModel.M2:
                                            AddLicense(ControllerLicenseType.MemoryLimitError, licenses, 0);
                                            AddLicense(ControllerLicenseType.MemoryLimitWarning, licenses, 1);
                                            break;
                                        case ControllerMemoryModel.M1:
                                        // M1 and any unlisted value clear both memory-limit flags.
                                        default:
                                            AddLicense(ControllerLicenseType.MemoryLimitError, licenses, 0);
                                            AddLicense(ControllerLicenseType.MemoryLimitWarning, licenses, 0);
                                            break;
                                    }
                                }
                                else
                                {
                                    AddLicenses(innerAttributes, licenses, Convert.ToInt32(value, CultureInfo.InvariantCulture));
                                }
                            }
                        }
                    }
                }
            }

            return licenses;

        }

        /// <summary>
        /// Returns the complete list of files for a controller, without looking at any change. A
        /// hardware type with no case contributes no hardware "RN" files. The fixed lists share no
        /// names, so no entry is added twice even without a Contains check.
        /// </summary>
        public static ICollection<String> GetRecordList(Controller controller, IList<PortPriority> portPriorities)
        {
            List<string> blocks = new List<string>();
            switch (controller.HardwareType)
            {
                case HardwareType.RB2000:
                    blocks.AddRange(new string[] { "RN1.DAT", "RN2.DAT", "RN3.DAT", "RN4.DAT", "RN5.DAT", "RN6.DAT", "RN7.DAT", "RN8.DAT", "RN9.DAT", "RN10.DAT", "RN11.DAT", "RN12.DAT" });
                    break;
                case HardwareType.RB100:
                    blocks.AddRange(new string[] { "RN1.DAT", "RN2.DAT", "RN3.DAT", "RN4.DAT", "RN9.DAT", "RN10.DAT"});
                    break;
                case HardwareType.InfairvisionAccessControll:
                case HardwareType.VSRack:
                    blocks.AddRange(new string[] { "RN11.DAT", "RN1.DAT", "RN3.DAT", "RN4.DAT", "RN9.DAT", "RN10.DAT" });
                    if (controller.HardwareType == HardwareType.VSRack)
                        blocks.Add("RN12.DAT");
                    break;
               
            }

            string[] alarmPanelBlocks = new string[]{"RA0.DAT", "RA1.DAT", "RA2.DAT", "RA3.DAT", "RA4.DAT", "RA5.DAT",
                                                "RA6.DAT", "RA7.DAT", "RA8.DAT", "RA9.DAT", "RA11.DAT", "RA12.DAT",
                                                "RA13.DAT", "RA14.DAT", "RA16.DAT", "RA18.DAT", "RA19.DAT", "RA21.DAT",
                                                "RA23.DAT", "RA24.DAT", "RA25.DAT"};
            // Every mode other than EnhancedMode takes the shifted numbering here, while
            // AddConfigurationBlocks shifts only in StandardMode.
            if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhancedMode)
            {
                blocks.AddRange(alarmPanelBlocks);
            }
            else
            {
                // Each fixed name matches this pattern. The number is read back from the blockCode
                // group; for example, "RA16.DAT" becomes "RA116.DAT".
                Regex alarmBlockRegEx = new Regex(@"RA(?<blockCode>\d+)\.DAT");
                foreach (string currentBlock in alarmPanelBlocks)
                {
                    if (alarmBlockRegEx.Match(currentBlock).Success)
                    {
                        int blockNumber = Int32.Parse(alarmBlockRegEx.Match(currentBlock).Result("${blockCode}"), CultureInfo.InvariantCulture);
                        blocks.Add(string.Format(CultureInfo.InvariantCulture, "RA{0}.DAT", blockNumber + 100));
                    }
                }
            }

            blocks.AddRange(new string[]{"RC0.DAT", "RC3.DAT", "RC4.DAT", "RC6.DAT", "RC9.DAT", "RC10.DAT",
                                        "RC11.DAT", "RC12.DAT", "RC13.DAT", "RC15.DAT", "RC17.DAT"});
            blocks.AddRange(new string[] { "BM0.DAT", "BM1.DAT", "BM2.DAT", "BM3.DAT", "BM4.DAT" });

            blocks.AddRange(new string[] { "RN14.DAT", "RN16.DAT", "RN17.DAT" });

            // A priority file is added only for a priority present in the list. The files always
            // come in the order High, Medium, Normal, Low, whatever the order of the list, using
            // the same mapping as the "RN*" wildcard.
            if (portPriorities != null && portPriorities.Count > 0)
            {
                if (portPriorities.Contains(PortPriority.High))
                    blocks.Add("RN18.DAT");
                if (portPriorities.Contains(PortPriority.Medium))
                    blocks.Add("RN19.DAT");
                if (portPriorities.Contains(PortPriority.Normal))
                    blocks.Add("RN20.DAT");
                if (portPriorities.Contains(PortPriority.Low))
                    blocks.Add("RN23.DAT");
            }

            blocks.AddRange(new string[] { "RN21.DAT", "RN22.DAT", "RN24.DAT", "RN25.DAT", "RN26.DAT", "RN27.DAT", "RN28.DAT", "RN29.DAT", "RN30.DAT", "RN32.DAT" });

            return blocks;
        }

        /// <summary>
        /// Compares in this order: nulls, then runtime types, then value types and strings by
        /// Equals, then IComparable by CompareTo. Collections are compared by count and then
        /// element by element through their indexer. Any other object is compared public property
        /// by public property, recursively. When the cycle guard fires, the result is false, so a
        /// repeated type is treated as changed and its records get sent.
        /// </summary>
        private static bool IsObjectEqual(object first, object second, List<RtuConfigurationBlockAttribute> attributes, int depth, Dictionary<string, int> tree)
        {
            if (first == null && second == null)
                return true;
            else if (first == null && second != null || second == null && first != null)
                return false;
            else if (first.GetType() != second.GetType())
                return false;
            
            Type oType = first.GetType();
            if (oType.IsValueType || oType == typeof(string))
            {
                return first.Equals(second);
            }
            else if(first is IComparable)
            {
                return ((IComparable)first).CompareTo(second) == 0;
            }
            else if (first is ICollection && second is ICollection)
            {
                ICollection firstCollection = (ICollection)first;
                ICollection secondCollection = (ICollection)second;
                if (firstCollection.Count != secondCollection.Count)
                    return false;

                // The collection's type must declare a DefaultMemberAttribute naming an indexer
                // that takes a single int, the way List<T> names Item. Element i is then read
                // through that indexer.
                String firstPropName =((DefaultMemberAttribute)first.GetType().GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0]).MemberName;
                String secondPropName = ((DefaultMemberAttribute)second.GetType().GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0]).MemberName;
                PropertyInfo firstProperty = first.GetType().GetProperty(firstPropName);
                PropertyInfo secondProperty = second.GetType().GetProperty(secondPropName);

                for (int i = 0; i < firstCollection.Count; i++)
                {
                    // The cycle guard is checked before every element at the collection's own
                    // depth, and each element is compared one level deeper.
                    if (HasInfiniteLoop(oType, tree,depth))
                        return false;

                    if (!IsObjectEqual(firstProperty.GetValue(first, new object[] { i }), secondProperty.GetValue(second, new object[] { i }), attributes, depth + 1, tree))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // The guard records this type's first depth. depth is raised once, so all
                // properties of this object are compared one level deeper.
                if (HasInfiniteLoop(oType, tree, depth))
                    return false;
                depth++;
                foreach (PropertyInfo currentProperty in oType.GetProperties())
                {
                    if (!IsObjectEqual(currentProperty.GetValue(first, null), currentProperty.GetValue(second, null), attributes, depth, tree))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs a depth-first search for a property with the given name across obj's public
        /// properties, nested reference values and collection elements. Value types and strings are
        /// leaves and never match. Every property getter along the way is invoked.
        /// </summary>
        private static bool HasProperty(object obj, String propertyName, List<RtuConfigurationBlockAttribute> attributes)
        {
            if (obj == null || obj.GetType().IsValueType || obj is string)
                return false;

            foreach (PropertyInfo currentProperty in obj.GetType().GetProperties())
            {
                // A match depends only on the name, not on the property's value or attributes, and
                // it is checked before the value is read.
                if (currentProperty.Name == propertyName)
                {
                    return true;
                }

                object value = currentProperty.GetValue(obj, null);

                if (value == null || value.GetType().IsValueType || value is string)
                {
                    continue;
                }
                else if (value is ICollection)
                {
                    // The same DefaultMemberAttribute indexer requirement as in IsObjectEqual
                    // applies to any collection found here.
                    String propName = ((DefaultMemberAttribute)value.GetType().GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0]).MemberName;
                    PropertyInfo property = value.GetType().GetProperty(propName);

                    // Each element is read through the indexer and searched in turn; when none
                    // matches, the search goes on with the next property.
                    ICollection collection = (ICollection)value;
                    for (int i = 0; i < collection.Count; i++)
                    {
                        object innerVal = property.GetValue(value, new object[] { i });
                        if (HasProperty(innerVal, propertyName, attributes))
                            return true;
                    }
                    continue;
                }

                if (HasProperty(value, propertyName, attributes))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// With a port number of 0 and the default priority, an "RN*" record adds nothing for
        /// non-port objects.
        /// </summary>
        private static void AddConfigurationBlocks(ICollection<RtuConfigurationBlockAttribute> attributes, List<string> blocks, AlarmPanelOperatingMode operatingMode)
        {
            AddConfigurationBlocks(attributes, blocks, operatingMode,0,default(PortPriority));
        }

        /// <summary>
        /// Turns each attribute's record into a ".DAT" name and skips names that are already in the
        /// list. For example, "RA5" in StandardMode becomes "RA105.DAT", and "RC3" becomes
        /// "RC3.DAT". "RN*" with port 4 and High priority adds "RN4.DAT" and "RN18.DAT".
        /// </summary>
        private static void AddConfigurationBlocks(ICollection<RtuConfigurationBlockAttribute> attributes, List<string> blocks, AlarmPanelOperatingMode operatingMode, int portNumber, PortPriority portPriority)
        {
            foreach (RtuConfigurationBlockAttribute attribute in attributes)
            {
                string record = attribute.Record;

                if (operatingMode == AlarmPanelOperatingMode.StandardMode) 
                {
                    // Everything after "RA" must parse as an integer, or Int32.Parse throws
                    // FormatException.
                    if (record.StartsWith("RA"))
                    {
                        int recordNumber = Int32.Parse(record.Substring(2), CultureInfo.InvariantCulture);
                        record = string.Format(CultureInfo.InvariantCulture, "RA{0}", (recordNumber + 100));
                    }
                }

                if (record.Equals("RN*"))
                {
                    // The physical id is used directly as the record number; for example, port 3
                    // maps to "RN3.DAT".
                    if (portNumber > 0)
                    {
                        string recordNo = string.Format(CultureInfo.InvariantCulture, "RN{0}", portNumber);
                        if (!blocks.Contains(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", recordNo)))
                            blocks.Add(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", recordNo));
                    }

                    // The enum's default value means "no priority". A value outside the four cases
                    // leaves recordNo empty, so nothing is added.
                    if (portPriority != default(PortPriority))
                    {
                        string recordNo=string.Empty;
                        switch(portPriority)
                        {
                            case PortPriority.High:
                                recordNo = "RN18";
                                break;

                            case PortPriority.Medium:
                                recordNo = "RN19";
                                break;

                            case PortPriority.Normal:
                                recordNo = "RN20";
                                break;

                            case PortPriority.Low:
                                recordNo = "RN23";
                                break;

                        }
                        if(!string.IsNullOrEmpty(recordNo) && !blocks.Contains(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", recordNo)))
                            blocks.Add(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", recordNo));
                    }
                }
                else
                {
                    if (!blocks.Contains(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", record)))
                        blocks.Add(string.Format(CultureInfo.InvariantCulture, "{0}.DAT", record));
                }
            }
        }

        /// <summary>
        /// Every license type listed on one property receives the same count.
        /// </summary>
        private static void AddLicenses(ICollection<RtuLicenseAttribute> attributes, List<string> licenses,int licenseCount)
        {
            foreach (RtuLicenseAttribute attribute in attributes)
            {
                AddLicense(attribute.License, licenses, licenseCount);   
            }
        }

        /// <summary>
        /// Builds a name such as "MemoryLimitError.1". Duplicates are skipped by exact string, so
        /// "X.0" and "X.1" can both be present.
        /// </summary>
        private static void AddLicense(ControllerLicenseType licenseType, List<string> licenses, int licenseCount)
        {
            string license = licenseType.ToString() + "." + licenseCount.ToString(CultureInfo.InvariantCulture);
            if (!licenses.Contains(license))
                licenses.Add(license);
        }

        /// <summary>
        /// Returns true when a type name was already recorded at a shallower depth; otherwise it
        /// records the first depth at which each reference type other than string is seen. For
        /// example, with tree {Node:0}, a Node met at depth 1 returns true even when no actual
        /// cycle exists. Equal depths are not flagged, so sibling values of one type are compared
        /// normally. Because the key is Type.Name, generic types sharing a name such as "List`1"
        /// count as one type.
        /// </summary>
        private static bool HasInfiniteLoop(Type objectType, Dictionary<string, int> tree, int depth)
        {
            if (tree.ContainsKey(objectType.Name) && depth > tree[objectType.Name])
                return true;

            if(!objectType.IsValueType && objectType!=typeof(string))
            {
                if(!tree.ContainsKey(objectType.Name))
                    tree.Add(objectType.Name,depth);                
            }

            return false;
        }

        /// <summary>
        /// Considers only public instance properties with a NodeRelationAttribute whose relation
        /// type is of interest. For an int property, a new id above 0 that differs from the old one
        /// adds folder plus id; for example, schedule 7 gives "/Schedules/7", while a reset to 0 is
        /// not reported. For an int array, a non-empty array that differs from the old one adds the
        /// bare folder. Entries are not deduplicated, and other property types are ignored.
        /// </summary>
        private static void getModifiedProperties<T>(List<String> blocks, T original, T modified,List<Type> interestedTypes)
        {
            if (original != null && modified!=null)
            {
                foreach (PropertyInfo p in modified.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.GetCustomAttributes(typeof(NodeRelationAttribute), false).Length > 0))
                {
                    NodeRelationAttribute attribute = (NodeRelationAttribute)p.GetCustomAttribute(typeof(NodeRelationAttribute));
                    if (interestedTypes.Contains(attribute.RelationType))
                    {
                        if (p.PropertyType == typeof(int))
                        {
                            int i = (int)p.GetValue(modified, null);
                            // The original object must expose a same-named property holding an
                            // int, because the value is unboxed with a direct cast.
                            int j = (int)(original.GetType().GetProperty(p.Name).GetValue(original,null));
                            if (i > 0 && i != j)
                            {
                                blocks.Add(getDownLoadName(attribute.RelationType) + i.ToString());
                            }
                        }
                        else if (p.PropertyType.IsArray && p.PropertyType.GetElementType() == typeof(int))
                        {
                            int[] i = (int[])p.GetValue(modified, null);
                            int[] j = (int[])(original.GetType().GetProperty(p.Name).GetValue(original,null));
                            // SequenceEqual compares element by element in order, so a reordered
                            // array counts as changed.
                            if (i != null && i.Length > 0 && ( j == null || (j!=null && !i.SequenceEqual(j))))
                            {
                                blocks.Add(getDownLoadName(attribute.RelationType));
                            }
                        }
                    }
                }
            }
            else if (modified != null)
            {
                foreach (PropertyInfo p in modified.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.GetCustomAttributes(typeof(NodeRelationAttribute), false).Length > 0))
                {
                    NodeRelationAttribute attribute = (NodeRelationAttribute)p.GetCustomAttribute(typeof(NodeRelationAttribute));
                    if (interestedTypes.Contains(attribute.RelationType))
                    {
                        if (p.PropertyType == typeof(int))
                        {
                            int i = (int)p.GetValue(modified, null);
                            if (i > 0)
                            {
                                blocks.Add(getDownLoadName(attribute.RelationType) + i.ToString());
                            }
                        }
                        else if (p.PropertyType.IsArray && p.PropertyType.GetElementType()==typeof(int))
                        {
                            int[] i = (int[])p.GetValue(modified, null); 
                            if (i != null && i.Length > 0)
                            {
                                blocks.Add(getDownLoadName(attribute.RelationType));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a relation type to its download folder. Any type not listed returns an empty
        /// string, so callers then get only the id or nothing at all.
        /// </summary>
        private static string getDownLoadName(Type type)
        {
            string updateFileName = string.Empty;
            if (type == typeof(SolroviaCalendar))
            {
                updateFileName = "/Calendars/";
            }
            else if (type == typeof(AreaSchedule) || type == typeof(Reader8003Schedule) || type == typeof(BasicSchedule))
            {
                updateFileName = "/Schedules/";
            }
            else if (type == typeof(LegacyCardFormat))
            {
                updateFileName = "/CardProfiles/";
            }
            
            return updateFileName;
        }
    }
}
