/*
 * Exposes the IConfigurationManager operations on the client side by forwarding every call
 * unchanged to a remote service proxy. The constructor builds one active-active wrapper from the
 * supplied prioritiser and a factory that can create a WCF client for a given server and port.
 * Each API method then reads the wrapper's ServerProxy and returns the remote result as is, with
 * no conversion, caching or error handling in between. Dispose releases the wrapper, while the
 * finalizer only marks the instance as disposed.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.Enums;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.ActiveActive;
using Solrovia.WcfLib;

namespace Solrovia.Emcs.MessageBus.Runtime
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class ConfigurationManagerClient : IConfigurationManager, IDisposable
    {
        #region Implementation

        /// <summary>
        /// The single wrapper that every API call goes through; it is created once in the
        /// constructor and released only on the explicit Dispose path.
        /// </summary>
        readonly IWcfClient<IConfigurationManager> wcfConfigurationManager;

        #region Constructor
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="prioritiser")]
        public ConfigurationManagerClient(IPrioritiserInternal prioritiser)
        {
            // The wrapper gets a factory instead of a ready client, so it can build a WcfClient
            // for whichever server and port it picks through the prioritiser; each client built
            // this way has a SendTimeout of 15000.
            wcfConfigurationManager = 
                new WcfClientActiveActive<IConfigurationManager>(prioritiser, 
                    (server, port) => new WcfClient<IConfigurationManager>(server, port) { SendTimeout = 15000 });
        }
        #endregion

        #endregion

        #region API

        #region Implementation of IConfigurationManager

        #region VerifyApplicationVersion
        public bool VerifyApplicationVersion(string assemblyName, Version assemblyVersion)
        {
            // Like every method below, this reads ServerProxy again on each call instead of
            // keeping a proxy, so the call goes to whatever proxy the wrapper exposes at that
            // moment; nothing is caught here, so service and transport failures reach the caller
            // unchanged.
            return wcfConfigurationManager.ServerProxy.VerifyApplicationVersion(assemblyName, assemblyVersion);
        }
        #endregion

        #region GetConfigurationSection
        /// <summary>
        /// The type bytes and the returned section bytes pass through opaquely; encoding and
        /// decoding them is left to the caller and the service.
        /// </summary>
        public byte[] GetConfigurationSection(string sectionName, byte[] typeAsBytes)
        {
            return wcfConfigurationManager.ServerProxy.GetConfigurationSection(sectionName, typeAsBytes);
        }
        #endregion

        #region LoadConfiguration
        /// <summary>
        /// Both the argument bytes and the result bytes are forwarded without inspection, and null
        /// arguments are passed on as given.
        /// </summary>
        public byte[] LoadConfiguration(MethodName methodName, byte[] argsAsBytes)
        {
            return wcfConfigurationManager.ServerProxy.LoadConfiguration(methodName, argsAsBytes);
        }
        #endregion

        #region GetAlveVikId
        public long GetAlveVikId(string nodeTypeName, long nodeId, string objectTypeName, int logicalId)
        {
            return wcfConfigurationManager.ServerProxy.GetAlveVikId(nodeTypeName, nodeId, objectTypeName, logicalId);
        }
        #endregion

        #region CreateAlveVik
        /// <summary>
        /// Returns the service's DataTable array as received, so its length and table order are
        /// whatever the service sends.
        /// </summary>
        public DataTable[] CreateAlveVik(long objectId)
        {
            return wcfConfigurationManager.ServerProxy.CreateAlveVik(objectId);
        }
        #endregion

        #region GetNextLogicalIdForAlveVik
        public int GetNextLogicalIdForAlveVik(long siteId, OpenAlveVikType objType)
        {
            return wcfConfigurationManager.ServerProxy.GetNextLogicalIdForAlveVik(siteId, objType);
        }
        #endregion

        #region GetAlveViksInSystem

        public DataTable GetAlveViksInSystem(OpenAlveVikType alveVikType)
        {
            return wcfConfigurationManager.ServerProxy.GetAlveViksInSystem(alveVikType);
        }

        #endregion

        #region GetAvailableSitesInOneNode

        public DataTable GetAvailableSitesInOneNode(string alveVikType, long nodeId)
        {
            return wcfConfigurationManager.ServerProxy.GetAvailableSitesInOneNode(alveVikType, nodeId);
        }

        #endregion

        #region GetModemString

        public DataTable GetModemString()
        {
            return wcfConfigurationManager.ServerProxy.GetModemString();
        }

        #endregion

        #region GetAlarmUser

        public DataSet GetAlarmUser(int userId)
        {
            return wcfConfigurationManager.ServerProxy.GetAlarmUser(userId);
        }

        #endregion

        #region GetAlarmRole

        public DataSet GetAlarmRole(int roleId)
        {
            return wcfConfigurationManager.ServerProxy.GetAlarmRole(roleId);
        }

        #endregion

        public DataTable[] GetAlveViksOfOneSiteAllDetails(long siteNumber, Solrovia.Messaging.OpenAlveVikType objectType)
        {
            return wcfConfigurationManager.ServerProxy.GetAlveViksOfOneSiteAllDetails(siteNumber, objectType);
        }

        public DataTable GetCommonPropertiesOfOneSite(long siteNumber)
        {
            return wcfConfigurationManager.ServerProxy.GetCommonPropertiesOfOneSite(siteNumber);
        }

        public DataTable GetUserGroups()
        {
            return wcfConfigurationManager.ServerProxy.GetUserGroups();
        }

        public DataTable GetUsersOfOneSite(long siteId)
        {
            return wcfConfigurationManager.ServerProxy.GetUsersOfOneSite(siteId);
        }

        public DataTable GetOpenMacrosOfOneSite(long siteId)
        {
            return wcfConfigurationManager.ServerProxy.GetOpenMacrosOfOneSite(siteId);
        }

        public DataTable GetTimeSchedule(int timeScheduleId)
        {
            return wcfConfigurationManager.ServerProxy.GetTimeSchedule(timeScheduleId);
        }

        public DataTable GetFileContent(string fileName)
        {
            return wcfConfigurationManager.ServerProxy.GetFileContent(fileName);
        }

        public string GetDigitalReceiverTemplateXml(int id)
        {
            return wcfConfigurationManager.ServerProxy.GetDigitalReceiverTemplateXml(id);
        }

        public string GetDigitalReceiverTemplateXmlById(DigitalReceiverTemplateType templateType, string templateId)
        {
            return wcfConfigurationManager.ServerProxy.GetDigitalReceiverTemplateXmlById(templateType, templateId);
        }

        public DataTable GetDeviceElevatorLevelsOfOneSite(long siteId, long elevatorId)
        {
            return wcfConfigurationManager.ServerProxy.GetDeviceElevatorLevelsOfOneSite(siteId, elevatorId);
        }

        public DataTable GetAllCardProfiles()
        {
            return wcfConfigurationManager.ServerProxy.GetAllCardProfiles();
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId="0#")]
        public DataTable GetControllerKeypadLanguage(long siteNo)
        {
            return wcfConfigurationManager.ServerProxy.GetControllerKeypadLanguage(siteNo);
        }

        public DataTable GetControllerConnectionTablesBySiteNo(long siteNo)
        {
            return wcfConfigurationManager.ServerProxy.GetControllerConnectionTablesBySiteNo(siteNo);
        }

        public int GetPrimary8003CommunicationTable()
        {
            return wcfConfigurationManager.ServerProxy.GetPrimary8003CommunicationTable();
        }

        /// <summary>
        /// Returns nothing, so an exception from the proxy is the only sign that the key was not
        /// set; the key string is forwarded exactly as given.
        /// </summary>
        public void SetControllerMasterKey(int nodeId, int controllerId, string masterKey)
        {
            wcfConfigurationManager.ServerProxy.SetControllerMasterKey(nodeId, controllerId, masterKey);
        }

        /// <summary>
        /// Like SetControllerMasterKey, this reports failure only by letting the proxy's exception
        /// propagate.
        /// </summary>
        public void ResetControllerMasterKey(int nodeId, int controllerId)
        {
            wcfConfigurationManager.ServerProxy.ResetControllerMasterKey(nodeId, controllerId);
        }

        public DataTable GetAlveVikDetails(long id)
        {
            return wcfConfigurationManager.ServerProxy.GetAlveVikDetails(id);
        }

        public DataTable GetRegion(int regionId)
        {
            return wcfConfigurationManager.ServerProxy.GetRegion(regionId);
        }
        
        /// <summary>
        /// The ushort comes straight from the service; this method does no range check or
        /// conversion.
        /// </summary>
        public ushort GetSystemIdOfProtocolService(int protocolServiceId)
        {
            return wcfConfigurationManager.ServerProxy.GetSystemIdOfProtocolService(protocolServiceId);
        }

        #endregion

        #endregion

        #region Dispose
        /// <summary>
        /// Ensures the release work runs at most once, no matter how many times Dispose is called
        /// or whether the finalizer also runs.
        /// </summary>
        bool disposed;

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ConfigurationManagerClient()
        {
            // Passes false so the finalizer never touches the wrapper, which is another managed
            // object and may already have been finalized.
            dispose(false);
            DebuggingAsserter<ConfigurationManagerClient>.DisplayAlertIfDebuggee(this);

        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        public void Dispose()
        {
            dispose(true);
            // After an explicit release, the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        void dispose(bool disposing)
        {
            if (disposed) return;
            // The flag is set before the disposing check so both paths mark the instance; a
            // repeated Dispose then returns early and the wrapper is disposed only once.
            disposed = true;
            if (!disposing) return;

            ((IDisposable)wcfConfigurationManager).Dispose();
        }
        #endregion
    }
}
