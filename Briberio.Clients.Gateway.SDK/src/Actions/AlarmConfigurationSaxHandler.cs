/*
 * Builds an AlarmConfiguration from alarm XML in one forward pass. The constructor maps element
 * names to parse methods. Parse wraps the bytes in a stream and reads every node, and for each
 * start element whose local name is in the map it calls the matching method. That method reads
 * attributes from the element the shared _reader currently stands on. Trigger elements replace the
 * configuration's trigger, while action elements are appended in document order to _alarmActions,
 * the list passed to SetAlarmActions in the constructor. A second Parse on the same instance would
 * add to that same list and overwrite the trigger.
 */
using Briberio.Clients.Gateway.SDK.Recorder.Alarm;
using Briberio.Clients.Gateway.SDK.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// SAX handler for parsing alarm configuration xml data
    /// </summary>
    class AlarmConfigurationSaxHandler
    {
        /// <summary>
        /// The end result alarm configuration
        /// </summary>
        private AlarmConfiguration _alarmConfiguration;

        /// <summary>
        /// Xml reader
        /// </summary>
        private XmlReader _reader;

        /// <summary>
        /// Actions per node, indexed by node name
        /// </summary>
        private Dictionary<string, Action> _actions;

        /// <summary>
        /// Current list of alarm actions
        /// </summary>
        private List<AlarmAction> _alarmActions;

        /// <summary>
        /// The result of parsing the data
        /// </summary>
        public AlarmConfiguration AlarmConfiguration {
            get { return _alarmConfiguration; }
        }

        /// <summary>
        /// Set-up happens here, so each new handler starts with a fresh configuration and an empty
        /// action list.
        /// </summary>
        public AlarmConfigurationSaxHandler()
        {
            _alarmConfiguration = new AlarmConfiguration();
            _alarmActions = new List<AlarmAction>();
            _alarmConfiguration.SetAlarmActions(_alarmActions);
            // Dictionary.Add throws on a duplicate key, so each element name can map to only one
            // parse method.
            _actions = new Dictionary<string, Action>();
            // Storage node
            _actions.Add("AlarmConfig", ParseAlarmConfig);
            // Trigger types
            _actions.Add("Trigger", ParseTrigger);
            // Trigger, DataTrigger and MetadataTrigger each assign AlarmTrigger anew, so if more
            // than one trigger element appears, the last one read is kept.
            _actions.Add("DataTrigger", ParseDataTrigger);
            _actions.Add("MetadataTrigger", ParseMetadataTrigger);
            // Action types
            _actions.Add("CameraRecording", ParseCameraRecordingAction);
            _actions.Add("AudioRecording", ParseAudioRecordingAction);
            _actions.Add("CameraPrerecording", ParseCameraPrerecordingAction);
            _actions.Add("AudioPrerecording", ParseAudioPrerecordingAction);
            _actions.Add("DigitalOutput", ParseDigitalOutputAction);
            _actions.Add("VideoOutputPreset", ParseVideoOutputPresetAction);
            _actions.Add("VideoOutputProgram", ParseVideoOutputProgramAction);
            _actions.Add("DomePreset", ParseDomePresetAction);
            _actions.Add("DomeProgram", ParseDomeProgramAction);
            _actions.Add("CameraSetMotionMask", ParseCameraSetMotionMaskAction);
            _actions.Add("AudioSetCalendar", ParseAudioSetCalendarAction);
            _actions.Add("Email", ParseEmailAction);
            _actions.Add("DisableAlarms", ParseDisableAlarmsAction);
            // Element names that are not listed here, including any child elements, are passed
            // over by the read loop.
            _actions.Add("LastAction", ParseLastAction);
        }

        /// <summary>
        /// Parses the given data
        /// </summary>
        /// <param name="aData">The XML data buffer</param>
        /// <param name="aOffset">The starting offset in the buffer</param>
        /// <param name="aLength">The length of the data in the buffer</param>
        public void Parse(byte[] aData, int aOffset, int aLength)
        {
            // The stream covers only aLength bytes from aOffset, so trailing bytes in a larger
            // buffer are never seen by the XML reader.
            MemoryStream stream = new MemoryStream(aData, aOffset, aLength);
            try
            {
                Parse(stream);
            } finally
            {
                // The stream is closed even when parsing throws; the exception still reaches the
                // caller.
                stream.Close();
            }
        }

        /// <summary>
        /// Parses the given user memory stream
        /// </summary>
        /// <param name="aStream">Memory stream of XML data</param>
        private void Parse(MemoryStream aStream)
        {
            // The reader is kept in a field because the parse methods take no arguments and read
            // attributes from wherever the reader currently stands.
            _reader = XmlReader.Create(aStream);
            try
            {
                while (_reader.Read())
                {
                    // Both self-closing elements such as an empty Email element and elements with
                    // content count as start elements here, so every listed element is handled
                    // while the reader is still on it and its attributes are readable.
                    if (_reader.IsStartElement() && _actions.ContainsKey(_reader.LocalName))
                    {
                        // Any exception thrown by a parse method leaves Parse after the finally
                        // block closes the reader.
                        _actions[_reader.LocalName].Invoke();
                    }
                }                
            }
            finally
            {
                _reader.Close();
            }
        }

        /// <summary>
        /// Parses AlarmConfig node
        /// </summary>
        private void ParseAlarmConfig()
        {
            int alarmPriority;
            // TryParse fails on a missing attribute, where GetAttribute gives null, or on
            // non-numeric text, and the priority then stays unchanged; for example, priority="2"
            // yields 2, which is passed to ToEnum.
            if (Int32.TryParse(_reader.GetAttribute("priority"), out alarmPriority))
            {
                _alarmConfiguration.AlarmPriority = alarmPriority.ToEnum<AlarmPriority>();
            }
            // GetAttribute returns null for an absent attribute, so ConfigurationId is null when
            // configid is missing.
            _alarmConfiguration.ConfigurationId = _reader.GetAttribute("configid");
        }

        /// <summary>
        /// Parses Trigger node
        /// </summary>
        private void ParseTrigger()
        {
            // A plain Trigger element gets a base AlarmTrigger with only the common attributes.
            _alarmConfiguration.AlarmTrigger = new AlarmTrigger();
            ParseTriggerCommon(_alarmConfiguration.AlarmTrigger);
        }

        /// <summary>
        /// Parses DataTrigger node
        /// </summary>
        private void ParseDataTrigger()
        {
            AlarmDataTrigger alarmDataTrigger = new AlarmDataTrigger();
            // Shares the data-trigger attribute logic with ParseMetadataTrigger through the
            // overload below.
            ParseDataTrigger(alarmDataTrigger);
        }

        /// <summary>
        /// The trigger is installed on the configuration before its attributes are read, so a
        /// subclass passed in by ParseMetadataTrigger becomes the configured trigger and receives
        /// both the common and the end-event attributes.
        /// </summary>
        private void ParseDataTrigger(AlarmDataTrigger aTrigger)
        {
            _alarmConfiguration.AlarmTrigger = aTrigger;
            ParseTriggerCommon(aTrigger);
            int endEventNumber;
            if (Int32.TryParse(_reader.GetAttribute("endeventnum"), out endEventNumber))
            {
                aTrigger.EndEventNumber = endEventNumber;
            }
            bool useEndevent;
            // Boolean.TryParse accepts only "true" or "false", ignoring case; a value such as "1"
            // leaves UseEndEvent as it was.
            if (Boolean.TryParse(_reader.GetAttribute("useendevent"), out useEndevent))
            {
                aTrigger.UseEndEvent = useEndevent;
            }
            aTrigger.EndEventName = _reader.GetAttribute("endeventname");
        }

        /// <summary>
        /// ParsesMetadataTrigger node
        /// </summary>
        private void ParseMetadataTrigger()
        {
            AlarmMetadataTrigger alarmMetadataTrigger = new AlarmMetadataTrigger();
            // The data-trigger attributes are read first, which also makes this object the
            // configured trigger, so the zone fields set below end up on the trigger the
            // configuration holds.
            ParseDataTrigger(alarmMetadataTrigger);
            bool useZone;
            bool useEndZone;
            if (Boolean.TryParse(_reader.GetAttribute("usezone"), out useZone))
            {
                alarmMetadataTrigger.UseZone = useZone;
            }
            if (Boolean.TryParse(_reader.GetAttribute("useendzone"), out useEndZone))
            {
                alarmMetadataTrigger.UseEndZone = useEndZone;
            }
            int zoneNumber;
            // Zone numbers are read only when the matching flag is true after the flags above are
            // read; when usezone is missing or "false", zonenum is ignored even if present.
            if (alarmMetadataTrigger.UseZone)
            {
                if (Int32.TryParse(_reader.GetAttribute("zonenum"), out zoneNumber))
                {
                    alarmMetadataTrigger.ZoneNumber = zoneNumber;
                }
            }
            if (alarmMetadataTrigger.UseEndZone)
            {
                // zoneNumber is reused for the end zone, and a failed parse leaves EndZoneNumber
                // untouched.
                if (Int32.TryParse(_reader.GetAttribute("endzonenum"), out zoneNumber))
                {
                    alarmMetadataTrigger.EndZoneNumber = zoneNumber;
                }
            }
        }

        /// <summary>
        /// Parses common Trigger attributes
        /// </summary>
        /// <param name="aAlarmTrigger">The alarm trigger to which the attributes will be added.</param>
        private void ParseTriggerCommon(AlarmTrigger aAlarmTrigger)
        {
            aAlarmTrigger.TriggerType = _reader.GetAttribute("type").ToEnum<AlarmTriggerType>();
            // Channel number and name are kept as raw attribute strings and are not parsed as
            // numbers.
            aAlarmTrigger.ChannelNumber = _reader.GetAttribute("chnum");
            aAlarmTrigger.ChannelName = _reader.GetAttribute("chname");
            int eventNumber;
            if (Int32.TryParse(_reader.GetAttribute("eventnum"), out eventNumber))
            {
                aAlarmTrigger.EventNumber = eventNumber;
            }
            aAlarmTrigger.EventName = _reader.GetAttribute("eventname");
            bool activeUntilAck;
            if (Boolean.TryParse(_reader.GetAttribute("activeuntilack"), out activeUntilAck))
            {
                aAlarmTrigger.ActiveUntilAcknowledged = activeUntilAck;
            }
        }

        /// <summary>
        /// Parses common Action node attributes
        /// </summary>
        /// <param name="aAlarmAction">The alarm action to which the attributes will be added.</param>
        private void ParseActionCommon(AlarmAction aAlarmAction)
        {
            // Every action parse method goes through here, so each action element adds exactly one
            // entry to the list, in document order.
            aAlarmAction.ChannelNumber = _reader.GetAttribute("chnum");
            aAlarmAction.ChannelName = _reader.GetAttribute("chname");
            // The action is added before any type-specific attributes are read, so it is already
            // in the list if reading those attributes fails.
            _alarmActions.Add(aAlarmAction);
        }

        /// <summary>
        /// Parses CameraRecording node
        /// </summary>
        private void ParseCameraRecordingAction()
        {
            // Action types that carry no extra attributes use the base AlarmAction with only their
            // type set.
            ParseActionCommon(new AlarmAction(AlarmActionType.CameraRecording));
        }

        /// <summary>
        /// Parses AudioRecording node
        /// </summary>
        private void ParseAudioRecordingAction()
        {
            ParseActionCommon(new AlarmAction(AlarmActionType.AudioRecording));
        }

        /// <summary>
        /// Parses CameraPrerecording node
        /// </summary>
        private void ParseCameraPrerecordingAction()
        {
            ParseActionCommon(new AlarmAction(AlarmActionType.CameraPrerecording));
        }

        /// <summary>
        /// Parses AudioPrerecording node
        /// </summary>
        private void ParseAudioPrerecordingAction()
        {
            ParseActionCommon(new AlarmAction(AlarmActionType.AudioPrerecording));
        }

        /// <summary>
        /// Parses DigitalOutput node
        /// </summary>
        private void ParseDigitalOutputAction()
        {
            ParseActionCommon(new AlarmAction(AlarmActionType.DigitalOutput));
        }

        /// <summary>
        /// Parses CameraSetMotionMask node
        /// </summary>
        private void ParseCameraSetMotionMaskAction()
        {
            ParseActionCommon(new AlarmAction(AlarmActionType.CameraSetMotionMask));
        }

        /// <summary>
        /// Parses Email node
        /// </summary>
        private void ParseEmailAction()
        {
            ParseActionCommon(new AlarmAction(AlarmActionType.Email));
        }

        /// <summary>
        /// Parses DisableAlarms node
        /// </summary>
        private void ParseDisableAlarmsAction()
        {
            DisableAlarmsAction alarmAction = new DisableAlarmsAction();
            ParseActionCommon(alarmAction);
            // Unlike the other numeric attributes, time is read with int.Parse, so a missing or
            // non-numeric value throws out of Parse; the DisableAlarmsAction is already in the
            // list by then.
            alarmAction.Time = int.Parse(_reader.GetAttribute("time"));
        }

        /// <summary>
        /// Parses LastAction node
        /// </summary>
        private void ParseLastAction()
        {
            ParseActionCommon(new AlarmAction(AlarmActionType.LastAction));
        }

        /// <summary>
        /// Parses AudioSetCalendar node
        /// </summary>
        private void ParseAudioSetCalendarAction()
        {
            AudioSetCalendarAction alarmAction = new AudioSetCalendarAction();
            ParseActionCommon(alarmAction);
            // The block attribute is turned into an AudioRecording value by ToEnum.
            alarmAction.AudioRecording = _reader.GetAttribute("block").ToEnum<AudioRecording>();
        }

        /// <summary>
        /// Parses VideoOutputPreset node
        /// </summary>
        private void ParseVideoOutputPresetAction()
        {
            VideoOutputPresetAction alarmAction = new VideoOutputPresetAction();
            ParseActionCommon(alarmAction);
            // The camera attribute is stored as a string, or as null when it is absent.
            alarmAction.CameraName = _reader.GetAttribute("camera");
        }

        /// <summary>
        /// Parses VideoOutputProgram node
        /// </summary>
        private void ParseVideoOutputProgramAction()
        {
            VideoOutputProgramAction alarmAction = new VideoOutputProgramAction();
            ParseActionCommon(alarmAction);
            alarmAction.Program = _reader.GetAttribute("program");
        }

        /// <summary>
        /// Parses DomePreset node
        /// </summary>
        private void ParseDomePresetAction()
        {
            DomePresetAction alarmAction = new DomePresetAction();
            ParseActionCommon(alarmAction);
            alarmAction.Preset = _reader.GetAttribute("preset");
        }

        /// <summary>
        /// Parses DomeProgram node
        /// </summary>
        private void ParseDomeProgramAction()
        {
            DomeProgramAction alarmAction = new DomeProgramAction();
            ParseActionCommon(alarmAction);
            alarmAction.Program = _reader.GetAttribute("program");
        }
    }
}
