/*
 * Reads and writes the loop, IOM, expansion-board, 9908-unit and system sections of a line-based
 * text document, where each block opens with "START name" and closes with "END name", and every
 * nested level is indented by one more tab. Each reader pulls tokenised lines with NextLine and
 * matches the first token against known keys. When it meets a nested START, it hands off to the
 * matching reader, which consumes lines up to its own end marker, so the outer loop resumes just
 * after the nested block. Readers attach parsed objects to _CurrentControlUnit or _Doc, so that
 * state must be set before they run. Writers emit the same keys that the readers expect.
 */
using System;
using System.Collections.Generic;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Security.Cryptography;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Tasks;
using Resources = BRARINIA.ZENRELIA.Resources;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Class that handles load and save operations of a document in the 3.0 version of the .G3 format.
	/// </summary>
	public partial class G3DocumentSerializerV3_0	:	IDocumentSerializer
	{
		#region Implementation of IDocumentSerializer

		#region LOOP

		private void ReadLoop( ILoop L )
		{
			// Temporaries passed by ref to Assign; the uint ID is reused for every unsigned key
			// (ID, MANUALMAXCONSUMPTION, FLINELENGTH, NUMBEROF…), B for both flags and F for the
			// float cable values.
			string Name = string.Empty;
			uint ID = 0;

			bool B = false;

			float F = 0;

			// The loop stops on a null or empty line or when CheckEnd matches the LOOP end; lines
			// with keys not listed here are skipped without effect.
			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "LOOP"); s = NextLine() )
			{
				if (s[0] == "NAME")
				{
					Assign( ref Name, s);
					L.Name = Name;
				}
				else if (s[0] == "ID")
				{
					Assign( ref ID, s);
					L.Id = ID;
				}
				else if (s[0] == "DISABLE")
				{
					Assign( ref B, s);
					L.DisableAtStartup = B;
				}
				else if (s[0] == "USEMANUALMAXCONSUMPTION")
				{
					Assign(ref B, s);
					L.Consumption.UseManualTotalMaxConsumption = B;
				}
				else if (s[0] == "MANUALMAXCONSUMPTION")
				{
					Assign( ref ID , s);
					L.Consumption.ManualTotalMaxConsumption = ID;
				}
				else if (s[0] == "CRESISTANCE")
				{
					Assign( ref F, s);
					L.Consumption.CableResistance = F;
				}
				else if (s[0] == "CLENGTHUPPER")
				{
					Assign( ref F, s);
					L.Consumption.CableLengthUpperValue = F;
				}
				else if (s[0] == "CLENGTHLOWER")
				{
					Assign( ref F, s);
					L.Consumption.CableLengthLowerValue = F;
				}
				else if (s[0] == "FLINERESISTANCE")
				{
					Assign( ref F, s);
					L.Consumption.FeederLineResistance = F;
				}
				else if (s[0] == "FLINELENGTH")
				{
					Assign( ref ID, s);
					L.Consumption.FeederLineLength = ID;
				}
				else if (s[0] == "NUMBEROF2218")
				{
					Assign( ref ID, s);
					L.Consumption.NumberOf2218 = ID;
				}
				else if (s[0] == "NUMBEROF4418")
				{
					Assign( ref ID, s);
					L.Consumption.NumberOf4418 = ID;
				}
				else if ((s[0] == "START") && (s[1] == "LOOPUNITS"))
				{
					// ReadLoopUnits reads the whole LOOPUNITS block into L.LoopUnits, so lines
					// inside it never reach this loop.
					this.ReadLoopUnits( L.LoopUnits, L );
				}
			}
		}

		private void ReadLoops( EBLObjectCollection<Loop> Loops)
		{
			int Index = 0;

			// Each line of this block starts one LOOP, and loops are matched to the collection by
			// position: the first LOOP fills Loops[0], the second Loops[1], and so on.
			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "LOOPS"); s = NextLine() )
			{
				// The slightly unclear ++ behaviour is intentional and necessary. This is used to pass
				// reference by value to ReadLoop. The reference evaluates to a member of the collection
				// first, and the evaluates to the actual loop instance contained within it.
				ReadLoop( Loops[Index++] );
			}
		}

		private void ReadIOM( ILoop L )
		{
			string Name = string.Empty;
			uint ID = 0;

			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "IOM"); s = NextLine() )
			{
				if (s[0] == "NAME")
				{
					Assign( ref Name, s);
					L.Name = Name;
				}
				else if (s[0] == "ID")
				{
					Assign( ref ID, s);
					L.Id = ID;
				}
				else if ((s[0] == "START") && (s[1] == "IOMATRIXBOARDS"))
				{
					this.ReadIOMatrixBoards( L.IOMatrixBoards, L);
				}
			}
		}

		private void ReadIOMS( EBLObjectCollection<Loop > Loops)
		{
			int Index = 0;

			// As with LOOPS, the nth IOM block is read into the nth existing loop rather than into
			// a new object.
			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "IOMS"); s = NextLine() )
			{
				// The slightly unclear ++ behaviour is intentional and necessary. This is used to pass
				// reference by value to ReadIOM. The reference evaluates to a member of the collection
				// first, and the evaluates to the actual loop instance contained within it.
				ReadIOM( Loops[Index++] );
			}
		}
		#endregion

		#region EXPANSIONBOARDS

		#region DETLine

		private DETLine ReadDETLine()
		{
			DETLine D = new DETLine();

			bool B = false;

			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "DETLINE"); s = NextLine() )
			{
				// TYPE is parsed by enum member name, the same text WriteDETLine produces with
				// ToString.
				if (s[0] == "TYPE")
				{
					D.LineType = ( eDETLineType ) ( Enum.Parse (typeof( eDETLineType), s[1] ));
				}
				if (s[0] == "ALARMWHENSHORTCIRCUIT")
				{
					Assign(ref B, s );
					D.AlarmWhenShortCircuit = B;
				}
				else if ((s[0] == "START") && (s[1] == "ZONELINEALARMPOINT"))
				{
					// The alarm point is created only when its block is present, so a line written
					// as DISABLED keeps whatever alarm point the new DETLine starts with.
					D.DETAlarmPoint = new ZoneLineAlarmPoint();
					D.DETAlarmPoint.Parent = D;
					ReadZoneLineAlarmPoint( D.DETAlarmPoint );
				}
			}

			return D;
		}

		private void WriteDETLine( DETLine D, string Indent )
		{
			WL( Indent + "START DETLINE" );
			WL( Indent + "\t" + "TYPE " + D.LineType.ToString() );
			WL( Indent + "\t" + "ALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString() );

			// Disabled lines omit the alarm-point block, which is why readers must tolerate
			// DETAlarmPoint being null.
			if( D.LineType != eDETLineType.DISABLED )
				WriteZoneLineAlarmPoint( D.DETAlarmPoint , Indent + "\t");

			WL( Indent + "END DETLINE" );
		}

		#endregion

		private DET4580 ReadDET4580()
		{
			DET4580 D = new DET4580 ("", 0, _CurrentControlUnit);
			string Name = string.Empty;
			uint ID = 0;

			int Index = 0;

			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "DET4580"); s = NextLine() )
			{
				if (s[0] == "NAME")
				{
					Assign( ref Name, s);
					D.Name = Name;
				}
				else if (s[0] == "ID")
				{
					Assign( ref ID, s);
					D.Id = ID;
				}
				else if ((s[0] == "START") && (s[1] == "DETLINE"))
				{
					// Lines are stored by order of appearance and their Id is that position, e.g.
					// the third DETLINE block goes to DETLines[2] with Id 2; the parent links are
					// set here because ReadDETLine has no access to the board.
					D.DETLines[Index] = this.ReadDETLine();
					D.DETLines[Index].Id = ( uint ) Index;
					D.DETLines[Index].Parent = D;

					if (D.DETLines[Index].DETAlarmPoint != null)
						D.DETLines[Index].DETAlarmPoint.Parent = D.DETLines[Index];

					Index++;
				}
			}

			return D;
		}

		private void WriteDET4580( DET4580 D, string Indent )
		{
			WL( Indent + "START DET4580" );
			WL( Indent + "\t" + "NAME " + D.Name );
			WL( Indent + "\t" + "ID " + D.Id.ToString() );
			foreach (DETLine L in D.DETLines )
			{
				WriteDETLine( L, Indent + "\t" );
			}
			WL( Indent + "END DET4580" );
		}

		private RE4581 ReadRE4581()
		{
			RE4581 R = new RE4581 ("", 0, this._CurrentControlUnit);

			string Name = string.Empty;
			uint ID = 0;

			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "RE4581"); s = NextLine() )
			{
				if (s[0] == "NAME")
				{
					Assign( ref Name, s);
					R.Name = Name;
				}
				else if (s[0] == "ID")
				{
					Assign( ref ID, s);
					R.Id = ID;
				}
				else if ( (s[0] == "START") && ( s[1] == "OUTPUTS" ) )
				{
					// CreateOutputs gives the board a fresh output collection before ReadOutputs
					// fills it.
					R.CreateOutputs();
					ReadOutputs(R.Outputs);
				}
			}

			return R;
		}

		private void WriteRE4581( RE4581 R, string Indent )
		{
			WL( Indent + "START RE4581" );
			WL( Indent + "\t" + "NAME " + R.Name );
			WL( Indent + "\t" + "ID " + R.Id.ToString() );
			WriteOutputs( R.Outputs, Indent + "\t" );
			WL( Indent + "END RE4581" );
		}

		private GFBP4583 ReadGFBP4583()
		{
			GFBP4583 G = new GFBP4583( "", 0, _CurrentControlUnit );

			string Name = string.Empty;
			uint ID = 0;

			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "GFBP4583"); s = NextLine() )
			{
				if (s[0] == "NAME")
				{
					Assign( ref Name, s);
					G.Name = Name;
				}
				else if (s[0] == "ID")
				{
					Assign( ref ID, s);
					G.Id = ID;
				}
				else if ((s[0] == "START") && ( s[1] == "INPUTS" ) )
				{
					// Inputs and outputs are each created right before being read, so a board
					// whose file lacks one of these blocks never gets that collection created
					// here.
					G.CreateInputs();
					this.ReadInputs(G.Inputs, true);
				}
				else if ( (s[0] == "START") && ( s[1] == "OUTPUTS" ) )
				{
					G.CreateOutputs();
					ReadOutputs ( G.Outputs );
				}
			}

			return G;
		}

		private void WriteGFBP4583( GFBP4583 R, string Indent )
		{
			WL( Indent + "START GFBP4583" );
			WL( Indent + "\t" + "NAME " + R.Name );
			WL( Indent + "\t" + "ID " + R.Id.ToString() );
			WriteInputs( R.Inputs, Indent + "\t" );
			WriteOutputs( R.Outputs, Indent + "\t" );
			WL( Indent + "END GFBP4583" );
		}

		private void ReadExpansionBoards()
		{
			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "EXPANSIONBOARDS"); s = NextLine() )
			{
				// Only the three known board types are built; each new board is parented to the
				// control unit's expansion-board collection and then registered with the document
				// through AddSerializing.
				if( (s[0] == "START") )
				{
					if (s[1] == "DET4580")
					{
						EBLObject O = ReadDET4580();
						O.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing( this, O );
					}
					else if (s[1] == "RE4581")
					{
						EBLObject O = this.ReadRE4581();
						O.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing( this, O );
					}
					else if (s[1] == "GFBP4583")
					{
						EBLObject O = ReadGFBP4583();
						O.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing( this, O );
					}
				}
			}
		}

		private void WriteExpansionBoards( EBLObjectCollection<ExpansionBoard> Boards, string Indent )
		{
			WL( Indent + "START EXPANSIONBOARDS" );

			// The type test selects the writer; a board of any other type produces no block.
			foreach (ExpansionBoard X in Boards )
			{
				if (X is DET4580)
					WriteDET4580( X as DET4580, Indent + "\t" );
				else if (X is RE4581 )
					WriteRE4581( X as RE4581, Indent + "\t" );
				else if (X is GFBP4583 )
					WriteGFBP4583( X as GFBP4583, Indent + "\t" );
			}

			WL( Indent + "END EXPANSIONBOARDS" );
		}

		#endregion

		#region EightOutputsEightInputs9908

		private void Write9908Unit( EightOutputsEightInputs9908 LU, string Indent)
		{
			// A null unit writes nothing, so null slots in a collection are skipped.
			if( LU != null )
			{
				WL( Indent + "START 9908" );
				WL( Indent + "\t" + "ID " + LU.Id.ToString() );
				WL( Indent + "\t" + "NAME " + LU.Name );
				WriteOutputs( LU.GetOutputs(), Indent + "\t");
				WriteInputs( LU.GetInputs(), Indent + "\t");
				WL( Indent + "END 9908" );
			}
		}

		private EightOutputsEightInputs9908 Read9908()
		{
			string Name = string.Empty;
			uint ID = 0;

			// The unit is constructed without an owner; Read9908Collection sets its Parent
			// afterwards.
			EightOutputsEightInputs9908 M = new EightOutputsEightInputs9908( null );

			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "9908"); s = NextLine() )
			{
				if (s[0] == "NAME")
				{
					Assign( ref Name, s);
					M.Name = Name;
				}
				else if (s[0] == "ID")
				{
					Assign( ref ID, s);
					M.Id = ID;
				}
				else if ((s[0] == "START"))
				{
					// Outputs and inputs fill the unit's existing collections from GetOutputs and
					// GetInputs, and either order in the file is accepted.
					if (s[1] == "OUTPUTS")
					{
						ReadOutputs( M.GetOutputs());
					}
					else if (s[1] == "INPUTS")
					{
						ReadInputs( M.GetInputs(), false );
					}
				}
			}

			return M;
		}

		private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
		{
			WL( Indent + "START COLLECTION9908" );

			foreach (EightOutputsEightInputs9908 T in C.Items )
			{
				Write9908Unit( T, Indent + "\t" );
			}

			WL( Indent + "END COLLECTION9908");
		}

		private void Read9908Collection( EBLObjectCollection<EightOutputsEightInputs9908> C)
		{
			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "COLLECTION9908"); s = NextLine() )
			{
				if( (s[0] == "START") &&
				    (s[1] == "9908") )
				{
					EightOutputsEightInputs9908 Unit = Read9908();
					// The only link from the read unit to the control unit is this Parent
					// assignment.
					Unit.Parent = _CurrentControlUnit;
				}
			}
		}

		#endregion

		private void WriteExistingControlUnits()
		{
			// One character follows per possible control unit, in index order: '1' if present, '0'
			// otherwise. With a maximum of 4 and only units 0 and 2 present, the line is
			// "CONTROLUNITS 1010".
			W( "\t" + "CONTROLUNITS " );
			for( uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
			{
				if( _Doc.FindControlUnit(i) != null)
				{
					W('1');
				}
				else
				{
					W('0');
				}
			}
			WL();
		}

		private void WriteSystemData()
		{
			WL( "START SYSTEM" );
			WL( "\t" + "ID {0}", _Doc.FireAlarmSystem.Id );
			WL( "\t" + "NAME {0}", _Doc.FireAlarmSystem.Name );
			WriteExistingControlUnits();
			WL( "\t" + "SPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString() );
			WL( "\t" + Network + " " + _Doc.FireAlarmSystem.Network.ToString() );
			WL( "\t" + "MAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString() );
			WL( "\t" + "DOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString() );
			// The time is written as 24-hour hours and minutes, e.g. 07:30 or 19:05.
			WL( "\t" + "DOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm") );
			WL( "\t" + "DISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString() );
			WL( "\t" + "FLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString() );
			WL( "\t" + "ALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString() );
			WL( "\t" + "ALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString() );
			WL( "\t" + "NUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString() );
			WL( "\t" + "MULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString() );
			WL( "\t" + "SILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString() );
			WL( "\t" + "ZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString() );
			WL( "\t" + "ALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString() );
			WL( "\t" + "AAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString() );
			WL( "\t" + "AAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString() );
			WL( "\t" + "RESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString() );
			WL( "\t" + "GLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString() );
			WL( "\t" + "LATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString() );
			WL( "\t" + "REDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString() );
			WL( "\t" + "DAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString() );
			WL( "\t" + "PREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString() );
			WL( "\t" + "ENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString() );
			WL( "\t" + "TABBREMEN " + _Doc.FireAlarmSystem.TABBremen.ToString() );
			WL( "\t" + "DISZONENOTMCP " + _Doc.FireAlarmSystem.DisableZoneDoNotDisableMCP.ToString() );
			WL( "\t" + "SILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString() );
			WL( "\t" + "POLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString() );
			WL( "\t" + "LATCHATRDURINGTEST " + _Doc.FireAlarmSystem.LatchATRDuringTest.ToString() );
			WL( "\t" + "ACTIVATEKEYCABINETDURINGATRTEST " + _Doc.FireAlarmSystem.ActivateKeyCabinetDuringATRTest.ToString() );
			// The password is stored encrypted with Tools.EncryptString; ReadUserData decrypts
			// user passwords with the matching DecryptString call and the same key.
			WL( "\t" + "PASS " + Tools.EncryptString( _Doc.FireAlarmSystem.WindowsPassword.ToString(), "<encryption-key>" ));
			WL( "\t" + "DUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage );
			WL( "\t" + "NETWORKRINGORDER {0}", _Doc.FireAlarmSystem.NetworkRingOrder );
			// Only the first two lines of the text are kept. "A", newline, "B", newline, "C"
			// writes UD1 A and UD2 B and drops C. Split always returns at least one element, so
			// UD1 is written even for empty text.
			string[] uds = _Doc.FireAlarmSystem.UserDefinableText.Split( new string[] { System.Environment.NewLine }, StringSplitOptions.None);
			if ( uds.Length >= 1 )
			{
				WL( "\t" + "UD1 " + uds[0]);
			}
			if ( uds.Length >= 2 )
			{
				WL( "\t" + "UD2 " + uds[1]);
			}

			WriteTwoZoneDependencies( "\t" );
			WriteZoneGroups( "\t" );

			WriteUserData("\t");

			WL( "END SYSTEM" );
		}

		private void WriteTwoZoneDependencies( string Indent)
		{
			WL(Indent + "START 2ZDEP");
			for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
			{
				WL(Indent + "\t" + "ZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
			}

			WL(Indent + "END 2ZDEP");
		}

		private List<string> ReadTwoZoneDependencies()
		{
			List<string> ZD = new List<string>();

			for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "2ZDEP"); s = NextLine() )
			{
				// Every line inside the block becomes one entry, taken from its second token
				// without checking the key; a line with only a key adds an empty string so the
				// entry count is preserved.
				if (s.Length > 1) {
					ZD.Add( s[1] );
				} else {
					ZD.Add( string.Empty );
				}
			}

			return ZD;
		}

		private void WriteZoneGroups(string Indent)
		{
			WL(Indent + "START ZONEGROUPS");
			foreach (ZoneGroup z in _Doc.FireAlarmSystem.ZoneGroups)
			{
				WL(Indent + "\t" + "START ZONEGROUP");
				WL(Indent + "\t\t" + "ID " + z.Id.ToString());
				WL(Indent + "\t\t" + "NAME " + z.Name);
				WL(Indent + "\t\t" + "ZONES " + z.Zones);
				WL(Indent + "\t" + "END ZONEGROUP");
			}

			WL(Indent + "END ZONEGROUPS");
		}
		
		private static Boolean IsStart(string[] S, string category)
		{
			// Both checks require at least two tokens, so a bare START or END line never matches
			// and indexing S[1] cannot fail.
			return ( S != null ) && ( S.Length > 1 ) && ( S[ 0 ] == "START" ) && ( S[ 1 ] == category );
		}

		private static Boolean IsEnd(string[] S, string category)
		{
			return ( S != null ) && ( S.Length > 1 ) && ( S[ 0 ] == "END" ) && ( S[ 1 ] == category );
		}
		
		private void ReadZoneGroups()
		{
			// Existing groups are cleared first, so reading replaces the list instead of appending
			// to it.
			this._Doc.FireAlarmSystem.ZoneGroups.Clear();
			// Unlike the other readers, this loop does not stop on an empty line; only a null line
			// or END ZONEGROUPS ends it.
			for (string[] s = NextLine(); ( s != null ) && !IsEnd( s, "ZONEGROUPS" ); s = NextLine() ) {
				if (IsStart (s, "ZONEGROUP"))
				{
					_Doc.FireAlarmSystem.ZoneGroups.Add (ReadZoneGroup());
				}
			}
		}
		
		private ZoneGroup ReadZoneGroup()
		{
			ZoneGroup zoneGroup = new ZoneGroup();

			for (string[] s = NextLine(); ( s != null ) && !IsEnd( s, "ZONEGROUP" ); s = NextLine() ) {
				if (s[0] == "ID")
				{
					// ID is parsed with uint.Parse, so a non-numeric value throws rather than
					// being skipped.
					zoneGroup.Id = uint.Parse(s[1]);
				}
				else if (s.Length > 1)
				{
					if (s[0] == "NAME")
					{
						zoneGroup.Name = s[1];
					}
					else if (s[0] == "ZONES")
					{
						zoneGroup.Zones = s[1];
					}
				}
			}

			return zoneGroup;
		}

		private void WriteUserData( string Indent )
		{
			WL( Indent + "START UDATA");

			for( int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++ )
			{
				// Each user gets its own numbered block (UDATA0, UDATA1, …); the number is what
				// ReadUserData uses to find where each user ends.
				WL( Indent + "\t" + "START UDATA" + i.ToString());
				WL( Indent + "\t" + "NAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
				WL( Indent + "\t" + "INIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
				WL( Indent + "\t" + "PASS " + Tools.EncryptString( _Doc.FireAlarmSystem.UserDataList[i].Password, "<encryption-key>" ));
				WL( Indent + "\t" + "LEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
				WL( Indent + "\t" + "EBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
				WL( Indent + "\t" + "WEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
				WL( Indent + "\t" + "END UDATA" + i.ToString());
			}

			WL( Indent + "END UDATA" );
		}

		private List<UserData> ReadUserData()
		{
			List<UserData> l = new List<UserData>();

			// Exactly ten user blocks are read in sequence, each ending at END UDATA plus its
			// index, so the returned list holds ten entries.
			for ( uint j = 0; j < 10; j++ )
			{
				UserData u = new UserData();

				// The START UDATAj line carries no matching key and passes through the checks
				// unchanged.
				for( string[] s = NextLine(); (s != null) && (s.Length != 0) && !CheckEnd(s, "UDATA" + j.ToString())  ; s = NextLine() )
				{
					if (s[0] == "NAME")
					{
						// A NAME or INIT line without a value sets an empty string rather than
						// leaving the previous value.
						if( s.Length > 1 )
						{
							u.UserName = s[1];
						}
						else
						{
							u.UserName = string.Empty;
						}
					}

					if ( s[0] == "INIT" )
					{
						if( s.Length > 1 )
						{
							u.UserInitials = s[1];
						}
						else
						{
							u.UserInitials = string.Empty;
						}
					}

					if( s[0] == "PASS" )
					{
						string pw = string.Empty;
						try
						{
							// If decryption throws, including when the line has no value and s[1]
							// is out of range, the catch assigns a fixed fallback password instead
							// of aborting the load.
							pw = Tools.DecryptString( s[1], "<encryption-key>");
						}

						catch
						{
							pw = "12345678";
						}

						u.Password = pw;
					}

					if( s[0] == "LEVEL" )
					{
						// LEVEL, EBL and WEB are parsed strictly by Enum.Parse and Boolean.Parse,
						// so a malformed value throws out of the whole read.
						u.AccessLevel = (UserData.AccessType) Enum.Parse(typeof(UserData.AccessType), s[1]);
					}

					if( s[0] == "EBL" )
						u.AccessEBL = Boolean.Parse(s[1]);

					if( s[0] == "WEB" )
						u.AccessWEB = Boolean.Parse(s[1]);
				}

				l.Add(u);
			}

			return l;
		}

		#endregion
	}
}
