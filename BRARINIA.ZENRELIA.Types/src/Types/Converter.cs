/*
 * Translates between the control panel's EBL512 loop fault codes, where open and short circuits
 * carry a segment position in their name, and the coarser eEBL512LoopFaultType.
 * Convert(eControlPanelEBL512LoopFaultType) keeps only the fault kind, while FromSCI and ToSCI
 * pull the position out as two integers, with SCICU (0) standing for the CU end.
 * Convert(eEBL512LoopFaultType, fromsci, tosci) goes the other way, handing open and short
 * circuits to ConvertEBL512OpenCircuitFault and ConvertEBL512ShortCircuitFault. A positioned code
 * therefore survives a round trip only when the caller keeps the kind and both integers together.
 * A separate method maps e1587DUFaultType onto eDUFaultType member by member.
 */
using System;

namespace BRARINIA.ZENRELIA.Types{
	
	/// <summary>
	/// G3 spesifikke konverteringsrutiner fra en typetype til den andre og omvendt.
	/// </summary>
	
	public static class Converter{

		/// <summary>
		/// Position number for the CU end of a segment; FromSCI, ToSCI and both builders treat 0
		/// this way, and a pair of zeros means no position is known.
		/// </summary>
		public const int SCICU = 0;

		//EBL512
		#region EBL512

		/// <summary>
		/// Konverterer fra SCI til zenrelia type. Denne konverterer alle EBL512 enumer i SCI..
		/// SCI-konstanten er inkludert for å hindre evt. tvetydigheter. (f.eks. i metoder med overload).
		/// </summary>
		public static eEBL512LoopFaultType Convert(eControlPanelEBL512LoopFaultType faulttype){

			// Only the fault kind survives: all sixteen OC_ codes collapse to OpenCircuit and all
			// sixteen SC_ codes to ShortCircuit, so a caller that needs the segment must also call
			// FromSCI and ToSCI on the same input.
			switch (faulttype){

				// FuseFault keeps its own kind, and the reverse Convert turns it back into
				// FuseFault, so it round-trips without any position.
				case eControlPanelEBL512LoopFaultType.FuseFault				: return eEBL512LoopFaultType.FuseFault; //kun 512
				case eControlPanelEBL512LoopFaultType.OCFault				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.SCFault				: return eEBL512LoopFaultType.ShortCircuit;

				// Each of these carries a segment that FromSCI and ToSCI can recover; only the
				// kind is returned here.
				case eControlPanelEBL512LoopFaultType.OC_CU_0				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_0_1				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_1_2				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_2_3				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_3_4				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_4_5				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_5_6				: return eEBL512LoopFaultType.OpenCircuit;		
				case eControlPanelEBL512LoopFaultType.OC_6_7				: return eEBL512LoopFaultType.OpenCircuit;	
				case eControlPanelEBL512LoopFaultType.OC_7_CU				: return eEBL512LoopFaultType.OpenCircuit;	
				case eControlPanelEBL512LoopFaultType.OC_6_CU				: return eEBL512LoopFaultType.OpenCircuit;	
				case eControlPanelEBL512LoopFaultType.OC_5_CU				: return eEBL512LoopFaultType.OpenCircuit;	
				case eControlPanelEBL512LoopFaultType.OC_4_CU				: return eEBL512LoopFaultType.OpenCircuit;	
				case eControlPanelEBL512LoopFaultType.OC_3_CU				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_2_CU				: return eEBL512LoopFaultType.OpenCircuit;	
				case eControlPanelEBL512LoopFaultType.OC_1_CU				: return eEBL512LoopFaultType.OpenCircuit;
				case eControlPanelEBL512LoopFaultType.OC_0_CU				: return eEBL512LoopFaultType.OpenCircuit;

				// SC_CU_0 maps to ShortCircuit like every other SC_ code, so a round trip through
				// Convert keeps it an SC_ code.
				case eControlPanelEBL512LoopFaultType.SC_CU_0				: return eEBL512LoopFaultType.ShortCircuit; //kun 512!!
				case eControlPanelEBL512LoopFaultType.SC_0_1				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_1_2				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_2_3				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_3_4				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_4_5				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_5_6				: return eEBL512LoopFaultType.ShortCircuit;		
				case eControlPanelEBL512LoopFaultType.SC_6_7				: return eEBL512LoopFaultType.ShortCircuit;	
				case eControlPanelEBL512LoopFaultType.SC_7_CU				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_6_CU				: return eEBL512LoopFaultType.ShortCircuit;	
				case eControlPanelEBL512LoopFaultType.SC_5_CU				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_4_CU				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_3_CU				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_2_CU				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_1_CU				: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.SC_0_CU				: return eEBL512LoopFaultType.ShortCircuit;

				// ASFProblem0 to ASFProblem3, SCADir, SCBDir and ShortCircuitInternal also become
				// ShortCircuit, but FromSCI and ToSCI both give 0 for them, so converting back
				// yields the plain SCFault rather than the original code.
				case eControlPanelEBL512LoopFaultType.ASFProblem0			: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.ASFProblem1			: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.ASFProblem2			: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.ASFProblem3			: return eEBL512LoopFaultType.ShortCircuit;

				case eControlPanelEBL512LoopFaultType.SCADir				: return eEBL512LoopFaultType.ShortCircuit; //kun 256
				case eControlPanelEBL512LoopFaultType.SCBDir				: return eEBL512LoopFaultType.ShortCircuit; //kun 256
				// LCFault and CablesMixed map onto each other, and the reverse Convert returns
				// LCFault, so this pair round-trips.
				case eControlPanelEBL512LoopFaultType.LCFault				: return eEBL512LoopFaultType.CablesMixed;

				// These four kinds each have a one-to-one partner in the reverse Convert, so none
				// of them needs a position to come back unchanged.
				case eControlPanelEBL512LoopFaultType.HighCurrent			: return eEBL512LoopFaultType.HighCurrent;
				case eControlPanelEBL512LoopFaultType.AlarmInputFault		: return eEBL512LoopFaultType.AlarmFromInput;
				case eControlPanelEBL512LoopFaultType.ShortCircuitInternal	: return eEBL512LoopFaultType.ShortCircuit;
				case eControlPanelEBL512LoopFaultType.MultipleFaults		: return eEBL512LoopFaultType.MultipleFaults;
				case eControlPanelEBL512LoopFaultType.G3ExpansionBoardInputFault : return eEBL512LoopFaultType.ExpansionBoardInputFault;
				// Any value not listed above comes back as OpenCircuit.
				default: return eEBL512LoopFaultType.OpenCircuit;
		}
		
	}


