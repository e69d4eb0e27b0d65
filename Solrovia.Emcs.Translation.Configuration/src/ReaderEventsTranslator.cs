/*
 * Translates reader-event configuration between a fixed binary block of 32 event slots and macros
 * built from reader conditions, time-schedule conditions and output, trigger or camera actions.
 * ToOpenSolrovia walks each used slot of the block. It finds or builds the macro for the slot's
 * global event id, fills its reader condition and time schedule from the block, and stores the
 * macro in the object cache when at least one known reader is activated. ToPelnoZo goes the other
 * way: it reads every enabled macro of a site through the configuration reader and writes each
 * reader condition into a new ReaderEvents, with its actions, readers and time zone. The reader
 * and time-schedule lists are loaded on the first reader condition met and kept in fields for the
 * life of the instance.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Exceptions;
    using Solrovia.Messaging;

    /// <summary>
    /// Each instance is bound to one block number, and its cache fields are filled once and then
    /// reused by every later ToPelnoZo call on that instance.
    /// </summary>
    public sealed class ReaderEventsTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Only the ToPelnoZo path reads through this; ToOpenSolrovia and its static helpers work
        /// from the object cache alone.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Block 1 maps slots 1–32 to event ids 1–32; ToOpenSolrovia adds 32 for any other value,
        /// while ToPelnoZo filters event ids only for the values 1 and 2.
        /// </summary>
        private readonly int blockNumber;

        /// <summary>
        /// Time schedule ids in list order; an id's zero-based position plus one is the time zone
        /// number written into the block.
        /// </summary>
        private IList<long> timeSchedulesCached;
        /// <summary>
        /// Used only as input when building timeSchedulesCached.
        /// </summary>
        private IList<LegacyReader> listOfReadersCached;

        #region Constructor

        /// <summary>
        /// Arguments are stored unchecked; a null reader is only rejected when ToPelnoZo runs.
        /// </summary>
        public ReaderEventsTranslator(IConfigurationDataReader configurationReader, int blockNumber)
        {
            this.configurationReader = configurationReader;
            this.blockNumber = blockNumber;
        }

        #endregion

        #region IConfigurationTranslator Members

        /// <summary>
        /// The direct cast throws InvalidCastException for anything but ReaderEvents; results reach
        /// the caller only through objectCache.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var readerEvents = (ReaderEvents) configuration;
            // A block always holds 32 event slots, numbered from 1.
            for (int eventId = 1; eventId <= 32; eventId++)
            {
                // Slots whose 14 bytes count as unused produce no macro at all.
                if (!IsUsed(readerEvents, eventId)) continue;

                // For example, slot 5 of block 2 becomes global event id 37, so macros from both
                // blocks do not collide.
                int eventIdOffset = blockNumber == 1 ? 0 : 32;
                // getMacro can also store a renumbered copy of an existing macro as a side effect,
                // even if this slot ends up with no readers.
                var macro = getMacro(objectCache, eventId + eventIdOffset);
                MacroRuleCollection ruleCollection = macro.Rules;
                // The macro and its condition use the global id, while the block itself is read
                // with the slot number.
                var readerCondition = getReaderCondition(ruleCollection, eventId + eventIdOffset);
                setReaderCondition(readerCondition, ruleCollection, readerEvents, eventId, objectCache);

                // Readers are counted after setReaderCondition drops positions with no cached
                // reader; with none left, no action is added and the macro is not stored, although
                // the reader condition was already added to its rules.
                if (readerCondition.Readers.Count > 0)
                {
                    setAction(ruleCollection, readerEvents, eventId, objectCache);
                    objectCache.StoreAlveVik(macro);
                }
            }
        }

        /// <summary>
        /// Builds one ReaderEvents block from the site's macros; the caches used along the way stay
        /// filled for later calls.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var site = configuration as Site;
            // Any argument that is not a Site, not just null, raises ArgumentNullException here.
            if (site == null) throw new System.ArgumentNullException("configuration");
            if (this.configurationReader==null) throw new SolroviaException("configurationReader is null");

            var readerEvents = new ReaderEvents();

            // Each row is expected to carry an "Id" column, which is used to load the full macro
            // object below.
            var macroTable = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Macro);
            foreach (DataRow row in macroTable.Rows)
            {
                var macro = (Macro) this.configurationReader.ReadConfigurationData((long) row["Id"]);
                // Disabled macros leave their slots unset in the block.
                if(!macro.Enabled)
                    continue;

                MacroRuleCollection ruleCollection = macro.Rules;
                for (int counter = 0; counter < ruleCollection.Conditions.Count; counter++)
                {
                    MacroConditionRule rule = ruleCollection.Conditions[counter];
                    // Only reader conditions drive output; time-schedule conditions are picked up
                    // from inside getReaderCondition.
                    switch (rule.AlveVikType)
                    {
                        case OpenAlveVikType.Reader:
                            // A macro with several reader conditions writes each of them, and each
                            // receives the macro's whole action list.
                            getReaderCondition(readerEvents, (ReaderCondition) rule, ruleCollection, site.SiteNumber);
                            break;
                    }
                }
            }

            // The result always holds exactly one object, the filled block.
            var objectCollection = new List<ObjectBase> { readerEvents };
            return new ReadOnlyCollection<ObjectBase>(objectCollection);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes one reader condition and its macro's actions, readers and time zone into the slot
        /// that belongs to this block.
        /// </summary>
        private void getReaderCondition(ReaderEvents binaryBlock, ReaderCondition condition, MacroRuleCollection ruleCollection, long siteNumber)
        {
            // Conditions belonging to the other block are ignored; for block numbers other than 1
            // or 2 nothing is filtered here.
            if ((blockNumber == 1 && condition.EventId > 32) ||
                (blockNumber == 2 && condition.EventId <= 32))
                return;

            // For example, event id 40 in block 2 lands in slot 8.
            var eventId = blockNumber == 1 ? (int) condition.EventId : (int) condition.EventId - 32;

            var eventType = getReaderEventType(condition.EventType);
            binaryBlock.SetEventType(eventId, eventType);

            // Every action of the macro is written against the same slot, one call per action, in
            // list order.
            foreach (var action in ruleCollection.Actions)
            {
                switch (action.AlveVikType)
                {
                    case OpenAlveVikType.Output:
                        var output = (OutputAction) action;
                        getAction(binaryBlock, eventId, OutputType.Output, action.ObjectId, output.StateValue, output.StateDurationType, output.StateTime);
                        break;
                    case OpenAlveVikType.Trigger:
                        var trigger = (TriggerAction) action;
                        getAction(binaryBlock, eventId, OutputType.Trigger, action.ObjectId, trigger.StateValue, trigger.StateDurationType, trigger.StateTime);
                        break;
                    case OpenAlveVikType.Camera:
                        var camera = (CameraAction) action;
                        getAction(binaryBlock, eventId, OutputType.Camera, action.ObjectId, camera.StateValue, camera.StateDurationType, camera.StateTime);
                        break;
                }
            }

            //Readers
            foreach (var readerId in condition.Readers)
            {
                // The activation bit is set at the reader's logical id, not at its object id.
                var reader = (LegacyReader) configurationReader.ReadConfigurationData(readerId);
                binaryBlock.SetReaderActivation(eventId, reader.LogicalId, true);
            }

            // Loaded only when the first condition reaches this point, and using that call's site
            // number.
            if(listOfReadersCached==null)
                listOfReadersCached = CommonUtilities.ListOfReaders(configurationReader, siteNumber);

            if(timeSchedulesCached==null)
                timeSchedulesCached = CommonUtilities.TimeSchedulesUsedByReaders(siteNumber, configurationReader, listOfReadersCached);

            //TimeSchedule
            foreach (var conditionRule in ruleCollection.Conditions)
            {
                // The first time schedule condition linked to this reader condition, where
                // AreaCondition equals Order, sets the zone; the break skips any later ones.
                if(conditionRule.AlveVikType == OpenAlveVikType.TimeSchedule)
                {
                    var timeScheduleCondition = (TimeScheduleCondition) conditionRule;
                    if (timeScheduleCondition.TimeScheduleIdSpecified && condition.Order==timeScheduleCondition.AreaCondition)
                    {
                        // The zone is the 1-based position in the cached list: with cached ids 15,
                        // 22, 40 and ObjectId 22, the index is 2, and an id not in the list gives
                        // 0, which setReaderCondition reads as no time zone.
                        var index = timeSchedulesCached.IndexOf(timeScheduleCondition.ObjectId) + 1;
                        binaryBlock.SetTimeZone(eventId, index);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps each value to the value of the same name; any value not listed yields the default
        /// of the target enumeration.
        /// </summary>
        private static Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType getReaderEventType(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType eventType)
        {
            Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType returnValue = default(Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType);
            switch (eventType)
            {
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.EmergencyReleaseRequestReceived:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.EmergencyReleaseRequestReceived;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.DurationEventOccurred:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.DurationEventOccurred;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.FiredEventReceived:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.FiredEventReceived;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LongFailedAreaReadWithDefinedReason:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LongFailedAreaReadWithDefinedReason;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.ResetEventReceived:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.ResetEventReceived;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LongFailedAreaReadWithUnidentifiedReason:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LongFailedAreaReadWithUnidentifiedReason;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.KeyingOnKeypadFollowedByReadsOnProximity:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.KeyingOnKeypadFollowedByReadsOnProximity;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.KeyingOnKeypadFollowedByReadsOnIdentifierReader:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.KeyingOnKeypadFollowedByReadsOnIdentifierReader;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LongFailedValidReadAtAreaWithReadsElsewhere:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LongFailedValidReadAtAreaWithReadsElsewhere;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Forced:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Forced;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Held:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Held;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Alarmed:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Alarmed;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.SuspectedTamper:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.SuspectedTamper;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.TamperRestored:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.TamperRestored;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Sabotage:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Sabotage;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.SabotageRestored:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.SabotageRestored;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.TagAccessDenied:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.TagAccessDenied;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Dormant:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Dormant;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.NotValidReadRequiredToRequestToExit:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.NotValidReadRequiredToRequestToExit;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.ReaderCommunicationOffline:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.ReaderCommunicationOffline;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.ReaderCommunicationOnline:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.ReaderCommunicationOnline;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Lockdown:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Lockdown;
                    break;
                case Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LockdownRemoved:
                    returnValue = Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LockdownRemoved;
                    break;
            }

            return returnValue;
        }
        
        /// <summary>
        /// Writes one action into a slot: the target's logical id, on or off, and a time that is
        /// either a reset marker or a period in seconds or minutes.
        /// </summary>
        private void getAction(ReaderEvents binaryBlock, int eventId, OutputType type, long alveVikId, StatusCondition statusCondition, DurationType durationType, TimeSpan time)
        {
            // The action refers to the object by id, but the block stores the object's logical id.
            var alveVik = configurationReader.ReadConfigurationData(alveVikId);
            var isOutputOn = statusCondition == StatusCondition.SetOn;
            binaryBlock.SetOutput(eventId, type, alveVik.LogicalId, isOutputOn);
            // 63 in seconds mode marks "until reset", and setOutputAction reads 63 back as
            // UntilReset.
            if (durationType == DurationType.UntilReset)
            {
                binaryBlock.SetTime(eventId, 63, false);
            }
            else
            {
                // Periods under two minutes keep seconds precision, e.g. 90 seconds is stored as
                // 90 with the minutes flag off.
                if (time.TotalSeconds < 120)
                {
                    binaryBlock.SetTime(eventId, (int)time.TotalSeconds, false);
                }
                else
                {
                    // The cast truncates, so 150 seconds (2.5 minutes) is stored as 2 with the
                    // minutes flag on.
                    binaryBlock.SetTime(eventId, (int)time.TotalMinutes, true);
                }
            }
        }

        /// <summary>
        /// Each event occupies 14 consecutive bytes, so event 3 is bytes 28–41; the binary data
        /// must hold at least 448 bytes or Array.Copy throws for slot 32.
        /// </summary>
        private static bool IsUsed(ReaderEvents binaryBlock, int eventId)
        {
            var binData = new byte[14];
            System.Array.Copy(binaryBlock.GetBinaryData(), 14 * (eventId - 1), binData, 0, 14);
            return CommonUtilities.IsUsed(binData);
        }

        /// <summary>
        /// Returns the macro to fill for a global event id. An existing macro whose only other
        /// condition is its linked time schedule is reused with its actions stripped. A macro that
        /// also holds other conditions loses this reader condition and its time schedule, is moved
        /// to a new logical id and stored, and a new macro takes over its name and old id. With no
        /// match, a new macro is created.
        /// </summary>
        private static Macro getMacro(IObjectCache objectCache, int eventId)
        {
            Macro returnMacro = null;
            string macroName = null;
            int macroSolroviaId = 0;
            // The keys of this lookup are numeric and serve below as the pool for fresh logical
            // ids.
            var macros = objectCache.GetAlveVikLookup(OpenAlveVikType.Macro);
            if (macros.Count > 0)
            {
                foreach (var alveVik in macros.Values)
                {
                    bool macroFound = false;
                    bool noOtherBinding = false;
                    var macro = alveVik as Macro;
                    var ruleCollection = macro.Rules;
                    for (int counter = 0; counter < ruleCollection.Conditions.Count; counter++)
                    {
                        var rule = ruleCollection.Conditions[counter];
                        switch (rule.AlveVikType)
                        {
                            case OpenAlveVikType.Reader:
                                var condition = (ReaderCondition) rule;
                                // Matched against the global event id passed in, not the slot
                                // number.
                                if (condition.EventId == eventId)
                                {
                                    macroFound = true;
                                    // Two conditions count as unbound when the other one, at index
                                    // 1 or 0 depending on where the reader sits, is the time
                                    // schedule linked to this reader through AreaCondition.
                                    if (ruleCollection.Conditions.Count == 2 && ruleCollection.Conditions[counter == 0 ? 1 : 0].AlveVikType == OpenAlveVikType.TimeSchedule
                                        && rule.Order == ((TimeScheduleCondition) ruleCollection.Conditions[counter == 0 ? 1 : 0]).AreaCondition)
                                        noOtherBinding = true;
                                    else if (ruleCollection.Conditions.Count == 1)
                                        noOtherBinding = true;
                                    else
                                    {
                                        // The condition index doubles as the rule index because
                                        // conditions come before actions in the collection; later
                                        // conditions shift down by one.
                                        ruleCollection.RemoveAt(counter);
                                        // Removes only the first time schedule linked to the
                                        // removed reader condition; the removed rule object is
                                        // still used for its Order.
                                        for (int index = 0; index < ruleCollection.Conditions.Count; index++)
                                        {
                                            if (ruleCollection.Conditions[index].AlveVikType == OpenAlveVikType.TimeSchedule)
                                            {
                                                var timeScheduleCondition = (TimeScheduleCondition) ruleCollection.Conditions[index];
                                                if (timeScheduleCondition.TimeScheduleIdSpecified && rule.Order == timeScheduleCondition.AreaCondition)
                                                {
                                                    ruleCollection.RemoveAt(index);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // Leaves the switch; the macroFound check then leaves the for
                                    // loop, which matters because the collection may just have
                                    // changed.
                                    break;
                                }
                                break;
                        }

                        if (macroFound)
                            break;
                    }

                    if (macroFound)
                    {
                        // The reused macro keeps its conditions, which getReaderCondition and
                        // getTimeSchedule later find again, while its actions are rebuilt from the
                        // block by setAction.
                        if (noOtherBinding)
                        {
                            returnMacro = macro;
                            // Runs backwards so each removal leaves the lower indexes intact;
                            // action i sits at index i plus the condition count.
                            for (int ruleCounter = ruleCollection.Actions.Count - 1; ruleCounter >= 0; ruleCounter--)
                                ruleCollection.RemoveAt(ruleCounter + ruleCollection.Conditions.Count);
                            
                        }
                        else
                        {
                            // The old name and id are handed to the new macro built below, while
                            // this macro keeps its remaining conditions and actions under a new
                            // id.
                            macroName = macro.ObjectName;
                            macroSolroviaId = macro.LogicalId;
                            // One above the largest key in the lookup, e.g. keys 3 and 9 give 10;
                            // an empty lookup gives 1.
                            macro.LogicalId = objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Count > 0 ? objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Keys.Max() + 1 : 1;



                            objectCache.StoreAlveVik(macro);
                        }
                        // Only the first macro that holds the event id is handled.
                        break;
                    }
                }
            }

            if (returnMacro == null)
            {
                returnMacro = new Macro();
                if (!string.IsNullOrEmpty(macroName)) returnMacro.ObjectName = macroName;
                // A saved id from a split macro wins; otherwise the id is fresh, e.g. keys 4 and 7
                // give 8.
                returnMacro.LogicalId = macroSolroviaId != 0 ? macroSolroviaId : objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Count > 0 ? objectCache.GetAlveVikLookup(OpenAlveVikType.Macro).Keys.Max() + 1 : 1;
                // Only newly created macros get their parent set to the cache's remote node.
                returnMacro.ParentId = objectCache.RemoteAddress.NodeId;
            }

            returnMacro.IsTranslatedObject = true;

            return returnMacro;
        }

        /// <summary>
        /// Finds the reader condition for a global event id in the rules, or adds a new one with
        /// only EventId set.
        /// </summary>
        private static ReaderCondition getReaderCondition(MacroRuleCollection ruleCollection, long eventId)
        {
            ReaderCondition returnValue = null;
            foreach (var rule in ruleCollection.Conditions)
            {
                // Exact type comparison, so subclasses of ReaderCondition are not matched.
                if (rule.GetType() == typeof(ReaderCondition))
                {
                    var condition = (ReaderCondition) rule;
                    if (condition.EventId == eventId)
                    {
                        returnValue = condition;
                        break;
                    }
                }
            }

            if (returnValue == null)
            {
                returnValue = new ReaderCondition();
                returnValue.EventId = eventId;
                ruleCollection.Add(returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Copies one slot's event type, reader activations and time zone into the condition; slot
        /// reads use the block-local eventId.
        /// </summary>
        private static void setReaderCondition(ReaderCondition condition, MacroRuleCollection ruleCollection, ReaderEvents binaryBlock, int eventId, IObjectCache objectCache)
        {
            var readerEventType = binaryBlock.GetEventType(eventId);
            condition.EventType = getReaderEventType(readerEventType);
            // Cleared first so a reused condition ends up with only the readers set in the block.
            condition.Readers.Clear();
            for (int i = 1; i <= 64; i++)
            {
                if (binaryBlock.GetReaderActivation(eventId, i))
                {
                    // The reader position is used as a logical id in the cache, and positions with
                    // no cached reader are dropped silently.
                    var reader = objectCache.GetAlveVik(i, OpenAlveVikType.Reader) as LegacyReader;
                    if (reader != null) 
                        condition.Readers.Add(reader.LogicalId);
                }
            }

            // A zone of 0 means none; an existing linked time schedule condition is then left
            // unchanged.
            if (binaryBlock.GetTimeZone(eventId) != 0)
            {
                var timeScheduleCondition = getTimeSchedule(ruleCollection, condition);
                // The raw zone number from the block becomes the condition's ObjectId.
                timeScheduleCondition.ObjectId = binaryBlock.GetTimeZone(eventId);
                timeScheduleCondition.AreaCondition = condition.Order;
            }
        }

        /// <summary>
        /// Returns the time schedule condition linked to the reader condition through
        /// AreaCondition, or adds a blank one that the caller then links.
        /// </summary>
        private static TimeScheduleCondition getTimeSchedule(MacroRuleCollection ruleCollection, ReaderCondition condition)
        {
            TimeScheduleCondition returnValue = null;
            foreach (var rule in ruleCollection.Conditions)
            {
                if (rule.AlveVikType == OpenAlveVikType.TimeSchedule)
                {
                    var timeScheduleCondition = (TimeScheduleCondition) rule;
                    if (timeScheduleCondition.TimeScheduleIdSpecified && condition.Order == timeScheduleCondition.AreaCondition)
                    {
                        returnValue = timeScheduleCondition;
                        break;
                    }
                }
            }

            if (returnValue == null)
            {
                returnValue = new TimeScheduleCondition();
                ruleCollection.Add(returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Inverse of the other mapping, name for name; unlisted values yield the target
        /// enumeration's default.
        /// </summary>
        private static Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType getReaderEventType(Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType eventType)
        {
            Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType returnValue = default(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType);
            switch (eventType)
            {
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.EmergencyReleaseRequestReceived:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.EmergencyReleaseRequestReceived;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.DurationEventOccurred:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.DurationEventOccurred;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.FiredEventReceived:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.FiredEventReceived;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LongFailedAreaReadWithDefinedReason:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LongFailedAreaReadWithDefinedReason;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.ResetEventReceived:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.ResetEventReceived;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LongFailedAreaReadWithUnidentifiedReason:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LongFailedAreaReadWithUnidentifiedReason;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.KeyingOnKeypadFollowedByReadsOnProximity:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.KeyingOnKeypadFollowedByReadsOnProximity;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.KeyingOnKeypadFollowedByReadsOnIdentifierReader:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.KeyingOnKeypadFollowedByReadsOnIdentifierReader;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LongFailedValidReadAtAreaWithReadsElsewhere:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LongFailedValidReadAtAreaWithReadsElsewhere;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Forced:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Forced;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Held:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Held;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Alarmed:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Alarmed;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.SuspectedTamper:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.SuspectedTamper;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.TamperRestored:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.TamperRestored;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Sabotage:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Sabotage;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.SabotageRestored:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.SabotageRestored;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.TagAccessDenied:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.TagAccessDenied;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Dormant:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Dormant;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.NotValidReadRequiredToRequestToExit:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.NotValidReadRequiredToRequestToExit;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.ReaderCommunicationOffline:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.ReaderCommunicationOffline;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.ReaderCommunicationOnline:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.ReaderCommunicationOnline;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.Lockdown:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.Lockdown;
                    break;
                case Solrovia.Emcs.Translation.Zendenex.Configuration.ReaderEventType.LockdownRemoved:
                    returnValue = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ReaderEventType.LockdownRemoved;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Block output types other than these three add no action to the rules.
        /// </summary>
        private static void setAction(MacroRuleCollection ruleCollection, ReaderEvents binaryBlock, int eventId, IObjectCache objectCache)
        {
            switch (binaryBlock.GetOutputType(eventId))
            {
                case OutputType.Output:
                    setOutputAction(ruleCollection, binaryBlock, eventId, objectCache);
                    break;
                case OutputType.Trigger:
                    setTriggerAction(ruleCollection, binaryBlock, eventId, objectCache);
                    break;
                case OutputType.Camera:
                    setCameraAction(ruleCollection, binaryBlock, eventId, objectCache);
                    break;
            }
        }

        /// <summary>
        /// Builds a TimeSpan from a stored time, e.g. 5 with the minutes flag gives 5 minutes,
        /// without it 5 seconds.
        /// </summary>
        private static TimeSpan setTime(int time, bool timeInMinutes)
        {
            return timeInMinutes ? new TimeSpan(0, time, 0) : new TimeSpan(0, 0, time);
        }

        /// <summary>
        /// Adds an output action for the slot, creating and storing a placeholder output with that
        /// number when the cache has none.
        /// </summary>
        private static void setOutputAction(MacroRuleCollection ruleCollection, ReaderEvents binaryBlock, int eventId, IObjectCache objectCache)
        {
            var action = new OutputAction();
            var output = objectCache.GetAlveVik(binaryBlock.GetOutputNumber(eventId), OpenAlveVikType.Output) as Output;
            if (output == null)
            {
                output = new Output();
                output.LogicalId = binaryBlock.GetOutputNumber(eventId);
                objectCache.StoreAlveVik(output);
            }

            // The action refers to the output by its block number, the same value used as the
            // cache lookup key above.
            action.ObjectId = binaryBlock.GetOutputNumber(eventId);
            action.StateValue = binaryBlock.IsSetOn(eventId) ? StatusCondition.SetOn : StatusCondition.SetOff;
            // 63 marks "until reset"; in that case StateTime is left at its default.
            action.StateDurationType = binaryBlock.GetTime(eventId) == 63 ? DurationType.UntilReset : DurationType.ForAPeriod;
            if (action.StateDurationType == DurationType.ForAPeriod)
                action.StateTime = setTime(binaryBlock.GetTime(eventId), binaryBlock.IsTimeInMinutes(eventId));

            ruleCollection.Add(action);
        }

        /// <summary>
        /// Same pattern as setOutputAction, for triggers.
        /// </summary>
        private static void setTriggerAction(MacroRuleCollection ruleCollection, ReaderEvents binaryBlock, int eventId, IObjectCache objectCache)
        {
            var action = new TriggerAction();
            var trigger = objectCache.GetAlveVik(binaryBlock.GetOutputNumber(eventId), OpenAlveVikType.Trigger) as Trigger;
            if (trigger == null)
            {
                trigger = new Trigger();
                trigger.LogicalId = binaryBlock.GetOutputNumber(eventId);
                objectCache.StoreAlveVik(trigger);
            }

            // Among the three action helpers, only the trigger path marks its target object as
            // translated.
            trigger.IsTranslatedObject = true;
            action.ObjectId = binaryBlock.GetOutputNumber(eventId);
            action.StateValue = binaryBlock.IsSetOn(eventId) ? StatusCondition.SetOn : StatusCondition.SetOff;
            action.StateDurationType = binaryBlock.GetTime(eventId) == 63 ? DurationType.UntilReset : DurationType.ForAPeriod;
            if (action.StateDurationType == DurationType.ForAPeriod)
                action.StateTime = setTime(binaryBlock.GetTime(eventId), binaryBlock.IsTimeInMinutes(eventId));

            ruleCollection.Add(action);
        }

        /// <summary>
        /// Same pattern as setOutputAction, for cameras.
        /// </summary>
        private static void setCameraAction(MacroRuleCollection ruleCollection, ReaderEvents binaryBlock, int eventId, IObjectCache objectCache)
        {
            var action = new CameraAction();
            var camera = objectCache.GetAlveVik(binaryBlock.GetOutputNumber(eventId), OpenAlveVikType.Camera) as Camera;
            if (camera == null)
            {
                camera = new Camera();
                camera.LogicalId = binaryBlock.GetOutputNumber(eventId);
                objectCache.StoreAlveVik(camera);
            }

            action.ObjectId = binaryBlock.GetOutputNumber(eventId);
            action.StateValue = binaryBlock.IsSetOn(eventId) ? StatusCondition.SetOn : StatusCondition.SetOff;
            action.StateDurationType = binaryBlock.GetTime(eventId) == 63 ? DurationType.UntilReset : DurationType.ForAPeriod;
            if (action.StateDurationType == DurationType.ForAPeriod)
                action.StateTime = setTime(binaryBlock.GetTime(eventId), binaryBlock.IsTimeInMinutes(eventId));

            ruleCollection.Add(action);
        }

        #endregion
    }
}
