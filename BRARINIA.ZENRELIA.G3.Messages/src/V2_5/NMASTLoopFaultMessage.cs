/*
 * Fault message for an NMAST loop, carrying control unit, loop, fault type, the technical address
 * range of the fault and a sub-loop. The reading constructor and Put handle the same six bytes
 * after the base fault header, in the same order. The Get...Parameter overrides expose the fields
 * to generic fault handling, and FaultEventDescription builds a localized text whose pattern
 * depends on the fault type. The properties are get-only, so their values are fixed once a
 * constructor has run.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    public class NMASTLoopFaultMessage : FaultMessage
    {
        /// <summary>
        /// These System.ComponentModel attributes describe and group the properties for property
        /// browsers; they do not affect parsing.
        /// </summary>
        [Description("The \"Control unit\".")]
        [Category("Location")]
        [Browsable(true)]
        public byte ControlUnit
        {
            get;
        }

        [Description("The \"NMAST Loop\".")]
        [Category("Location")]
        [Browsable(true)]
        public byte Loop
        {
            get;
        }

        [Description("The type of fault.")]
        [Category("Misc")]
        [Browsable(true)]
        public eLoopFaultType FaultType
        {
            get;
        }

        [Description("The \"from technical address\".")]
        [Category("Location")]
        [Browsable(true)]
        public byte FromTechnicalAddress
        {
            get;
        }

        [Description("The \"to technical address\".")]
        [Category("Location")]
        [Browsable(true)]
        public byte ToTechnicalAddress
        {
            get;
        }

        [Description("The \"Sub loop\".")]
        [Category("Location")]
        [Browsable(true)]
        public byte SubLoop
        {
            get;
        }

        /// <summary>
        /// These overrides let code that knows only the base fault type read the location without
        /// casting to this class.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return ControlUnit;
        }

        public override int GetLoopParameter()
        {
            return Loop;
        }

        public override int GetSubLoopParameter()
        {
            return SubLoop;
        }

        public override int GetFromTechnicalAddressParameter()
        {
            return FromTechnicalAddress;
        }

        public override int GetToTechnicalAddressParameter()
        {
            return ToTechnicalAddress;
        }

        public override eLoopFaultType GetLoopFaultTypeParameter()
        {
            return FaultType;
        }

        /// <summary>
        /// Empty fault with id 1790 and state 0. SubLoop is not assigned and stays 0, which the
        /// descriptions treat as a real sub-loop rather than the whole loop.
        /// </summary>
        public NMASTLoopFaultMessage()
            : base(1790, (byte)0)
        {
            this.ControlUnit = 0;
            this.Loop = 0;
            this.FaultType = eLoopFaultType.OpenCircuit;
            this.FromTechnicalAddress = 0;
            this.ToTechnicalAddress = 0;
        }

        /// <summary>
        /// Reads six bytes after the base header: control unit, loop, fault type, from address, to
        /// address and sub-loop. The state is not read from the data; the factory supplies it from
        /// the message id.
        /// </summary>
        public NMASTLoopFaultMessage(ByteArrayReader data, FaultState state)
            : base(data, state)
        {
            this.ControlUnit = data.NextByte();
            this.Loop = data.NextByte();
            this.FaultType = (eLoopFaultType)data.NextByte();
            this.FromTechnicalAddress = data.NextByte();
            this.ToTechnicalAddress = data.NextByte();
            this.SubLoop = data.NextByte();
        }

        /// <summary>
        /// Outgoing fault with id 1790 and the given state byte. The factory uses it for
        /// acknowledgements.
        /// </summary>
        public NMASTLoopFaultMessage(eLoopFaultType type,
                                     byte cu,
                                     byte loop,
                                     byte fromTechnicalAddress,
                                     byte toTechnicalAddress,
                                     byte subloop,
                                     byte theState
                                     )
            : base(1790, theState)
        {
            this.ControlUnit = cu;
            this.Loop = loop;
            this.FaultType = type;
            this.FromTechnicalAddress = fromTechnicalAddress;
            this.ToTechnicalAddress = toTechnicalAddress;
            this.SubLoop = subloop;
        }

        /// <summary>
        /// Same fields as above, plus origin, timestamp and sync flag for the base. Assignment
        /// order does not matter, since every assignment is a plain store.
        /// </summary>
        public NMASTLoopFaultMessage(byte origin,
                                     DateTime dt,
                                     bool is_sync,
                                     eLoopFaultType type,
                                     byte cu,
                                     byte loop,
                                     byte fromTechnicalAddress,
                                     byte toTechnicalAddress,
                                     byte subloop,
                                     byte theState)
            : base(origin, 1790, dt, is_sync, theState)
        {
            this.FaultType = type;
            this.ControlUnit = cu;
            this.Loop = loop;
            this.FromTechnicalAddress = fromTechnicalAddress;
            this.ToTechnicalAddress = toTechnicalAddress;
            this.SubLoop = subloop;
        }

        /// <summary>
        /// Writes after the base fields in the exact order the reading constructor expects.
        /// FaultType goes out as one byte.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = ControlUnit;
            B.NextByte = Loop;
            B.NextByte = (byte)FaultType;
            B.NextByte = FromTechnicalAddress;
            B.NextByte = ToTechnicalAddress;
            B.NextByte = SubLoop;
        }

        /// <summary>
        /// Address 0 prints as "A"; any other value prints as its number.
        /// </summary>
        private string FromTechAddrStr
        {
            get
            {
                if (FromTechnicalAddress == 0)
                {
                    return "A";
                }
                else
                {
                    return FromTechnicalAddress.ToString();
                }
            }
        }

        /// <summary>
        /// Address 0 prints as "B", so a fault from 0 to 0 reads as the range A to B.
        /// </summary>
        private string ToTechAddrStr
        {
            get
            {
                if (ToTechnicalAddress == 0)
                {
                    return "B";
                }
                else
                {
                    return ToTechnicalAddress.ToString();
                }
            }
        }

        /// <summary>
        /// 255 means the fault concerns the whole loop and adds no sub-loop text. Any other value
        /// is formatted into the localized sub-loop phrase.
        /// </summary>
        private string SubLoopStr
        {
            get
            {
                if (SubLoop != 255)
                {
                    return string.Format(ControlUnitTexts.Latest.Texts.SubloopString, SubLoop);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public override string FaultEventDescription
        {

            get
            {
                // Open and short circuit patterns take the address range, the sub-loop text, loop
                // and control unit; the other types omit the addresses. Trim strips whitespace
                // left when parts such as the sub-loop text are empty. Example: an open circuit
                // with from 0, to 12, sub-loop 255, loop 3 and control unit 1 formats "A", "12",
                // "", 3 and 1. Unlisted fault types return an empty string.
                switch (FaultType)
                {
                    case eLoopFaultType.OpenCircuit:
                        return string.Format(ControlUnitTexts.Latest.Texts.OC_0_1FaultPattern, FromTechAddrStr, ToTechAddrStr, SubLoopStr, Loop, ControlUnit, "").Trim();
                    case eLoopFaultType.ShortCircuit:
                        return string.Format(ControlUnitTexts.Latest.Texts.SC_0_1FaultPattern, FromTechAddrStr, ToTechAddrStr, SubLoopStr, Loop, ControlUnit, "").Trim();
                    case eLoopFaultType.Earth:
                        return string.Format(ControlUnitTexts.Latest.Texts.LCNMASTLoopFaultPattern, SubLoopStr, Loop, ControlUnit, "").Trim();
                    case eLoopFaultType.InternalShortCircuit:
                        return string.Format(ControlUnitTexts.Latest.Texts.InternalShortCircuitLoopFaultPattern, SubLoopStr, Loop, ControlUnit, "").Trim();
                    case eLoopFaultType.MultipleFaults:
                        return string.Format(ControlUnitTexts.Latest.Texts.MultipleLoopFaultsPattern, SubLoopStr, Loop, ControlUnit, "").Trim();
                    case eLoopFaultType.FuseBlown:
                        return string.Format(ControlUnitTexts.Latest.Texts.FuseNMASTLoopFaultPattern, SubLoopStr, Loop, ControlUnit, "").Trim();
                    case eLoopFaultType.HighCurrent:
                        return string.Format(ControlUnitTexts.Latest.Texts.HighCurrentNMASTLoopFaultPattern, SubLoopStr, Loop, ControlUnit, "").Trim();
                    case eLoopFaultType.HighResistance:
                        return string.Format(ControlUnitTexts.Latest.Texts.HighResistanceNMASTLoopFaultPattern, SubLoopStr, Loop, ControlUnit, "").Trim();
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