		/// <summary>
		/// Konverterer fra SCI EBL512 Typer til zenrelia types enum.
		/// </summary>
		public static int FromSCI(eControlPanelEBL512LoopFaultType faulttype){
			// Returns the first position in the code's name plus one, with CU as SCICU: OC_2_3
			// gives 3, OC_2_CU also gives 3, and OC_CU_0 gives 0. Both codes of a segment share
			// this value, so which way the code runs is carried only by ToSCI.
			switch (faulttype){
					
				// OCFault and SCFault name no segment, so both FromSCI and ToSCI give SCICU for
				// them, which the builders turn back into the same plain code.
				case eControlPanelEBL512LoopFaultType.OCFault			: return SCICU;
				case eControlPanelEBL512LoopFaultType.SCFault			: return SCICU;

				case eControlPanelEBL512LoopFaultType.OC_CU_0			: return SCICU;
				case eControlPanelEBL512LoopFaultType.OC_0_1			: return 1;
				case eControlPanelEBL512LoopFaultType.OC_1_2			: return 2;
				case eControlPanelEBL512LoopFaultType.OC_2_3			: return 3;
				case eControlPanelEBL512LoopFaultType.OC_3_4			: return 4;
				case eControlPanelEBL512LoopFaultType.OC_4_5			: return 5;
				case eControlPanelEBL512LoopFaultType.OC_5_6			: return 6;		
				case eControlPanelEBL512LoopFaultType.OC_6_7			: return 7;	
				case eControlPanelEBL512LoopFaultType.OC_7_CU			: return 8;	
				case eControlPanelEBL512LoopFaultType.OC_6_CU			: return 7;	
				case eControlPanelEBL512LoopFaultType.OC_5_CU			: return 6;	
				case eControlPanelEBL512LoopFaultType.OC_4_CU			: return 5;	
				case eControlPanelEBL512LoopFaultType.OC_3_CU			: return 4;
				case eControlPanelEBL512LoopFaultType.OC_2_CU			: return 3;	
				case eControlPanelEBL512LoopFaultType.OC_1_CU			: return 2;
				// The _CU codes count down from OC_7_CU (8) to OC_0_CU (1), lining up with the
				// fromsci switch in ConvertEBL512OpenCircuitFault.
				case eControlPanelEBL512LoopFaultType.OC_0_CU			: return 1;

				case eControlPanelEBL512LoopFaultType.SC_CU_0			: return SCICU;
				case eControlPanelEBL512LoopFaultType.SC_0_1			: return 1;
				case eControlPanelEBL512LoopFaultType.SC_1_2			: return 2;
				case eControlPanelEBL512LoopFaultType.SC_2_3			: return 3;
				case eControlPanelEBL512LoopFaultType.SC_3_4			: return 4;
				case eControlPanelEBL512LoopFaultType.SC_4_5			: return 5;
				case eControlPanelEBL512LoopFaultType.SC_5_6			: return 6;		
				case eControlPanelEBL512LoopFaultType.SC_6_7			: return 7;	
				case eControlPanelEBL512LoopFaultType.SC_7_CU			: return 8;	
				case eControlPanelEBL512LoopFaultType.SC_6_CU			: return 7;	
				case eControlPanelEBL512LoopFaultType.SC_5_CU			: return 6;	
				case eControlPanelEBL512LoopFaultType.SC_4_CU			: return 5;	
				case eControlPanelEBL512LoopFaultType.SC_3_CU			: return 4;
				case eControlPanelEBL512LoopFaultType.SC_2_CU			: return 3;	
				case eControlPanelEBL512LoopFaultType.SC_1_CU			: return 2;
				case eControlPanelEBL512LoopFaultType.SC_0_CU			: return 1;

				// Every other code, including FuseFault and the short-circuit codes without a
				// position, reads as SCICU.
				default: return SCICU;
			}
		}


