/*
 * Carries a general control unit fault: the control unit number plus a one-byte fault kind cast to
 * eControlUnitFaultType. The reading constructor and Put keep the same two-byte order after the
 * base header, so a message written by Put can be rebuilt by the reading constructor.
 * FaultEventDescription turns the kind into a localized pattern through the static GetFaultPattern
 * and fills in the control unit number. BuildString puts the numeric kind in the general-code slot
 * under the CONTROLUNIT tag. The fault kind can be set only through a constructor, because
 * FaultType has no setter.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using FSTypes = BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.G3.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class ControlUnitFaultMessage : FaultMessage
	{
		private const ushort MESSAGE_TYPE = 1230;

		private byte _ControlUnit;
        /// <summary>
        /// Holds whatever byte value was received or passed in. The cast does not check that the
        /// value names a defined enum member, so undefined values reach the default branch of
        /// GetFaultPattern.
        /// </summary>
        private eControlUnitFaultType _Type;
		
        #region Public Properties
        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}
        
        public eControlUnitFaultType FaultType
        {
            get { return _Type; }
        }
        #endregion

        #region Query implementations

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }
        public override eControlUnitFaultType GetControlUnitFaultTypeParameter()
        {
            return _Type;
        }
        #endregion
        /// <summary>
        /// Default instance with state 0, control unit 0 and ATRFUSEFALIUT as the fault kind.
        /// </summary>
        public ControlUnitFaultMessage() : base(MESSAGE_TYPE, 0)
        {
            _ControlUnit = 0;
            _Type = eControlUnitFaultType.ATRFUSEFALIUT;
        }

		/// <summary>
		/// Reads the control unit, then the fault kind, one byte each, after the base constructor
		/// has taken the header from theData.
		/// </summary>
		public ControlUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
            _Type = (eControlUnitFaultType)theData.NextByte();
		}

        public ControlUnitFaultMessage(byte theControlUnit,byte theType, byte theState) : base(MESSAGE_TYPE, theState)
		{
			_ControlUnit = theControlUnit;
            _Type = (eControlUnitFaultType)theType;
		}

        public ControlUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, 
		                            byte theControlUnit,
									byte theType,
	                                byte theState) : base(origin, MESSAGE_TYPE, dt, isSyncMessage, theState)
		{
			_ControlUnit = theControlUnit;
            _Type = (eControlUnitFaultType)theType;
		}

        protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _ControlUnit;
            // The enum is written as a single byte, matching the single byte that the reading
            // constructor casts back.
            B.NextByte = (byte)_Type;
		}
		
        #region	FaultEventDescription
		
		public override string FaultEventDescription
		{
			get
			{
                // Every pattern returned by GetFaultPattern is formatted with the control unit
                // number as its {0} argument.
                return string.Format(GetFaultPattern(_Type), _ControlUnit);
			}
		}

        /// <summary>
        /// Maps a fault kind to the localized text pattern whose {0} placeholder later receives the
        /// control unit number in FaultEventDescription. Because it is static, a pattern can be
        /// looked up for a kind alone, without a message instance.
        /// </summary>
        public static string GetFaultPattern(eControlUnitFaultType type)
        {
            switch (type)
            {
                case eControlUnitFaultType.EARTHFAULTTOANOD:
                    return BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.EarthFaultToAnodPattern;

                case eControlUnitFaultType.EARTHFAULTTOCATHOD:
                    return BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.EarthFaultToChatodPattern;

                case eControlUnitFaultType.BATTERYNOTCONNECTED:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.BatteryNotConnectedFaultPattern;

                case eControlUnitFaultType.SYSTEMUNDERVOLTAGE:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.LowSystemVoltageFaultPattern;

                case eControlUnitFaultType.CHARGERFAULT:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ChargeFaultPattern;

                case eControlUnitFaultType.MAINFAULT:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.MainsFaultPattern;

                case eControlUnitFaultType.ATRFUSEFALIUT:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ATRFuseFaultPattern;

                case eControlUnitFaultType.EXTERNALPWSFUSEFAULT:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExternalPWSFuseFaultPattern;

                case eControlUnitFaultType.NOREPLYEXTERNALFUSE:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExternalFuseFaultPattern;

                case eControlUnitFaultType.SSDROMERROR:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.SSDROMFaultPattern;

                case eControlUnitFaultType.SSDRAMERROR:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.SSDRAMFaultPattern;

                case eControlUnitFaultType.SSDELECTRICAL:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ProductionSSDFaultPattern;

                case eControlUnitFaultType.BOARD1590WRONG:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.Board1590FaultPattern;

                case eControlUnitFaultType.POWERSUPPLYCAPACITY:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.LowBatteryCapacityFaultPattern;

                case eControlUnitFaultType.HIGHCURRENTCONSUMPTION:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.HighCurrentConsumptionFaultPattern;

                case eControlUnitFaultType.VERSIONERROR:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.PoolChecksumFaultPattern;

                case eControlUnitFaultType.PROGRAMCHECKSUM:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ChecksumProgramFaultPattern;

                case eControlUnitFaultType.EXTERNALPWSMAINSDELAYED:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExternalPowerSupplyDelayedMainsFaultPattern;

                case eControlUnitFaultType.EXTERNALPWSBATTERYDELAYED:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExternalPowerSupplyDelayedBatteryFaultPattern;

                case eControlUnitFaultType.CONNECTIONMMIFAULTY:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.NoConnectionWithMMIFaultPattern;

                case eControlUnitFaultType.PRINTERFAULTY:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.PrinterFaultPattern;

                case eControlUnitFaultType.CHECKSUMMMIFAULTY:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ChecksumMMIFaultPattern;

                case eControlUnitFaultType.IGNITIONSYSTEMFAULTY:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.ExtinguishingSystemFaultPattern;

                case eControlUnitFaultType.IVFAULTY:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.FaultWarningRoutingEquipmentFaultPattern;

                case eControlUnitFaultType.FBSILENCESWITCHFAULT:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.FBSilenceSwitchFaultPattern;

                case eControlUnitFaultType.TEMPERATURFAULTY:
                    return BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.TemperatureSensorFaultPattern;

                case eControlUnitFaultType.SECONDBOARD1590WRONG:
                    return
                        BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.SecondBoard1590FaultPattern;

				case eControlUnitFaultType.NETWORKCABLEMIXUP:
					return BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.NetworkCablesMixedFaultPattern;
						 
                // Builds a fallback pattern in two steps: the kind is formatted in now, and the
                // literal {0:00} is left for FaultEventDescription to fill. For example, an
                // undefined kind 200 on control unit 5 ends up as "Unknown control unit fault type
                // 200 on CU 05". A defined enum value that reaches here shows its member name
                // instead of the number.
                default:
                    return string.Format("Unknown control unit fault type {0}", (type)) +
						" on CU {0:00}";

            }
        }

        protected override string BuildString()
		{
			string buildStr = base.BuildString();
						
			BuildStringHelper.SetControlUnit(ref buildStr, _ControlUnit);
            // The fault kind is stored as its numeric value, not its name, in the general-code
            // slot.
            BuildStringHelper.SetGeneralCode(ref buildStr, (int)_Type);

			BuildEvent(ref buildStr, "CONTROLUNIT");
			return buildStr;
		}
		
		#endregion FaultEventDescription
	}
}
