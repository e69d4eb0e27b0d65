/*
 * Converts configuration between the server's object model and a stream of ASN.1 DER objects, in
 * both directions. For a download, WriteToStream picks a handler from the request path. The
 * handler reads objects through IConfigurationDataReader, translates them and appends each result
 * to the MemoryStream through serializeData. Each handler returns whether it wrote anything. For
 * an upload, readFromStream decodes every object in a stream using a shared type lookup that is
 * built lazily under sync_object. It wraps node configurations in cached or new AlveVik objects,
 * encrypting passwords into their containers, and returns them after all other decoded objects.
 * Downloads decrypt the same passwords back into the node data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Server.Configuration;
using Solrovia.ApplicationServer.Common;
using Server = Solrovia.ApplicationServer.SiteManagerCommon;
using P = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Core.Access;

namespace Solrovia.Emcs.ProtocolService.ConfigurationRequest.OpenSolrovia
{
    public static class OpenSolroviaConfiguration
    {
        /// <summary>
        /// Request paths matched by WriteToStream. Except for DownLoadAll, each one is a prefix
        /// that is followed by a type, an address or a table number. UploadNodes and
        /// UploadConnection have the same text as their download counterparts.
        /// </summary>
        public const string DownLoadAll = "/";
        public const string DownLoadNode = "/NODES/";
        public const string DownLoadCardFormats = "/CARDPROFILES/";
        public const string DownLoadControllerConnections = "/CONNECTION/";
        public const string DownLoadSchedules = "/SCHEDULES/";
        public const string DownLoadCalendar = "/CALENDARS/";
        public const string DownLoadUser = "/USERS/";
        public const string DownLoadUserGroup = "/ACCESSGROUPS/";
        public const string UploadNodes = "/NODES/";
        public const string UploadConnection = "/CONNECTION/";
        public const string DownLoadFirmware = "/FIRMWARE/";
        public const string DeviceInformation = "/DEVICEINFORMATION/";
        public const string DownLoadDigitalReceiverTemplate = "/OPENPACOMTODIGITALRECEIVERTEMPLATE/";
        /// <summary>
        /// Built on first use by getListOfTypes and then shared by every decoding call. Types
        /// passed to readFromStream as expected types are added to it and stay registered for later
        /// calls.
        /// </summary>
        private static HashTypeLookup typeLookup;

        /// <summary>
        /// Dispatches on the request path and returns true only when the chosen handler wrote at
        /// least one object into configData. A path that matches none of the branches leaves the
        /// stream untouched and returns false.
        /// </summary>
        public static bool WriteToStream(MemoryStream configData, string dataTransfer, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;
            if (dataTransfer.StartsWith(DownLoadNode, StringComparison.Ordinal))
            {
                retVal = downloadNode(configData, dataTransfer, remoteAddress, configurationReader); //8003 node                
            }
            else if (dataTransfer.StartsWith(DownLoadCardFormats, StringComparison.Ordinal))
            {
                retVal = downLoadCardFormats(configData, remoteAddress, configurationReader);
            }
            else if (dataTransfer.StartsWith(DownLoadControllerConnections, StringComparison.Ordinal))
            {
                // Any '2' anywhere in the path selects table 2 and everything else selects table
                // 1. For example, "/CONNECTION/2" gives 2 and "/CONNECTION/" gives 1.
                if (dataTransfer.Contains('2')) { retVal = downLoadControllerConnectionTable(configData, 2, remoteAddress, configurationReader); }
                else { retVal = downLoadControllerConnectionTable(configData, 1, remoteAddress, configurationReader); }
            }
            else if (dataTransfer.StartsWith(DownLoadSchedules, StringComparison.Ordinal))
            {
                retVal = downLoadSchedule(configData, dataTransfer, remoteAddress, configurationReader);
            }
            else if (dataTransfer.StartsWith(DownLoadCalendar, StringComparison.Ordinal))
            {
                retVal = downLoadCalendar(configData, dataTransfer, remoteAddress, configurationReader);
            }
            else if (dataTransfer.StartsWith(DownLoadUser, StringComparison.Ordinal))
            {
                retVal = downLoadUser(configData, dataTransfer, remoteAddress, configurationReader);
            }
            else if (dataTransfer.StartsWith(DownLoadUserGroup, StringComparison.Ordinal))
            {
                retVal = downLoadUserGroup(configData, configurationReader);
            }
            else if (dataTransfer.StartsWith(DownLoadDigitalReceiverTemplate, StringComparison.Ordinal))
            {
                retVal = downLoadDigitalReceiverTemplate(configData, remoteAddress, configurationReader);
            }
            else if (string.CompareOrdinal(dataTransfer, DownLoadAll) == 0)
            {
                retVal = downLoadAllConfiguration(configData, remoteAddress, configurationReader);
            }
            return retVal;
        }

        /// <summary>
        /// Decodes the whole stream from position 0, whatever the caller's position was, and keeps
        /// only DeviceInformation objects. Any other decoded type is dropped silently. An empty
        /// stream yields an empty array.
        /// </summary>
        public static DeviceInformation[] ReadDeviceInformation(Stream stream)
        {
            // The lock only guards the lazy creation of the shared lookup, so concurrent first
            // calls build it once.
            lock (sync_object)
            {
                if (typeLookup == null)
                    typeLookup = getListOfTypes();
            }
            var formatter = new Asn1DerFormatter(typeLookup, true);
            stream.Position = 0;

            var deviceInfo = new List<DeviceInformation>();
            while (stream.Position < stream.Length)
            {
                var deserialized = formatter.Deserialize(stream) as DeviceInformation;
                if (deserialized != null)
                    deviceInfo.Add(deserialized);
            }
            return deviceInfo.ToArray();
        }

        /// <summary>
        /// Used by the translation service
        /// </summary>
        public static byte[] ReadFromStream(Stream stream, IObjectCache objectCache)
        {
            // Keeps only AlveVik objects, which are the node configurations and macros wrapped by
            // readFromStream. The rest is discarded before the array is serialized with the binary
            // formatter.
            IList<P.AlveVik> node8003List = new List<P.AlveVik>();

            var objects = ReadFromStream(stream, objectCache, null);
            foreach (object cfgData in objects)
            {
                if (cfgData is P.AlveVik)
                {
                    node8003List.Add((P.AlveVik)cfgData);
                }
            }
            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(node8003List.ToArray());

        }

        /// <summary>
        /// Used by the translation service
        /// </summary>
        public static byte[] ReadConnectionFromStream(Stream stream, IObjectCache objectCache)
        {
            // Only ControllerConnection8003Table objects pass on.
            // ControllerConnection8003TableArrayToByteArray then encodes each of them.
            IList<object> connectionTables = new List<object>();
            var objects = ReadFromStream(stream, objectCache, null);
            foreach (object cfgData in objects)
            {
                if (cfgData is ControllerConnection8003Table)
                {
                    connectionTables.Add(cfgData);
                }
            }
            byte[] retVal = ControllerConnection8003TableArrayToByteArray(connectionTables.ToArray());
            return retVal;
        }


        /// <summary>
        /// Reads any stream format that the translation service accepts and converts it to a list of openpacom data objects.
        /// </summary>
        public static IList<object> ReadFromStream(Stream stream, IObjectCache objectCache, ICollection<Type> expectedTypes = null)
        {
           return readFromStream(stream, objectCache, expectedTypes);
        }



        /// <summary>
        /// Two-level encoding: each table becomes its own DER byte array, and the array of byte
        /// arrays is then binary-serialized. ControllerConnection8003TableArrayFromByteArray
        /// reverses both steps in the same order.
        /// </summary>
        public static byte[] ControllerConnection8003TableArrayToByteArray(object[] tables)
        {
            IList<byte[]> bytesList = new List<byte[]>();
            var formatter = new Asn1DerFormatter(typeof(ControllerConnection8003Table), true);

            foreach (object element in tables)
                bytesList.Add(Asn1Tools.ToByteArray(formatter, element));

            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(bytesList.ToArray());
        }

        public static object[] ControllerConnection8003TableArrayFromByteArray(byte[] bytes)
        {
            // The outer layer must be a binary-serialized byte[][], as produced by
            // ControllerConnection8003TableArrayToByteArray. Each inner array is then decoded as
            // one table.
            byte[][] hexList = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<byte[][]>(bytes);

            IList<object> fromList = new List<object>();
            var formatter = new Asn1DerFormatter(typeof(ControllerConnection8003Table), true);
            foreach (var element in hexList)
                fromList.Add(Asn1Tools.FromByteArray(formatter, element));

            return fromList.ToArray();
        }

        /// <summary>
        /// Returns the non-node objects in stream order, followed by the translated node wrappers
        /// in stream order. Objects that fail with a SerializationException are skipped, and
        /// reading continues from wherever the stream position ended up.
        /// </summary>
        private static IList<object> readFromStream(Stream stream, IObjectCache objectCache, ICollection<Type> expectedTypes = null)
        {
            var objectsFromStream = new List<object>();

            lock (sync_object)
            {
                if (typeLookup == null)
                    typeLookup = getListOfTypes();
            }

            // A null collection leaves the lookup as built. Any types given are added to the
            // shared static lookup, not to a per-call copy.
            if (expectedTypes != null)
            {
                foreach (var expectedType in expectedTypes)
                {
                    typeLookup.AddType(expectedType);
                }

                // Had to instantiate a new formatter.  It appears that the type lookup provided to the formatter object
                // is remembered the first time and from then on is never looked at again.
            }


            // A fresh formatter is created on every call so that it sees the lookup after any
            // AddType calls above.
            var formatter = new Asn1DerFormatter(typeLookup, true);
            stream.Position = 0;

            // collect the translated objects
            IList<P.AlveVik> translatedObjects = new List<P.AlveVik>();

            while (stream.Position < stream.Length)
            {
                try
                {

                    object cfgData = formatter.Deserialize(stream);
                    // Only NodeConfiguration objects are translated into AlveVik wrappers.
                    // Anything else decoded, apart from null, is returned as it is.
                    NodeConfiguration nodeConfig = cfgData as NodeConfiguration;
                    if (nodeConfig != null)
                    {
                        var alveVikType = OpenAlveVikType.NodeConfiguration;
                        // Device8003Configuration is recognised by its class, because its Category
                        // value does not pick its type. Every other node gets its type from the
                        // category through getAlveVikType.
                        if (nodeConfig is Device8003Configuration)
                            alveVikType = OpenAlveVikType.Device8003Configuration;
                        else
                            alveVikType = getAlveVikType(nodeConfig.Category);

                        // Macros are handled by uploadMacro, which adds an OpenMacro to
                        // translatedObjects, and skip the wrapper logic below.
                        if (alveVikType == OpenAlveVikType.MacroConfiguration)
                        {
                            uploadMacro(translatedObjects, cfgData as Macro8003Configuration, alveVikType, objectCache);
                            continue;
                        }

                        P.AlveVikGeneric openAlveVik = null;

                        // Cached ports are matched by PortNumberOnParent rather than by id. When a
                        // match is found, the cached wrapper takes the incoming object's Id as its
                        // LogicalId.
                        if (alveVikType == OpenAlveVikType.PortConfiguration)
                        {
                            Port8003ConfigurationBase portBase = (Port8003ConfigurationBase)nodeConfig;
                            openAlveVik = objectCache.GetAlveVikGenericLookup(alveVikType).Values.Cast<P.AlveVikGeneric>()
                                        .Where(p => ((Port8003ConfigurationBase)p.GetUpdatedDataObject()).PortNumberOnParent == portBase.PortNumberOnParent)
                                        .FirstOrDefault();

                            if (openAlveVik != null)
                                openAlveVik.LogicalId = portBase.Id;



                        }
                        else
                        {

                            // Non-port nodes are looked up in the cache by their numeric Id and
                            // their type.
                            openAlveVik = objectCache.GetAlveVikGeneric(
                                (int)nodeConfig.Id, alveVikType);
                        }

                        // An existing wrapper keeps its identity but receives the incoming data
                        // object, and its user-defined properties are rebuilt from that data. When
                        // no wrapper is found, a new one is created with the node's Id.
                        if (openAlveVik != null)
                        {
                            openAlveVik.DataObject = nodeConfig;
                            openAlveVik.InitUserDefinedProperties();
                        }
                        else if (openAlveVik == null)
                        {
                            openAlveVik = new P.AlveVikGeneric(nodeConfig, alveVikType, nodeConfig.Id);
                        }

                        // Plain-text passwords arriving in the node data are encrypted into the
                        // wrapper's container. Controllers use the web server password and GPRS
                        // ports use the GPRS password.
                        if (openAlveVik != null && openAlveVik.DataObject is Device8003Configuration)
                        {
                            encryptWebPassword(openAlveVik);
                        }
                        else if (openAlveVik != null && openAlveVik.DataObject is Port8003GprsPortConfiguration)
                        {
                            encryptGprsPassword(openAlveVik);
                        }

                        openAlveVik.IsTranslatedObject = true;
                        translatedObjects.Add(openAlveVik);

                        continue;
                    }

                    if (cfgData != null)
                        objectsFromStream.Add(cfgData);
                }
                catch (SerializationException)
                {
                    continue;
                }
            }

            // Translated objects need to be added to the end of the list or they will be written before their dependents.
            // Child objects need to be loaded before the parents.  DefaultLogicalAddress for passback site is based on the
            // object id of the parent.
            objectsFromStream.AddRange(translatedObjects); // translated objects need to be last in the list

            return objectsFromStream;
        }

        /// <summary>
        /// Only Macro has an explicit mapping. Every other category is cast by numeric value, so
        /// each NodeCategory value must equal the OpenAlveVikType value it stands for. The
        /// AreaConfiguration start value is always overwritten.
        /// </summary>
        private static OpenAlveVikType getAlveVikType(NodeCategory category)
        {
            OpenAlveVikType retVal = OpenAlveVikType.AreaConfiguration;

            switch (category)
            {
                case NodeCategory.Macro:
                    retVal = OpenAlveVikType.MacroConfiguration;
                    break;
                default:
                    retVal = (OpenAlveVikType)category;
                    break;
            }

            return retVal;
        }

        private static bool downloadNode(MemoryStream configData, string dataTransfer, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;
            // The pattern is not anchored and both the type and the address are optional. For
            // example, "/NODES/Input/12" gives type "Input" and address "12". "/NODES/Input/" has
            // no address group and returns false.
            Match download = Regex.Match(dataTransfer, @"/NODES/((?<type>\w+)/(?<address>\d+)?)?");

            if (download.Groups["address"].Success)
            {
                // The type name is parsed case-insensitively, so "input" and "INPUT" both give
                // NodeCategory.Input. A name that is not in the enum makes Enum.Parse throw.
                NodeCategory category = (NodeCategory)Enum.Parse(typeof(NodeCategory), download.Groups["type"].Value, true);
                int address = int.Parse(download.Groups["address"].Value, System.Globalization.CultureInfo.InvariantCulture);
                retVal = downLoadSingleNode(configData, category, address, remoteAddress, configurationReader);
            }
            return retVal;
        }


        /// <summary>
        /// Reads one node by site (remoteAddress.NodeId), type and address, prepares it for the
        /// controller, and writes it only when the wrapper's LogicalId equals the requested
        /// address.
        /// </summary>
        private static bool downLoadSingleNode(MemoryStream configData, NodeCategory category, int address,
            LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;



            if (category == NodeCategory.Macro)
            {
                // For macros, the remote node id serves as the site number, the remote object id
                // as the controller id, and the path address as the macro id.
                retVal = downLoadMacro(configData, (int)remoteAddress.NodeId, remoteAddress.ObjectId, address, configurationReader);
            }
            else
            {
                var alveVik = configurationReader.ReadOpenConfigurationData(
                    new LogicalAddress(ComponentIdentification.Current.SystemId, remoteAddress.NodeId,
                        getAlveVikType(category), (ushort)address));

                // A port address that finds nothing as a port is read again as a
                // Device8003Configuration at the same address.
                if (alveVik == null && category == NodeCategory.Port)
                    alveVik = configurationReader.ReadOpenConfigurationData(
                      new LogicalAddress(ComponentIdentification.Current.SystemId, remoteAddress.NodeId, OpenAlveVikType.Device8003Configuration, (ushort)address));

                // Decrypts the stored web server password into the node data for multimedia
                // controllers. GPRS ports get the same treatment for their port password.
                if (alveVik?.HardwareType == Solrovia.Core.Contracts.HardwareType.MultimediaController)
                {
                    decryptWebPassword(alveVik);
                }
                else if (alveVik != null && alveVik.DataObject is Port8003GprsPortConfiguration)
                {
                    decryptGprsPassword(alveVik);
                }

                if (category == NodeCategory.Input && alveVik != null)
                {
                    var input = alveVik.GetUpdatedDataObject() as Input8003Configuration;
                    if (input != null)
                    {
                        // TriggersEntryDelay is derived from the action type. It becomes true only
                        // for TriggerAgainWhilstEntryDelayIsRunning, and the wrapper's properties
                        // are then refreshed.
                        bool triggerEntryDelay =
                            input.EntryDelayRunningActionType ==
                            EntryDelayRunningActionType.TriggerAgainWhilstEntryDelayIsRunning;
                        input.TriggersEntryDelay = triggerEntryDelay;
                    }
                    alveVik.InitUserDefinedProperties();
                }

                if (alveVik != null && alveVik.LogicalId == address)
                {
                    serializeData(configData, alveVik.GetUpdatedDataObject());
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes the translated card formats in ascending key order of the sorted dictionary. An
        /// empty result writes nothing and returns false.
        /// </summary>
        private static bool downLoadCardFormats(MemoryStream configData, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;
            SortedDictionary<int, LegacyCardFormat> cardFormats = OpenSolroviaCardProfileTranslator.ToOpenCardFormat(remoteAddress, configurationReader);
            if (cardFormats.Count > 0)
            {
                foreach (LegacyCardFormat f in cardFormats.Values)
                    serializeData(configData, f);
                retVal = true;
            }

            return retVal;
        }

        private static bool downLoadControllerConnectionTable(MemoryStream configData, int connectionId, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            // Connection table 
            bool retVal = false;

            // The connection the reader reports as primary is built from the controller's own
            // connection list and encrypted password, using the DSA authentication type. Any other
            // id comes from the stored custom tables for the site.
            if (connectionId == configurationReader.GetPrimary8003CommunicationConnection())
            {
                // get node
                P.AlveVikGeneric controller = configurationReader.ReadOpenConfigurationData(
                    new LogicalAddress((ushort)0, remoteAddress.NodeId, OpenAlveVikType.Device8003Configuration, remoteAddress.ObjectId));

                FirebirdParameters8003Translator translator = new FirebirdParameters8003Translator(MessageAuthenticationCodeType.DSA);
                ControllerConnection8003Table table = translator.ToOpenSolrovia(controller.ControllerConnections, connectionId, controller.EncryptedPassword);
                if (table != null)
                {
                    serializeData(configData, table);
                    retVal = true;
                }
            }
            else // these are custom table entries
            {
                // Only the first row is used: column 2 holds the connection XML and column 3 the
                // password. With no rows, nothing is written and the result is false.
                DataTable tableEntries = configurationReader.GetControllerConnectionTablesBySiteNo(remoteAddress.NodeId);
                if (tableEntries != null && tableEntries.Rows.Count > 0)
                {
                    ControllerConnection8003 table = new ControllerConnection8003();
                    table.Id = connectionId;
                    table.ControllerConnection8003Xml = tableEntries.Rows[0][2].ToString();
                    table.Password = tableEntries.Rows[0][3].ToString();

                    ControllerConnection8003Table tbl = new ControllerConnection8003Table();
                    tbl.Id = connectionId;
                    // ConnectionEntry is read back from the ControllerConnection8003 after its XML
                    // has been assigned, then copied together with the id and password into the
                    // table type that gets serialized.
                    tbl.ConnectionEntry = table.ConnectionEntry;
                    tbl.Password = table.Password;

                    serializeData(configData, tbl);
                    retVal = true;
                }
            }


            return retVal;
        }

        private static bool downLoadSchedule(MemoryStream configData, string schedule, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {

            bool retVal = false;
            // For example, "/SCHEDULES/3" gives address 3, which is read as an OpenTimeSchedule at
            // the remote site. A path without digits after the prefix returns false.
            Regex rxAddress = RegexWrapper.CreateRegex(@"/SCHEDULES/(?<address>\d+)");

            if (rxAddress.Match(schedule).Success)
            {
                int address = int.Parse(rxAddress.Match(schedule).Result("${address}"), System.Globalization.CultureInfo.InvariantCulture);
                var openSchedule = configurationReader.ReadConfigurationData(
                    new LogicalAddress(ComponentIdentification.Current.SystemId, remoteAddress.NodeId, OpenAlveVikType.OpenTimeSchedule, (ushort)address)) as P.SolroviaOpenTimeSchedule;


                if (openSchedule != null)
                {
                    // Reader schedules and basic schedules are translated separately, but both are
                    // wrapped in a Schedule before serialization, as downLoadAllConfiguration also
                    // does.
                    if (OpenSolroviaScheduleTranslator.IsReaderSchedule(openSchedule))
                    {
                        var readerSchedule = OpenSolroviaScheduleTranslator.ToOpenReaderSchedule(openSchedule);
                        if (readerSchedule != null)
                        {
                            serializeData(configData, new Schedule(readerSchedule));
                            retVal = true;

                        }
                    }
                    else
                    {
                        var basicSchedule = OpenSolroviaScheduleTranslator.ToOpenBasicSchedule(openSchedule);
                        if (basicSchedule != null)
                        {
                            serializeData(configData, new Schedule(basicSchedule));
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        private static bool downLoadCalendar(MemoryStream configData, string schedule, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;
            // For example, "/CALENDARS/7" reads calendar 7 of the remote site. It is written only
            // if both the read and the translation return non-null.
            Regex rxAddress = RegexWrapper.CreateRegex(@"/CALENDARS/(?<address>\d+)");

            if (rxAddress.Match(schedule).Success)
            {
                int address = int.Parse(rxAddress.Match(schedule).Result("${address}"), System.Globalization.CultureInfo.InvariantCulture);
                var solroviaCalendar = configurationReader.ReadConfigurationData(
                    new LogicalAddress(ComponentIdentification.Current.SystemId, remoteAddress.NodeId, OpenAlveVikType.Calendar, (ushort)address)) as P.SolroviaCalendar;

                if (solroviaCalendar != null)
                {
                    Calendar calendar = OpenSolroviaCalendarTranslator.ToOpenCalendar(solroviaCalendar);
                    if (calendar != null)
                    {
                        serializeData(configData, calendar);
                        retVal = true;
                    }
                }

            }

            return retVal;
        }

        /// <summary>
        /// The site object is read using the site number as both the node id and the object id. It
        /// is passed, together with the controller id, to the macro translator.
        /// </summary>
        private static bool downLoadMacro(MemoryStream configData, int siteNumber, int controllerId, int macroId, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;

            var openMacro = configurationReader.ReadConfigurationData(
                new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.MacroConfiguration,
                (ushort)macroId)) as P.OpenMacro;

            if (openMacro != null)
            {
                var site = configurationReader.ReadConfigurationData(
                   new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.Site,
                   (ushort)siteNumber));

                var macro8003 = OpenSolroviaMacroTranslator.ToMacro8003(openMacro, site, controllerId, configurationReader);
                if (macro8003 != null)
                {
                    serializeData(configData, macro8003);
                    retVal = true;
                }
            }
            return retVal;
        }

        private static bool downLoadUser(MemoryStream configData, string downloadUser, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;

            // For example, "/USERS/42" reads user 42 at the remote site. The site is read with the
            // site number as its own object id, and the user translator receives it.
            Match download = Regex.Match(downloadUser, @"/USERS/(?<address>\d+)");

            if (download.Success)
            {
                int address = int.Parse(download.Groups["address"].Value, System.Globalization.CultureInfo.InvariantCulture);
                int siteNumber = (int)remoteAddress.NodeId;

                var user = configurationReader.ReadConfigurationData(
                    new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.User,
                    (ushort)address)) as P.User;

                if (user != null)
                {
                    var site = configurationReader.ReadConfigurationData(
                        new LogicalAddress(ComponentIdentification.Current.SystemId, (uint)siteNumber, OpenAlveVikType.Site,
                        (ushort)siteNumber)) as P.Site;

                    User8003Configuration user8003 = OpenUserTranslator.ToOpenUser(user, site, configurationReader);
                    if (user8003 != null)
                    {
                        serializeData(configData, user8003);
                        retVal = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes every user group returned by the reader, without regard to the remote address,
        /// always translating with English as the controller language. The result is true if at
        /// least one group was written.
        /// </summary>
        private static bool downLoadUserGroup(MemoryStream configData, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;


            var userGroups = configurationReader.GetUserGroups();
            if (userGroups != null)
            {
                var defaultLanguage = ControllerLanguage.English;
                foreach (var userGroup in userGroups)
                {
                    Group8003Configuration group = OpenGroupTranslator.ToOpenGroup(userGroup, defaultLanguage);
                    if (group != null)
                    {
                        serializeData(configData, group);
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

        private static bool downLoadDigitalReceiverTemplate(MemoryStream configData, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader)
        {
            bool retVal = false;
            // get node
            var node = configurationReader.ReadOpenConfigurationData(new LogicalAddress(ComponentIdentification.Current.SystemId, remoteAddress.NodeId, OpenAlveVikType.Device8003Configuration, remoteAddress.ObjectId));

            // A template number above zero means the controller has a template assigned. Zero or
            // less writes nothing.
            if (node.Container.DigitalReceiverTemplate > 0)
            {
                string dbXml = configurationReader.GetDigitalReceiverTemplateXml(node.Container.DigitalReceiverTemplate);
                if (!string.IsNullOrEmpty(dbXml))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(OpenSolroviaToDigitalReceiver8003Template));
                    TextReader reader = new StringReader(dbXml);
                    // DTDs are ignored and no XML resolver is set, so no external resources are
                    // fetched while the stored XML is deserialized.
                    XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });
                    OpenSolroviaToDigitalReceiver8003Template template = (OpenSolroviaToDigitalReceiver8003Template)serializer.Deserialize(xmlReader);
                    // The id is always set to 1 before the template is written.
                    template.Id = 1;
                    serializeData(configData, template);
                    retVal = true;
                }
            }

            return retVal;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "configData")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "remoteAddress")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "configurationReader")]
        public static bool DownloadAllConfiguration(MemoryStream configData, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader, bool decryptPasswords = true)
        {
            // Public entry point for a full download that lets callers choose whether passwords
            // are decrypted into the node data.
            return downLoadAllConfiguration(configData, remoteAddress, configurationReader, decryptPasswords);
        }

        /// <summary>
        /// Writes all nodes first, then connection tables 1 and 2, card formats, user groups and
        /// the digital receiver template, in that order. The return value reflects only whether any
        /// nodes were found, because the results of the later calls are ignored.
        /// </summary>
        private static bool downLoadAllConfiguration(MemoryStream configData, LogicalAddress remoteAddress, IConfigurationDataReader configurationReader, bool decryptPasswords = true)
        {
            bool retVal = false;

            long siteNumber = remoteAddress.NodeId;
            int controllerId = remoteAddress.ObjectId;

            var nodes = OpenNodesTranslator.RetrieveAllNodes(siteNumber, controllerId, configurationReader, decryptPasswords);

            if (nodes.Count > 0)
                retVal = true;
            foreach (var node in nodes)
            {

                // Schedules returned among the nodes are wrapped in a Schedule, matching what
                // downLoadSchedule writes for a single schedule.
                if(node is BasicSchedule)
                {
                    serializeData(configData, new Schedule((BasicSchedule)node));
                }
                else if(node is Reader8003Schedule)
                {
                    serializeData(configData, new Schedule((Reader8003Schedule)node));
                }
                else
                { 
                serializeData(configData, node);
                }
            }

            downLoadControllerConnectionTable(configData, 1, remoteAddress, configurationReader);
            downLoadControllerConnectionTable(configData, 2, remoteAddress, configurationReader);
            downLoadCardFormats(configData, remoteAddress, configurationReader);
            downLoadUserGroup(configData, configurationReader);
            downLoadDigitalReceiverTemplate(configData, remoteAddress, configurationReader);

            return retVal;
        }

        /// <summary>
        /// Each call appends one DER object at the stream's current position, so repeated calls
        /// concatenate objects that the reading loops decode one by one until the end. Default
        /// values are also written.
        /// </summary>
        private static void serializeData(MemoryStream configData, object data)
        {
            Asn1DerFormatter formatter = new Asn1DerFormatter(true) { SerializeDefaultValues = true };
            formatter.Serialize(configData, data);
        }

        /// <summary>
        /// The Area8003Configuration assembly supplies all configuration types,
        /// Solrovia.Core.Access is loaded by name, and the DeviceInformation assembly is added as
        /// well.
        /// </summary>
        private static HashTypeLookup getListOfTypes()
        {
            // the file with just the Area type in the Solrovia.Configuration.ConfigurationCommon gets 
            // the all the types defined in that entire assembly
            var assemblies = new List<System.Reflection.Assembly>();
            assemblies.Add(typeof(Area8003Configuration).Assembly);
            assemblies.Add(System.Reflection.Assembly.Load("Solrovia.Core.Access"));
            assemblies.Add(typeof(DeviceInformation).Assembly);
            return new HashTypeLookup(assemblies);
        }

        /// <summary>
        /// Reuses the cached OpenMacro with the node's id, or creates one with that LogicalId. The
        /// object cache's remote object id is used as the site number. The macro is filled by the
        /// translator and appended to the translated list, so it is returned after the non-node
        /// objects.
        /// </summary>
        private static void uploadMacro(IList<P.AlveVik> list, Macro8003Configuration node, OpenAlveVikType alveVikType, IObjectCache objectCache)
        {
            var openMacro = objectCache.GetAlveVik((int)node.Id, alveVikType) as P.OpenMacro;
            if (openMacro == null)
            {
                openMacro = new P.OpenMacro();
                openMacro.LogicalId = (int)node.Id;
            }

            int siteNumber = objectCache.RemoteAddress.ObjectId;
            OpenSolroviaMacroTranslator.ToOpenMacro(openMacro, node, siteNumber);
            openMacro.IsTranslatedObject = true;
            list.Add(openMacro);
        }

        /// <summary>
        /// A stored encrypted password is decrypted into the node. With none stored, the node
        /// password becomes empty. The wrapper's properties are then rebuilt from the changed data.
        /// </summary>
        private static void decryptWebPassword(P.AlveVikGeneric alveVik)
        {
            Device8003Configuration node = alveVik.GetUpdatedDataObject() as Device8003Configuration;

            if (node != null && !string.IsNullOrEmpty(alveVik.Container.EncryptedWebserverPassword))
            {
                Solrovia.Cryptography.BasicEncrypt encrypt = new Solrovia.Cryptography.BasicEncrypt();
                node.WebserverPassword = encrypt.Decrypt(alveVik.Container.EncryptedWebserverPassword);
            }
            else if (node != null)
                node.WebserverPassword = "";

            alveVik.InitUserDefinedProperties();

        }

        /// <summary>
        /// Mirrors decryptWebPassword for the GPRS port password stored in the container.
        /// </summary>
        private static void decryptGprsPassword(P.AlveVikGeneric alveVik)
        {
            Port8003GprsPortConfiguration node = alveVik.GetUpdatedDataObject() as Port8003GprsPortConfiguration;

            if (node != null && !string.IsNullOrEmpty(alveVik.Container.EncryptedGprsPassword))
            {
                Solrovia.Cryptography.BasicEncrypt encrypt = new Solrovia.Cryptography.BasicEncrypt();
                node.Password = encrypt.Decrypt(alveVik.Container.EncryptedGprsPassword);
            }
            else
                node.Password = "";

            alveVik.InitUserDefinedProperties();

        }

        /// <summary>
        /// Reverse of decryptWebPassword: a non-empty plain password is encrypted into the
        /// container, and otherwise the stored value is cleared to an empty string.
        /// </summary>
        private static void encryptWebPassword(P.AlveVikGeneric alveVik)
        {
            Device8003Configuration node = alveVik.GetUpdatedDataObject() as Device8003Configuration;

            if (node != null && !string.IsNullOrEmpty(node.WebserverPassword))
            {
                var encrypt = new Solrovia.Cryptography.BasicEncrypt();
                alveVik.Container.EncryptedWebserverPassword = encrypt.Encrypt(node.WebserverPassword);
            }
            else
                alveVik.Container.EncryptedWebserverPassword = "";

        }

        /// <summary>
        /// Same as encryptWebPassword, but for the GPRS port password.
        /// </summary>
        private static void encryptGprsPassword(P.AlveVikGeneric alveVik)
        {
            Port8003GprsPortConfiguration node = alveVik.GetUpdatedDataObject() as Port8003GprsPortConfiguration;

            if (node != null && !string.IsNullOrEmpty(node.Password))
            {
                var encrypt = new Solrovia.Cryptography.BasicEncrypt();
                alveVik.Container.EncryptedGprsPassword = encrypt.Encrypt(node.Password);
            }
            else
                alveVik.Container.EncryptedGprsPassword = "";
        }

        /// <summary>
        /// Lock object used by ReadDeviceInformation and readFromStream to create typeLookup only
        /// once.
        /// </summary>
        static object sync_object = new object();
    }
}
