/*
 * Assembles a LogicalSite for one site id. It creates the site object, then queries every object
 * of each OpenAlveVikType for that site's SiteNumber and stores each kind in a dictionary keyed by
 * Id. Some kinds are then wired up: ports copy the controller's RtuType, and elevators, alarm
 * users and analogue inputs get a shared controller before they identify their RtuType. Readers
 * are linked to their door controller and door. Card profiles and time schedules that readers,
 * doors and macro conditions refer to are merged into the site's maps without duplicates. The
 * order of loads matters: the controller must come before ports, and CardProfiles and Macros must
 * be loaded before the steps that read them.
 */
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Server;

namespace Solrovia.ApplicationServer.DataAccess
{
   public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
   {
      /// <summary>
      /// gets a logicalsite by its id
      /// </summary>
      /// <param name="siteId">the site id for which to get the logical site</param>
      /// <returns>the logical site for a specific site id</returns>
      public LogicalSite GetLogicalSite(long siteId)
      {
         LogicalSite logicalSite = null;
         // One ElevatorController and one AlveVikDataController are built on this data access
         // object, and each is shared by every elevator, or every alarm user and analogue input,
         // that it is assigned to below.
         ElevatorController elevatorController = new ElevatorController(this);
         AlveVikDataController alveVikDataController = new AlveVikDataController(this);

         // The result of CreateAlveVik is cast directly to Site, so an object of any other type
         // throws InvalidCastException. The SiteNumber of this site is the key for every query
         // that follows.
         logicalSite = new LogicalSite((Site)this.CreateAlveVik(siteId));

         #region Details

         // When a controller exists, the query runs a second time and the first result is taken.
         // With no controller, SolroviaController keeps whatever value the LogicalSite already
         // holds, and the port loop below reads it.
         if (GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.SolroviaController).Count > 0)
            logicalSite.SolroviaController = (Controller)GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.SolroviaController).First();

