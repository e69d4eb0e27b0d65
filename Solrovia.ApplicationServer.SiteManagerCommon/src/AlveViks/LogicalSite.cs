/*
 * LogicalSite holds one site's configuration: a controller plus many id-keyed dictionaries of
 * typed objects, while doors and door controllers are derived from the readers on each read rather
 * than stored. AllAlveViks and SiteSpecificAlveViks flatten the site, its controller and its
 * collections into one list of AlveVik. GetValidationVerbose walks that list, while IsValid checks
 * the collections directly. Both first fill in missing controllers on some objects, so each call
 * changes the objects it validates. Equality goes through LogicalSiteHelper.Compare, and Clone
 * copies the whole graph by a BinaryFormatter round trip in memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Solrovia.ApplicationServer.SiteManagerCommon.Helpers;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Marked [Serializable] because Clone copies the whole site through BinaryFormatter, which
    /// rejects types without this attribute.
    /// </summary>
    [Serializable]
    public class LogicalSite : Site, IEquatable<LogicalSite>, System.ICloneable
    {
        /// <summary>
        /// Can only be set through the constructors, since the setter is private. It decides
        /// whether Doors and DoorControllers are keyed by LogicalId (true) or by Id (false).
        /// </summary>
        [Browsable(false)]
        public bool FromHardware { get; private set; }

        /// <summary>
        /// IsValid calls ValidateData on this without a null check, so it must be assigned first.
        /// AllAlveViks, and with it GetValidationVerbose, simply leave it out when it is null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Controller SolroviaController { get; set; }

        /// <summary>
        /// The public setters let this or any other collection be replaced by null. Every method in
        /// this class tests each collection for null before using it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Area> SolroviaAreas { get; set; }

        /// <summary>
        /// Devices whose HardwareType is Solrovia1065EC have the controller on their DeviceHardware
        /// filled in by IsValid and GetValidationVerbose.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Device> Devices { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Input> Inputs { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Output> Outputs { get; set; }

        /// <summary>
        /// The only source of Doors and DoorControllers, which have no storage of their own.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, LegacyReader> Readers { get; set; }

        /// <summary>
        /// Rebuilt from the readers on every read, so entries added to or removed from the returned
        /// dictionary never reach the site. A null or empty Readers gives null, not an empty
        /// dictionary.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, DoorController> DoorControllers
        {
            get
            {
                if(Readers != null && Readers.Count>0)
                {
                    // GroupBy then First keeps one controller per key, taken from the reader
                    // enumerated first. Two readers whose controllers both have Id 7 give a single
                    // entry under key 7. LogicalId is cast to long to fit the key type.
                    if (FromHardware)
                        return Readers.Values.Where(r => r.DoorController != null).Select(r => r.DoorController).GroupBy(dc => dc.LogicalId).
                            Select(dc => dc.First()).ToDictionary(d => (long)d.LogicalId, d => d);
                    else
                        return Readers.Values.Where(r => r.DoorController != null).Select(r => r.DoorController).GroupBy(dc => dc.Id).
                            Select(dc => dc.First()).ToDictionary(d => d.Id, d => d);
                }
                // Callers in this class test for null, which covers both a null and an empty
                // Readers.
                return null;
            }
        }

        /// <summary>
        /// Derived from Readers exactly like DoorControllers, but from each reader's Door. It has
        /// the same key choice, the same handling of duplicates and the same null result.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Door> Doors
        {
            get
            {
                if (Readers != null && Readers.Count > 0)
                {
                    if (FromHardware)
                        return Readers.Values.Where(r => r.Door != null).Select(r => r.Door).GroupBy(d => d.LogicalId).
                            Select(d => d.First()).ToDictionary(d => (long)d.LogicalId, d => d);
                    else
                        return Readers.Values.Where(r => r.Door != null).Select(r => r.Door).GroupBy(d => d.Id).
                        Select(d => d.First()).ToDictionary(d => d.Id, d => d);
                }
                return null; 
            }
        }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Keypad> Keypads { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Vault> Vaults { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Camera> Cameras { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, SolroviaPort> Ports { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, PowerSupply> PowerSupplies { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, AreaProfile> AreaProfiles { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, CardType> CardTypes { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Counter> Counters { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Trigger> Triggers { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Elevator> Elevators { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, AnalogueInput> AnalogueInputs { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Macro> Macros { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, InputActivation> Activations { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, SolroviaTimer> Timers { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, SolroviaAlarmUser> SolroviaAlarmUsers { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, Gpip> Gpips { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, RemoteMaintenance> RemoteMaintenances { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, BmsDevice> BmsDevices { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, BmsInput> BmsInputs { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, BmsAction> BmsActions { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, BmsOutput> BmsOutputs { get; set; }

        [System.ComponentModel.Browsable(false)]
        public IDictionary<long, BmsMacro> BmsMacros { get; set; }

        /// <summary>
        /// Each read returns a new list: this site first, then the controller if it is set, then
        /// every collection in the order written below. Null or empty collections add nothing.
        /// GetValidationVerbose walks this list, so this order is the order of its messages.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ICollection<AlveVik> AllAlveViks
        {
            get
            {
                // Each collection is copied into a Dictionary<long, AlveVik> only so that all of
                // them share one element type in the array. Because DoorControllers and Doors are
                // computed, each is derived from Readers twice here, once for the null test and
                // once for the copy. With a controller set, 2 inputs, 1 output and every other
                // collection empty, the list holds 5 items: site, controller, the 2 inputs, the
                // output.
                return new Dictionary<long, AlveVik>[]
                {
                    new Dictionary<long, AlveVik>{{Id, this}},
                    SolroviaController==null?null:new Dictionary<long, AlveVik>{{SolroviaController.Id, SolroviaController}},
                    SolroviaAreas==null?null:SolroviaAreas.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Ports==null?null:Ports.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Devices==null?null:Devices.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Keypads==null?null:Keypads.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Vaults==null?null:Vaults.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Cameras==null?null:Cameras.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Inputs==null?null:Inputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Outputs==null?null:Outputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Readers==null?null:Readers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    DoorControllers==null?null:DoorControllers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Doors==null?null:Doors.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    PowerSupplies==null?null:PowerSupplies.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    AreaProfiles==null?null:AreaProfiles.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    CardTypes==null?null:CardTypes.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Counters==null?null:Counters.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Triggers==null?null:Triggers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Elevators==null?null:Elevators.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    AnalogueInputs==null?null:AnalogueInputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Macros==null?null:Macros.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Activations==null?null:Activations.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Timers==null?null:Timers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    SolroviaAlarmUsers==null?null:SolroviaAlarmUsers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Gpips==null?null:Gpips.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    RemoteMaintenances==null?null:RemoteMaintenances.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsDevices==null?null:BmsDevices.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsInputs==null?null:BmsInputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsActions==null?null:BmsActions.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsOutputs==null?null:BmsOutputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsMacros==null?null:BmsMacros.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    CardProfiles==null?null:CardProfiles.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    SolroviaTimeSchedules==null?null:SolroviaTimeSchedules.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Calendars==null?null:Calendars.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                }.Where(dict=>dict!=null && dict.Count>0).SelectMany(dict=>dict.Values).ToList();
            }
        }

        /// <summary>
        /// It is written out separately from AllAlveViks, so a collection newly added to the class
        /// shows up in neither list until it is added to each by hand.
        /// </summary>
        [Browsable(false)]
        public ICollection<AlveVik> SiteSpecificAlveViks
        {
            get
            {
                // Same order as AllAlveViks, but without CardProfiles, SolroviaTimeSchedules and
                // Calendars.
                return new Dictionary<long, AlveVik>[]
                {
                    new Dictionary<long, AlveVik>{{Id, this}},
                    SolroviaController==null?null:new Dictionary<long, AlveVik>{{SolroviaController.Id, SolroviaController}},
                    SolroviaAreas==null?null:SolroviaAreas.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Ports==null?null:Ports.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Devices==null?null:Devices.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Keypads==null?null:Keypads.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Vaults==null?null:Vaults.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Cameras==null?null:Cameras.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Inputs==null?null:Inputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Outputs==null?null:Outputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Readers==null?null:Readers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    DoorControllers==null?null:DoorControllers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Doors==null?null:Doors.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    PowerSupplies==null?null:PowerSupplies.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    AreaProfiles==null?null:AreaProfiles.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    CardTypes==null?null:CardTypes.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Counters==null?null:Counters.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Triggers==null?null:Triggers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Elevators==null?null:Elevators.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    AnalogueInputs==null?null:AnalogueInputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Macros==null?null:Macros.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Activations==null?null:Activations.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Timers==null?null:Timers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    SolroviaAlarmUsers==null?null:SolroviaAlarmUsers.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    Gpips==null?null:Gpips.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    RemoteMaintenances==null?null:RemoteMaintenances.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsDevices==null?null:BmsDevices.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsInputs==null?null:BmsInputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsActions==null?null:BmsActions.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsOutputs==null?null:BmsOutputs.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value),
                    BmsMacros==null?null:BmsMacros.ToDictionary(d=>d.Key, d=>(AlveVik)d.Value)
                }.Where(dict=>dict!=null && dict.Count>0).SelectMany(dict=>dict.Values).ToList();
            }
        }

        /// <summary>
        /// Calendars, CardProfiles and SolroviaTimeSchedules are covered by AllAlveViks and IsValid
        /// but left out of SiteSpecificAlveViks.
        /// </summary>
        [Browsable(false)]
        public IDictionary<long, SolroviaCalendar> Calendars { get; set; }

        [Browsable(false)]
        public IDictionary<long, CardProfile> CardProfiles { get; set; }

        [Browsable(false)]
        public IDictionary<long, SolroviaOpenTimeSchedule> SolroviaTimeSchedules { get; set; }

        /// <summary>
        /// Every collection starts empty rather than null. SolroviaController stays null until
        /// assigned.
        /// </summary>
        public LogicalSite()
        {
            SolroviaAreas = new Dictionary<long, Area>();
            Devices = new Dictionary<long, Device>();
            Inputs = new Dictionary<long, Input>();
            Outputs = new Dictionary<long, Output>();
            Readers = new Dictionary<long, LegacyReader>();
            Keypads = new Dictionary<long, Keypad>();
            Vaults = new Dictionary<long, Vault>();
            Cameras = new Dictionary<long, Camera>();
            Ports = new Dictionary<long, SolroviaPort>();
            PowerSupplies = new Dictionary<long, PowerSupply>();
            AreaProfiles = new Dictionary<long, AreaProfile>();
            CardTypes = new Dictionary<long, CardType>();
            Counters = new Dictionary<long, Counter>();
            Triggers = new Dictionary<long, Trigger>();
            Elevators = new Dictionary<long, Elevator>();
            AnalogueInputs = new Dictionary<long, AnalogueInput>();
            Macros = new Dictionary<long, Macro>();
            Activations = new Dictionary<long, InputActivation>();
            Timers = new Dictionary<long, SolroviaTimer>();
            SolroviaAlarmUsers = new Dictionary<long, SolroviaAlarmUser>();
            Gpips = new Dictionary<long, Gpip>();
            RemoteMaintenances = new Dictionary<long, RemoteMaintenance>();
            BmsDevices = new Dictionary<long, BmsDevice>();
            BmsInputs = new Dictionary<long, BmsInput>();
            BmsActions = new Dictionary<long, BmsAction>();
            BmsOutputs = new Dictionary<long, BmsOutput>();
            BmsMacros = new Dictionary<long, BmsMacro>();
            Calendars = new Dictionary<long, SolroviaCalendar>();
            CardProfiles = new Dictionary<long, CardProfile>();
            SolroviaTimeSchedules = new Dictionary<long, SolroviaOpenTimeSchedule>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so all the empty collections exist before
        /// the flag is set.
        /// </summary>
        public LogicalSite(bool fromHardware) : this()
        {
            FromHardware = fromHardware;
        }

        /// <summary>
        /// Copies a plain Site with FromHardware left false.
        /// </summary>
        public LogicalSite(Site site) : this(site,false) {}

        /// <summary>
        /// The collections are created and the flag is set before the copy loop runs. The loop
        /// walks only properties declared on Site, so FromHardware, which is declared on
        /// LogicalSite, keeps the value passed in.
        /// </summary>
        public LogicalSite(Site site,bool fromHardware) : this(fromHardware)
        {
            // Copy site properties
            foreach(var siteProperty in typeof(Site).GetProperties())
            {
                // Read-only properties of Site are skipped. Each value is assigned as it is, so a
                // reference-typed property ends up pointing at the same object in the source site
                // and in this one. The property is looked up by name on the runtime type, which
                // finds the one inherited from Site.
                if(siteProperty.CanWrite)
                {
                    // Copy the site property
                    GetType().GetProperty(siteProperty.Name).SetValue(this,siteProperty.GetValue(site,null),null);
                }
            }
        }

        /// <summary>
        /// Validates the LogicalSite and all its objects
        /// </summary>
        public bool IsValid(IAlveVikController elevatorController, IAlveVikController analogueInputController, IAlveVikController dataController)
        {
            // Update any controllers that were null
            var solrovia1065 = Devices==null?null:Devices.Values.Where(d => d.HardwareType == HardwareType.Solrovia1065EC).ToList();
            // Controllers are filled in only where they are null, and the assignment stays on the
            // objects after the call. Every device of HardwareType Solrovia1065EC must carry a
            // DeviceSolrovia1065EC as its DeviceHardware, or the cast throws. Inputs and alarm
            // users both receive dataController here.
            if (solrovia1065!=null) {foreach (var dev in solrovia1065){ var exp=(DeviceSolrovia1065EC)dev.DeviceHardware; if(exp.Controller==null) exp.Controller=elevatorController;}}
            // Only analogue inputs with no controller take analogueInputController. If that
            // argument is null, they stay without a controller.
            if (AnalogueInputs!=null) {foreach(var analogueInput in AnalogueInputs.Values){ if(analogueInput.Controller==null) 
                analogueInput.Controller=analogueInputController;}}
            if (Inputs!=null) {foreach(var input in Inputs.Values){ if(input.Controller==null) 
                input.Controller=dataController;}}
            // These assignments stay after the call. A later GetValidationVerbose therefore keeps
            // dataController on these inputs and alarm users instead of its own inputController
            // and alarmUserController, because it also fills only nulls.
            if (SolroviaAlarmUsers!=null) {foreach(var alarmUser in SolroviaAlarmUsers.Values){ if(alarmUser.Controller==null)
                alarmUser.Controller=dataController;}}

            // The && chain stops at the first collection holding an invalid object, so
            // ValidateData is not called on any later collection. Within one collection every
            // object is still checked. SolroviaController is read without a null check and must be
            // assigned before this call.
            return  ValidateData() && SolroviaController.ValidateData() && (SolroviaAreas == null || SolroviaAreas.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (Ports == null || Ports.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Devices == null || Devices.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (Keypads == null || Keypads.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Vaults == null || Vaults.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (Cameras == null || Cameras.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Inputs == null || Inputs.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (Outputs == null || Outputs.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Readers == null || Readers.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (DoorControllers == null || DoorControllers.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Doors == null || Doors.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (PowerSupplies == null || PowerSupplies.Values.Where(n => n.ValidateData() == false).Count() == 0) && (AreaProfiles == null || AreaProfiles.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (CardTypes == null || CardTypes.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Counters == null || Counters.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (Triggers == null || Triggers.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Elevators == null || Elevators.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (AnalogueInputs == null || AnalogueInputs.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Macros == null || Macros.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (Activations == null || Activations.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Timers == null || Timers.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (SolroviaAlarmUsers == null || SolroviaAlarmUsers.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (Calendars == null || Calendars.Values.Where(n => n.ValidateData() == false).Count() == 0) && (CardProfiles == null || CardProfiles.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (SolroviaTimeSchedules == null || SolroviaTimeSchedules.Values.Where(n => n.ValidateData() == false).Count() == 0) && (Gpips == null || Gpips.Values.Where(n => n.ValidateData() == false).Count() == 0) &&
                                (RemoteMaintenances == null || RemoteMaintenances.Values.Where(n => n.ValidateData() == false).Count() == 0) && (BmsDevices == null || BmsDevices.Values.Where(n => n.ValidateData() == false).Count() == 0) && 
                                (BmsInputs == null || BmsInputs.Values.Where(n => n.ValidateData() == false).Count() == 0) && (BmsActions == null || BmsActions.Values.Where(n => n.ValidateData() == false).Count() == 0) && 
                                (BmsOutputs == null || BmsOutputs.Values.Where(n => n.ValidateData() == false).Count() == 0) && (BmsMacros == null || BmsMacros.Values.Where(n => n.ValidateData() == false).Count() == 0);
        }

        /// <summary>
        /// Gets a string of all the validation error messages
        /// </summary>
        public string GetValidationVerbose(IAlveVikController elevatorController, IAlveVikController analogueInputController, IAlveVikController alarmUserController, IAlveVikController inputController)
        {
            // Update any controllers that were null
            var solrovia1065 = Devices==null?null:Devices.Values.Where(d => d.HardwareType == HardwareType.Solrovia1065EC).ToList();
            // This uses the same fill-only-null rule and the same cast requirement on
            // Solrovia1065EC devices as IsValid. Here, though, inputs and alarm users each take
            // their own controller argument.
            if (solrovia1065!=null) {foreach (var dev in solrovia1065){ var exp=(DeviceSolrovia1065EC)dev.DeviceHardware; if(exp.Controller==null) exp.Controller=elevatorController;}}
            if (AnalogueInputs!=null) {foreach(var analogueInput in AnalogueInputs.Values){ if(analogueInput.Controller==null) 
                analogueInput.Controller=analogueInputController;}}
            if (Inputs!=null) {foreach(var input in Inputs.Values){ if(input.Controller==null) 
                input.Controller=inputController;}}
            if (SolroviaAlarmUsers!=null) {foreach(var alarmUser in SolroviaAlarmUsers.Values){ if(alarmUser.Controller==null)
                alarmUser.Controller=alarmUserController;}}

            // Gathers one line per object that fails validation.
            var stringBuilder=new StringBuilder();
            // Get a full collection of all solrovia objects
            // Validate each alvevik
            var alveViks = AllAlveViks;

            // Unlike IsValid, this never stops early, so every invalid object gets a line. Because
            // it goes through AllAlveViks, which leaves out a null SolroviaController, it works
            // even when no controller has been assigned.
            foreach(var solroviaObj in alveViks)
            {
                // ErrorMessage is read only after ValidateData returns false for that object.
                // Labels are formatted with CurrentCulture, so numbers in them follow the caller's
                // culture settings.
                if(!solroviaObj.ValidateData())
                {
                    // An object with no ObjectName is labelled by its type plus SiteNumber for the
                    // site, PhysicalId for a port and LogicalId for anything else. An unnamed port
                    // with PhysicalId 3 gives "{AlveVikType} 3: {ErrorMessage}".
                    if(solroviaObj is Site)
                        stringBuilder.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", string.IsNullOrEmpty(solroviaObj.ObjectName) ? string.Format(CultureInfo.CurrentCulture, "{0} {1}", solroviaObj.AlveVikType, ((Site)solroviaObj).SiteNumber) : solroviaObj.ObjectName, solroviaObj.ErrorMessage));
                    else if(solroviaObj is SolroviaPort)
                        stringBuilder.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", string.IsNullOrEmpty(solroviaObj.ObjectName) ? string.Format(CultureInfo.CurrentCulture, "{0} {1}", solroviaObj.AlveVikType, solroviaObj.PhysicalId) : solroviaObj.ObjectName, solroviaObj.ErrorMessage));
                    else
                        stringBuilder.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", string.IsNullOrEmpty(solroviaObj.ObjectName) ? string.Format(CultureInfo.CurrentCulture, "{0} {1}", solroviaObj.AlveVikType, solroviaObj.LogicalId) : solroviaObj.ObjectName, solroviaObj.ErrorMessage));
                }
            }

            // Empty when every object passed. Otherwise each message ends with a line break from
            // AppendLine, so the text ends with one too.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Goes straight to LogicalSiteHelper.Compare with no null check of its own, so a null
        /// other is handed to the helper as it is.
        /// </summary>
        public bool Equals(LogicalSite other)
        {
            return AreEqual(this,other);
        }

        /// <summary>
        /// Both checks use ReferenceEquals, because writing site1 == null inside this operator
        /// would call the operator again and recurse. Two nulls, or the same instance, return true
        /// without calling the helper.
        /// </summary>
        public static bool operator ==(LogicalSite site1, LogicalSite site2)
        {
            // If both are null reference types, use reference comparison
            if (ReferenceEquals(site1, site2))
                return true;

            // If one is null return false
            if (ReferenceEquals(site1, null) || ReferenceEquals(site2, null))
                return false;

            return AreEqual(site1,site2);
        }

        /// <summary>
        /// Defined as the negation of ==, so the same null handling applies.
        /// </summary>
        public static bool operator !=(LogicalSite site1, LogicalSite site2)
        {
            return !(site1 == site2);
        }

        /// <summary>
        /// Taken from Site unchanged. Neither this nor Equals(object) goes through
        /// LogicalSiteHelper.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A LogicalSite passed as object is compared by Site's Equals, not by AreEqual. Only the
        /// typed Equals and the operators use the helper.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Deep copy: the site is serialized to a memory stream and read back. Every object
        /// reachable from it must be serializable or Serialize throws, and each serialized
        /// reference comes back as a new object in the copy.
        /// </summary>
        public object Clone()
        {
            var binaryFormatter = new BinaryFormatter();

            // Create memory stream
            MemoryStream memoryStream = new MemoryStream();

            // Serialize to memory
            binaryFormatter.Serialize(memoryStream, this);

            // Rewind for reading
            memoryStream.Seek(0, SeekOrigin.Begin);
            // Deserialize reads from the stream's current position, which Serialize leaves at the
            // end; that is why the rewind comes first. The result is typed object, and callers
            // cast it to LogicalSite.
            return binaryFormatter.Deserialize(memoryStream);
        }

        /// <summary>
        /// Every equality path in this class ends here with the third argument fixed to false. Of
        /// the comparison result, only its AreEqual flag is used.
        /// </summary>
        private static bool AreEqual(LogicalSite site1, LogicalSite site2)
        {
            var compareResult=LogicalSiteHelper.Compare(site1,site2,false);
            return compareResult.AreEqual;
        }
    }
}
