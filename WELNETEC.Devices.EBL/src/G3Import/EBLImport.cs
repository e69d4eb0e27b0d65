/*
 * Builds import objects from the source device model. Each class wraps one model object, hands it
 * to its base (IdNameBase or NameBase), and copies the values the import needs into properties
 * that only the class itself can set. ImpIOMatrixBoard also walks its board's inputs, outputs, fan
 * controls or zones and passes each new child through AddChild, which sorts it into a typed list.
 * Every class overrides SetParam, which handles its own upper-case keys from key/value strings and
 * passes all other keys to the base. Most constructors rethrow failures with the object kind and
 * name at the front of the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Unison;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace WELNETEC.Devices.EBL.G3Import
{
    /// <summary>
    /// Import form of a display unit: Type is the panel kind refined for 5054 hardware, and Channel
    /// is the number the caller passes in.
    /// </summary>
    public class ImpDisplayUnit : IdNameBase
    {
        public EBLDisplayUnit Type { get; private set; }
        public int Channel { get; private set; }

        /// <summary>
        /// Starts from a plain cast of the model's numeric type, then moves EPU, FBP and AAU to
        /// their 5054 codes when Is5054 is set, choosing the second-version code for a
        /// DisplayUnit5054 instance. For example, model Type 1 (AAU) with Is5054 set ends as
        /// AAU_5054v2 (201) on a DisplayUnit5054 and as AAU_5054 (101) otherwise. German panels,
        /// and units without Is5054, keep the plain cast.
        /// </summary>
        private void SetDisplayUnitType(DisplayUnit pDispUnit)
        {
            try
            {
                Type = (EBLDisplayUnit)pDispUnit.Type;

                // EPU/FBP/AUU 5054 specifics
                if (pDispUnit.Is5054)
                {
                    // Set 5054 version2
                    if (pDispUnit is DisplayUnit5054)
                    {
                        switch ((EBLDisplayUnit)pDispUnit.Type)
                        {
                            case EBLDisplayUnit.EPU:
                                Type = EBLDisplayUnit.EPU_5054v2;
                                break;
                            case EBLDisplayUnit.FBP: 
                                Type = EBLDisplayUnit.FBP_5054v2;
                                break;
                            case EBLDisplayUnit.AAU:
                                Type = EBLDisplayUnit.AAU_5054v2;
                                break;
                        }
                    } else
                    {
                        switch ((EBLDisplayUnit)pDispUnit.Type)
                        {
                            case EBLDisplayUnit.EPU:
                                Type = EBLDisplayUnit.EPU_5054;
                                break;
                            case EBLDisplayUnit.FBP:
                                Type = EBLDisplayUnit.FBP_5054;
                                break;
                            case EBLDisplayUnit.AAU:
                                Type = EBLDisplayUnit.AAU_5054;
                                break;
                        }
                    }
                }

            }
            catch
            {
                
            }
        }

        public ImpDisplayUnit(DisplayUnit pDispUnit, int iChannel)
            : base(pDispUnit)
        {
            Channel = iChannel;
            try
            {
                // Type has to be resolved first, because the switch below picks the name prefix
                // from it.
                SetDisplayUnitType(pDispUnit);

                // All three variants of a panel kind share one localized prefix, so an EPU_5054v2
                // unit named X gets the EPU prefix, a space, then X. A type outside these cases
                // leaves Name unchanged.
                switch (Type)
                {
                    case EBLDisplayUnit.AAU:
                    case EBLDisplayUnit.AAU_5054:
                    case EBLDisplayUnit.AAU_5054v2:
                        Name = string.Format("{0} {1}", WELNETEC.Devices.EBL.Properties.Resources.S_AAUPanel, pDispUnit.Name);
                        break;
                    case EBLDisplayUnit.EPU:
                    case EBLDisplayUnit.EPU_5054:
                    case EBLDisplayUnit.EPU_5054v2:
                        Name = string.Format("{0} {1}", WELNETEC.Devices.EBL.Properties.Resources.S_EPUPanel, pDispUnit.Name);
                        break;
                    case EBLDisplayUnit.FBP:
                    case EBLDisplayUnit.FBP_5054:
                    case EBLDisplayUnit.FBP_5054v2:
                        Name = string.Format("{0} {1}", WELNETEC.Devices.EBL.Properties.Resources.S_FBPPanel, pDispUnit.Name);
                        break;
                    case EBLDisplayUnit.GermanControlPanel:
                        Name = string.Format("{0} {1}", WELNETEC.Devices.EBL.Properties.Resources.S_GermanControlPanel, pDispUnit.Name);                        
                        break;
                    case EBLDisplayUnit.GermanIndicatingPanel:
                        Name = string.Format("{0} {1}", WELNETEC.Devices.EBL.Properties.Resources.S_GermanIndicatingPanel, pDispUnit.Name);
                        break;
                }
            }
            catch (Exception e)
            {
                // The new message starts with Name as it stood when the failure happened, followed
                // by the original message; only the original message text is carried into the new
                // exception.
                throw new Exception(string.Format("DiplayUnit:{0} : {1}", Name, e.Message));
            }
        }

        /// <summary>
        /// The TYPE key is parsed here; every other key goes to the base.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "TYPE")
            {
                Type = ParseType(strValue);
            }
            else
            {
                base.SetParam(strParam, strValue);
            }
        }

        /// <summary>
        /// Accepts exactly these three strings, matched case-sensitively, and maps them to the base
        /// panel kinds. Any other text throws, so the 5054 codes cannot be reached through this
        /// key.
        /// </summary>
        private EBLDisplayUnit ParseType(string strValue)
        {
            switch (strValue)
            {
                case "FBP_1826_1828":
                    return EBLDisplayUnit.FBP;
                case "AAU_1735_1736":
                    return EBLDisplayUnit.AAU;
                case "EPU_1728":
                    return EBLDisplayUnit.EPU;
                default:
                    throw new Exception(string.Format("No Display UnitType for {0}", strValue));
            }
        }
    }

    /// <summary>
    /// Import form of an I/O matrix board on a loop, holding its children in four lists, one for
    /// each kind of child.
    /// </summary>
    public class ImpIOMatrixBoard : IdNameBase
    {
        public IOMatrixBoardType Type { get; private set; }
        public int Loop { get; private set; }

        public List<ImpInput> Inputs { get; private set; }
        public List<ImpRelayOutput> RelayOutputs { get; private set; }
        public List<ImpZoneControl> ZoneControls { get; private set; }
        public List<ImpFanControl> FanControls { get; private set; }

        public ImpIOMatrixBoard(IOMatrixBoard pIOMatrix)
            : base(pIOMatrix)
        {
            try
            {
                // The lists must exist before the switch below, because AddChild adds into them.
                Inputs = new List<ImpInput>();
                RelayOutputs = new List<ImpRelayOutput>();
                ZoneControls = new List<ImpZoneControl>();
                FanControls = new List<ImpFanControl>();
                // Loop is the id of the board's parent, cast to int.
                Loop = (int)pIOMatrix.Parent.Id;

                // Only children of the matching board kind are imported; a board kind not listed
                // here leaves all four lists empty.
                switch (pIOMatrix.BoardType)
                {
                    case IOMatrixBoard.eBoardType.Generic:
                        foreach (Input pInput in pIOMatrix.IOMatrixBoardGeneric.Inputs)
                        {
                            // The cast gives the null argument the static type AlarmPoint[], which
                            // decides which ImpInput constructor overload is called.
                            AddChild(new ImpInput((Input)pInput, (AlarmPoint[])null));
                        }
                        foreach (RelayOutput pOutput in pIOMatrix.IOMatrixBoardGeneric.Outputs)
                        {
                            AddChild(new ImpRelayOutput(pOutput));
                        }
                        break;
                    case IOMatrixBoard.eBoardType.FanControl:
                        foreach (FanControl pFanControl in pIOMatrix.IOMatrixBoardFanControl.FanControls)
                        {
                            AddChild(new ImpFanControl(pFanControl));
                        }
                        break;
                    case IOMatrixBoard.eBoardType.ZoneControl:
                        // Creates one zone control for each entry in the board's zone list, built
                        // from its index; for example, three zones give children with ZoneNumber
                        // 0, 1 and 2.
                        for (int iIndex = 0; iIndex < pIOMatrix.IOMatrixBoardZoneControl.Zones.Count(); iIndex++)
                        {
                            AddChild(new ImpZoneControl(iIndex, pIOMatrix.IOMatrixBoardZoneControl));
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                throw new Exception(string.Format("MatrixBoard:{0} : {1}", Name, e.Message));
            }
        }

        /// <summary>
        /// LOOP and TYPE set this class's own properties, while BOARDNO is passed to the base as
        /// ID, so the board number becomes the object's id.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "LOOP")
            {
                Loop = Int32.Parse(strValue);
            }
            else if (strParam == "TYPE")
            {
                Type = ParseType(strValue);
            }
            else if (strParam == "BOARDNO")
            {
                base.SetParam("ID", strValue);
            }
            else
            {
                base.SetParam(strParam, strValue);
            }
        }

        /// <summary>
        /// Only these exact upper-case strings are accepted; any other text throws, with the text
        /// in the message.
        /// </summary>
        private IOMatrixBoardType ParseType(string strValue)
        {
            switch (strValue)
            {
                case "GENERIC":
                    return IOMatrixBoardType.Generic;
                case "FANCONTROL":
                    return IOMatrixBoardType.FanControl;
                case "ZONECONTROL":
                    return IOMatrixBoardType.ZoneControl;
                default:
                    throw new Exception(string.Format("No IOMatrixBoardType for {0}", strValue));
            }
        }

        /// <summary>
        /// Routes each child by its runtime type into the matching list. Any other kind goes to the
        /// base, so the four lists only ever hold their own kind.
        /// </summary>
        protected override void AddChild(EBLG3Import pObject)
        {
            if (pObject is ImpInput)
            {
                Inputs.Add((ImpInput)pObject);
            }
            else if (pObject is ImpRelayOutput)
            {
                RelayOutputs.Add((ImpRelayOutput)pObject);
            }
            else if (pObject is ImpZoneControl)
            {
                ZoneControls.Add((ImpZoneControl)pObject);
            }
            else if (pObject is ImpFanControl)
            {
                FanControls.Add((ImpFanControl)pObject);
            }
            else
            {
                base.AddChild(pObject);
            }
        }

    }

    /// <summary>
    /// One zone entry of a zone-control board: ZoneNumber is the position in the board's zone list
    /// and Zone is the value stored at that position.
    /// </summary>
    public class ImpZoneControl : NameBase
    {
        public int ZoneNumber { get; private set; }
        public int Zone { get; private set; }
        public ImpZoneControl(int iZoneIndex, IOMatrixBoardZoneControl pZoneControl)
            : base(pZoneControl)
        {
            try
            {
                ZoneNumber = iZoneIndex;
                // If reading Zones[iZoneIndex] throws, Zone is still 0 when the message below is
                // built, giving for example ZoneControl: Nr5, Zone:0 followed by the original
                // message.
                Zone = (int)pZoneControl.Zones[iZoneIndex];
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("ZoneControl: Nr{0}, Zone:{1} : {2}", ZoneNumber,Zone,e.Message));
            }
        }

        /// <summary>
        /// Both keys go through Int32.Parse, which throws on text that is not a whole number within
        /// int range.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "ZONENUMBER")
            {
                ZoneNumber = Int32.Parse(strValue);
            }
            else if (strParam == "ZONE")
            {
                Zone = Int32.Parse(strValue);
            }
            else
            {
                base.SetParam(strParam, strValue);
            }
        }
    }

    /// <summary>
    /// Import form of an interlocking combination: area and point numbers, display text, buzzer,
    /// latching and fault settings, and the fault detection time.
    /// </summary>
    public class ImpInterlockingCombination : IdNameBase
    {
        public int Area { get; private set; }
        public int Point { get; private set; }
        public string Text { get; private set; }
        public bool Buzzer { get; private set; }
        public bool LatchingOutput { get; private set; }
        public bool Fault { get; private set; }
        public int FaultDetectionTime { get; private set; }

        public ImpInterlockingCombination(InterlockingCombination pInterlock)
            : base(pInterlock)
        {
            try
            {
                Area = pInterlock.Area;
                Point = pInterlock.Point;
                Text = pInterlock.Text;
                // The model's ActivateBuzzer value is stored as Buzzer, the same property the
                // BUZZER key sets.
                Buzzer = pInterlock.ActivateBuzzer;
                LatchingOutput = pInterlock.LatchingOutput;
                Fault = pInterlock.Fault;
                FaultDetectionTime = pInterlock.FaultDetectionTime;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Interlocking:{0} : {1}", Name, e.Message));
            }
        }

        /// <summary>
        /// Flags go through Boolean.Parse, which accepts true or false in any letter case, with
        /// surrounding white space allowed, and throws on anything else such as 1. Numbers go
        /// through Int32.Parse.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "AREA")
            {
                Area = Int32.Parse(strValue);
            }
            else if (strParam == "POINT")
            {
                Point = Int32.Parse(strValue);
            }
            else if (strParam == "TEXT")
            {
                Text = strValue;
            }
            else if (strParam == "BUZZER")
            {
                Buzzer = Boolean.Parse(strValue);
            }
            else if (strParam == "LATCHINGOUTPUT")
            {
                LatchingOutput = Boolean.Parse(strValue);
            }
            else if (strParam == "FAULT")
            {
                Fault = Boolean.Parse(strValue);
            }
            else if (strParam == "FAULTDETECTIONTIME")
            {
                FaultDetectionTime = Int32.Parse(strValue);
            }
            else
            {
                base.SetParam(strParam, strValue);
            }
        }

    }

    /// <summary>
    /// Import form of one fan control, which carries only what its base holds.
    /// </summary>
    public class ImpFanControl : IdNameBase
    {
        public ImpFanControl(FanControl pEBLObj)
            : base(pEBLObj)
        {
        }

        /// <summary>
        /// FANNUMBER is passed to the base as ID, so the fan number becomes the object's id.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "FANNUMBER")
            {
                base.SetParam("ID", strValue);
            }
            else
            {
                base.SetParam(strParam, strValue);
            }
        }
    }

    /// <summary>
    /// Import form of an alarm point's pre-warning, keeping the alarm point's zone and address as
    /// ints.
    /// </summary>
    public class ImpPreWarning : IdNameBase
    {
        public int apZone { get; private set; }
        public int apAddress { get; private set; }

        public ImpPreWarning(AlarmPoint pAlarmPoint)
            : base(pAlarmPoint)
        {
            try
            {
                // Both values are cast to int from the model's properties; a failure here is
                // rethrown with the pre-warning's name in front.
                apZone = (int)pAlarmPoint.Zone;
                apAddress = (int)pAlarmPoint.Address;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("PreWarning:{0} : {1}", Name, e.Message));
            }
        }

        /// <summary>
        /// ZONE and ADDRESS overwrite the values copied in the constructor.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "ZONE")
            {
                apZone = Int32.Parse(strValue);
            }
            else if (strParam == "ADDRESS")
            {
                apAddress = Int32.Parse(strValue);
            }
            else
            {
                base.SetParam(strParam, strValue);
            }
        }
    }
}
