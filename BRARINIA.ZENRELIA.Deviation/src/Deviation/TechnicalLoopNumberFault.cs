/*
 * Represents a loop fault reported by the panel and turns it into display text. The constructor
 * stores the technical loop number, the raw panel fault type, the zone and the address, and
 * nothing reassigns these fields afterwards, so the object is fixed once it is built. FaultType,
 * FromSCI and ToSCI are recomputed through Types.Converter on every read, and Equals, GetHashCode
 * and ToString all build on those reads. ToString chooses one of three private pattern lookups by
 * the loop number's type, formats the pattern with loop, board and control unit numbers and cuts
 * the result to 40 characters, falling back to a generic line on any failure. Equals(object)
 * traces every comparison, and each trace calls ToString on both sides.
 */
using System;
using System.Diagnostics;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using EBL512 = BRARINIA.ZENRELIA.ControlUnitTexts.EBL512;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// A loop fault identified by technical loop number and panel fault type; zone and address are
	/// stored but take no part in equality or text.
	/// </summary>
	public class TechnicalLoopNumberFault : Fault
	{
		/// <summary>
		/// Read-only; its Type picks the ToString branch, and its Loop, Board and ControlUnit fill
		/// the pattern placeholders.
		/// </summary>
		public Types.TechnicalLoopNumber TechLoopNo
		{
			get
			{
				return _TechLoopNo;
			}
		}

                public Types.eEBL512LoopFaultType FaultType
                {
                        get
                        {
                                // The panel fault type is kept raw; this and FromSCI/ToSCI are all
                                // derived from it, so two faults with the same raw type always
                                // agree on all three.
                                return Types.Converter.Convert(_FaultType);
                        }
                }
                /// <summary>
                /// Recomputed from the raw fault type on every read; ToString treats a value of 0
                /// as an absent start bound and leaves it out of the format arguments.
                /// </summary>
                public int FromSCI
                {
                        get
                        {
                                return Types.Converter.FromSCI(_FaultType);
                        }
                }
                /// <summary>
                /// Like FromSCI, this is derived on each read; 0 counts as an absent end bound when
                /// ToString builds its argument list.
                /// </summary>
                public int ToSCI
                {
                        get
                        {
                                return Types.Converter.ToSCI(_FaultType);
                        }
                }

                public ushort Zone
                {
                        get
                        {
                                return _Zone;
                        }
                }
		public byte Address
		{
			get
			{
				return _Address;
			}
		}
		#region Constructors

               /// <summary>
               /// Zone and address are carried for callers only; Equals, GetHashCode and ToString
               /// ignore them.
               /// </summary>
               public TechnicalLoopNumberFault(int origin, FaultState theState, DateTime timestamp,
				Types.TechnicalLoopNumber techloopno,
				Types.eControlPanelEBL512LoopFaultType faulttype,
				ushort zone, byte address)
			:base (origin, theState, timestamp)
		{
			// The constructor only copies its arguments and validates nothing, so an unmapped
			// fault type or loop type shows up only later, when ToString falls back.
			_TechLoopNo = techloopno;
			_FaultType = faulttype;
			_Zone = zone;
			_Address = address;
		}

		#endregion


                #region Comparisons
		public override bool Equals(object obj)
		{
			// Null is rejected before any cast, but the trace line below still calls ToString on
			// this fault.
			if (obj == null) 
			{
				// Building this message runs the whole pattern lookup and formatting in ToString,
				// so even a null comparison pays for it.
				Trace.WriteLine("null equals " + this.ToString() + ": false");
				return false;
			}

			// The as cast lets subclasses of TechnicalLoopNumberFault through and turns any other
			// Fault type into null.
			TechnicalLoopNumberFault f = obj as TechnicalLoopNumberFault;
			if (f == null) 
			{
				// This uses obj's own ToString, so the trace shows the other object's text beside
				// this fault's text.
				Trace.WriteLine(obj.ToString() + " equals " + this.ToString() + ": false");
				return false;
			}
			
			// Equality is by loop number and the derived fault values only; the base fields such
			// as origin, state and timestamp are not compared here.
			bool ret = this.TechLoopNo.Equals(f.TechLoopNo) &&
				this.FaultType == f.FaultType &&
                                this.FromSCI == f.FromSCI &&
                                this.ToSCI == f.ToSCI;

			// Every call through the object overload writes one trace line and formats the texts
			// of both faults.
			Trace.WriteLine(obj.ToString() + " equals " + this.ToString() + ": " + ret);
			return ret;
		}

		/// <summary>
		/// Runs the same test as the object overload but without tracing, so the result matches
		/// while nothing is logged.
		/// </summary>
		public bool Equals(TechnicalLoopNumberFault F)
		{
			if (F == null)
			{
				return false;
			}
			return this.TechLoopNo.Equals(F.TechLoopNo) &&
				this.FaultType == F.FaultType &&
                                this.FromSCI == F.FromSCI &&
                                this.ToSCI == F.ToSCI;
		}

		/// <summary>
		/// Example: when FromSCI and ToSCI are both 5, they cancel under XOR and leave the loop
		/// number hash XOR the fault type value, so faults that differ only in equal SCI bounds can
		/// share a hash.
		/// </summary>
		public override int GetHashCode() 
               {
                        // Uses only the fields that Equals compares.
                        return TechLoopNo.GetHashCode() ^ ((int) FaultType) ^ FromSCI ^ ToSCI;
		}
		#endregion

                #region Multimediated fault handling
                /// <summary>
                /// Builds display text from the panel pattern matching the loop type; any failure,
                /// including a missing pattern or text shorter than 40 characters, falls through to
                /// the generic description at the end.
                /// </summary>
                public override string ToString()
		{
			// The try covers the lookups, string.Format and Substring alike; the empty catch below
			// swallows every exception type without logging.
			try 
			{
				// A loop number type outside these three cases matches nothing and goes straight
				// to the fallback text.
				switch (_TechLoopNo.Type)
				{
					case eTechnicalLoopNumberType.etlnLOOP:
                                                // Both bounds are read once into locals, so the
                                                // converter runs once per bound for this call.
                                                int start = FromSCI;
                                                int end = ToSCI;
                                                string p = GetNMASTFaultPattern();
                                                string s = string.Empty;
                                                // The argument list grows with each non-zero SCI
                                                // bound, so the pattern's placeholders must match
                                                // the count passed: two numbers plus zeros when both
                                                // are 0, one bound when only one is set, both when
                                                // both are set.
                                                if (start == 0)
                                                {
                                                        // string.Format ignores arguments beyond the
                                                        // pattern's placeholders, while a placeholder index
                                                        // past the last argument throws FormatException and
                                                        // ends in the fallback text.
                                                        if (end == 0)
                                                        {
                                                                // Example: FromSCI 0 and ToSCI 0 give Format(p,
                                                                // Loop, ControlUnit, 0, 0), so {2} and {3} read
                                                                // zeros.
                                                                s = string.Format(p, _TechLoopNo.Loop, _TechLoopNo.ControlUnit, 0, 0);
                                                        }
                                                        else
                                                        {
                                                                // Example: FromSCI 0 and ToSCI 7 give Format(p,
                                                                // Loop, ControlUnit, 7, 0, 0), so the end bound
                                                                // lands in {2}, the slot a start bound would take.
                                                                s = string.Format(p, _TechLoopNo.Loop, _TechLoopNo.ControlUnit, end, 0, 0);
                                                        }
                                                }
                                                else
                                                {
                                                        if (end == 0)
                                                        {
                                                                // Example: FromSCI 4 and ToSCI 0 give Format(p,
                                                                // Loop, ControlUnit, 4, 0, 0); this call and the one
                                                                // above pass the same shape, so the pattern cannot
                                                                // tell which bound it received.
                                                                s = string.Format(p, _TechLoopNo.Loop, _TechLoopNo.ControlUnit, start, 0, 0);
                                                        }
                                                        else
                                                        {
                                                                // Example: FromSCI 4 and ToSCI 9 give Format(p,
                                                                // Loop, ControlUnit, 4, 9, 0, 0), placing the start
                                                                // in {2} and the end in {3}.
                                                                s = string.Format(p, _TechLoopNo.Loop, _TechLoopNo.ControlUnit, start, end, 0, 0);
                                                        }
                                                }
                                                // Substring throws when the formatted text is
                                                // shorter than 40 characters; the catch below turns
                                                // that into the fallback text.
                                                return s.Substring(0, 40);

                                        // Conventional loops take their pattern from
                                        // GetBS4FaultPattern and format loop, board and control
                                        // unit numbers instead of SCI bounds.
                                        case eTechnicalLoopNumberType.etlnCONVENTIONAL:
						                {
                                                                string p2 = GetBS4FaultPattern();
                                                                // Only three fault types have a board-side pattern;
                                                                // any other leaves p2 null and falls to the
                                                                // fallback.
                                                                if (p2 != null)
                                                                {
                                                                        // The argument order is Loop, Board, ControlUnit,
                                                                        // then two zeros; as in the loop branch, the result
                                                                        // is cut to exactly 40 characters, and a shorter
                                                                        // text throws into the catch.
                                                                        return string.Format(p2, _TechLoopNo.Loop, _TechLoopNo.Board, _TechLoopNo.ControlUnit, 0, 0).Substring(0, 40);
                                                                }
						                // Break leaves the switch without returning, so a null
						                // pattern ends in the fallback text.
						                break;
						                }
					// ULMA loops use GetDET8FaultPattern with the same argument order as the
					// conventional branch.
					case eTechnicalLoopNumberType.etlnULMA:
						             {
                                                                string p3 = GetDET8FaultPattern();
                                                                if (p3 != null)
                                                                {
                                                                        return string.Format(p3, _TechLoopNo.Loop, _TechLoopNo.Board, _TechLoopNo.ControlUnit, 0, 0).Substring(0, 40);
                                                                }
						                break;
						             }
				} 
			} 
			catch {}
			// Reached for unknown loop types, missing patterns and any exception while formatting.
			return string.Format("TechnicalLoopNumberFault {0}, fault {1}, from {2}, to {3}", _TechLoopNo, _FaultType, FromSCI, ToSCI);
            }

                /// <summary>
                /// Maps the raw fault type to its event pattern; null means no pattern, which makes
                /// string.Format throw and ToString fall back.
                /// </summary>
                private string GetNMASTFaultPattern()
                {
                        // Matches on the raw panel enum rather than the converted FaultType, and
                        // takes its patterns from two classes, EBL512.Texts and
                        // EBL512.EBL512Texts.
                        switch (_FaultType)
                        {
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTFuseRemoved:
                                        return EBL512.Texts.FuseNMASTLoopFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTOpenOnBoard:
                                        return EBL512.Texts.OCNMASTLoopFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTShortOnBoard:
                                        return EBL512.Texts.SCNMASTLoopFaultEventPattern;
                                // Sub-code X0 has its own pattern, separate from the X1 to X7
                                // group below.
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROCCCX0:
                                        return EBL512.Texts.OC_CU_0FaultEventPattern;

                                // All these sub-codes share one pattern; the SCI bounds supplied
                                // by the caller distinguish them in the text.
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX1:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX2:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX3:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX4:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX5:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX6:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX7:
                                        return EBL512.Texts.OC_0_1FaultEventPattern;

                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX8:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FXA:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FXB:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FXC:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FXD:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FXE:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FXF:
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTCUZROC7FX13:
                                        return EBL512.Texts.OC_3_CUFaultEventPattern;

                                // The short-circuit group follows the open-circuit one: X0 alone,
                                // X1 to X7 sharing one pattern, then the higher sub-codes.
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZRISCCX0:
                                        return EBL512.Texts.SC_CU_0FaultEventPattern;

                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX1:
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX2:
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX3:
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX4:
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX5:
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX6:
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX7:
                                        return EBL512.Texts.SC_0_1FaultEventPattern;

                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9BX8:
                                        return EBL512.Texts.SC_3_CUFaultEventPattern;
                                // These short-circuit sub-codes read their pattern from
                                // EBL512Texts rather than Texts.
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9DXA:
                                        return EBL512.EBL512Texts.SC_3_CUFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9DXB:
                                        return EBL512.EBL512Texts.SC_3_CUFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9DXC:
                                        return EBL512.EBL512Texts.SC_3_CUFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9DXD:
                                        return EBL512.EBL512Texts.SC_3_CUFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9DXE:
                                        return EBL512.EBL512Texts.SC_3_CUFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9DXF:
                                        return EBL512.EBL512Texts.SC_3_CUFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelSCNMASTCUZROC9DX13:
                                        return EBL512.EBL512Texts.SC_3_CUFaultEventPattern;

                                // The numbering shifts by one here: CU0X0 maps to ASFProblem0,
                                // Problem0 to ASFProblem1, Problem1 to ASFProblem2 and Problem2 to
                                // ASFProblem3.
                                case eControlPanelEBL512LoopFaultType.cpelNMASTASFProblem0CU0X0:
                                        return EBL512.EBL512Texts.ASFProblem0FaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelNMASTASFProblem0:
                                        return EBL512.EBL512Texts.ASFProblem1FaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelNMASTASFProblem1:
                                        return EBL512.EBL512Texts.ASFProblem2FaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelNMASTASFProblem2:
                                        return EBL512.EBL512Texts.ASFProblem3FaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelNMASTShortCixrcuT2DirectionA:
                                        return EBL512.EBL512Texts.SCADirFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelNMASTShortCircuitDirectionB:
                                        return EBL512.EBL512Texts.SCBDirFaultEventPattern;

                                case eControlPanelEBL512LoopFaultType.cpelNMASTLCXEventNoInformation:
                                        return EBL512.EBL512Texts.LCNMASTLoopFaultEventPattern;

                                case eControlPanelEBL512LoopFaultType.cpelNMASTMultipleFaults:
                                        return EBL512.EBL512Texts.MultipleFaultsNMASTLoopFaultEventPattern;

                                // Any fault type not listed above leaves the switch here, and the
                                // method returns null below.
                                default:
                                        break;
                        }
                        return null;
                }

                /// <summary>
                /// Returns null for any fault type without a board pattern.
                /// </summary>
                private string GetBS4FaultPattern()
                {
                        // Only open on board, short on board and the DET8 high-current type are
                        // mapped; the switch has no default, so every other type reaches the null
                        // return.
                        switch (_FaultType)
                        {
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTOpenOnBoard:
                                        return EBL512.Texts.BS4OCFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTShortOnBoard:
                                        return EBL512.Texts.BS4SCFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelDET8HighCurrent:
                                        return EBL512.Texts.BS4HighCurrentFaultEventPattern;
                        }
                        return null;
                }

                /// <summary>
                /// Returns null for any fault type without a conventional-loop pattern.
                /// </summary>
                private string GetDET8FaultPattern()
                {
                        // Open and short on board are the same two fault types that
                        // GetBS4FaultPattern maps, but here they map to conventional-loop
                        // patterns, so the same fault reads differently on ULMA and conventional
                        // loops.
                        switch (_FaultType)
                        {
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTOpenOnBoard:
                                        return EBL512.Texts.ConventionalLoopOpenCircuitFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelOCNMASTShortOnBoard:
                                        return EBL512.Texts.ConventionalLoopShortCircuitFaultEventPattern;
                                // These two types are mapped only in this method, so they produce
                                // pattern text only on ULMA loops.
                                case eControlPanelEBL512LoopFaultType.cpelDET8LaXOnBoard:
                                        return EBL512.EBL512Texts.ConventionalLoopAlarmInputFaultEventPattern;
                                case eControlPanelEBL512LoopFaultType.cpelGXOnBoard:
                                        return EBL512.EBL512Texts.G3ExpansionBoardInputFaultEventPattern;
                        }
                        return null;
                }

                #endregion

                private Types.TechnicalLoopNumber _TechLoopNo;
		/// <summary>
		/// Kept in the control panel enum; the public FaultType property exposes the converted
		/// eEBL512LoopFaultType instead.
		/// </summary>
		private Types.eControlPanelEBL512LoopFaultType _FaultType;
		private ushort _Zone;
		private byte _Address;
	}
}
