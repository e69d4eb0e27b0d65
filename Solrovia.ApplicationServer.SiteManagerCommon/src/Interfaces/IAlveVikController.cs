using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
    /// Main contract for reading, writing and synchronising site objects. The byte[] methods take
    /// and return serialized payloads whose layout lives outside this interface. The other methods
    /// use ids and DataTable results.
    /// </summary>
    public interface IAlveVikController
    {
        /// <summary>
        /// Same payload convention as GetAlveVikCollectionNode, but returns a node's detailed
        /// content.
        /// </summary>
        byte[] GetAlveVikCollectionNodeContentDetail(byte[] payload);

        /// <summary>
        /// get the alvevik collection node.
        /// </summary>
        /// <param name="payload">cource payload.</param>
        /// <returns>data as bytes.</returns>
        byte[] GetAlveVikCollectionNode(byte[] payload);

        /// <summary>
        /// Gets the alvevik collection node child.
        /// </summary>
        /// <param name="payload">The payload.</param>
        byte[] GetAlveVikCollectionNodeChild(byte[] payload);
        
        /// <summary>
        /// Time schedules for one site. GetAllTimeSchedules covers every site.
        /// </summary>
        DataTable GetTimeSchedules(long siteId);

        /// <summary>
        /// Identifies the type of the RTU.
        /// </summary>
        /// <param name="parentId">The parent id.</param>
        HardwareType IdentifyRtuType(long parentId);

        /// <summary>
        /// Synchronizes area common properties to the CentreUI database.
        /// </summary>
        /// <param name="areaObj">An Area object.</param>
        /// <returns>An Area object having common AlveVik updated by CentreUI.</returns>
        Area SyncCommonAreaProperties(Area areaObj);

        /// <summary>
        /// Synchronize AlveVik properties to CentreUI
        /// </summary>
        /// <param name="alveVik"></param>
        AlveVik SyncCommonProperties(AlveVik alveVik);
        /// <summary>
        /// Loads one object by its database id.
        /// </summary>
        AlveVik GetAlveVik(long id);

        /// <summary>
        /// Persists the whole object. DeleteAlveVik removes it by id.
        /// </summary>
        void UpdateAlveVik(AlveVik alveVik);

        void DeleteAlveVik(long id);

        /// <summary>
        /// Returns objects of one site linked to a given parent. The site and parent are carried in
        /// the payload.
        /// </summary>
        byte[] GetAlveViksOfOneSiteConnectedToParticularParentObject(byte[] payload);

        /// <summary>
        /// Gets the input/output enabled devices of one site.
        /// </summary>
        /// <param name="objType">Type of the Device.</param>
        /// <param name="siteId">The site id.</param>
        DataTable GetInputOutputEnabledDevicesOfOneSite(OpenAlveVikType objType, long siteId);

        /// <summary>
        /// The CA1704 suppression keeps the "Dependant" spelling in the public name. Renaming it
        /// would break callers.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "Dependant")]
        void RemoveDependantInputsOutputs(long objId);

        /// <summary>
        /// Resolves an object id from a serialized request.
        /// </summary>
        byte[] GetAlveVikId(byte[] payload);

        DataTable GetControllerPortGroups();

        DataTable GetModemString();

        /// <summary>
        /// Gets the gms sites.
        /// </summary>
        DataTable GetGmsSites();

        /// <summary>
        /// Imports the gms sites.
        /// </summary>
        /// <param name="site">The site.</param>
        int ImportGmsSites(DataRow site);

        /// <summary>
        /// Plain DataTable lookups with no arguments. They return whole tables.
        /// </summary>
        DataTable GetRegions();

        /// <summary>
        /// All objects of one type across the system, not limited to a site.
        /// </summary>
        DataTable GetAlveViksInSystem(OpenAlveVikType objType);

        DataTable GetAllTimeSchedules();

        DataTable GetAllControllers();

        DataTable GetAllDigitalReceiverTemplates();

        /// <summary>
        /// Inserts the system object to pending config.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="addedSiteIds">The added site ids.</param>
        /// <param name="deletedSiteIds">The deleted site ids.</param>
        /// <param name="alteredSitesOnly">if set to <c>true</c> [altered sites only].</param>
        void InsertSystemObjectToPendingConfig(
            OpenAlveVikType objectType,
            long objectId,
            List<long> addedSiteIds = null,
            List<long> deletedSiteIds = null,
            bool alteredSitesOnly = false);

        /// <summary>
        /// Gets from SUP_SITE_COLLECTION_NODE table.
        /// </summary>
        DataTable GetSiteCollectionNodeChild();

        /// <summary>
        /// Gets the referenced by object.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="objType">Type of the obj.</param>
        /// <param name="includeOtherObjects">if set to <c>true</c> [include other objects].</param>
        DataTable GetReferencedByObject(long id, OpenAlveVikType objType, bool includeOtherObjects);

        /// <summary>
        /// These three byte[] calls follow the shared payload convention. The device or site is
        /// encoded in the request.
        /// </summary>
        byte[] GetPulseCountersConnectedToDevice(byte[] payload);

        byte[] GetBmsInputsConnectedToDevice(byte[] payload);

        byte[] GetBmsDeviceTypesOfOneSite(byte[] payload);

        /// <summary>
        /// Gets the count solrovia objects of one site.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <param name="includeGlobalObjects">if set to <c>true</c> [include global objects].</param>
        DataTable GetCountAlveViksOfOneSite(long siteId, bool includeGlobalObjects);

        /// <summary>
        /// Gets the alvevik generics in site.
        /// </summary>
        /// <param name="payload">The payload.</param>
        byte[] GetAlveVikGenericsInSite(byte[] payload);
    }
}
