/*
 * Holds the G3 counterparts of the G2 sizing and icon values, all with equal values, plus strings
 * and numbers that identify document and application versions. Each Current constant holds the
 * same text as its 2.0 entry. Moving to a new version therefore means editing the Current constant
 * together with the newest entry.
 */
using System;

namespace BRARINIA.ZENRELIA.G3
{
    public class Constants
    {
		public const int BlockSize = 16;    // Common size of resources
		public const int NumDET4580Inputs = 8;
		public const int NumRE4581Outputs = 8;
		public const int NumCURelayOutputs = 6;
		public const byte Global = 0xFF;    // Common value describing global or all
		public const uint NoInterlockingIndex = 1023;   // Common value for interlocking index not used
		// Numbers constants used by Display units
		public const int DisplayChars = 40;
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

		public const string CompanyLocalAppDataFolder = "BRARINIA Nordic AB";
		
		public const string DocumentVersionStringV_1_0 = "G3 1.0";
		public const string DocumentVersionStringV_1_0_1 = "G3 1.0.1";
		public const string DocumentVersionStringV_1_1 = "G3 1.1";
		public const string DocumentVersionStringV_1_0_2 = "G3 1.0.2";
		public const string DocumentVersionStringV_2_0 = "G3 2.0";
		/// <summary>
		/// Same text as DocumentVersionStringV_2_0.
		/// </summary>
		public const string DocumentVersionStringCurrent = "G3 2.0";

		public const string ApplicationVersionStringV_1_0 = "Win G3 1.0.0";
		public const string ApplicationVersionStringV_1_0_1 = "Win G3 1.0.1 AU-NZ";
		public const string ApplicationVersionStringV_1_1 = "WinG3 1.1.0";
		public const string ApplicationVersionStringV_1_1_1 = "WinG3 1.1.1";
		public const string ApplicationVersionStringV_1_1_2 = "WinG3 1.1.2 Beta 2";
		public const string ApplicationVersionStringV_1_1_Experimental = "WinG3 Experimental Version";
		public const string ApplicationVersionStringV_1_1_Aspo = "WinG3 Äspö";
		public const string ApplicationVersionStringV_1_0_2 = "WinG3 1.0.2";
		public const string ApplicationVersionStringV_2_0_0 = "EBLWin 2.0.0 Beta 3";
		/// <summary>
		/// Same text as ApplicationVersionStringV_2_0_0.
		/// </summary>
		public const string ApplicationVersionStringCurrent = "EBLWin 2.0.0 Beta 3";

		/// <summary>
		/// Numbers rise 1, 2, 3 and then jump to 10. V_1_1 and V_2_0 are both 10, so a comparison
		/// on these numbers alone can't tell a 1.1 document from a 2.0 one.
		/// </summary>
		public const int DocumentVersionNumberV_1_0 = 1;
		public const int DocumentVersionNumberV_1_0_1 = 2;
		public const int DocumentVersionNumberV_1_0_2 = 3;
		public const int DocumentVersionNumberV_1_1 = 10;
		public const int DocumentVersionNumberV_2_0 = 10;

		/// <summary>
		/// 30 is above both the highest eTreeViewImageIndex value of 27 and the highest Icon
		/// constant of 25.
		/// </summary>
		public const int NumberOfTreeViewIcons = 30;
    }
}