		/// <summary>
		/// Konverterer fra SCI EBL512 Typer til zenrelia types enum.
		/// </summary>
		public static int ToSCI(eControlPanelEBL512LoopFaultType faulttype){
			// Returns the second position plus one for codes whose name ends in a number (OC_CU_0
			// gives 1, OC_2_3 gives 4) and SCICU for codes ending in _CU. This makes tosci nonzero
			// for the first group and zero with a nonzero fromsci for the second, which is how the
			// builders tell the two apart.
			switch (faulttype){
					
				case eControlPanelEBL512LoopFaultType.OCFault			: return SCICU;
				case eControlPanelEBL512LoopFaultType.SCFault			: return SCICU;

				case eControlPanelEBL512LoopFaultType.OC_CU_0			: return 1;
				case eControlPanelEBL512LoopFaultType.OC_0_1			: return 2;
				case eControlPanelEBL512LoopFaultType.OC_1_2			: return 3;
				case eControlPanelEBL512LoopFaultType.OC_2_3			: return 4;
				case eControlPanelEBL512LoopFaultType.OC_3_4			: return 5;
				case eControlPanelEBL512LoopFaultType.OC_4_5			: return 6;
				case eControlPanelEBL512LoopFaultType.OC_5_6			: return 7;		
				case eControlPanelEBL512LoopFaultType.OC_6_7			: return 8;	
				// A code ending in _CU gets 0 here; its segment is kept by FromSCI alone.
				case eControlPanelEBL512LoopFaultType.OC_7_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.OC_6_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.OC_5_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.OC_4_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.OC_3_CU			: return SCICU;
				case eControlPanelEBL512LoopFaultType.OC_2_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.OC_1_CU			: return SCICU;
				case eControlPanelEBL512LoopFaultType.OC_0_CU			: return SCICU;

				case eControlPanelEBL512LoopFaultType.SC_CU_0			: return 1;
				case eControlPanelEBL512LoopFaultType.SC_0_1			: return 2;
				case eControlPanelEBL512LoopFaultType.SC_1_2			: return 3;
				case eControlPanelEBL512LoopFaultType.SC_2_3			: return 4;
				case eControlPanelEBL512LoopFaultType.SC_3_4			: return 5;
				case eControlPanelEBL512LoopFaultType.SC_4_5			: return 6;
				case eControlPanelEBL512LoopFaultType.SC_5_6			: return 7;		
				case eControlPanelEBL512LoopFaultType.SC_6_7			: return 8;	
				case eControlPanelEBL512LoopFaultType.SC_7_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.SC_6_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.SC_5_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.SC_4_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.SC_3_CU			: return SCICU;
				case eControlPanelEBL512LoopFaultType.SC_2_CU			: return SCICU;	
				case eControlPanelEBL512LoopFaultType.SC_1_CU			: return SCICU;
				case eControlPanelEBL512LoopFaultType.SC_0_CU			: return SCICU;

				// Codes without a position give SCICU, so with FromSCI also giving 0 the pair
				// reads as no position.
				default: return SCICU;
			}
		}
		

