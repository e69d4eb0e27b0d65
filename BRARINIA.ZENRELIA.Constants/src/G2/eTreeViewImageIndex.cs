/*
 * Names the tree-view image slots as an enum. Values 0 to 25 equal the Icon constants in both
 * Constants classes, and values 26 and 27 add wireless entries those classes lack.
 */
namespace BRARINIA.ZENRELIA.G2
{
	public enum eTreeViewImageIndex : int
	{
		ControlUnit = 0,
		NotUsed1 = 1,
		Loop = 2,
		OPT4301 = 3,
		ControlUnitInput = 4,
		ControlUnitOutput = 5,
		NotUsed2 = 6,
		MCP3333 = 7,
		AHD3308 = 8,
		EPS3366 = 9,
		SU2 = 10,
		ZI2821 = 11,
		Interlocking = 12,
		DisplayUnitLoop = 13,
		DisplayUnit = 14,
		ExpansionBoardCollection = 15,
		ExpansionBoard = 16,
		ASB3378 = 17,
		ASI3377 = 18,
		MIO3361 = 19,
		AMD4300 = 20,
		SCI4370 = 21,
		IOMatrixBoardCollection = 22,
		IOMatrixBoard = 23,
		FanControl = 24,
		ZoneControl = 25,
		WirelessBaseStation = 26,
		WirelessSmokeDetector = 27,
	}
}
