/*
 * Shared G2 sizing values and tree-view image indices, all compile-time constants. The Icon values
 * from 0 to 25 match eTreeViewImageIndex member for member, so a change to one list needs the same
 * change in the other.
 */
namespace BRARINIA.ZENRELIA.G2
{
	public class Constants
	{
		public const int BlockSize = 16;	// Common size of resources

		public const int NumDET4580Inputs = 8;
		public const int NumRE4581Outputs = 8;
		public const int NumCURelayOutputs = 6;

		/// <summary>
		/// 0xFF is the largest value a byte can hold. G3 Constants keeps this value under the name
		/// Global.
		/// </summary>
		public const byte GlobalBlock = 0xFF;
		public const uint NoInterlockingIndex = 1023;

		// Numbers constants used by Display units
		public const int DisplayChars = 40;
		/// <summary>
		/// With DisplayChars this gives 40 × 2 = 80 characters for one full display.
		/// </summary>
		public const int DisplayRows = 2;

		// Icon indices for tree views
		public const int IconControlUnit = 0;
		public const int IconNotUsed = 1;
		public const int IconLoop = 2;
		public const int IconOPT4301 = 3;
		public const int IconInput = 4;
		public const int IconOutput = 5;
		public const int IconNotUsed2 = 6;
		public const int IconMCP3333 = 7;
		public const int IconAHD3308 = 8;
		public const int IconEPS3366 = 9;
		public const int IconSU2_3364 = 10;
		public const int IconZI1_2821 = 11;
		public const int IconInterlocking = 12;
		public const int IconRS485Line = 13;
		public const int IconRS485Unit = 14;
		public const int IconExpansionBoardCollection = 15;
		public const int IconDET8OrRE8 = 16;
		public const int IconASB3378 = 17;
		public const int IconASI3377 = 18;
		public const int IconMIO3361 = 19;
		public const int IconAMD4300 = 20;
		public const int IconSCI4370 = 21;
		public const int IconIOMatrixBoardCollection = 22;
		public const int IconIOMatrixBoardGeneric = 23;
		public const int IconFanControl = 24;
		public const int IconZoneControl = 25;

		public const int KeyCabinetZone = 1000;
	}
}
