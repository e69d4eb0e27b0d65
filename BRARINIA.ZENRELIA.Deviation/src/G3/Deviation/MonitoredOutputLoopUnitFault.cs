/*
 * Defines two fault records addressed by a technical number. The first is for a monitored output
 * on a loop unit and also carries a device type and a kind, either monitored output or fuse fault.
 * The second is for a fan control. Both classes derive their control-unit, loop and
 * technical-number descriptions from the technical number. Both treat two faults as equal when
 * their addressing fields match, whatever state and time were passed to the base. Each formats its
 * display text from a pattern in the latest control-unit texts.
 */
using System;

using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using BRARINIA.ZENRELIA.Deviation;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
    using Types = BRARINIA.ZENRELIA.Types;

    #region "class MonitoredOutputLoopUnitFault"

    [Serializable]
    public class MonitoredOutputLoopUnitFault : Fault
    {
        #region "Membervariables"
        /// <summary>
        /// Starts as a fresh number, so the parameterless constructor, which leaves it untouched,
        /// still has one to compare and describe.
        /// </summary>
        private Types.TechnicalNumber _TechNo = new Types.TechnicalNumber();
        private byte _Output;
        private byte _DeviceType;
        #endregion

        #region "Properties"
        public Types.TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public override string DescriptionControlUnit
        {
            // Control unit and loop come from the technical number, so replacing TechNo changes
            // these descriptions too.
            get { return _TechNo.ControlUnit.ToString(); }
        }

        public override string DescriptionLoop
        {
            get { return _TechNo.Loop.ToString(); }
        }

        public override String DescriptionTechnicalNumber
        {
            get { return _TechNo.ToString(); }
        }

        public byte Output
        {
            get { return _Output; }
            set { _Output = value; }
        }

        public byte DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        /// <summary>
        /// Takes part in equality and hashing and selects the ToString pattern; the first
        /// constructor sets it to MonitoredOutput.
        /// </summary>
        public Types.eLoopUnitOutputFaultType FaultType { get; set; }
        #endregion
        #region "Constructors"
        public MonitoredOutputLoopUnitFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, Types.TechnicalNumber theTechNo, byte theOutput, byte theDeviceType)
            : base(origin, theState, year, Month, Day, Hour, Minute, Second)
        {
            // Takes the passed number as the field's value; FanControlFault instead calls Assign
            // on its own instance.
            _TechNo = theTechNo;
            _Output = theOutput;
            _DeviceType = theDeviceType;
            FaultType = BRARINIA.ZENRELIA.Types.eLoopUnitOutputFaultType.MonitoredOutput;
        }
        public MonitoredOutputLoopUnitFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, Types.TechnicalNumber theTechNo, byte theOutput, byte theDeviceType, BRARINIA.ZENRELIA.Types.eLoopUnitOutputFaultType fault)
            : base(origin, theState, year, Month, Day, Hour, Minute, Second)
        {
            _TechNo = theTechNo;
            _Output = theOutput;
            _DeviceType = theDeviceType;
            FaultType = fault;
        }
        /// <summary>
        /// Parameterless form with origin 0, state Disappeared, a fixed time, zero output and
        /// device type, and kind MonitoredOutput.
        /// </summary>
        public MonitoredOutputLoopUnitFault()
            : base(0, FaultState.Disappeared, 2020, 1, 1, 12, 0, 0)
        {
            _Output = 0;
            _DeviceType = 0;
            FaultType = BRARINIA.ZENRELIA.Types.eLoopUnitOutputFaultType.MonitoredOutput;
        }
        #endregion
        #region "Methods"
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            MonitoredOutputLoopUnitFault monitoredInputLoopUnitFault = obj as MonitoredOutputLoopUnitFault;

            if ((object)monitoredInputLoopUnitFault == null) return false;

            // FaultType is compared too, so a monitored-output fault and a fuse fault on the same
            // output and unit are different faults.
            return _TechNo.Equals(monitoredInputLoopUnitFault.TechNo) &&
                monitoredInputLoopUnitFault.Output == _Output &&
                monitoredInputLoopUnitFault.DeviceType == _DeviceType &&
                monitoredInputLoopUnitFault.FaultType == FaultType;
        }

        public bool Equals(MonitoredOutputLoopUnitFault F)
        {
            if ((object)F == null) return false;

            return _TechNo.Equals(F.TechNo) &&
                F.Output == _Output &&
                F.DeviceType == _DeviceType &&
            F.FaultType == FaultType;
        }

        public override int GetHashCode()
        {
            // Mixes in the same four fields that Equals compares, so equal faults hash alike; the
            // enum is cast to int for the XOR.
            return _TechNo.GetHashCode() ^ _Output ^ _DeviceType ^ (int)FaultType;
        }

        public override string ToString()
        {
            // Picks the text pattern by kind; both patterns get the output, the technical number
            // as an integer and an empty third argument.
            if(FaultType == Types.eLoopUnitOutputFaultType.MonitoredOutput)
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.MonitoredOutputLoopUnitFaultPattern, Output, TechNo.ToInt(), "");
            else if (FaultType == Types.eLoopUnitOutputFaultType.FuseFault)
                    return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FuseOutputLoopUnitFaultPattern, Output, TechNo.ToInt(), "");

            // Fallback for any other kind, with the number padded to six digits; for example, 1234
            // gives 001234.
            return $"Unknown OutputLoopUnitFault output {Output}, tech no {TechNo.ToInt():000000}";
        }
        #endregion
    }
    #endregion

    #region "class FanControlFault"

    [Serializable]
    public class FanControlFault : Fault
    {
        #region "Membervariables"
        /// <summary>
        /// Fresh instance that the main constructor fills through Assign and the parameterless
        /// constructor keeps as is.
        /// </summary>
        private Types.TechnicalNumber _TechNo = new Types.TechnicalNumber();
        private ushort _FanControl;
        #endregion
        #region "Properties"
        public Types.TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }

        public override String DescriptionControlUnit
        {
            get { return _TechNo.ControlUnit.ToString(); }
        }

        public override string DescriptionLoop
        {
            get { return _TechNo.Loop.ToString(); }
        }

        public override String DescriptionTechnicalNumber
        {
            get { return _TechNo.ToString(); }
        }

        public ushort FanControl
        {
            get { return _FanControl; }
            set { _FanControl = value; }
        }
        #endregion
        #region "Constructors"
        public FanControlFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second, Types.TechnicalNumber theTechNo, ushort theFanControl)
            : base (origin, theState, year, Month, Day, Hour, Minute, Second)
        {
            _TechNo.Assign(theTechNo);
            _FanControl = theFanControl;
        }

        /// <summary>
        /// Parameterless form with origin 0, state Disappeared, a fixed time and fan control zero.
        /// </summary>
        public FanControlFault()
            : base(0, FaultState.Disappeared, 2020, 1, 1, 12, 0, 0)
        {
            _FanControl = 0;
        }
        #endregion
        #region "Methods"
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            FanControlFault fanControlFault = obj as FanControlFault;

            if ((object)fanControlFault == null) return false;

            // The technical number and the fan control decide equality; state and time held by the
            // base are ignored.
            return _TechNo.Equals(fanControlFault.TechNo) &&
                fanControlFault.FanControl == _FanControl;
        }

        public bool Equals(FanControlFault F)
        {
            if ((object)F == null) return false;

            return _TechNo.Equals(F.TechNo) &&
                F.FanControl == _FanControl;
        }

        public override int GetHashCode()
        {
            // Combines the same two fields that Equals compares, so equal faults hash alike.
            return _TechNo.GetHashCode() ^ _FanControl;
        }

        public override string ToString()
        {
            // Only the technical number fills the pattern, with an empty second argument; the fan
            // control value is not shown.
            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FanControlFaultPattern, _TechNo.ToString(), "");
        }
        #endregion
    }
    #endregion
}
