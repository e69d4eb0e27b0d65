/*
 * Keeps a bindable, sortable list of test-mode log records built from a client's events. The
 * constructor subscribes three handlers to the client: zone test mode switched on, switched off,
 * and fire alarm. Each handler turns its event into text from localized patterns and adds a record
 * carrying the event time and the current Windows account. Fire alarms flagged as sync are not
 * logged, while test mode changes are logged whatever their sync flag. Dispose(true) removes the
 * same three handlers, and the finalizer path leaves the client alone.
 */
using System;
using System.Speech.Synthesis;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    public class TestModeLog : IDisposable
    {
        /// <summary>
        /// Оповещение голосом
        /// </summary>
        private readonly SpeechSynthesizer synt = new SpeechSynthesizer();

        /// <summary>
        /// Клиент ИСД
        /// </summary>
        private readonly IEBLClient _Client;

        /// <summary>
        /// Список записей журнала
        /// </summary>
        public PropertySortedBindingList<TestModeRecord> Records { get; }

        public TestModeLog(IEBLClient client)
        {
            // The list is created before any handler is attached, so a handler that runs right
            // after subscription always finds a non-null Records.
            Records = new PropertySortedBindingList<TestModeRecord>();
            _Client = client;
            _Client.OnTestModeActivated += new TestMode(client_OnTestModeActivated);
            _Client.OnTestModeDeActivated += new TestMode(client_OnTestModeDeActivated);
            _Client.OnFireAlarm += new FireAlarmEx(client_OnFireAlarm);
        }

        /// <summary>
        /// Описание события
        /// </summary>
        private static string EventDescription(int zone, int address, eAlarmState state)
        {
            // Zone 1000 takes its own key cabinet pattern, which gets only the address, and the
            // alarm state is ignored.
            if (zone == 1000)
            {
                return string.Format(ControlUnitTexts.Latest.Texts.KeyCabinetAlarmEventPattern, address);
            }
            string s;
            // Only addresses 1 to 99 are shown, padded to two digits (7 becomes "07"). Zero,
            // negative values and values of 100 or more give an empty string, so the pattern's {1}
            // placeholder stays blank.
            if (address > 0 && address < 100)
            {
                s = String.Format("{0:00}", address);
            }
            else
            {
                s = "";
            }
            switch (state)
            {
                case eAlarmState.FirstKindNock:
                    return string.Format(ControlUnitTexts.Latest.Texts.FireAlarmEventPattern, zone, s);
                case eAlarmState.SecondKindNock:
                    return string.Format(ControlUnitTexts.Latest.Texts.PreFireAlarmEventPattern, zone, s);
                case eAlarmState.ThirdKindNock:
                    return string.Format(ControlUnitTexts.Latest.Texts.MuchFireAlarmEventPattern, zone, s);
                case eAlarmState.HighHeatState:
                    return string.Format(ControlUnitTexts.Latest.Texts.HighHeatAlarmEventPattern, zone, s);
                case eAlarmState.WaitForDependency:
                    return string.Format(ControlUnitTexts.Latest.Texts.WaitForDependencyFireAlarmEventPattern, zone, s);
                case eAlarmState.WaitForAcknowledge:
                    return string.Format(ControlUnitTexts.Latest.Texts.WaitForAcknowledgeFireAlarmEventPattern, zone, s);
                case eAlarmState.WaitForInvestigation:
                    return string.Format(ControlUnitTexts.Latest.Texts.WaitForInvestigationFireAlarmEventPattern, zone, s);
                // TestModInitiating and TestMode share one pattern, so the log text does not show
                // which of the two occurred.
                case eAlarmState.TestModInitiating:
                    return string.Format(ControlUnitTexts.Latest.Texts.TestModeFireAlarmEventPattern, zone, s);
                case eAlarmState.TestMode:
                    return string.Format(ControlUnitTexts.Latest.Texts.TestModeFireAlarmEventPattern, zone, s);
                case eAlarmState.DelayedAlarm:
                    return string.Format(ControlUnitTexts.Latest.Texts.DelayedAlarmEventPattern, zone, s);
                case eAlarmState.QuietAlarm:
                    return string.Format(ControlUnitTexts.Latest.Texts.QuietAlarmEventPattern, zone, s);
                case eAlarmState.IsolatedAlarm:
                    return string.Format(ControlUnitTexts.Latest.Texts.IsolatedAlarmEventPattern, zone, s);
                case eAlarmState.QuietTestAlarm:
                    return string.Format(ControlUnitTexts.Latest.Texts.QuietTestAlarmEventPattern, zone, s);
                case eAlarmState.AVFState:
                    return String.Format(ControlUnitTexts.Latest.Texts.AVFAlarmEventPattern, zone, s);
                default:
                    // A state with no case of its own falls back to fixed English text: zone 5,
                    // address 7 gives "Unknown fire alarm, zone 005, 07, state " followed by the
                    // enum name.
                    return string.Format("Unknown fire alarm, zone {0:000}, {1}, state {2}", zone, s, state);
            }

        }

        void client_OnFireAlarm(DateTime dt, bool sync, int zone, int address, TechnicalNumber technicalNumber, eAlarmState state, eAlarmSource source, int algorithm)
        {
            // Alarms with sync set are skipped, so only alarms that arrive with sync false become
            // records.
            if (!sync)
            {
                string description = EventDescription(zone, address, state);
                Records.Add(new TestModeRecord(dt, Environment.UserDomainName + (char)(0x5c) + Environment.UserName, description));
            }
        }

        void client_OnTestModeDeActivated(DateTime dt, bool sync, int zone)
        {
            // The sync flag is not checked here, so every deactivation event adds a record.
            string description = String.Format(ControlUnitTexts.Latest.Texts.TestModeAlarmZoneDeActivatedEventPattern, zone);
            Records.Add(new TestModeRecord(dt, Environment.UserDomainName + (char)(0x5c) + Environment.UserName, description));
        }

        void client_OnTestModeActivated(DateTime dt, bool sync, int zone)
        {
            string voiceMessage = String.Format(ControlUnitTexts.EBLWin.EBLWinTexts.TestModeAlarmZoneActivatedEventPattern, zone);
            Records.Add(new TestModeRecord(dt, Environment.UserDomainName + (char)(0x5c) + Environment.UserName, String.Format(ControlUnitTexts.Latest.Texts.TestModeAlarmZoneActivatedEventPattern, zone)));
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the handlers are removed there is nothing left for the finalizer to do.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing with new delegate instances works because delegates compare equal by
                // target and method, so these match the ones added in the constructor.
                _Client.OnTestModeActivated -= new TestMode(client_OnTestModeActivated);
                _Client.OnTestModeDeActivated -= new TestMode(client_OnTestModeDeActivated);
                _Client.OnFireAlarm -= new FireAlarmEx(client_OnFireAlarm);
            }
        }

        ~TestModeLog()
        {
            // With false, the client is not touched, because during finalization the client object
            // may already have been finalized.
            Dispose(false);
        }

    }
}
