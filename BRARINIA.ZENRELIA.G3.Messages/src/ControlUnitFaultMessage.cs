/*
 * Carries a control unit fault of one of many enumerated types under message id 1230. It stores
 * the control unit number and the type as two bytes after the FaultMessage fields, control unit
 * first. Reading from a ByteArrayReader and writing in Put use that same order. The description
 * comes from looking up a text pattern for the type in the static GetFaultPattern, then formatting
 * it with the control unit number. BuildString exports the type's numeric value as the general
 * code and tags the event as CONTROLUNIT.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Types;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ControlUnitFaultMessage : FaultMessage
    {
        byte _ControlUnit;
        eControlUnitFaultType _Type;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        /// <summary>
        /// Has no setter, so the type stays as whichever constructor set it.
        /// </summary>
        public eControlUnitFaultType FaultType { get { return _Type; } }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override eControlUnitFaultType GetControlUnitFaultTypeParameter()
        {
            return _Type;
        }

        public ControlUnitFaultMessage()
            : base(1230, 0)
        {
            _ControlUnit = 0;
            _Type = eControlUnitFaultType.ATRFuseFault;
        }

        public ControlUnitFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            // The byte is cast without a range check, so a value with no enum member is kept and
            // later reaches the fallback pattern in GetFaultPattern.
            _Type = (eControlUnitFaultType)theData.NextByte();
        }

        public ControlUnitFaultMessage(byte theControlUnit, byte theType, byte theState)
            : base(1230, theState)
        {
            _ControlUnit = theControlUnit;
            // Same unchecked cast as the reader constructor, so any byte is accepted.
            _Type = (eControlUnitFaultType)theType;
        }

        public ControlUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theType, byte theState)
            : base(origin, 1230, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Type = (eControlUnitFaultType)theType;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = _ControlUnit;
            // Writes the enum back as one byte, so any value read by the byte-array constructor is
            // written out again unchanged.
            B.NextByte = (byte)_Type;
        }

        public override string FaultEventDescription
        {
            // The control unit fills argument 0 and the empty string fills argument 1 if the
            // pattern has one; unlike the external supply message, the result is not trimmed.
            get { return string.Format(GetFaultPattern(_Type), _ControlUnit, ""); }
        }

        /// <summary>
        /// Returns a format pattern rather than finished text. FaultEventDescription supplies the
        /// control unit as argument 0 and an empty string as argument 1.
        /// </summary>
        public static string GetFaultPattern(eControlUnitFaultType type)
        {
            switch (type)
            {
                case eControlUnitFaultType.EarthFaultToAnod:
                    return Texts.Latest.Texts.EarthFaultToAnodPattern;
                case eControlUnitFaultType.EarthFaultToChatod:
                    return Texts.Latest.Texts.EarthFaultToChatodPattern;
                case eControlUnitFaultType.BatteryNotConnectedFault:
                    return Texts.Latest.Texts.BatteryNotConnectedFaultPattern;
                case eControlUnitFaultType.LowSystemVoltageFault:
                    return Texts.Latest.Texts.LowSystemVoltageFaultPattern;
                case eControlUnitFaultType.ChargeFault:
                    return Texts.Latest.Texts.ChargeFaultPattern;
                case eControlUnitFaultType.MainsFault:
                    return Texts.Latest.Texts.MainsFaultPattern;
                case eControlUnitFaultType.ATRFuseFault:
                    return Texts.Latest.Texts.ATRFuseFaultPattern;
                case eControlUnitFaultType.ExternalPWSFuseFault:
                    // This case alone reads its pattern from the EBLG3 text set rather than from
                    // Latest.
                    return Texts.EBLG3.Texts.ExternalPWSFuseFaultPattern;
                case eControlUnitFaultType.ExternalPWSFuseFaultEvent:
                    return Texts.Latest.Texts.ExternalPWSFaultEventPattern;
                case eControlUnitFaultType.ExternalFuseFault:
                    return Texts.Latest.Texts.ExternalFuseFaultPattern;
                case eControlUnitFaultType.SSDROMFault:
                    return Texts.Latest.Texts.SSDROMFaultPattern;
                case eControlUnitFaultType.SSDRAMFault:
                    return Texts.Latest.Texts.SSDRAMFaultPattern;
                case eControlUnitFaultType.ProductionSSDFault:
                    return Texts.Latest.Texts.ProductionSSDFaultPattern;
                case eControlUnitFaultType.Board1590Fault:
                    return Texts.Latest.Texts.Board1590FaultPattern;
                case eControlUnitFaultType.LowBatteryCapacityFault:
                    return Texts.Latest.Texts.LowBatteryCapacityFaultPattern;
                case eControlUnitFaultType.HighCurrentConsumptionFault:
                    return Texts.Latest.Texts.HighCurrentConsumptionFaultPattern;
                case eControlUnitFaultType.PoolChecksumFault:
                    return Texts.Latest.Texts.PoolChecksumFaultPattern;
                case eControlUnitFaultType.ChecksumProgramFault:
                    return Texts.Latest.Texts.ChecksumProgramFaultPattern;
                case eControlUnitFaultType.ExternalPowerSupplyDelayedMainsFault:
                    return Texts.Latest.Texts.ExternalPowerSupplyDelayedMainsFaultPattern;
                case eControlUnitFaultType.ExternalPowerSupplyDelayedBatteryFault:
                    return Texts.Latest.Texts.ExternalPowerSupplyDelayedBatteryFaultPattern;
                case eControlUnitFaultType.NoConnectionWithMMIFault:
                    return Texts.Latest.Texts.NoConnectionWithMMIFaultPattern;
                case eControlUnitFaultType.PrinterFault:
                    return Texts.Latest.Texts.PrinterFaultPattern;
                case eControlUnitFaultType.ChecksumMMIFault:
                    return Texts.Latest.Texts.ChecksumMMIFaultPattern;
                case eControlUnitFaultType.ExtinguishingSystemFault:
                    return Texts.Latest.Texts.ExtinguishingSystemFaultPattern;
                case eControlUnitFaultType.FaultWarningRoutingEquipmentFault:
                    return Texts.Latest.Texts.FaultWarningRoutingEquipmentFaultPattern;
                case eControlUnitFaultType.FBSilenceSwitchFault:
                    return Texts.Latest.Texts.FBSilenceSwitchFaultPattern;
                case eControlUnitFaultType.TemperatureSensorFault:
                    return Texts.Latest.Texts.TemperatureSensorFaultPattern;
                case eControlUnitFaultType.SecondBoard1590Fault:
                    return Texts.Latest.Texts.SecondBoard1590FaultPattern;
                case eControlUnitFaultType.NetworkCablesMixedFault:
                    return Texts.Latest.Texts.NetworkCablesMixedFaultPattern;
                case eControlUnitFaultType.DisplayUnitCablesMixedFault:
                    return Texts.Latest.Texts.DisplayUnitCablesMixedFaultPattern;
                case eControlUnitFaultType.LowPerformancePrimaryNetworkFault:
                    return Texts.Latest.Texts.LowPerformancePrimaryNetworkFaultPattern;
                case eControlUnitFaultType.LowPerformanceSecondaryNetworkFault:
                    return Texts.Latest.Texts.LowPerformanceSecondaryNetworkFaultPattern;
                case eControlUnitFaultType.WrongPrimaryNetworkConnectionsFcombau:
                    return Texts.Latest.Texts.WrongPrimaryNetworkConnectionsFaultPattern;
                case eControlUnitFaultType.WrongSecondaryNetworkConnectionsFcombau:
                    return Texts.Latest.Texts.WrongSecondaryNetworkConnectionsFaultPattern;
                case eControlUnitFaultType.PrimaryBatteryNotConnected:
                    return Texts.Latest.Texts.PrimaryBatteryNotConnectedFaultPattern;
                case eControlUnitFaultType.SecondaryBatteryNotConnected:
                    return Texts.Latest.Texts.SecondaryBatteryNotConnectedFaultPattern;
                case eControlUnitFaultType.LowPrimaryBatteryCapacityFcombau:
                    return Texts.Latest.Texts.LowPrimaryBatteryCapacityFaultPattern;
                case eControlUnitFaultType.LowSecondaryBatteryCapacityFcombau:
                    return Texts.Latest.Texts.LowSecondaryBatteryCapacityFaultPattern;
                case eControlUnitFaultType.AlarmRoutingEquipmentFault:
                    return Texts.Latest.Texts.AlarmRoutingEquipmentFaultPattern;
            }
            // The type is put in now, while "{0:00}" stays in the returned pattern for the
            // caller's format call. Example: an undefined value 200 with control unit 5 becomes
            // "Unknown control unit fault type 200 on CU 05".
            return String.Format("Unknown control unit fault type {0}", type) + " on CU {0:00}";
        }

        protected override string BuildString()
        {
            string S = base.BuildString();
            BuildStringHelper.SetControlUnit(ref S, _ControlUnit);
            // The enum's numeric value is exported, so codes with no enum member still appear as
            // numbers.
            BuildStringHelper.SetGeneralCode(ref S, (int)_Type);
            BuildEvent(ref S, "CONTROLUNIT");
            return S;
        }
    }
}
