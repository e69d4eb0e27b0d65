/*
 * Serves configuration and protocol-service data over WCF. The constructor hosts this instance as
 * the IConfigurationManager service, and each contract method then answers remote calls, most by
 * forwarding to the protocol-service data access. Three methods read through the message-bus data
 * access instead, and one reads the message-bus configuration section. GetConfigurationSection and
 * LoadConfiguration move their arguments and results as byte arrays, and the incoming type for a
 * section request must pass a binder that accepts a single core-library type. Disposing the
 * instance disposes the WCF host.
 */
namespace Solrovia.Emcs.MessageBus.Runtime
{
    #region using directives

    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.ServiceModel;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.MessageBus.Configuration;
    using Solrovia.Emcs.MessageBus.Contracts;
    using Solrovia.Emcs.MessageBus.Enums;
    using Solrovia.Emcs.MessageBus.Interfaces;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;
    using Solrovia.Server;
    using Solrovia.Server.Configuration;
    using Solrovia.Threading;
    using WcfLib;

    #endregion
    /// <summary>
    /// Single instance mode with multiple concurrency means one object answers every client call,
    /// possibly on several threads at once. IncludeExceptionDetailInFaults sends exception details
    /// back to callers inside faults.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class ConfigurationManagerServer : IConfigurationManager, IDisposable
    {
        #region private fields

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Set on the first Dispose so that later calls return without touching the host again.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Created in the constructor and owned by this instance; released only on the
        /// Dispose(true) path.
        /// </summary>
        private readonly IWcfHost wcfHost;

        /// <summary>
        /// Supplied by the caller and never disposed here; used only by GetAvailableSitesInOneNode,
        /// GetRegion and GetSystemIdOfProtocolService.
        /// </summary>
        private readonly DataAccessBaseMain messageBusDataAccess;
        private readonly IProtocolServiceDataAccess protocolServiceDataAccess;  

        #endregion
        #region constructor

        public ConfigurationManagerServer(DataAccessBaseMain messageBusDataAccess, IProtocolServiceDataAccess protocolServiceDataAccess)
        {
            this.messageBusDataAccess = messageBusDataAccess;
            this.protocolServiceDataAccess = protocolServiceDataAccess;      
            // Wraps this instance in a host for the IConfigurationManager contract, at the server
            // address and port read from WcfSection.Current. Both data access fields are assigned
            // before this line.
            this.wcfHost = new WcfHost<IConfigurationManager>(WcfSection.Current.Server.Address, WcfSection.Current.Server.Port, this, false, true);
        }

        #endregion

        #region IConfigurationManager Members
        public bool VerifyApplicationVersion(string assemblyName, System.Version assemblyVersion)
        {
            return VersionUtility.CheckCompatibleVersion(assemblyName, assemblyVersion);
        }

        public byte[] GetConfigurationSection(string sectionName, byte[] typeAsBytes) 
        {
            // The client sends a Type object serialized with BinaryFormatter; it is read back
            // through TypeOnlyBinder, so a payload naming any other type fails here.
            var type = DeserializeTypeOnly(typeAsBytes); 

            // The section is looked up by both its name and the deserialized type.
            ServerConfigurationSection section = ServerConfigurationManager.GetSection(sectionName, type); 

            // The caller receives the section as BinaryFormatter bytes and must deserialize them
            // the same way.
            return SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(section);
        }

        private static Type DeserializeTypeOnly(byte[] typeAsBytes)
        {
            // The binder is set before Deserialize runs, so every type the stream names passes
            // through BindToType.
            var formatter = new BinaryFormatter { Binder = new TypeOnlyBinder() };
            using (var stream = new MemoryStream(typeAsBytes))
            {
                return (Type)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Accepts System.UnitySerializationHolder from the core library, the holder
        /// BinaryFormatter writes when it serializes a Type, and rejects every other type.
        /// </summary>
        private sealed class TypeOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var coreAssembly = typeof(object).Assembly;
                if (typeName == "System.UnitySerializationHolder"
                    && new System.Reflection.AssemblyName(assemblyName).Name == coreAssembly.GetName().Name)
                {
                    return coreAssembly.GetType(typeName);
                }

                // Any other type, such as a DataSet, throws before an instance is created, and the
                // exception reaches the WCF caller as a fault.
                throw new SerializationException("Unexpected type in configuration section request: " + typeName);
            }
        }

        /// <summary>
        /// Dispatches on methodName to one data access call and returns its result serialized to
        /// bytes.
        /// </summary>
        public byte[] LoadConfiguration(MethodName methodName, byte[] argsAsBytes)
        {
            // Stays null for the three template cases below and for any MethodName value not
            // listed.
            byte[] returnValue = null;
            switch (methodName)
            {
                case MethodName.GetBlackListedControllers:
                    returnValue = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter((protocolServiceDataAccess.GetBlackListedControllers()));
                    break;
                case MethodName.GetControllerSecurityInfo:
                    // Stays null when argsAsBytes is null or empty, or when it decodes to an empty
                    // array. Otherwise arg[0] must be a boxed long, because unboxing a boxed int
                    // as long throws InvalidCastException.
                    long? controllerId = null;
                    if (argsAsBytes != null && argsAsBytes.Length > 0)
                    {
                        var arg = SerializationUtil.DeserializeFromByteArrayAcrossAppDomains<object[]>(argsAsBytes);
                        if (arg.Length > 0)
                            controllerId = ((long)arg[0]);
                    }

                    returnValue = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter((protocolServiceDataAccess.GetControllerSecurityInfo(controllerId)));
                    break;
                case MethodName.GetControllerBasicProperties:
                    returnValue = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter((protocolServiceDataAccess.GetControllerBasicProperties()));
                    break;
                case MethodName.GetProtocolServicePorts:
                    // This case needs argsAsBytes to hold an object array whose first element is a
                    // boxed int.
                    var parameters = SerializationUtil.DeserializeFromByteArrayAcrossAppDomains<object[]>(argsAsBytes);
                    returnValue = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter((protocolServiceDataAccess.GetProtocolServicePorts((int)parameters[0])));
                    break;
                case MethodName.GetSiteTimeZones:
                    returnValue = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter((protocolServiceDataAccess.GetSiteTimeZones()));
                    break;
                case MethodName.CreateAlveVik:
                    var parameters1 = SerializationUtil.DeserializeFromByteArrayAcrossAppDomains<object[]>(argsAsBytes);
                    // The result goes through SerializeToByteArrayAcrossAppDomains, not the
                    // BinaryFormatter helper the other cases use.
                    returnValue = SerializationUtil.SerializeToByteArrayAcrossAppDomains(protocolServiceDataAccess.GetAlveVik((long)parameters1[0]));
                    break;
                // These three values are recognised but do no work, so the method returns null for
                // them.
                case MethodName.GetCopyDgReceiverTemplateToDbOptions:
                case MethodName.GetAllDigitalReceiverTemplateXml:
                case MethodName.UpdateDigitalReceiverTemplatesInDb:
                    break;
            }

            return returnValue;
        }

        public long GetAlveVikId(string nodeTypeName, long nodeId, string objectTypeName, int logicalId) 
        {
            return protocolServiceDataAccess.GetAlveVikId(nodeTypeName, nodeId, objectTypeName, logicalId);
        }

        /// <summary>
        /// Performs the same GetAlveVik read that LoadConfiguration makes for
        /// MethodName.CreateAlveVik, but returns the tables directly instead of as bytes.
        /// </summary>
        public DataTable[] CreateAlveVik(long objectId)
        {
            return protocolServiceDataAccess.GetAlveVik(objectId);
        }


        public DataSet GetAlarmUser(int userId) 
        {
            return protocolServiceDataAccess.GetAlarmUser(userId); 
        }

        public DataSet GetAlarmRole(int roleId) 
        {
            return protocolServiceDataAccess.GetAlarmRole(roleId); 
        }

        public DataTable GetTimeSchedule(int timeScheduleId)
        {
            return protocolServiceDataAccess.GetTimeSchedule(timeScheduleId);
        }

        public DataTable GetFileContent(string fileName) 
        {
            return protocolServiceDataAccess.GetFileContent(fileName);
        }

        public string GetDigitalReceiverTemplateXmlById(DigitalReceiverTemplateType templateType, string templateId)
        {
            return protocolServiceDataAccess.GetDigitalReceiverTemplateXml(templateType, templateId);
        }

        public DataTable GetDeviceElevatorLevelsOfOneSite(long siteId, long elevatorId) 
        {
            return protocolServiceDataAccess.GetDeviceElevatorLevelsOfOneSite(siteId, elevatorId); 
        }

        public DataTable GetAllCardProfiles() 
        {
            return protocolServiceDataAccess.GetAllCardProfiles(); 
        }

        public int GetNextLogicalIdForAlveVik(long siteId, OpenAlveVikType objType) 
        {
            return protocolServiceDataAccess.GetNextLogicalIdForAlveVik(siteId, objType); 
        }

        public DataTable GetAlveViksInSystem(OpenAlveVikType alveVikType) 
        {
            return protocolServiceDataAccess.GetAlveViksInSystem(alveVikType); 
        }

        /// <summary>
        /// Reads through messageBusDataAccess rather than the protocol-service data access.
        /// </summary>
        public DataTable GetAvailableSitesInOneNode(string alveVikType, long nodeId) 
        {
            return messageBusDataAccess.GetAvailableSitesInOneNode(alveVikType, nodeId); 
        }

        public DataTable GetModemString() 
        { 
            return protocolServiceDataAccess.GetModemString();
        }

        public DataTable[] GetAlveViksOfOneSiteAllDetails(long siteNumber, OpenAlveVikType objectType) 
        {
            return protocolServiceDataAccess.GetAlveViksOfOneSiteAllDetails(siteNumber, objectType); 
        }

        public DataTable GetCommonPropertiesOfOneSite(long siteNumber) 
        {
            return protocolServiceDataAccess.GetCommonPropertiesOfOneSite(siteNumber); 
        }

        public DataTable GetUserGroups() 
        {
            return protocolServiceDataAccess.GetUserGroups(); 
        }

        public DataTable GetUsersOfOneSite(long siteId) 
        {
            return protocolServiceDataAccess.GetUsersOfOneSite(siteId); 
        }

        public DataTable GetOpenMacrosOfOneSite(long siteId) 
        {
            return protocolServiceDataAccess.GetOpenMacrosOfOneSite(siteId); 
        }

        public string GetDigitalReceiverTemplateXml(int id)
        {
            return protocolServiceDataAccess.GetDigitalReceiverTemplateXml(id);
        }

        public DataTable GetControllerKeypadLanguage(long siteId) 
        {
            return protocolServiceDataAccess.GetControllerKeypadLanguage(siteId); 
        }

        public DataTable GetControllerConnectionTablesBySiteNo(long siteNo) 
        {
            return protocolServiceDataAccess.GetControllerConnectionTablesBySiteNo(siteNo);
        }

        /// <summary>
        /// Comes from the message-bus configuration section, not from the database.
        /// </summary>
        public int GetPrimary8003CommunicationTable() 
        {
            return MessageBusSection.Current.Primary8003Connection;
        }

        /// <summary>
        /// Writes straight through to the data access and returns nothing to the caller.
        /// </summary>
        public void SetControllerMasterKey(int nodeId, int controllerId, string masterKey) 
        {
            protocolServiceDataAccess.SetControllerMasterKey(nodeId, controllerId, masterKey); 
        }

        public void ResetControllerMasterKey(int nodeId, int controllerId) 
        {
            protocolServiceDataAccess.ResetControllerMasterKey(nodeId, controllerId); 
        }

        public DataTable GetAlveVikDetails(long id) 
        {
            return protocolServiceDataAccess.GetAlveVikDetails(id); 
        }

        /// <summary>
        /// Reads through messageBusDataAccess, as does GetSystemIdOfProtocolService below.
        /// </summary>
        public DataTable GetRegion(int regionId)
        {
            return messageBusDataAccess.GetRegion(regionId);
        }

        public ushort GetSystemIdOfProtocolService(int protocolServiceId)
        {
            return messageBusDataAccess.GetSystemIdOfProtocolService(protocolServiceId); 
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Shared by Dispose and the finalizer; disposing tells them apart.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            // The flag is set before the host is disposed, so a repeated or re-entrant call
            // returns at the check above.
            this.disposed = true;
            // Only the explicit Dispose path touches wcfHost; on the finalizer path that managed
            // object may already have been finalized.
            if (disposing)
            {
                this.wcfHost.Dispose();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped, so the DebuggingAsserter call
            // below runs only when the object was never disposed.
            GC.SuppressFinalize(this); 
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ConfigurationManagerServer()
        {
            // Runs only when Dispose was not called, passing false so the host is left alone, then
            // hands the instance to DebuggingAsserter.
            Dispose(false);

            DebuggingAsserter<ConfigurationManagerServer>.DisplayAlertIfDebuggee(this);
        }

        #endregion
    }
}