		/// <summary>
		/// Konverterer fra zenrelia type til SCI EBL512FaultType gitt positjoner
		/// </summary>
		public static eControlPanelEBL512LoopFaultType Convert(eEBL512LoopFaultType faulttype, int fromsci, int tosci){
			// Kinds without a position map one-to-one, and only OpenCircuit and ShortCircuit read
			// fromsci and tosci. Worked trip: OC_4_CU gives OpenCircuit, FromSCI 5 and ToSCI 0,
			// and ConvertEBL512OpenCircuitFault(5, 0) returns OC_4_CU.
			switch (faulttype){

				case eEBL512LoopFaultType.FuseFault			: return eControlPanelEBL512LoopFaultType.FuseFault;
				// Both builders need the pair from FromSCI and ToSCI for the same code; mixing
				// values from different codes gives a different segment.
				case eEBL512LoopFaultType.OpenCircuit		: return ConvertEBL512OpenCircuitFault(fromsci, tosci);
				case eEBL512LoopFaultType.ShortCircuit		: return ConvertEBL512ShortCircuitFault(fromsci, tosci);
				case eEBL512LoopFaultType.CablesMixed		: return eControlPanelEBL512LoopFaultType.LCFault;
				case eEBL512LoopFaultType.HighCurrent		: return eControlPanelEBL512LoopFaultType.HighCurrent;
				case eEBL512LoopFaultType.AlarmFromInput	: return eControlPanelEBL512LoopFaultType.AlarmInputFault;
				case eEBL512LoopFaultType.MultipleFaults	: return eControlPanelEBL512LoopFaultType.MultipleFaults;
				case eEBL512LoopFaultType.ExpansionBoardInputFault : return eControlPanelEBL512LoopFaultType.G3ExpansionBoardInputFault;

				// Any other kind comes back as OCFault.
				default: return eControlPanelEBL512LoopFaultType.OCFault;
			}
		}


		/// <summary>
		/// Lager en enkelt Open Circuit Fault i SCI Format
		/// </summary>
		public static eControlPanelEBL512LoopFaultType ConvertEBL512OpenCircuitFault(int fromsci, int tosci){

			//  <sensor> - <modul>
			if (fromsci == 0 && tosci == 0) {
				// Both positions 0 means no segment is known, so the plain OCFault is returned.
				return eControlPanelEBL512LoopFaultType.OCFault;
			}

			//Fra SC til CU
			if (tosci == 0){
				// A tosci of 0 marks a code ending in _CU, so fromsci picks the segment: fromsci 3
				// gives OC_2_CU. A value outside 1 to 8, negatives included, gives OCFault.
				switch (fromsci){
					case 1		: return eControlPanelEBL512LoopFaultType.OC_0_CU;
					case 2		: return eControlPanelEBL512LoopFaultType.OC_1_CU;
					case 3		: return eControlPanelEBL512LoopFaultType.OC_2_CU;
					case 4		: return eControlPanelEBL512LoopFaultType.OC_3_CU;
					case 5		: return eControlPanelEBL512LoopFaultType.OC_4_CU;
					case 6		: return eControlPanelEBL512LoopFaultType.OC_5_CU;
					case 7		: return eControlPanelEBL512LoopFaultType.OC_6_CU;
					case 8		: return eControlPanelEBL512LoopFaultType.OC_7_CU;
					default		: return eControlPanelEBL512LoopFaultType.OCFault;
				}
			} //Fra CU til SC
			else {
				// Any nonzero tosci is used on its own and fromsci is not read: tosci 4 gives
				// OC_2_3 whatever fromsci holds, and tosci 1 gives OC_CU_0. A tosci outside 1 to 8
				// gives OCFault.
				switch (tosci){
					case 1		: return eControlPanelEBL512LoopFaultType.OC_CU_0;
					case 2		: return eControlPanelEBL512LoopFaultType.OC_0_1;
					case 3		: return eControlPanelEBL512LoopFaultType.OC_1_2;
					case 4		: return eControlPanelEBL512LoopFaultType.OC_2_3;
					case 5		: return eControlPanelEBL512LoopFaultType.OC_3_4;
					case 6		: return eControlPanelEBL512LoopFaultType.OC_4_5;
					case 7		: return eControlPanelEBL512LoopFaultType.OC_5_6;
					case 8		: return eControlPanelEBL512LoopFaultType.OC_6_7;
					default		: return eControlPanelEBL512LoopFaultType.OCFault;
				}
			}
		}