         // ToDictionary throws ArgumentException when two objects share an Id. The as cast stores
         // a null value instead of throwing for an object of another type. For example, areas with
         // Ids 5, 7 and 9 become keys 5, 7 and 9.
         logicalSite.SolroviaAreas = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.SolroviaArea)
                                 .ToDictionary(po => po.Id, po => po as Area);

         logicalSite.Ports = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.SolroviaPort)
                                 .ToDictionary(po => po.Id, po => po as SolroviaPort);
         // Every port takes the RtuType of the site's single controller, so this needs
         // SolroviaController to be non-null whenever the site has ports.
         foreach (SolroviaPort port in logicalSite.Ports.Values)
            port.RtuType = logicalSite.SolroviaController.RtuType;

         logicalSite.Elevators = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Elevator)
                                 .ToDictionary(po => po.Id, po => po as Elevator);
         foreach (Elevator elevator in logicalSite.Elevators.Values)
         {
            // The controller is assigned before IdentifyRtuType, which is called on each elevator
            // once it has its controller.
            elevator.Controller = elevatorController;
            elevator.IdentifyRtuType();
         }

         logicalSite.Devices = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Device)
                               .ToDictionary(po => po.Id, po => po as Device);
         Device device;
         DeviceSolrovia1065EC dpc1065EC;
         // Devices of any other hardware type are left untouched by this loop.
         foreach (Device deviceItem in logicalSite.Devices.Values)
         {
            // Only SOLROVIA1065EC devices get the device's SiteId copied onto their hardware
            // object. The cast throws if such a device carries hardware of another type.
            if (deviceItem.HardwareType == HardwareType.Solrovia1065EC)
            {
               device = deviceItem;
               dpc1065EC = (DeviceSolrovia1065EC)device.DeviceHardware;
               dpc1065EC.SiteId = device.SiteId;
            }
         }

         logicalSite.Keypads = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Keypad)
                               .ToDictionary(po => po.Id, po => po as Keypad);

         logicalSite.Vaults = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Vault)
                              .ToDictionary(po => po.Id, po => po as Vault);

         logicalSite.Cameras = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Camera)
                               .ToDictionary(po => po.Id, po => po as Camera);

         logicalSite.PowerSupplies = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.PowerSupply)
                                    .ToDictionary(po => po.Id, po => po as PowerSupply);

         logicalSite.AreaProfiles = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.AreaProfile)
                                .ToDictionary(po => po.Id, po => po as AreaProfile);

         logicalSite.CardTypes = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.CardType)
                                 .ToDictionary(po => po.Id, po => po as CardType);

         // CardProfiles must exist before the reader loop, which adds profiles to this same map.
         logicalSite.CardProfiles = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.CardProfile)
                                    .ToDictionary(po => po.Id, po => po as CardProfile);

         logicalSite.Triggers = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Trigger)
                                .ToDictionary(po => po.Id, po => po as Trigger);

         logicalSite.Counters = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Counter)
                                .ToDictionary(po => po.Id, po => po as Counter);

         logicalSite.Macros = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Macro)
                              .ToDictionary(po => po.Id, po => po as Macro);

         logicalSite.Activations = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Activation)
                                   .ToDictionary(po => po.Id, po => po as InputActivation);

         logicalSite.SolroviaAlarmUsers = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.AlarmUser)
                                       .ToDictionary(po => po.Id, po => po as SolroviaAlarmUser);
         // All alarm users share one AlveVikDataController instance, and it is set before
         // IdentifyRtuType is called.
         foreach (SolroviaAlarmUser solroviaAlarmUser in logicalSite.SolroviaAlarmUsers.Values)
         {
            solroviaAlarmUser.Controller = alveVikDataController;
            solroviaAlarmUser.IdentifyRtuType();
         }

         logicalSite.Inputs = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Input)
                              .ToDictionary(po => po.Id, po => po as Input);

         logicalSite.Outputs = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Output)
                               .ToDictionary(po => po.Id, po => po as Output);

         #region Door Controller specific fix
         // Readers are stored by Id, while door controllers and doors are kept only as local lists
         // that serve as lookups for the readers.
         logicalSite.Readers = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Reader)
                                    .ToDictionary(po => po.Id, po => po as LegacyReader);

         // Unlike the as casts used for the dictionaries, Cast throws if the query returns an
         // object that is not a DoorController or a Door.
         List<DoorController> doorControllerList = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.DoorController).Cast<DoorController>().ToList();
         List<Door> doorList = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Door).Cast<Door>().ToList();

         foreach (LegacyReader reader in logicalSite.Readers.Values)
         {
            // SingleOrDefault leaves DoorController null when no controller's Id matches the
            // reader's ParentId, and it throws if two controllers match.
            if (doorControllerList != null && doorControllerList.Count > 0)
               reader.DoorController = doorControllerList.Where(c => c.Id == reader.ParentId).SingleOrDefault();
            // A door is matched by the reader's DoorId in the same way, giving null on no match
            // and an exception on two matches.
            if (doorList != null && doorList.Count > 0)
               reader.Door = doorList.Where(d => d.Id == reader.DoorId).SingleOrDefault();

            // Each of the five card profile references is resolved through CreateAlveVik. Anything
            // that is not a CardProfile gives null and is skipped. The ContainsKey test keeps Add
            // from throwing on a duplicate key: if slots 1 and 3 both resolve to profile Id 12, it
            // is added once.
            CardProfile cardProfile1 = CreateAlveVik(reader.CardProfile1) as CardProfile;
            if (cardProfile1 != null && !logicalSite.CardProfiles.ContainsKey(cardProfile1.Id))
               logicalSite.CardProfiles.Add(cardProfile1.Id, cardProfile1);

            CardProfile cardProfile2 = CreateAlveVik(reader.CardProfile2) as CardProfile;
            if (cardProfile2 != null && !logicalSite.CardProfiles.ContainsKey(cardProfile2.Id))
               logicalSite.CardProfiles.Add(cardProfile2.Id, cardProfile2);

            CardProfile cardProfile3 = CreateAlveVik(reader.CardProfile3) as CardProfile;
            if (cardProfile3 != null && !logicalSite.CardProfiles.ContainsKey(cardProfile3.Id))
               logicalSite.CardProfiles.Add(cardProfile3.Id, cardProfile3);

            CardProfile cardProfile4 = CreateAlveVik(reader.CardProfile4) as CardProfile;
            if (cardProfile4 != null && !logicalSite.CardProfiles.ContainsKey(cardProfile4.Id))
               logicalSite.CardProfiles.Add(cardProfile4.Id, cardProfile4);

            CardProfile cardProfile5 = CreateAlveVik(reader.CardProfile5) as CardProfile;
            if (cardProfile5 != null && !logicalSite.CardProfiles.ContainsKey(cardProfile5.Id))
               logicalSite.CardProfiles.Add(cardProfile5.Id, cardProfile5);

            // Reader schedules go into the same SolroviaTimeSchedules map as door and macro
            // schedules. That map is keyed by Id, so a schedule used in several places is stored
            // once.
            SolroviaOpenTimeSchedule cardProcessingTimeSchedule = CreateAlveVik(reader.CardProcessFacilityCodeOnlyTimeSchedule) as SolroviaOpenTimeSchedule;
            // SolroviaTimeSchedules is never created in this method, so it must already exist on
            // the LogicalSite before any reader, door or macro schedule is added.
            if (cardProcessingTimeSchedule != null && !logicalSite.SolroviaTimeSchedules.ContainsKey(cardProcessingTimeSchedule.Id))
               logicalSite.SolroviaTimeSchedules.Add(cardProcessingTimeSchedule.Id, cardProcessingTimeSchedule);

            SolroviaOpenTimeSchedule pinTimeSchedule = CreateAlveVik(reader.KeypadPinTimeSchedule) as SolroviaOpenTimeSchedule;
            if (pinTimeSchedule != null && !logicalSite.SolroviaTimeSchedules.ContainsKey(pinTimeSchedule.Id))
               logicalSite.SolroviaTimeSchedules.Add(pinTimeSchedule.Id, pinTimeSchedule);
         }

         SolroviaOpenTimeSchedule solroviaOpenTimeSchedule2;
         // The Doors map is read as the LogicalSite holds it, and a null or empty map skips the
         // loop.
         if (logicalSite.Doors != null && logicalSite.Doors.Count > 0)
         {
            foreach (Door door in logicalSite.Doors.Values)
            {
               // The three door schedules reuse one variable, and each is checked and added on its
               // own, so a schedule shared between alarm inhibit, lock and unlock is stored once.
               solroviaOpenTimeSchedule2 = CreateAlveVik(door.AlarmInhibitTimeSchedule) as SolroviaOpenTimeSchedule;
               if (solroviaOpenTimeSchedule2 != null && !logicalSite.SolroviaTimeSchedules.ContainsKey(solroviaOpenTimeSchedule2.Id))
                  logicalSite.SolroviaTimeSchedules.Add(solroviaOpenTimeSchedule2.Id, solroviaOpenTimeSchedule2);

               solroviaOpenTimeSchedule2 = CreateAlveVik(door.LockDoorTimeSchedule) as SolroviaOpenTimeSchedule;
               if (solroviaOpenTimeSchedule2 != null && !logicalSite.SolroviaTimeSchedules.ContainsKey(solroviaOpenTimeSchedule2.Id))
                  logicalSite.SolroviaTimeSchedules.Add(solroviaOpenTimeSchedule2.Id, solroviaOpenTimeSchedule2);

               solroviaOpenTimeSchedule2 = CreateAlveVik(door.UnlockDoorTimeSchedule) as SolroviaOpenTimeSchedule;
               if (solroviaOpenTimeSchedule2 != null && !logicalSite.SolroviaTimeSchedules.ContainsKey(solroviaOpenTimeSchedule2.Id))
                  logicalSite.SolroviaTimeSchedules.Add(solroviaOpenTimeSchedule2.Id, solroviaOpenTimeSchedule2);
            }
         }
         #endregion

         // Timers and calendars are stored as loaded, with no further linking.
         logicalSite.Timers = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Timer)
                              .ToDictionary(po => po.Id, po => po as SolroviaTimer);

         logicalSite.AnalogueInputs = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.AnalogueInput)
                                      .ToDictionary(po => po.Id, po => po as AnalogueInput);
         // Analogue inputs get the same AlveVikDataController instance as the alarm users, and it
         // is set before each one identifies its RtuType.
         foreach (AnalogueInput analogueInput in logicalSite.AnalogueInputs.Values)
         {
            analogueInput.Controller = alveVikDataController;
            analogueInput.IdentifyRtuType();
         }

         logicalSite.Calendars = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Calendar)
                                      .ToDictionary(po => po.Id, po => po as SolroviaCalendar);


         #region Time Schedule
         IEnumerable<TimeScheduleCondition> timeSchedules;
         SolroviaOpenTimeSchedule solroviaOpenTimeSchedule;

         // This relies on Macros having been loaded earlier in the method, so that each macro's
         // time schedule conditions can be resolved here.
         if (logicalSite.Macros != null && logicalSite.Macros.Count > 0)
         {
            foreach (Macro macroItem in logicalSite.Macros.Values)
            {
               // OfType keeps only the TimeScheduleCondition entries of each macro's rule
               // conditions and drops all other condition kinds.
               timeSchedules = macroItem.Rules.Conditions.OfType<TimeScheduleCondition>();
               foreach (TimeScheduleCondition timeScheduleItem in timeSchedules)
               {
                  // The condition's ObjectId is resolved to an object. If it is not a
                  // SolroviaOpenTimeSchedule, it gives null and is skipped.
                  solroviaOpenTimeSchedule = CreateAlveVik(timeScheduleItem.ObjectId) as SolroviaOpenTimeSchedule;
                  if (solroviaOpenTimeSchedule != null && !logicalSite.SolroviaTimeSchedules.ContainsKey(solroviaOpenTimeSchedule.Id))
                     logicalSite.SolroviaTimeSchedules.Add(solroviaOpenTimeSchedule.Id, solroviaOpenTimeSchedule);
               }
            }
         }
         #endregion
         #region gpips and remote maintenance
         logicalSite.Gpips = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.Gpip)
                                      .ToDictionary(po => po.Id, po => po as Gpip);

         logicalSite.RemoteMaintenances = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.RemoteMaintenance)
                                      .ToDictionary(po => po.Id, po => po as RemoteMaintenance);
         // RemoteMaintenances comes from ToDictionary, so only an empty map skips the conversion
         // loop.
         if (logicalSite.RemoteMaintenances != null && logicalSite.RemoteMaintenances.Count > 0)
         {
            foreach (var remoteMaintenance in logicalSite.RemoteMaintenances.Values)
            {
               // ToUniversalTime returns a Utc-kind value unchanged and treats a Local or
               // Unspecified value as local time, shifting it by the server's offset.
               remoteMaintenance.Date = remoteMaintenance.Date.ToUniversalTime();
            }
         }
         #endregion

         #region Bms
         // The BMS kinds follow the same query-and-key pattern and get no further linking.
         logicalSite.BmsDevices = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.BmsDevice)
                                      .ToDictionary(po => po.Id, po => po as BmsDevice);

         logicalSite.BmsInputs = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.BmsInput)
                                      .ToDictionary(po => po.Id, po => po as BmsInput);

         logicalSite.BmsActions = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.BmsAction)
                                      .ToDictionary(po => po.Id, po => po as BmsAction);

         logicalSite.BmsOutputs = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.BmsOutput)
                                      .ToDictionary(po => po.Id, po => po as BmsOutput);

         logicalSite.BmsMacros = GetAlveViksOfOneSiteAllDetails(logicalSite.SiteNumber, OpenAlveVikType.BmsMacro)
                                      .ToDictionary(po => po.Id, po => po as BmsMacro);
         #endregion
         #endregion


         // The returned site holds only objects whose SiteNumber query matched, plus the profiles
         // and schedules pulled in by reference above.
         return logicalSite;
      }
   }
}
