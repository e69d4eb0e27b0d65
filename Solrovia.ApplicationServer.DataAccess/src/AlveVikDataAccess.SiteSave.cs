/*
 * Writes a whole LogicalSite to the database through the private SaveSite method. Template values
 * are first copied onto the site, the site is cloned and, when saving as new, the stored site with
 * that number is deleted. The Site row is saved, then the controller, then each child collection
 * in a fixed order. Each saved object's Id feeds later objects' SiteId, ParentId and reference
 * fields, which often arrive as logical keys or hardware physical ids. Objects failing
 * ValidateData are logged and skipped, some objects are saved again once later references resolve,
 * and the errors end up in UploadErrors and UnsavedAlveViks.
 */
namespace Solrovia.ApplicationServer.DataAccess
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
    using Solrovia.Serialization;
    using Solrovia.Server;

    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {
        #region Methods

        /// <summary>
        /// This function is to save site to DB server
        /// </summary>
        /// <param name="logicalSiteToSave">The logical site to save.</param>
        /// <param name="saveAsNew">Enable will delete the old site.</param>
        /// <param name="fromHardware">Load from hardware to site.</param>
        /// <param name="disableSavePendingConfigBlock">Disable save a pending configuration block.</param>
        /// <param name="templateConfiguration">The site template configuration.</param>
        /// <returns> Site Id</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1809:AvoidExcessiveLocals")]
        private long SaveSite(LogicalSite logicalSiteToSave, bool saveAsNew, bool fromHardware, bool disableSavePendingConfigBlock, SolroviaSiteTemplateConfiguration templateConfiguration = null)
        {
            // Overwritten from site2.Id before the method returns, so the -1 start value is
            // returned only if that Id itself is -1.
            long siteId = -1;
            // Errors from an earlier save are cleared, disposed and dropped before the argument
            // check below, so they are gone even when this call then throws for a null site.
            if (this.UploadErrors != null)
            {
                this.UploadErrors.Clear();
                this.UploadErrors.Dispose();
                this.UploadErrors = null;
            }

            // Collects every validation, reference, calendar and compliance problem found during
            // this save; it is passed through updateUploadErrors and published as UploadErrors
            // only at the very end, so a save that throws part way never publishes a partial
            // table.
            System.Data.DataTable uploadErrors = createUploadErrorsTable();
            // Objects that fail ValidateData are added here by logValidationError instead of being
            // saved; at the end a new collection built from this list becomes UnsavedAlveViks.
            System.Collections.ObjectModel.Collection<object> unsavedAlveViks = new System.Collections.ObjectModel.Collection<object>();
            // The assembly holding the AlveVik types, passed to every reference, property and
            // calendar error logger below.
            System.Reflection.Assembly alveVikAssembly = typeof(AlveVik).Assembly;

            if (logicalSiteToSave == null)
            {
                throw new ArgumentNullException("logicalSiteToSave");
            }

            // Helpers built on this data access instance and attached to objects below: the
            // elevator one to 1065EC device hardware, the analogue one to analogue inputs, and the
            // data one to the controller, inputs, alarm users and BMS objects; the data one also
            // fetches stored alarm users.
            ElevatorController elevatorController = new ElevatorController(this);
            AnalogueInputController analogueInputController = new AnalogueInputController(this);
            AlveVikDataController alveVikDataController = new AlveVikDataController(this);

            // Template values apply only when the template has a positive site number. They are
            // written onto the caller's logicalSiteToSave before the clone, so the caller's object
            // keeps them. String fields are copied only when non-empty, so a blank template field
            // keeps the site's own value; Region is copied unconditionally, even when empty.
            if (templateConfiguration != null && templateConfiguration.SiteNumber > 0)
            {
                logicalSiteToSave.SiteNumber = templateConfiguration.SiteNumber;

                if (!string.IsNullOrEmpty(templateConfiguration.SiteName))
                {
                    logicalSiteToSave.SiteName = templateConfiguration.SiteName;
                }

                logicalSiteToSave.Region = templateConfiguration.Region;
                if (!string.IsNullOrEmpty(templateConfiguration.Street))
                {
                    logicalSiteToSave.Street = templateConfiguration.Street;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.City))
                {
                    logicalSiteToSave.City = templateConfiguration.City;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.State))
                {
                    logicalSiteToSave.State = templateConfiguration.State;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.ZipCode))
                {
                    logicalSiteToSave.ZipCode = templateConfiguration.ZipCode;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.Country))
                {
                    logicalSiteToSave.Country = templateConfiguration.Country;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.Phone))
                {
                    logicalSiteToSave.Phone = templateConfiguration.Phone;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.Fax))
                {
                    logicalSiteToSave.Fax = templateConfiguration.Fax;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.EmailAddress))
                {
                    logicalSiteToSave.EmailAddress = templateConfiguration.EmailAddress;
                }

                if (!string.IsNullOrEmpty(templateConfiguration.WebsiteAddress))
                {
                    logicalSiteToSave.WebsiteAddress = templateConfiguration.WebsiteAddress;
                }

                // Latitude, Longitude and UserDefined are copied whenever the template value is
                // non-null.
                if (templateConfiguration.Latitude != null)
                {
                    logicalSiteToSave.Latitude = templateConfiguration.Latitude;
                }

                if (templateConfiguration.Longitude != null)
                {
                    logicalSiteToSave.Longitude = templateConfiguration.Longitude;
                }

                if (templateConfiguration.UserDefined != null)
                {
                    logicalSiteToSave.UserDefined = templateConfiguration.UserDefined;
                }
            }

            // Everything after this works on the clone, which already carries the template values
            // applied above; ids, parent ids and translated references are written onto the
            // clone's objects.
            LogicalSite logicalSite = (LogicalSite)logicalSiteToSave.Clone();
            // When a template was used its site number was already copied onto the site and so
            // onto the clone, so both branches delete the same site number; the delete runs before
            // anything new is saved.
            if (saveAsNew)
            {
                if (templateConfiguration != null && templateConfiguration.SiteNumber > 0)
                {
                    this.DeleteSite(templateConfiguration.SiteNumber);
                }
                else
                {
                    this.DeleteSite(logicalSite.SiteNumber);
                }
            }

            Site site, site2;
            Controller controller;
            // Filled only in the legacy reader section: the door and interface maps stop a door or
            // door controller shared by several readers from being saved twice, and controllerMap
            // feeds updateMacro; all are initialised just before that section.
            Dictionary<int, long> doorByLogicalId;
            Dictionary<long, long> controllerMap;
            Dictionary<int, long> interfaceByLogicalId;
            Dictionary<int, long> interfaceByPhysicalId;

            // Calendars, time schedules and card profiles are saved only on an upload from
            // hardware, and only then are the controller's, readers' and doors' calendar, schedule
            // and card profile fields translated below; elevators translate TimeZone against the
            // schedules in every case.
            if (fromHardware)
            {
               if (logicalSite.Calendars != null && logicalSite.Calendars.Values.Count > 0)
                {
                    ICollection<SolroviaCalendar> calendars = logicalSite.Calendars.Values;
                    foreach (SolroviaCalendar calendar in calendars)
                    {
                        // Each item either fails validation and is recorded in uploadErrors and
                        // unsavedAlveViks, keeping its Id, or is saved and takes the id
                        // SaveAlveVik returns; the same validate-or-save pattern repeats for every
                        // collection in this method.
                        if (!calendar.ValidateData())
                        {
                            this.logValidationError(uploadErrors, unsavedAlveViks, calendar);
                        }
                        else
                        {
                            calendar.Id = this.SaveAlveVik(calendar, disableSavePendingConfigBlock);
                        }
                    }
                }

                if (logicalSite.SolroviaTimeSchedules != null && logicalSite.SolroviaTimeSchedules.Values.Count > 0)
                {
                    ICollection<SolroviaOpenTimeSchedule> schedules = logicalSite.SolroviaTimeSchedules.Values;
                    foreach (SolroviaOpenTimeSchedule schedule in schedules)
                    {
                        if (!schedule.ValidateData())
                        {
                            this.logValidationError(uploadErrors, unsavedAlveViks, schedule);
                        }
                        else
                        {
                            schedule.Id = this.SaveAlveVik(schedule, disableSavePendingConfigBlock);
                        }
                    }
                }

                if (logicalSite.CardProfiles != null && logicalSite.CardProfiles.Values.Count > 0)
                {
                    ICollection<CardProfile> cardProfiles = logicalSite.CardProfiles.Values;
                    foreach (CardProfile cardProfile in cardProfiles)
                    {
                        if (!cardProfile.ValidateData())
                        {
                            this.logValidationError(uploadErrors, unsavedAlveViks, cardProfile);
                        }
                        else
                        {
                            cardProfile.Id = this.SaveAlveVik(cardProfile, disableSavePendingConfigBlock);
                        }
                    }
                }
            }

            // The LogicalSite seen as its base Site type: every writable public Site property is
            // copied by reflection into a fresh Site, so the object validated and saved is a plain
            // Site holding only base-class values, not the LogicalSite with its child collections.
            site = logicalSite;
            site2 = new Site();

            foreach (System.Reflection.PropertyInfo p in typeof(Site).GetProperties())
            {
                if (p.CanWrite)
                {
                    p.SetValue(site2, p.GetValue(site, null), null);
                }
            }

            // With saveAsNew set, MarkedAsNewAlveVik is called on each object before its ids are
            // set and it is saved; the same call recurs for every collection below.
            if (saveAsNew)
            {
                this.MarkedAsNewAlveVik(site2);
            }

            // If the site fails validation it is not saved, and siteId becomes the Id copied from
            // the logical site; every child below then uses that value as its SiteId.
            if (!site2.ValidateData())
            {
                this.logValidationError(uploadErrors, unsavedAlveViks, site2);
            }
            else
            {
                site2.Id = this.SaveAlveVik(site2, disableSavePendingConfigBlock);
            }

            siteId = site2.Id;
            // The clone's Id is updated too, so later reads of logicalSite see the saved site's
            // id.
            logicalSite.Id = siteId;
            // Most objects saved below take controller.Id as ParentId or ControllerId, so the
            // controller must be saved before any of them; if it fails validation they use
            // whatever Id it already had.
            controller = logicalSite.SolroviaController;
            if (saveAsNew)
            {
                this.MarkedAsNewAlveVik(controller);
            }

            controller.SiteId = site2.Id;
            controller.ParentId = site2.Id;
            controller.Controller = alveVikDataController;

            // A template also supplies the controller's encrypted password, replacing the one the
            // site carried.
            if (templateConfiguration != null && templateConfiguration.SiteNumber > 0)
            {
                controller.EncryptedPassword = templateConfiguration.EncryptedPassword;
            }

            if (fromHardware)
            {
                // The calendar field is looked up against logicalSite.Calendars, saved at the
                // start, and replaced by the value getReferenceDatabaseId returns; the field name
                // and uploadErrors are passed so a missing reference can be recorded. Zero means
                // no calendar and is left alone.
                if (controller.AlarmCalendar > 0)
                {
                    controller.AlarmCalendar =
                        this.getReferenceDatabaseId<SolroviaCalendar>(
                        controller.AlarmCalendar,
                        controller,
                        "AlarmCalendar",
                        logicalSite.Calendars,
                        uploadErrors,
                        alveVikAssembly);
                }

                // A set download flag is reported through logCalendarConflict for that calendar
                // field; the flag and the calendar value themselves are left as they are.
                if (controller.DownloadAlarmCalendar)
                {
                    this.logCalendarConflict(uploadErrors, controller, "AlarmCalendar", alveVikAssembly);
                }

                if (controller.ReaderCalendar > 0)
                {
                    controller.ReaderCalendar =
                        this.getReferenceDatabaseId<SolroviaCalendar>(
                        controller.ReaderCalendar,
                        controller,
                        "ReaderCalendar",
                        logicalSite.Calendars,
                        uploadErrors,
                        alveVikAssembly);
                }

                if (controller.DownloadReaderCalendar)
                {
                    this.logCalendarConflict(uploadErrors, controller, "ReaderCalendar", alveVikAssembly);
                }

                // Clears the scratchpad when it contains any control character from 0x00 to 0x1F
                // other than tab (0x09), line feed (0x0A) or carriage return (0x0D). Example: "A",
                // tab, "B" is kept, while any text holding a 0x07 character becomes an empty
                // string. Only done on a hardware upload.
                if (controller.Scratchpad.ToCharArray().Any(c => c >= 0x00 && c <= 0x1f && c != 0x09 && c != 0x0a && c != 0x0d))
                {
                    controller.Scratchpad = string.Empty;
                }
            }

            if (!controller.ValidateData())
            {
                this.logValidationError(uploadErrors, unsavedAlveViks, controller);
            }
            else
            {
                controller.Id = this.SaveAlveVik(controller, disableSavePendingConfigBlock);
            }

            // The compliance check runs after the save and only adds a warning to uploadErrors; a
            // controller that fails it is still saved when ValidateData passed.
            if (controller.ChangeRequiresEngineer && !controller.ValidateDataToMeetComplianceLevel())
            {
                this.logComplianceLevelWarning(uploadErrors, controller);
            }

            // Ports are saved right after the controller because devices, gpips, BMS devices and
            // the TFTP parameter later translate their port references into port ids, and each
            // port takes the controller as parent.
            if (logicalSite.Ports != null && logicalSite.Ports.Count > 0)
            {
                ICollection<SolroviaPort> portList = logicalSite.Ports.Values;
                foreach (SolroviaPort port in portList)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(port);
                    }

                    port.SiteId = site2.Id;
                    port.ParentId = controller.Id;

                    // Template network values apply only to Ethernet ports whose protocol setting
                    // is UdpTcpOverIPProtocol, and only when the template site number is positive.
                    // Each value overrides the port's only when non-empty, and setting a linecard
                    // line address also sets that line's address type to IPAddress.
                    if (templateConfiguration != null)
                    {
                        if (port.PortType == SolroviaPortType.Ethernet)
                        {
                            UdpTcpOverIPProtocol tcpip = port.PortProtocolSetting as UdpTcpOverIPProtocol;
                            if (tcpip != null && templateConfiguration.SiteNumber > 0)
                            {
                                if (!string.IsNullOrEmpty(templateConfiguration.ControllerIPAddress))
                                {
                                    tcpip.SessionLevel.UdpIPSetting.IPAddressOfLocalNode = templateConfiguration.ControllerIPAddress;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.ControllerSubnetMask))
                                {
                                    tcpip.SessionLevel.UdpIPSetting.SubnetMaskOfLocalNode = templateConfiguration.ControllerSubnetMask;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.DefaultRouterIPAddress))
                                {
                                    tcpip.SessionLevel.UdpIPSetting.IPAddressOfRouter = templateConfiguration.DefaultRouterIPAddress;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.AlternativeRouterIPAddress))
                                {
                                    tcpip.SessionLevel.UdpIPSetting.IPAddressOfAnotherRouter = templateConfiguration.AlternativeRouterIPAddress;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.PublicIPAddress))
                                {
                                    tcpip.SessionLevel.UdpIPSetting.PublicIPAddress = templateConfiguration.PublicIPAddress;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.LinecardAIpAddress1))
                                {
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardA.Line1AddressType = AddressType.IPAddress;
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardA.Line1Address = templateConfiguration.LinecardAIpAddress1;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.LinecardAIpAddress2))
                                {
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardA.Line2AddressType = AddressType.IPAddress;
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardA.Line2Address = templateConfiguration.LinecardAIpAddress2;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.LinecardBIpAddress1))
                                {
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardB.Line1AddressType = AddressType.IPAddress;
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardB.Line1Address = templateConfiguration.LinecardBIpAddress1;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.LinecardBIpAddress2))
                                {
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardB.Line2AddressType = AddressType.IPAddress;
                                    tcpip.BaseStationLevel.LinecardSetting.LinecardB.Line2Address = templateConfiguration.LinecardBIpAddress2;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.BackupLinecardIpAddress1))
                                {
                                    tcpip.BaseStationLevel.LinecardSetting.BackupLinecard.Line1AddressType = AddressType.IPAddress;
                                    tcpip.BaseStationLevel.LinecardSetting.BackupLinecard.Line1Address = templateConfiguration.BackupLinecardIpAddress1;
                                }

                                if (!string.IsNullOrEmpty(templateConfiguration.BackupLinecardIpAddress2))
                                {
                                    tcpip.BaseStationLevel.LinecardSetting.BackupLinecard.Line2AddressType = AddressType.IPAddress;
                                    tcpip.BaseStationLevel.LinecardSetting.BackupLinecard.Line2Address = templateConfiguration.BackupLinecardIpAddress2;
                                }
                            }
                        }
                    }

                    // From hardware, a dial-up or PPP port's modem type is a type number: it is
                    // matched to a modem table row by TypeId, replaced by that row's Id, and the
                    // row's ModemType name is kept in modemString for the port group choice below.
                    // Example: type 4 whose row has Id 12 becomes 12. With no matching row both
                    // stay unchanged.
                    if (fromHardware)
                    {
                        string modemString = string.Empty;
                        if (port.PortProtocolSetting != null)
                        {
                            // Exact type comparison, so only these two protocol classes themselves
                            // take part in the modem lookup.
                            if (port.PortProtocolSetting.GetType() == typeof(RtuDialupProtocol))
                            {
                                // The lookup joins this instance's transaction when one exists,
                                // otherwise it runs on its own.
                                ConfigurationDataAccess dao = this.Transaction != null ? new ConfigurationDataAccess(this.Transaction) : new ConfigurationDataAccess();
                                RtuDialupProtocol modem = port.PortProtocolSetting as RtuDialupProtocol;
                                if (modem != null)
                                {
                                    System.Data.DataRow[] dr = dao.GetModemString().Select("TypeId = " + modem.LinkLevel.ModemDriver.ModemSetting.ModemType.ToString());
                                    if (dr.Length != 0)
                                    {
                                        modemString = (string)dr[0]["ModemType"];
                                        modem.LinkLevel.ModemDriver.ModemSetting.ModemType = (long)dr[0]["Id"];
                                    }
                                }
                            }
                            else if (port.PortProtocolSetting.GetType() == typeof(UdpTcpOverPppProtocol))
                            {
                                ConfigurationDataAccess dao = this.Transaction != null ? new ConfigurationDataAccess(this.Transaction) : new ConfigurationDataAccess();
                                UdpTcpOverPppProtocol modem = port.PortProtocolSetting as UdpTcpOverPppProtocol;
                                if (modem != null)
                                {
                                    System.Data.DataRow[] dr = dao.GetModemString().Select("TypeId = " + modem.LinkLevel.PppGeneralParameter.ModemSetting.ModemType.ToString());
                                    if (dr.Length != 0)
                                    {
                                        modemString = (string)dr[0]["ModemType"];
                                       modem.LinkLevel.PppGeneralParameter.ModemSetting.ModemType = (long)dr[0]["Id"];
                                    }
                                }
                            }
                        }

                        // A hardware port with no port group gets a default group, looked up by
                        // name in the rows returned by dbo.GetControllerPortGroups. A group name
                        // that is absent leaves its id at 0, and a 0 id is never assigned, so the
                        // port then keeps group 0. Ports that already have a group keep it.
                        if (port.ControllerPortGroupId == 0)
                        {
                            int ethernetPortGroupId = 0;
                            int modemPortGroupId = 0;
                            int gprsPortGroupId = 0;
                            int secondaryEthernetPortGroupId = 0;
                            System.Data.DataTable portGroupTable = this.ExecuteScriptDataSet("dbo.GetControllerPortGroups", 30).Tables[0];

                            if (portGroupTable != null && portGroupTable.Rows.Count > 0)
                            {
                                System.Data.DataRow[] portGroup = portGroupTable.Select("ObjectName = 'Default Ethernet'");
                                if (portGroup != null && portGroup.Length != 0)
                                {
                                    ethernetPortGroupId = (int)portGroup[0]["LogicalId"];
                                }

                                portGroup = portGroupTable.Select("ObjectName = 'Default Modem'");
                                if (portGroup != null && portGroup.Length != 0)
                                {
                                    modemPortGroupId = (int)portGroup[0]["LogicalId"];
                                }

                                portGroup = portGroupTable.Select("ObjectName = 'Default GPRS'");
                                if (portGroup != null && portGroup.Length != 0)
                                {
                                    gprsPortGroupId = (int)portGroup[0]["LogicalId"];
                                }

                                portGroup = portGroupTable.Select("ObjectName = 'Secondary Ethernet'");
                                if (portGroup != null && portGroup.Length != 0)
                                {
                                    secondaryEthernetPortGroupId = (int)portGroup[0]["LogicalId"];
                                }

                                // Only Ethernet and Modem ports are given a group here; any other
                                // port type keeps group 0.
                                switch (port.PortType)
                                {
                                    case SolroviaPortType.Ethernet:
                                        // An Ethernet port goes to the default Ethernet group only
                                        // for physical port 1 on a 1057 or 1058 controller or
                                        // physical port 11 on an 8001 or 8002, and only when that
                                        // group exists. Any other Ethernet port, or these when no
                                        // default group exists, goes to the secondary Ethernet
                                        // group if it exists. Example: physical port 2 on a 1057
                                        // joins the secondary group.
                                        if (((port.PhysicalId == 1 && (controller.RtuType == HardwareType.Solrovia1057 || controller.RtuType == HardwareType.Solrovia1058)) ||
                                            (port.PhysicalId == 11 && (controller.RtuType == HardwareType.Solrovia8001 || controller.RtuType == HardwareType.Solrovia8002))) && ethernetPortGroupId > 0)
                                        {
                                            port.ControllerPortGroupId = ethernetPortGroupId;
                                        }
                                        else if (secondaryEthernetPortGroupId > 0)
                                        {
                                            port.ControllerPortGroupId = secondaryEthernetPortGroupId;
                                        }

                                        break;
                                    case SolroviaPortType.Modem:
                                        // The modem and dial-up port types are one type (Modem) in
                                        // the site objects: a dial-up RTU port joins the GPRS group
                                        // only when its modem name, compared without regard to case,
                                        // contains "GPRS" (the name is known only if the lookup above
                                        // found a modem row on this upload); other modem ports join
                                        // the modem group.
                                        if (port.PortProtocolName == PortProtocol.RtuDialupProtocol && !string.IsNullOrEmpty(modemString) && modemString.ToUpper(CultureInfo.InvariantCulture).Contains("GPRS"))
                                        {
                                            if (gprsPortGroupId > 0)
                                            {
                                                port.ControllerPortGroupId = gprsPortGroupId;
                                            }
                                        }
                                        else if (modemPortGroupId > 0)
                                        {
                                            port.ControllerPortGroupId = modemPortGroupId;
                                        }

                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }

                    if (!port.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, port);
                    }
                    else
                    {
                        port.Id = this.SaveAlveVik(port, disableSavePendingConfigBlock);
                    }
                }

                // Second pass, after every port has an id: RouteTo arrives as a physical port
                // number and becomes the id of the port with that physical id. If none is found,
                // or that port was not saved, the old number is logged and RouteTo becomes 0. The
                // port is saved again either way. Example: RouteTo 3 naming a port saved as 57
                // becomes 57.
                foreach (SolroviaPort port in portList)
                {
                    if (port.RouteTo > 0)
                    {
                        int oldPhysicalId = (int)port.RouteTo;
                        SolroviaPort portByPhyscialId = logicalSite.Ports.Values.Where(p => p.PhysicalId == port.RouteTo).SingleOrDefault();
                        if (portByPhyscialId != null)
                        {
                            port.RouteTo = portByPhyscialId.Id;
                        }

                        if (portByPhyscialId == null || portByPhyscialId.Id <= 0)
                        {
                            this.addPropertyReferenceError(uploadErrors, port, "RouteTo", oldPhysicalId, alveVikAssembly);
                            port.RouteTo = 0;
                        }

                        this.SaveAlveVik(port, disableSavePendingConfigBlock);
                    }
                }
            }

            // Areas link to each other, so they are saved in two passes: first each area is saved
            // with its links removed, then the links are translated to the areas' new ids and the
            // area saved again.
            if (logicalSite.SolroviaAreas != null && logicalSite.SolroviaAreas.Count > 0)
            {
                Dictionary<long, ArrayList> areaLinks = new Dictionary<long, ArrayList>();
                ICollection<Area> areas = logicalSite.SolroviaAreas.Values;
                foreach (Area area in areas)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(area);
                    }

                    area.SiteId = site2.Id;
                    area.ParentId = site2.Id;
                    // The links hold SolroviaAreas keys; they are cloned before LinkedAreaIds is
                    // cleared so the second pass can still translate them, and the area info is
                    // cleared for the first save.
                    ArrayList links = (ArrayList)area.LinkedAreaIds.Clone();
                    area.LinkedAreaIds = null;
                    area.AlveVikAreaInfo.Clear();
                    if (!area.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, area);
                    }
                    else
                    {
                        // The area's objects are saved with the new area and site ids right after
                        // the area itself; only saved areas get an entry in areaLinks, keyed by
                        // the new id.
                        area.Id = this.SaveAlveVik(area, disableSavePendingConfigBlock);
                        area.AreaObjects.AreaId = area.Id;
                        area.AreaObjects.SiteId = site2.Id;
                        area.AreaObjects.Save();
                        areaLinks.Add(area.Id, links);
                    }
                }

                // With a single area there is nothing to link to, so the second pass is skipped;
                // an area that failed validation has no areaLinks entry and is skipped too.
                if (areas.Count > 1)
                {
                    foreach (Area area in areas)
                    {
                        if (!areaLinks.ContainsKey(area.Id))
                        {
                            continue;
                        }

                        ArrayList links = areaLinks[area.Id];
                        ArrayList linkIds = new ArrayList();
                        // Link keys absent from SolroviaAreas are dropped without an error.
                        // Example: links [2, 9] where only key 2 exists and that area was saved as
                        // 41 give [41].
                        foreach (long logicalAreaId in links)
                        {
                            if (logicalSite.SolroviaAreas.ContainsKey(logicalAreaId))
                            {
                                linkIds.Add(logicalSite.SolroviaAreas[logicalAreaId].Id);
                            }
                        }

                        // The area is saved again unless both its current link list and the
                        // translated list are empty.
                        if (area.LinkedAreaIds.Count == 0 && linkIds.Count == 0)
                        {
                            continue;
                        }

                        area.LinkedAreaIds = linkIds;
                        if (!area.ValidateData())
                        {
                            this.logValidationError(uploadErrors, unsavedAlveViks, area);
                        }
                        else
                        {
                            this.SaveAlveVik(area, disableSavePendingConfigBlock);
                        }
                    }
                }
            }

            // Elevators are saved before devices because 1065EC devices point at an elevator's id
            // and EFM devices later write into an elevator and save it again.
            if (logicalSite.Elevators != null && logicalSite.Elevators.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Elevator> elevators = logicalSite.Elevators.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Elevator elevator in elevators)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(elevator);
                    }

                    elevator.SiteId = site2.Id;
                    elevator.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(elevator, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    if (elevator.TimeZone > 0)
                    {
                        // Unlike the calendar fields, TimeZone is translated against the time
                        // schedules in every case, not only for a hardware upload.
                        elevator.TimeZone = this.getReferenceDatabaseId<SolroviaOpenTimeSchedule>(elevator.TimeZone, elevator, "TimeZone", logicalSite.SolroviaTimeSchedules, uploadErrors, alveVikAssembly);
                    }

                    if (!elevator.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, elevator);
                    }
                    else
                    {
                        elevator.Id = this.SaveAlveVik(elevator, disableSavePendingConfigBlock);
                    }
                }
            }

            // Devices follow the controller, ports and elevators, whose ids several device kinds
            // need; each device takes the controller as parent.
            if (logicalSite.Devices != null && logicalSite.Devices.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Device> devices = logicalSite.Devices.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Device device in devices)
                {
                    // The device's id before saving, kept so that outside a hardware upload an
                    // elevator whose FloorMonitorAddress holds this old id can be pointed at the
                    // device's new id.
                    long oldId = device.Id;
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(device);
                    }

                    device.SiteId = site2.Id;
                    device.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(device, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    // An Inovonics device names its port by its key in Ports. A controller
                    // receiver gets the port's id; for any receiver the port itself becomes a
                    // Modem port with the Inovonics protocol, takes the device's Inovonics general
                    // parameters and is written through updateInovonicPort. A key not in Ports
                    // leaves port and device unchanged.
                    if (device.HardwareType == HardwareType.SolroviaInovonics)
                    {
                        DeviceSolroviaInovonic inov = (DeviceSolroviaInovonic)device.DeviceHardware;
                        long port = inov.ControllerPortUsed;
                        if (logicalSite.Ports.ContainsKey(port))
                        {
                            if (inov.ReceiverType == InovonicReceiverType.Controller)
                            {
                                inov.ControllerPortUsed = logicalSite.Ports[port].Id;
                            }

                            SolroviaPort tempPort = logicalSite.Ports[port];
                            tempPort.PortType = SolroviaPortType.Modem;
                            tempPort.PortProtocolName = PortProtocol.InovonicsProtocol;
                            ((InovonicsProtocol)tempPort.PortProtocolSetting).LinkLevel.InovonicsGeneralParameterSetting = ((DeviceSolroviaInovonic)device.DeviceHardware).InovonicsGeneralParameterSetting;
                            this.updateInovonicPort(tempPort);
                        }
                    }
                    else if (device.HardwareType == HardwareType.Solrovia1065EC)
                    {
                        // The 1065EC hardware takes the device's site id and, when it names an
                        // elevator, that elevator's id, found by key in Elevators; it is also
                        // given the elevator helper built at the start.
                        DeviceSolrovia1065EC device1065EC = (DeviceSolrovia1065EC)device.DeviceHardware;
                        device1065EC.SiteId = device.SiteId;
                        if (device1065EC.ElevatorId > 0)
                        {
                            device1065EC.ElevatorId = logicalSite.Elevators[device1065EC.ElevatorId].Id;
                        }

                        device1065EC.Controller = elevatorController;
                    }
                    else if (device.HardwareType == HardwareType.ThirdPartyDevice)
                    {
                        // A third-party device's port is a physical port number on a hardware
                        // upload and a port key otherwise; 0 means no port and is left alone, and
                        // an unmatched value is kept.
                        DeviceThirdParty thirdPary = (DeviceThirdParty)device.DeviceHardware;
                        if (thirdPary.ControllerPortUsed > 0)
                        {
                            if (fromHardware)
                            {
                                // For an Ipac4700 read from hardware, the port number is first
                                // taken from the site's single BACnet BMS device before the
                                // physical-port lookup; without a BACnet device the number read
                                // for the device is used.
                                if (thirdPary.ThirdPartyDeviceType == ThirdPartyDeviceType.Ipac4700)
                                {
                                    if (logicalSite.BmsDevices != null && logicalSite.BmsDevices.Values.Count > 0)
                                    {
                                        BmsDevice bmsDevice = logicalSite.BmsDevices.Values.Where(d => d.BmsType == BmsType.BACnet).SingleOrDefault();
                                        if (bmsDevice != null)
                                        {
                                            DeviceBACnet bacnet = bmsDevice.DeviceHardware as DeviceBACnet;
                                            thirdPary.ControllerPortUsed = bacnet.PortNumber;
                                        }
                                    }
                                }

                                SolroviaPort portByPhysicalId = logicalSite.Ports.Values.Where(p => p.PhysicalId == thirdPary.ControllerPortUsed).SingleOrDefault();

                                if (portByPhysicalId != null)
                                {
                                    thirdPary.ControllerPortUsed = portByPhysicalId.Id;
                                    // A port running the Aut2000 protocol turns the third-party
                                    // device into a HidonAut device.
                                    if (portByPhysicalId.PortProtocolName == PortProtocol.Aut2000)
                                    {
                                        thirdPary.ThirdPartyDeviceType = ThirdPartyDeviceType.HidonAut;
                                    }
                                }
                            }
                            else
                            {
                                if (logicalSite.Ports.ContainsKey(thirdPary.ControllerPortUsed))
                                {
                                    thirdPary.ControllerPortUsed = logicalSite.Ports[thirdPary.ControllerPortUsed].Id;
                                }
                            }
                        }
                    }
                    else if (device.HardwareType == HardwareType.SolroviaIris)
                    {
                        // Iris devices translate their port the same way, without the Ipac4700 or
                        // Aut2000 special cases.
                        DeviceSolroviaIris solroviaIris = device.DeviceHardware as DeviceSolroviaIris;
                        if (solroviaIris != null && solroviaIris.ControllerPortUsed > 0)
                        {
                            if (fromHardware)
                            {
                                SolroviaPort portByPhysicalId = logicalSite.Ports.Values.Where(p => p.PhysicalId == solroviaIris.ControllerPortUsed).SingleOrDefault();

                                if (portByPhysicalId != null)
                                {
                                    solroviaIris.ControllerPortUsed = portByPhysicalId.Id;
                                }
                            }
                            else
                            {
                                if (logicalSite.Ports.ContainsKey(solroviaIris.ControllerPortUsed))
                                {
                                    solroviaIris.ControllerPortUsed = logicalSite.Ports[solroviaIris.ControllerPortUsed].Id;
                                }
                            }
                        }
                    }

                    if (!device.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, device);
                    }
                    else
                    {
                        device.Id = this.SaveAlveVik(device, disableSavePendingConfigBlock);

                        // After a 1064 or 1065 EFM device is saved, the elevator referring to it
                        // has FloorMonitorAddress switched to the device's new id and is saved
                        // again. From hardware the elevator is matched by the device hardware's
                        // Address, otherwise by the device's id before saving; with no match no
                        // elevator changes.
                        if (logicalSite.Elevators != null && logicalSite.Elevators.Count > 0)
                        {
                            if (device.HardwareType == HardwareType.Solrovia1064Efm)
                            {
                                DeviceSolrovia1064Efm device1064EFM = (DeviceSolrovia1064Efm)device.DeviceHardware;
                                Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Elevator elevator = null;
                                if (fromHardware)
                                {
                                    elevator = logicalSite.Elevators.Values.Where(e => e.FloorMonitorAddress == device1064EFM.Address).SingleOrDefault();
                                }
                                else
                                {
                                    elevator = logicalSite.Elevators.Values.Where(e => e.FloorMonitorAddress == oldId).SingleOrDefault();
                                }

                                if (elevator != null)
                                {
                                    elevator.FloorMonitorAddress = device.Id;
                                    this.SaveAlveVik(elevator, disableSavePendingConfigBlock);
                                }
                            }
                            else if (device.HardwareType == HardwareType.Solrovia1065Efm)
                            {
                                DeviceSolrovia1065Efm device1065EFM = (DeviceSolrovia1065Efm)device.DeviceHardware;
                                Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Elevator elevator = null;
                                if (fromHardware)
                                {
                                    elevator = logicalSite.Elevators.Values.Where(e => e.FloorMonitorAddress == device1065EFM.Address).SingleOrDefault();
                                }
                                else
                                {
                                    elevator = logicalSite.Elevators.Values.Where(e => e.FloorMonitorAddress == oldId).SingleOrDefault();
                                }

                                if (elevator != null)
                                {
                                    elevator.FloorMonitorAddress = device.Id;
                                    this.SaveAlveVik(elevator, disableSavePendingConfigBlock);
                                }
                            }
                        }
                    }
                }
            }

            // Keypads resolve their display areas here; their F3 and F4 trigger fields are
            // translated later, once triggers are saved.
            if (logicalSite.Keypads != null && logicalSite.Keypads.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Keypad> keyPadList = logicalSite.Keypads.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Keypad keyPad in keyPadList)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(keyPad);
                    }

                    keyPad.SiteId = site2.Id;
                    keyPad.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(keyPad, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    if (logicalSite.SolroviaAreas != null && logicalSite.SolroviaAreas.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(keyPad.DisplayAreas))
                        {
                            // DisplayAreas is a comma-separated list of area logical ids parsed
                            // with int.Parse, so a non-numeric entry throws. Each id maps to the
                            // id of the area with that LogicalId; unknown ids are dropped.
                            // Example: "1,3" with area 1 saved as 40 and no area 3 gives [40].
                            int[] displayAreaInStr = Array.ConvertAll(keyPad.DisplayAreas.Split(','), s => int.Parse(s, CultureInfo.InvariantCulture));
                            keyPad.DisplayAreaIds = new ArrayList();
                            foreach (int displayArea in displayAreaInStr)
                            {
                                Area area = logicalSite.SolroviaAreas.Values.Where(a => a.LogicalId == displayArea).SingleOrDefault();
                                if (area != null)
                                {
                                    keyPad.DisplayAreaIds.Add(area.Id);
                                }
                            }
                        }
                        else
                        {
                            if (keyPad.DisplayAreaIds != null && keyPad.DisplayAreaIds.Count > 0)
                            {
                                // Without DisplayAreas, the existing DisplayAreaIds are treated as
                                // SolroviaAreas keys and rewritten in place with those areas' ids;
                                // keys not found are removed.
                                ArrayList tempAreaCollection = (ArrayList)keyPad.DisplayAreaIds.Clone();
                                keyPad.DisplayAreaIds.Clear();
                                foreach (long displayArea in tempAreaCollection)
                                {
                                    if (logicalSite.SolroviaAreas.ContainsKey(displayArea))
                                    {
                                        keyPad.DisplayAreaIds.Add(logicalSite.SolroviaAreas[displayArea].Id);
                                    }
                                }
                            }
                        }
                    }

                    if (!keyPad.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, keyPad);
                    }
                    else
                    {
                        keyPad.Id = this.SaveAlveVik(keyPad, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.Inputs != null && logicalSite.Inputs.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input> inputs = logicalSite.Inputs.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input input in inputs)
                {
                    // The parent reference as it arrived, used to find the input's new parent
                    // below.
                    long oldParentId = input.ParentId;
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(input);
                    }

                    // ControllerId records the controller while ParentId names the device, keypad
                    // or door controller hosting the input.
                    input.Controller = alveVikDataController;
                    input.SiteId = site2.Id;
                    input.ControllerId = controller.Id;
                    this.setAlveVikAreaInfo(input, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    // A typed parent is used only when it matches: a device by key, a keypad by
                    // key with EnableIO set, a door controller by LogicalId with EnableIO set. If
                    // the device or keypad test fails, the chain falls to the last branch, which
                    // tries devices, keypads, then door controllers without the EnableIO
                    // condition. An unmatched input keeps its old ParentId.
                    if (input.ParentType == Messaging.OpenAlveVikType.Device && logicalSite.Devices != null && logicalSite.Devices.ContainsKey(oldParentId))
                    {
                        input.ParentId = logicalSite.Devices[oldParentId].Id;
                    }
                    else if (input.ParentType == Messaging.OpenAlveVikType.Keypad && logicalSite.Keypads != null && logicalSite.Keypads.ContainsKey(oldParentId) && logicalSite.Keypads[oldParentId].EnableIO)
                    {
                        input.ParentId = logicalSite.Keypads[oldParentId].Id;
                    }
                    else if (input.ParentType == Messaging.OpenAlveVikType.DoorController && logicalSite.DoorControllers != null)
                    {
                        DoorController dc = logicalSite.DoorControllers.Values.Where(d => d.LogicalId == oldParentId).Where(d => d.EnableIO).SingleOrDefault();
                        if (dc != null)
                        {
                            input.ParentId = dc.Id;
                        }
                    }
                    else
                    {
                        if (logicalSite.Devices != null && logicalSite.Devices.ContainsKey(oldParentId))
                        {
                            input.ParentId = logicalSite.Devices[oldParentId].Id;
                        }
                        else if (logicalSite.Keypads != null && logicalSite.Keypads.ContainsKey(oldParentId))
                        {
                            input.ParentId = logicalSite.Keypads[oldParentId].Id;
                        }
                        else if (logicalSite.DoorControllers != null)
                        {
                            DoorController dc = logicalSite.DoorControllers.Values.Where(d => d.LogicalId == oldParentId).SingleOrDefault();
                            if (dc != null)
                            {
                                input.ParentId = dc.Id;
                            }
                        }
                    }

                    if (!input.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, input);
                    }
                    else
                    {
                        input.Id = this.SaveAlveVik(input, disableSavePendingConfigBlock);
                    }
                }
            }

            // Outputs take their parents by the same rules as inputs, from the ParentId they
            // arrived with.
            if (logicalSite.Outputs != null && logicalSite.Outputs.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output> outputs = logicalSite.Outputs.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output output in outputs)
                {
                    long oldParentId = output.ParentId;

                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(output);
                    }

                    output.SiteId = site2.Id;
                    output.ControllerId = controller.Id;
                    this.setAlveVikAreaInfo(output, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    if (output.ParentType == Messaging.OpenAlveVikType.Device && logicalSite.Devices != null && logicalSite.Devices.ContainsKey(oldParentId))
                    {
                        output.ParentId = logicalSite.Devices[oldParentId].Id;
                    }
                    else if (output.ParentType == Messaging.OpenAlveVikType.Keypad && logicalSite.Keypads != null && logicalSite.Keypads.ContainsKey(oldParentId) && logicalSite.Keypads[oldParentId].EnableIO)
                    {
                        output.ParentId = logicalSite.Keypads[oldParentId].Id;
                    }
                    else if (output.ParentType == Messaging.OpenAlveVikType.DoorController && logicalSite.DoorControllers != null)
                    {
                        DoorController dc = logicalSite.DoorControllers.Values.Where(d => d.LogicalId == oldParentId).Where(d => d.EnableIO).SingleOrDefault();
                        if (dc != null)
                        {
                            output.ParentId = dc.Id;
                        }
                    }
                    else
                    {
                        if (logicalSite.Devices != null && logicalSite.Devices.ContainsKey(oldParentId))
                        {
                            output.ParentId = logicalSite.Devices[oldParentId].Id;
                        }
                        else if (logicalSite.Keypads != null && logicalSite.Keypads.ContainsKey(oldParentId))
                        {
                            output.ParentId = logicalSite.Keypads[oldParentId].Id;
                        }
                        else if (logicalSite.DoorControllers != null)
                        {
                            DoorController dc = logicalSite.DoorControllers.Values.Where(d => d.LogicalId == oldParentId).SingleOrDefault();
                            if (dc != null)
                            {
                                output.ParentId = dc.Id;
                            }
                        }
                    }

                    if (!output.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, output);
                    }
                    else
                    {
                        output.Id = this.SaveAlveVik(output, disableSavePendingConfigBlock);
                    }
                }

                // Runs only inside the outputs block, once outputs have ids: an input's self-test
                // output reference is translated against Outputs and the input saved again; a site
                // without outputs skips this translation.
                if (logicalSite.Inputs != null && logicalSite.Inputs.Values.Count > 0)
                {
                    ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input> inputs = logicalSite.Inputs.Values;
                    foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input input in inputs)
                    {
                        if (input.SelfTestUsingOutput > 0)
                        {
                            input.SelfTestUsingOutput = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output>(input.SelfTestUsingOutput, input, "SelfTestUsingOutput", logicalSite.Outputs, uploadErrors, alveVikAssembly);
                            this.SaveAlveVik(input, disableSavePendingConfigBlock);
                        }
                    }
                }

                // An area's alarm confirm output is resolved only after outputs are saved, so
                // each such area is re-saved here with the output's database id.
                if (logicalSite.SolroviaAreas != null && logicalSite.SolroviaAreas.Count > 0)
                {
                    var areas = logicalSite.SolroviaAreas.Values.Where(a => a.AlarmConfirmOutput > 0);
                    foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Area area in areas)
                    {
                        if (area.AlarmConfirmOutput > 0)
                        {
                            area.AlarmConfirmOutput = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output>(area.AlarmConfirmOutput, area, "AlarmConfirmOutput", logicalSite.Outputs, uploadErrors, alveVikAssembly);
                            this.SaveAlveVik(area, disableSavePendingConfigBlock);
                        }
                    }
                }
            }

            // Initialised just before the readers: controllerMap and doorMap take old door
            // controller and door ids to new ones for updateMacro and the interlock lists, while
            // the interface and door maps keep a shared door controller or door from being saved
            // more than once.
            Dictionary<long, long> doorMap = new Dictionary<long, long>();
            doorByLogicalId = new Dictionary<int, long>();
            controllerMap = new Dictionary<long, long>();
            interfaceByLogicalId = new Dictionary<int, long>();
            interfaceByPhysicalId = new Dictionary<int, long>();

            if (logicalSite.Readers != null && logicalSite.Readers.Values.Count > 0)
            {
                // Read from DoorControllers and used only to find a door's remote interface in the
                // second reader pass.
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.DoorController> legacyInterfaceUnits = logicalSite.DoorControllers.Values;
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.LegacyReader> legacyReaders = logicalSite.Readers.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.LegacyReader reader in legacyReaders)
                {
                    // The door controller and door ids before any save, used as the keys of
                    // controllerMap and doorMap.
                    long controllerId = reader.DoorController.Id;
                    long doorId = reader.DoorId;

                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(reader);
                        this.MarkedAsNewAlveVik(reader.DoorController);
                        this.MarkedAsNewAlveVik(reader.Door);
                    }

                    // DoorId is cleared before saving and set again from the saved door; the door
                    // and door controller share the reader's Areas list.
                    reader.DoorId = 0;
                    reader.SiteId = site2.Id;
                    reader.Door.SiteId = site2.Id;
                    reader.Door.Areas = reader.Areas;
                    reader.DoorController.Areas = reader.Areas;
                    this.setAlveVikAreaInfo(reader, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    this.setAlveVikAreaInfo(reader.Door, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    this.setAlveVikAreaInfo(reader.DoorController, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);

                    // From hardware, schedule and card profile fields are translated against the
                    // schedules and card profiles saved at the start; area, input and output
                    // references below are translated in every case.
                    if (fromHardware)
                    {
                        if (reader.CardProcessFacilityCodeOnlyTimeSchedule > 0)
                        {
                            reader.CardProcessFacilityCodeOnlyTimeSchedule = this.getReferenceDatabaseId<SolroviaOpenTimeSchedule>(reader.CardProcessFacilityCodeOnlyTimeSchedule, reader, "CardProcessFacilityCodeOnlyTimeSchedule", logicalSite.SolroviaTimeSchedules, uploadErrors, alveVikAssembly);
                        }

                        if (reader.KeypadPinTimeSchedule > 0)
                        {
                            reader.KeypadPinTimeSchedule = this.getReferenceDatabaseId<SolroviaOpenTimeSchedule>(reader.KeypadPinTimeSchedule, reader, "KeypadPinTimeSchedule", logicalSite.SolroviaTimeSchedules, uploadErrors, alveVikAssembly);
                        }

                        if (reader.Door.AlarmInhibitTimeSchedule > 0)
                        {
                            reader.Door.AlarmInhibitTimeSchedule = this.getReferenceDatabaseId<SolroviaOpenTimeSchedule>(reader.Door.AlarmInhibitTimeSchedule, reader.Door, "AlarmInhibitTimeSchedule", logicalSite.SolroviaTimeSchedules, uploadErrors, alveVikAssembly);
                        }

                        if (reader.Door.LockDoorTimeSchedule > 0)
                        {
                            reader.Door.LockDoorTimeSchedule = this.getReferenceDatabaseId<SolroviaOpenTimeSchedule>(reader.Door.LockDoorTimeSchedule, reader.Door, "LockDoorTimeSchedule", logicalSite.SolroviaTimeSchedules, uploadErrors, alveVikAssembly);
                        }

                        if (reader.Door.UnlockDoorTimeSchedule > 0)
                        {
                            reader.Door.UnlockDoorTimeSchedule = this.getReferenceDatabaseId<SolroviaOpenTimeSchedule>(reader.Door.UnlockDoorTimeSchedule, reader.Door, "UnlockDoorTimeSchedule", logicalSite.SolroviaTimeSchedules, uploadErrors, alveVikAssembly);
                        }

                        if (reader.CardProfile1 > 0)
                        {
                            reader.CardProfile1 = this.getReferenceDatabaseId<CardProfile>(reader.CardProfile1, reader, "CardProfile1", logicalSite.CardProfiles, uploadErrors, alveVikAssembly);
                        }

                        if (reader.CardProfile2 > 0)
                        {
                            reader.CardProfile2 = this.getReferenceDatabaseId<CardProfile>(reader.CardProfile2, reader, "CardProfile2", logicalSite.CardProfiles, uploadErrors, alveVikAssembly);
                        }

                        if (reader.CardProfile3 > 0)
                        {
                            reader.CardProfile3 = this.getReferenceDatabaseId<CardProfile>(reader.CardProfile3, reader, "CardProfile3", logicalSite.CardProfiles, uploadErrors, alveVikAssembly);
                        }

                        if (reader.CardProfile4 > 0)
                        {
                            reader.CardProfile4 = this.getReferenceDatabaseId<CardProfile>(reader.CardProfile4, reader, "CardProfile4", logicalSite.CardProfiles, uploadErrors, alveVikAssembly);
                        }

                        if (reader.CardProfile5 > 0)
                        {
                            reader.CardProfile5 = this.getReferenceDatabaseId<CardProfile>(reader.CardProfile5, reader, "CardProfile5", logicalSite.CardProfiles, uploadErrors, alveVikAssembly);
                        }
                    }

                    if (reader.AreaLeaving > 0)
                    {
                        reader.AreaLeaving = this.getReferenceDatabaseId<Area>(reader.AreaLeaving, reader, "AreaLeaving", logicalSite.SolroviaAreas, uploadErrors, alveVikAssembly);
                    }

                    if (reader.AreaEntering > 0)
                    {
                        reader.AreaEntering = this.getReferenceDatabaseId<Area>(reader.AreaEntering, reader, "AreaEntering", logicalSite.SolroviaAreas, uploadErrors, alveVikAssembly);
                    }

                    if (reader.FireInputId > 0)
                    {
                        reader.FireInputId = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input>(reader.FireInputId, reader, "FireInputId", logicalSite.Inputs, uploadErrors, alveVikAssembly);
                    }

                    if (reader.Door.InputAsDoorContact > 0)
                    {
                        reader.Door.InputAsDoorContact = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input>(reader.Door.InputAsDoorContact, reader.Door, "InputAsDoorContact", logicalSite.Inputs, uploadErrors, alveVikAssembly);
                    }

                    if (reader.Door.InputAsEgressInput > 0)
                    {
                        reader.Door.InputAsEgressInput = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input>(reader.Door.InputAsEgressInput, reader.Door, "InputAsEgressInput", logicalSite.Inputs, uploadErrors, alveVikAssembly);
                    }

                    if (reader.Door.IODoorWarningOutputId > 0)
                    {
                        reader.Door.IODoorWarningOutputId = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output>(reader.Door.IODoorWarningOutputId, reader.Door, "IODoorWarningOutputId", logicalSite.Outputs, uploadErrors, alveVikAssembly);
                    }

                    if (reader.Door.IODoorStrikeOutputId > 0)
                    {
                        reader.Door.IODoorStrikeOutputId = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output>(reader.Door.IODoorStrikeOutputId, reader.Door, "IODoorStrikeOutputId", logicalSite.Outputs, uploadErrors, alveVikAssembly);
                    }

                    // The door controller hangs under the main controller; the door then hangs
                    // under the door controller and the reader under the door controller too.
                    reader.DoorController.ParentId = controller.Id;
                    reader.DoorController.SiteId = site2.Id;

                    // If the door controller fails validation, its door and reader are neither
                    // validated nor saved and no map entries are added for this reader.
                    if (!reader.DoorController.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, reader.DoorController);
                    }
                    else
                    {
                        // Reader, factory-mode reader, 9600-baud interface and Pac451 extender
                        // units are shared by physical id, all others by logical id: the first
                        // reader on a unit saves it and later readers reuse that id. Example: two
                        // readers on physical unit 5 save it once as 300 and both readers get
                        // ParentId 300.
                        if (reader.DoorController.InterfaceType == DoorControllerType.Reader || reader.DoorController.InterfaceType == DoorControllerType.ReaderFactoryMode || reader.DoorController.InterfaceType == DoorControllerType.Interface9600Baud || reader.DoorController.InterfaceType == DoorControllerType.Pac451Extender)
                        {
                            if (!interfaceByPhysicalId.ContainsKey(reader.DoorController.PhysicalId))
                            {
                                reader.DoorController.Id = this.SaveAlveVik(reader.DoorController, disableSavePendingConfigBlock);
                                interfaceByPhysicalId.Add(reader.DoorController.PhysicalId, reader.DoorController.Id);
                            }
                            else
                            {
                                reader.DoorController.Id = interfaceByPhysicalId[reader.DoorController.PhysicalId];
                            }
                        }
                        else
                        {
                            if (!interfaceByLogicalId.ContainsKey(reader.DoorController.LogicalId))
                            {
                                reader.DoorController.Id = this.SaveAlveVik(reader.DoorController, disableSavePendingConfigBlock);
                                interfaceByLogicalId.Add(reader.DoorController.LogicalId, reader.DoorController.Id);
                            }
                            else
                            {
                                reader.DoorController.Id = interfaceByLogicalId[reader.DoorController.LogicalId];
                            }
                        }

                        reader.Door.ParentId = reader.DoorController.Id;
                        if (!reader.Door.ValidateData())
                        {
                            this.logValidationError(uploadErrors, unsavedAlveViks, reader.Door);
                        }
                        else
                        {
                            // Doors are shared the same way by logical id; a door that fails
                            // validation keeps its Id, which still becomes the reader's DoorId.
                            if (!doorByLogicalId.ContainsKey(reader.Door.LogicalId))
                            {
                                reader.Door.Id = this.SaveAlveVik(reader.Door, disableSavePendingConfigBlock);
                                doorByLogicalId.Add(reader.Door.LogicalId, reader.Door.Id);
                            }
                            else
                            {
                                reader.Door.Id = doorByLogicalId[reader.Door.LogicalId];
                            }
                        }

                        reader.DoorId = reader.Door.Id;
                        // Only the first old-to-new pair for each old id is kept in controllerMap
                        // and doorMap.
                        if (!controllerMap.ContainsKey(controllerId))
                        {
                            controllerMap.Add(controllerId, reader.DoorController.Id);
                        }

                        if (!doorMap.ContainsKey(doorId))
                        {
                            doorMap.Add(doorId, reader.DoorId);
                        }

                        reader.ParentId = reader.DoorController.Id;
                        if (!reader.ValidateData())
                        {
                            this.logValidationError(uploadErrors, unsavedAlveViks, reader);
                        }
                        else
                        {
                            reader.Id = this.SaveAlveVik(reader, disableSavePendingConfigBlock);
                        }
                    }
                }

                // Second pass, once per door logical id, after every door controller and door has
                // an id: the door's remote interface address and interlock reader list are
                // translated and the door saved again.
                var completedReaderDoor = new List<int>();
                foreach (var reader in legacyReaders)
                {
                    if (!completedReaderDoor.Contains(reader.Door.LogicalId))
                    {
                        if (reader.Door.IORemoteInterfaceAddress > 0)
                        {
                            // The remote interface is the door controller whose legacy physical
                            // address equals the stored address and whose interface type equals
                            // this reader's; with no match the reference is logged and the address
                            // stays as read.
                            var remoteInterface = legacyInterfaceUnits.Where(dc =>
                                getLegacyPhysicalAddress(dc) == reader.Door.IORemoteInterfaceAddress &&
                                dc.InterfaceType == reader.DoorController.InterfaceType).SingleOrDefault();

                            if (remoteInterface != null)
                            {
                                reader.Door.IORemoteInterfaceAddress = remoteInterface.Id;
                            }
                            else
                            {
                                this.addPropertyReferenceError(
                                    uploadErrors,
                                    reader.Door,
                                    "IORemoteInterfaceAddress",
                                    (int)reader.Door.IORemoteInterfaceAddress,
                                    alveVikAssembly);
                            }
                        }

                        if (reader.Door.InterlockEnableOperation &&
                            !string.IsNullOrEmpty(reader.Door.InterlockReaders))
                        {
                            // InterlockReaders is comma-separated: from hardware each entry is a
                            // door logical id, otherwise an old door id taken through doorMap.
                            // Each found door's id is appended with a comma and the last comma
                            // removed. Example: "3,7" with doors saved as 120 and 121 gives
                            // "120,121". Entries that do not parse are skipped silently; if
                            // nothing resolves the old list is kept.
                            var readers = reader.Door.InterlockReaders.Split(
                                new[] { ',' },
                                StringSplitOptions.RemoveEmptyEntries);
                            var builder = new StringBuilder();
                            foreach (string r in readers)
                            {
                                int readerId = 0;
                                if (int.TryParse(r.Trim(), out readerId))
                                {
                                    var rdr = fromHardware
                                        ? logicalSite.Doors.Values.Where(d => d.LogicalId == readerId)
                                            .SingleOrDefault()
                                        : logicalSite.Doors.Values.Where(d => d.Id == doorMap[readerId])
                                            .SingleOrDefault();
                                    if (rdr != null)
                                    {
                                        builder.Append(rdr.Id);
                                        builder.Append(',');
                                    }

                                    if (rdr == null || rdr.Id <= 0)
                                    {
                                        this.addPropertyReferenceError(
                                            uploadErrors,
                                            reader.Door,
                                            "InterlockReaders",
                                            readerId,
                                            alveVikAssembly);
                                    }
                                }
                            }

                            var refList = builder.ToString();
                            if (!string.IsNullOrEmpty(refList))
                            {
                                refList = refList.Remove(
                                    refList.LastIndexOf(","));
                                reader.Door.InterlockReaders = refList;
                            }
                        }

                        // The door is saved again even when neither property changed;
                        // completedReaderDoor stops a door shared by several readers from being
                        // handled twice.
                        this.SaveAlveVik(reader.Door, disableSavePendingConfigBlock);
                        completedReaderDoor.Add(reader.Door.LogicalId);
                    }
                }
            }

            // Vaults, cameras, power supplies and area profiles follow the common pattern with the
            // controller as parent; cameras also map their old parent device key to that device's
            // new id.
            if (logicalSite.Vaults != null && logicalSite.Vaults.Values.Count > 0)
            {
                ICollection<Vault> vaults = logicalSite.Vaults.Values;
                foreach (Vault vault in vaults)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(vault);
                    }

                    vault.SiteId = site2.Id;
                    vault.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(vault, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);

                    if (!vault.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, vault);
                    }
                    else
                    {
                        vault.Id = this.SaveAlveVik(vault, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.Cameras != null && logicalSite.Cameras.Values.Count > 0)
            {
                ICollection<Camera> cameras = logicalSite.Cameras.Values;
                foreach (Camera camera in cameras)
                {
                    long oldParentId = camera.ParentId;
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(camera);
                    }

                    camera.SiteId = site2.Id;
                    camera.ControllerId = controller.Id;
                    this.setAlveVikAreaInfo(camera, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    if (logicalSite.Devices != null && logicalSite.Devices.ContainsKey(oldParentId))
                    {
                        camera.ParentId = logicalSite.Devices[oldParentId].Id;
                    }

                    if (!camera.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, camera);
                    }
                    else
                    {
                        camera.Id = this.SaveAlveVik(camera, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.PowerSupplies != null && logicalSite.PowerSupplies.Values.Count > 0)
            {
                ICollection<PowerSupply> powerSupplies = logicalSite.PowerSupplies.Values;
                foreach (PowerSupply powerSupply in powerSupplies)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(powerSupply);
                    }

                    powerSupply.SiteId = site2.Id;
                    powerSupply.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(powerSupply, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);

                    if (!powerSupply.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, powerSupply);
                    }
                    else
                    {
                        powerSupply.Id = this.SaveAlveVik(powerSupply, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.AreaProfiles != null && logicalSite.AreaProfiles.Values.Count > 0)
            {
                ICollection<AreaProfile> areaProfiles = logicalSite.AreaProfiles.Values;
                foreach (AreaProfile areaProfile in areaProfiles)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(areaProfile);
                    }

                    areaProfile.SiteId = site2.Id;
                    areaProfile.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(areaProfile, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);

                    if (!areaProfile.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, areaProfile);
                    }
                    else
                    {
                        areaProfile.Id = this.SaveAlveVik(areaProfile, disableSavePendingConfigBlock);
                    }
                }
            }

            // Readers were saved before area profiles, so readers with an area profile are
            // revisited: the profile is found by key and its id stored before the reader is saved
            // again. A key with no profile sets the field to 0 with no error; a profile that was
            // not saved is logged and its non-positive Id stored.
            if (logicalSite.Readers != null && logicalSite.Readers.Values.Count > 0)
            {
                var readers = logicalSite.Readers.Values.Where(r => r.AreaProfile > 0);
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.LegacyReader reader in readers)
                {
                    AreaProfile areaProfile = null;
                    long areaProfileId = 0;
                    if (logicalSite.AreaProfiles != null && logicalSite.AreaProfiles.Values.Count > 0)
                    {
                        logicalSite.AreaProfiles.TryGetValue(reader.AreaProfile, out areaProfile);
                    }

                    if (areaProfile != null)
                    {
                        areaProfileId = areaProfile.Id;
                    }

                    if (areaProfile != null && areaProfile.Id <= 0)
                    {
                        this.addPropertyReferenceError(uploadErrors, reader, "AreaProfiles", (int)reader.AreaProfile, alveVikAssembly);
                    }

                    reader.AreaProfile = areaProfileId;
                    this.SaveAlveVik(reader, disableSavePendingConfigBlock);
                }
            }

            // Triggers are saved before the keypad trigger fields, counters, card types and BMS
            // macros that refer to them.
            if (logicalSite.Triggers != null && logicalSite.Triggers.Values.Count > 0)
            {
                ICollection<Trigger> triggers = logicalSite.Triggers.Values;
                foreach (Trigger trigger in triggers)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(trigger);
                    }

                    trigger.SiteId = site2.Id;
                    trigger.ParentId = controller.Id;
                    if (!trigger.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, trigger);
                    }
                    else
                    {
                        trigger.Id = this.SaveAlveVik(trigger, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.Keypads != null && logicalSite.Keypads.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Keypad> keyPadList = logicalSite.Keypads.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Keypad keyPad in keyPadList)
                {
                    // A keypad is saved again only when at least one of its four trigger fields
                    // was set and translated.
                    bool needSave = false;
                    if (keyPad.F3TriggerDisarm > 0)
                    {
                        keyPad.F3TriggerDisarm =
                            this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(keyPad.F3TriggerDisarm, keyPad, "F3TriggerDisarm", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                        needSave = true;
                    }

                    if (keyPad.F4TriggerDisarm > 0)
                    {
                        keyPad.F4TriggerDisarm =
                            this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(keyPad.F4TriggerDisarm, keyPad, "F4TriggerDisarm", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                        needSave = true;
                    }

                    if (keyPad.F3TriggerArm > 0)
                    {
                        keyPad.F3TriggerArm =
                            this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(keyPad.F3TriggerArm, keyPad, "F3TriggerArm", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                        needSave = true;
                    }

                    if (keyPad.F4TriggerArm > 0)
                    {
                        keyPad.F4TriggerArm =
                            this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(keyPad.F4TriggerArm, keyPad, "F4TriggerArm", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                        needSave = true;
                    }

                    if (needSave)
                    {
                        this.SaveAlveVik(keyPad, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.Counters != null && logicalSite.Counters.Values.Count > 0)
            {
                ICollection<Counter> counters = logicalSite.Counters.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Counter counter in counters)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(counter);
                    }

                    counter.SiteId = site2.Id;
                    counter.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(counter, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    // Counters other than normal pulse counters refer to a trigger, translated
                    // only when the site has triggers. Normal pulse counters refer to a device by
                    // key or to an IO-enabled door controller, matched by LogicalId from hardware
                    // and by Id otherwise.
                    if (counter.Category != CounterCategory.NormalPulseCounter)
                    {
                        if (counter.Trigger > 0 && logicalSite.Triggers != null && logicalSite.Triggers.Count > 0)
                        {
                            counter.Trigger = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(counter.Trigger, counter, "Trigger", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                        }
                    }
                    else
                    {
                        if (counter.DeviceId > 0)
                        {
                            if (counter.DeviceAlveVikType == Messaging.OpenAlveVikType.Device && logicalSite.Devices != null && logicalSite.Devices.ContainsKey(counter.DeviceId))
                            {
                                counter.DeviceId = logicalSite.Devices[counter.DeviceId].Id;
                            }
                            else if (counter.DeviceAlveVikType == Messaging.OpenAlveVikType.DoorController && logicalSite.DoorControllers != null)
                            {
                                if (fromHardware)
                                {
                                    DoorController dc = logicalSite.DoorControllers.Values.Where(d => d.LogicalId == counter.DeviceId).Where(d => d.EnableIO).SingleOrDefault();
                                    if (dc != null)
                                    {
                                        counter.DeviceId = dc.Id;
                                    }
                                }
                                else
                                {
                                    DoorController dc = logicalSite.DoorControllers.Values.Where(d => d.Id == counter.DeviceId).Where(d => d.EnableIO).FirstOrDefault();
                                    if (dc != null)
                                    {
                                        counter.DeviceId = dc.Id;
                                    }
                                }
                            }
                        }
                    }

                    if (!counter.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, counter);
                    }
                    else
                    {
                        counter.Id = this.SaveAlveVik(counter, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.AnalogueInputs != null && logicalSite.AnalogueInputs.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AnalogueInput> analoInputs = logicalSite.AnalogueInputs.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AnalogueInput analoInput in analoInputs)
                {
                    long oldParentId = analoInput.ParentId;

                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(analoInput);
                    }

                    analoInput.SiteId = site2.Id;
                    analoInput.ControllerId = controller.Id;
                    analoInput.Controller = analogueInputController;
                    // With areas present, an analogue input whose Areas fails
                    // CommonUtilities.CheckAreaSet is put in the first area; for example, with a
                    // first area of LogicalId 1, Areas becomes "1".
                    if (logicalSite.SolroviaAreas != null && logicalSite.SolroviaAreas.Count > 0)
                    {
                        if (!CommonUtilities.CheckAreaSet(analoInput.Areas))
                        {
                            analoInput.Areas = logicalSite.SolroviaAreas.Values.First().LogicalId.ToString(CultureInfo.InvariantCulture);
                        }

                        this.setAlveVikAreaInfo(analoInput, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    }

                    // An analogue input is validated and saved only when its old parent is a key
                    // in Devices; otherwise it is neither saved nor logged.
                    if (logicalSite.Devices != null && logicalSite.Devices.ContainsKey(oldParentId))
                    {
                        analoInput.ParentId = logicalSite.Devices[oldParentId].Id;

                        if (!analoInput.ValidateData())
                        {
                            this.logValidationError(uploadErrors, unsavedAlveViks, analoInput);
                        }
                        else
                        {
                            analoInput.Id = this.SaveAlveVik(analoInput, disableSavePendingConfigBlock);
                        }
                    }
                }
            }

            if (logicalSite.Timers != null && logicalSite.Timers.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.SolroviaTimer> timers = logicalSite.Timers.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.SolroviaTimer timer in timers)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(timer);
                    }

                    // siteId holds the same value as site2.Id here.
                    timer.SiteId = siteId;
                    timer.ParentId = controller.Id;
                    if (!timer.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, timer);
                    }
                    else
                    {
                        timer.Id = this.SaveAlveVik(timer, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.CardTypes != null && logicalSite.CardTypes.Values.Count > 0)
            {
                ICollection<CardType> cardTypes = logicalSite.CardTypes.Values;
                foreach (CardType cardType in cardTypes)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(cardType);
                    }

                    cardType.SiteId = site2.Id;
                    cardType.ParentId = controller.Id;
                    this.setAlveVikAreaInfo(cardType, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    // Warning and maximum limit outputs are translated against outputs, triggers
                    // or cameras according to their activation type; any other type leaves the
                    // number unchanged, and a limit that is turned off is not translated.
                    if (cardType.WarningLimitControl)
                    {
                        switch (cardType.WarningOutputType)
                        {
                            case ActivationType.GeneralPurposeOutput:
                                cardType.WarningOutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output>(cardType.WarningOutputNumber, cardType, "WarningOutputNumber", logicalSite.Outputs, uploadErrors, alveVikAssembly);
                                break;
                            case ActivationType.Trigger:
                                cardType.WarningOutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(cardType.WarningOutputNumber, cardType, "WarningOutputNumber", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                                break;
                            case ActivationType.Cctv:
                                cardType.WarningOutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Camera>(cardType.WarningOutputNumber, cardType, "WarningOutputNumber", logicalSite.Cameras, uploadErrors, alveVikAssembly);
                                break;
                        }
                    }

                    if (cardType.MaxLimitControl)
                    {
                        switch (cardType.MaxControlOutputType)
                        {
                            case ActivationType.GeneralPurposeOutput:
                                cardType.MaxControlOutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output>(cardType.MaxControlOutputNumber, cardType, "MaxControlOutputNumber", logicalSite.Outputs, uploadErrors, alveVikAssembly);
                                break;
                            case ActivationType.Trigger:
                                cardType.MaxControlOutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(cardType.MaxControlOutputNumber, cardType, "MaxControlOutputNumber", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                                break;
                            case ActivationType.Cctv:
                                cardType.MaxControlOutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Camera>(cardType.MaxControlOutputNumber, cardType, "MaxControlOutputNumber", logicalSite.Cameras, uploadErrors, alveVikAssembly);
                                break;
                        }
                    }

                    if (!cardType.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, cardType);
                    }
                    else
                    {
                        cardType.Id = this.SaveAlveVik(cardType, disableSavePendingConfigBlock);
                    }
                }
            }

            System.Data.DataTable dtMacros;
            long macroParentId;
            // From hardware, every macro already stored for this site and controller is deleted
            // first, so updateMacro saves the uploaded set in their place.
            if (fromHardware)
            {
                dtMacros = this.GetMacrosOfOneSiteConnectedToController(site2.Id, controller.Id);
                foreach (System.Data.DataRow dr in dtMacros.Rows)
                {
                    macroParentId = long.Parse(dr["Id"].ToString(), CultureInfo.InvariantCulture);
                    this.DeleteAlveVik(macroParentId);
                }
            }

            // updateMacro receives controllerMap and doorMap to translate the old door controller
            // and door ids held in the macros.
            this.updateMacro(logicalSite, fromHardware, disableSavePendingConfigBlock, controllerMap, doorMap, uploadErrors, unsavedAlveViks, alveVikAssembly);

            if (logicalSite.Activations != null && logicalSite.Activations.Values.Count > 0)
            {
                ICollection<InputActivation> activations = logicalSite.Activations.Values;
                foreach (InputActivation activation in activations)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(activation);
                    }

                    activation.SiteId = site2.Id;
                    activation.ParentId = controller.Id;
                    // Each activated object's ObjectId is translated by type: outputs and cameras
                    // by key, keypads by legacy physical address from hardware and by key
                    // otherwise; other types are left unchanged. The original value, cut to int,
                    // goes into the error record when the target is missing or unsaved.
                    foreach (ActivateObject outputObject in activation.OutputObjects)
                    {
                        int tmpOutputId = (int)outputObject.ObjectId;
                        switch (outputObject.ObjectType)
                        {
                            case Messaging.OpenAlveVikType.Output:
                                Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output output = null;
                                logicalSite.Outputs.TryGetValue(outputObject.ObjectId, out output);
                                if (output != null)
                                {
                                    outputObject.ObjectId = output.Id;
                                }

                                if (output == null || output.Id <= 0)
                                {
                                    this.logReferenceError(uploadErrors, activation, outputObject, "ObjectId", tmpOutputId, alveVikAssembly);
                                }

                                break;
                            case Messaging.OpenAlveVikType.Camera:
                                Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Camera camera = null;
                                logicalSite.Cameras.TryGetValue(outputObject.ObjectId, out camera);
                                if (camera != null)
                                {
                                    outputObject.ObjectId = camera.Id;
                                }

                                if (camera == null || camera.Id <= 0)
                                {
                                    this.logReferenceError(uploadErrors, activation, outputObject, "ObjectId", tmpOutputId, alveVikAssembly);
                                }

                                break;
                            case Messaging.OpenAlveVikType.Keypad:
                                Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Keypad keypad = null;
                                if (fromHardware)
                                {
                                    keypad = logicalSite.Keypads.Values.Where(k => getLegacyPhysicalAddress(k) == outputObject.ObjectId).SingleOrDefault();
                                }
                                else
                                {
                                    logicalSite.Keypads.TryGetValue(outputObject.ObjectId, out keypad);
                                }

                                if (keypad != null)
                                {
                                    outputObject.ObjectId = keypad.Id;
                                }

                                if (keypad == null || keypad.Id <= 0)
                                {
                                    this.logReferenceError(uploadErrors, activation, outputObject, "ObjectId", tmpOutputId, alveVikAssembly);
                                }

                                break;
                        }
                    }

                    if (!activation.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, activation);
                    }
                    else
                    {
                        activation.Id = this.SaveAlveVik(activation, disableSavePendingConfigBlock);
                    }
                }
            }

            // Inputs were saved before activations, so an input's Activation reference is
            // translated now and the input saved again.
            if (logicalSite.Inputs != null && logicalSite.Inputs.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input> inputs = logicalSite.Inputs.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input input in inputs)
                {
                    if (input.Activation > 0)
                    {
                        input.Activation = this.getReferenceDatabaseId<InputActivation>(input.Activation, input, "Activation", logicalSite.Activations, uploadErrors, alveVikAssembly);
                        this.SaveAlveVik(input, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.SolroviaAlarmUsers != null && logicalSite.SolroviaAlarmUsers.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.SolroviaAlarmUser> users = logicalSite.SolroviaAlarmUsers.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.SolroviaAlarmUser user in users)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(user);
                    }

                    user.Controller = alveVikDataController;
                    user.ParentId = controller.Id;
                    user.SiteId = controller.SiteId;
                    this.setAlveVikAreaInfo(user, logicalSite.SolroviaAreas.Values, uploadErrors, alveVikAssembly);
                    // The alarm users already stored under this site and controller are fetched
                    // through the data helper, with request and reply passed as BinaryFormatter
                    // byte arrays, and handed to ValidateData together with the site and
                    // controller.
                    object[] objAry = { Messaging.OpenAlveVikType.AlarmUser, user.SiteId, user.ParentId };
                    byte[] byteAry = alveVikDataController.GetAlveViksOfOneSiteConnectedToParticularParentObject(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objAry));
                    System.Data.DataTable dtUsers = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<System.Data.DataTable>(byteAry);
                    if (!user.ValidateData(site2, controller, dtUsers))
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, user);
                    }
                    else
                    {
                        user.Id = this.SaveAlveVik(user, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.Gpips != null && logicalSite.Gpips.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Gpip> gpips = logicalSite.Gpips.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Gpip gpip in gpips)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(gpip);
                    }

                    gpip.SiteId = site2.Id;
                    gpip.ParentId = controller.Id;
                    // A gpip's local port is a physical port id on a hardware upload and a port
                    // key otherwise; an unmatched value is kept.
                    if (gpip.LocalPortId > 0)
                    {
                        if (fromHardware)
                        {
                            SolroviaPort port = logicalSite.Ports.Values.Where(p => p.PhysicalId == gpip.LocalPortId).SingleOrDefault();

                            if (port != null)
                            {
                                gpip.LocalPortId = port.Id;
                            }
                        }
                        else
                        {
                            if (logicalSite.Ports.ContainsKey(gpip.LocalPortId))
                            {
                                gpip.LocalPortId = logicalSite.Ports[gpip.LocalPortId].Id;
                            }
                        }
                    }

                    if (!gpip.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, gpip);
                    }
                    else
                    {
                        gpip.Id = this.SaveAlveVik(gpip, disableSavePendingConfigBlock);
                    }
                }

                // OnSafe and SpiderLock devices were saved before gpips existed: a gpip key they
                // hold is replaced by that gpip's id and the device saved again. A key not in
                // Gpips leaves the device unchanged and unsaved here.
                if (logicalSite.Devices != null && logicalSite.Devices.Values.Count > 0)
                {
                    IEnumerable<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Device> devices = logicalSite.Devices.Values.Where(d => d.HardwareType == HardwareType.SolroviaOnSafe || d.HardwareType == HardwareType.SolroviaSpiderLock);
                    foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Device device in devices)
                    {
                        if (device.HardwareType == HardwareType.SolroviaOnSafe)
                        {
                            DeviceOnSafe onSafe = device.DeviceHardware as DeviceOnSafe;
                            if (onSafe != null && onSafe.GpipUsedByOnSafe > 0)
                            {
                                if (logicalSite.Gpips.ContainsKey(onSafe.GpipUsedByOnSafe))
                                {
                                    onSafe.GpipUsedByOnSafe = logicalSite.Gpips[onSafe.GpipUsedByOnSafe].Id;
                                    this.SaveAlveVik(device, disableSavePendingConfigBlock);
                                }
                            }
                        }
                        else if (device.HardwareType == HardwareType.SolroviaSpiderLock)
                        {
                            DeviceSpiderLock spiderLock = device.DeviceHardware as DeviceSpiderLock;
                            if (spiderLock != null && spiderLock.GpipUsedBySpiderLock > 0)
                            {
                                if (logicalSite.Gpips.ContainsKey(spiderLock.GpipUsedBySpiderLock))
                                {
                                    spiderLock.GpipUsedBySpiderLock = logicalSite.Gpips[spiderLock.GpipUsedBySpiderLock].Id;
                                    this.SaveAlveVik(device, disableSavePendingConfigBlock);
                                }
                            }
                        }
                    }
                }
            }

            if (logicalSite.RemoteMaintenances != null && logicalSite.RemoteMaintenances.Values.Count > 0)
            {
                ICollection<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RemoteMaintenance> remoteMaintenances = logicalSite.RemoteMaintenances.Values;
                foreach (Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.RemoteMaintenance remote in remoteMaintenances)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(remote);
                    }

                    remote.SiteId = site2.Id;
                    remote.ParentId = controller.Id;
                    if (!remote.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, remote);
                    }
                    else
                    {
                        remote.Id = this.SaveAlveVik(remote, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.BmsDevices != null && logicalSite.BmsDevices.Values.Count > 0)
            {
                ICollection<BmsDevice> bmsDevices = logicalSite.BmsDevices.Values;
                foreach (BmsDevice bmsDevice in bmsDevices)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(bmsDevice);
                    }

                    bmsDevice.Controller = alveVikDataController;
                    bmsDevice.SiteId = site2.Id;
                    bmsDevice.ParentId = controller.Id;
                    // AutoCreateIOs is turned off before saving; the BMS inputs, actions and
                    // outputs are saved from the site's own collections right after.
                    bmsDevice.AutoCreateIOs = false;
                    // BACnet and Modbus devices translate their port number like other port
                    // references: physical id from hardware, port key otherwise; other BMS types
                    // keep theirs.
                    switch (bmsDevice.BmsType)
                    {
                        case BmsType.BACnet:
                            DeviceBACnet bacNet = bmsDevice.DeviceHardware as DeviceBACnet;
                            if (bacNet != null)
                            {
                                if (fromHardware)
                                {
                                    SolroviaPort port = logicalSite.Ports.Values.Where(p => p.PhysicalId == bacNet.PortNumber).SingleOrDefault();

                                    if (port != null)
                                    {
                                        bacNet.PortNumber = port.Id;
                                    }
                                }
                                else
                                {
                                    if (logicalSite.Ports.ContainsKey(bacNet.PortNumber))
                                    {
                                        bacNet.PortNumber = logicalSite.Ports[bacNet.PortNumber].Id;
                                    }
                                }
                            }

                            break;
                        case BmsType.Modbus:
                            DeviceModbus modbus = bmsDevice.DeviceHardware as DeviceModbus;
                            if (modbus != null)
                            {
                                if (fromHardware)
                                {
                                    SolroviaPort port = logicalSite.Ports.Values.Where(p => p.PhysicalId == modbus.PortNumber).SingleOrDefault();

                                    if (port != null)
                                    {
                                        modbus.PortNumber = port.Id;
                                    }
                                }
                                else
                                {
                                    if (logicalSite.Ports.ContainsKey(modbus.PortNumber))
                                    {
                                        modbus.PortNumber = logicalSite.Ports[modbus.PortNumber].Id;
                                    }
                                }
                            }

                            break;
                        default:
                            break;
                    }

                    if (!bmsDevice.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, bmsDevice);
                    }
                    else
                    {
                        bmsDevice.Id = this.SaveAlveVik(bmsDevice, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.BmsInputs != null && logicalSite.BmsInputs.Values.Count > 0)
            {
                // The Ipac4700 third-party devices, which already have ids; a BACnet input's point
                // number is the physical id of a site input hosted by one of them.
                IList<Device> devices = logicalSite.Devices.Values.Where(d => d.HardwareType == HardwareType.ThirdPartyDevice && ((DeviceThirdParty)d.DeviceHardware).ThirdPartyDeviceType == ThirdPartyDeviceType.Ipac4700).ToList();
                ICollection<BmsInput> bmsInputs = logicalSite.BmsInputs.Values;
                foreach (BmsInput input in bmsInputs)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(input);
                    }

                    input.Controller = alveVikDataController;
                    input.SiteId = site2.Id;
                    input.ControllerId = controller.Id;
                    // BMS inputs, actions and outputs name their BMS device by its key in
                    // BmsDevices; a key not found keeps the old ParentId.
                    if (logicalSite.BmsDevices.ContainsKey(input.ParentId))
                    {
                        input.ParentId = logicalSite.BmsDevices[input.ParentId].Id;
                    }

                    if (input.InputType == BmsInputType.BACnetInput)
                    {
                        // The point number becomes the matching input's id; with no match, or a
                        // match that was not saved, the original number is logged.
                        BACnetInput settings = (BACnetInput)input.Settings;
                        if (settings.PointNumber > 0)
                        {
                            int tmpPointNumber = (int)settings.PointNumber;
                            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input phyInput = logicalSite.Inputs.Values.Where(i => i.PhysicalId == settings.PointNumber && devices.Any(d => d.Id == i.ParentId)).SingleOrDefault();

                            if (phyInput != null)
                            {
                                settings.PointNumber = phyInput.Id;
                            }

                            if (phyInput == null || phyInput.Id <= 0)
                            {
                                this.logReferenceError(uploadErrors, input, settings, "PointNumber", tmpPointNumber, alveVikAssembly);
                            }
                        }
                    }

                    if (!input.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, input);
                    }
                    else
                    {
                        input.Id = this.SaveAlveVik(input, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.BmsActions != null && logicalSite.BmsActions.Values.Count > 0)
            {
                ICollection<BmsAction> bmsActions = logicalSite.BmsActions.Values;
                foreach (BmsAction bmsAction in bmsActions)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(bmsAction);
                    }

                    bmsAction.Controller = alveVikDataController;
                    bmsAction.SiteId = site2.Id;
                    bmsAction.ControllerId = controller.Id;
                    if (logicalSite.BmsDevices.ContainsKey(bmsAction.ParentId))
                    {
                        bmsAction.ParentId = logicalSite.BmsDevices[bmsAction.ParentId].Id;
                    }

                    // Every BMS action's settings are read as BACnetAction; the output number is
                    // an output LogicalId, replaced by that output's id, with the old number
                    // logged when no saved output matches.
                    BACnetAction settings = (BACnetAction)bmsAction.Settings;
                    if (settings.OutputNumber > 0)
                    {
                        int tmpOutputNumber = (int)settings.OutputNumber;
                        Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output output = logicalSite.Outputs.Values.Where(o => o.LogicalId == settings.OutputNumber).SingleOrDefault();
                        if (output != null)
                        {
                            settings.OutputNumber = output.Id;
                        }

                        if (output == null || output.Id <= 0)
                        {
                            this.logReferenceError(uploadErrors, bmsAction, settings, "OutputNumber", tmpOutputNumber, alveVikAssembly);
                        }
                    }

                    if (!bmsAction.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, bmsAction);
                    }
                    else
                    {
                        bmsAction.Id = this.SaveAlveVik(bmsAction, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.BmsOutputs != null && logicalSite.BmsOutputs.Values.Count > 0)
            {
                ICollection<BmsOutput> bmsOutputs = logicalSite.BmsOutputs.Values;
                foreach (BmsOutput output in bmsOutputs)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(output);
                    }

                    output.Controller = alveVikDataController;
                    output.SiteId = site2.Id;
                    output.ControllerId = controller.Id;
                    if (logicalSite.BmsDevices.ContainsKey(output.ParentId))
                    {
                        output.ParentId = logicalSite.BmsDevices[output.ParentId].Id;
                    }

                    if (!output.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, output);
                    }
                    else
                    {
                        output.Id = this.SaveAlveVik(output, disableSavePendingConfigBlock);
                    }
                }
            }

            if (logicalSite.BmsMacros != null && logicalSite.BmsMacros.Values.Count > 0)
            {
                ICollection<BmsMacro> bmsMacros = logicalSite.BmsMacros.Values;
                foreach (BmsMacro macro in bmsMacros)
                {
                    if (saveAsNew)
                    {
                        this.MarkedAsNewAlveVik(macro);
                    }

                    macro.SiteId = site2.Id;
                    macro.ParentId = controller.Id;
                    // The BMS macro output number is translated against outputs, triggers or
                    // cameras according to OutputType, as for card types; other types keep the
                    // number.
                    switch (macro.OutputType)
                    {
                        case ActivationType.GeneralPurposeOutput:
                            macro.OutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output>(macro.OutputNumber, macro, "OutputNumber", logicalSite.Outputs, uploadErrors, alveVikAssembly);
                            break;
                        case ActivationType.Trigger:
                            macro.OutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Trigger>(macro.OutputNumber, macro, "OutputNumber", logicalSite.Triggers, uploadErrors, alveVikAssembly);
                            break;
                        case ActivationType.Cctv:
                            macro.OutputNumber = this.getReferenceDatabaseId<Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Camera>(macro.OutputNumber, macro, "OutputNumber", logicalSite.Cameras, uploadErrors, alveVikAssembly);
                            break;
                    }

                    if (!macro.ValidateData())
                    {
                        this.logValidationError(uploadErrors, unsavedAlveViks, macro);
                    }
                    else
                    {
                        macro.Id = this.SaveAlveVik(macro, disableSavePendingConfigBlock);
                    }
                }
            }

            // Peer-to-peer, high-level interface and third-party filter settings are written
            // through separate update calls keyed by the controller id, so they must follow the
            // controller's save.
            PeerParameter peerParam = controller.PeerToPeerSetting;
            this.UpdatePeerParameter(controller.Id, peerParam.LocalPortId, peerParam.FilterSetting, peerParam.InternetProtocolAddress, peerParam.IsMaster, peerParam.SendToAllPort);

            HighLevelInterfaceParameter hliParam = controller.HliSetting;
            this.UpdateHighLevelInterfaceParameter(controller.Id, hliParam.CommandTypeSupported, hliParam.EnableCondensedAlarmFormat, hliParam.UseRijndaelEncryption, hliParam.IncludeCRAndLFToAlarmMsg, hliParam.CommunityName, hliParam.FilterSetting);

            // A TFTP local port is translated like other port references, and the controller is
            // saved again only when it had one; a null or portless TFTP parameter causes no extra
            // save.
            TftpDownloadParameter tftpParameter = controller.TftpParameter;
            if (tftpParameter != null)
            {
                if (tftpParameter.LocalPortId > 0)
                {
                    if (fromHardware)
                    {
                        SolroviaPort port = logicalSite.Ports.Values.Where(p => p.PhysicalId == tftpParameter.LocalPortId).SingleOrDefault();

                        if (port != null)
                        {
                            tftpParameter.LocalPortId = port.Id;
                        }
                    }
                    else
                    {
                        if (logicalSite.Ports.ContainsKey(tftpParameter.LocalPortId))
                        {
                            tftpParameter.LocalPortId = logicalSite.Ports[tftpParameter.LocalPortId].Id;
                        }
                    }

                    this.SaveAlveVik(controller, disableSavePendingConfigBlock);
                }
            }

            this.UpdateThirdPartyMessageFilter(
                controller.Id,
                controller.MessageTypeIds,
                controller.ThirdPartyReportAccountNo,
                controller.ReportTrueAreaNo,
                controller.SupervisoryCommand,
                controller.ThirdPartyReportingProtocol,
                controller.EnablingTransender,
                controller.EnablingEnhancedTransender);

            // The error table goes through updateUploadErrors with the site before it is
            // published; UnsavedAlveViks receives a new collection built from the unsaved list.
            this.updateUploadErrors(uploadErrors, logicalSite);
            this.UploadErrors = uploadErrors;
            this.UnsavedAlveViks = new System.Collections.ObjectModel.Collection<object>(unsavedAlveViks);
            return siteId;
        }

        #endregion Methods
    }
}