		/// <summary>
		/// Lager en enkelt Short Circuit Fault i SCI Format
		/// </summary>
		public static eControlPanelEBL512LoopFaultType ConvertEBL512ShortCircuitFault(int fromsci, int tosci){

			//  <sensor> - <modul>
			if (fromsci == 0 && tosci == 0) {
				// Same rules as ConvertEBL512OpenCircuitFault, with SC_ codes and SCFault as the
				// result whenever no segment can be picked.
				return eControlPanelEBL512LoopFaultType.SCFault;
			}

			//Fra SC til CU
			if (tosci == 0){
				// fromsci 1 gives SC_0_CU and 8 gives SC_7_CU, mirroring FromSCI for the SC_ _CU
				// codes.
				switch (fromsci){
					case 1		: return eControlPanelEBL512LoopFaultType.SC_0_CU;
					case 2		: return eControlPanelEBL512LoopFaultType.SC_1_CU;
					case 3		: return eControlPanelEBL512LoopFaultType.SC_2_CU;
					case 4		: return eControlPanelEBL512LoopFaultType.SC_3_CU;
					case 5		: return eControlPanelEBL512LoopFaultType.SC_4_CU;
					case 6		: return eControlPanelEBL512LoopFaultType.SC_5_CU;
					case 7		: return eControlPanelEBL512LoopFaultType.SC_6_CU;
					case 8		: return eControlPanelEBL512LoopFaultType.SC_7_CU;
					default		: return eControlPanelEBL512LoopFaultType.SCFault;
				}
			} //Fra CU til SC
			else {
				// tosci 1 gives SC_CU_0, which is how the SC_CU_0 case in the first Convert comes
				// back after a round trip; fromsci is not read in this branch.
				switch (tosci){
					case 1		: return eControlPanelEBL512LoopFaultType.SC_CU_0;
					case 2		: return eControlPanelEBL512LoopFaultType.SC_0_1;
					case 3		: return eControlPanelEBL512LoopFaultType.SC_1_2;
					case 4		: return eControlPanelEBL512LoopFaultType.SC_2_3;
					case 5		: return eControlPanelEBL512LoopFaultType.SC_3_4;
					case 6		: return eControlPanelEBL512LoopFaultType.SC_4_5;
					case 7		: return eControlPanelEBL512LoopFaultType.SC_5_6;
					case 8		: return eControlPanelEBL512LoopFaultType.SC_6_7;
					default		: return eControlPanelEBL512LoopFaultType.SCFault;
				}
			}
		}
		
			



		#endregion EBL512
		

		#region DU
		/// <summary>
		/// Maps each listed e1587DUFaultType to the eDUFaultType member of the same name. A value
		/// not listed also becomes AAUCommFault, so the result alone cannot tell it apart from a
		/// real AAUCommFault input.
		/// </summary>
		public static eDUFaultType ConvertToDUFaultType(e1587DUFaultType t) {
			switch (t) {
				case e1587DUFaultType.AAUCommFault:
					return eDUFaultType.AAUCommFault;
				case e1587DUFaultType.AAUFault:
					return eDUFaultType.AAUFault;
				case e1587DUFaultType.AAUSSDFault:
					return eDUFaultType.AAUSSDFault;
				case e1587DUFaultType.EPUCommFault:
					return eDUFaultType.EPUCommFault;
				case e1587DUFaultType.EPUFault:
					return eDUFaultType.EPUFault;
				case e1587DUFaultType.EPUSSDFault:
					return eDUFaultType.EPUSSDFault;
				case e1587DUFaultType.FBPCommFault:
					return eDUFaultType.FBPCommFault;
				case e1587DUFaultType.FBPFault:
					return eDUFaultType.FBPFault;
				case e1587DUFaultType.FBPSSDFault:
					return eDUFaultType.FBPSSDFault;
				default:
					return eDUFaultType.AAUCommFault;
			}
		}

		#endregion DU

	}

}
