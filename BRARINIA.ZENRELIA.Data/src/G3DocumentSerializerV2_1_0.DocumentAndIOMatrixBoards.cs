/*
 * Reads and writes a line-based, UTF-16 text format for a fire alarm document, where each section
 * opens with "START name" and closes with "END name", and holds indented "KEY value" lines.
 * ReadFromBackup walks the top-level sections and dispatches on the name. Document-wide sections
 * are read only for the first control unit and skipped otherwise, while every EBLG3CONTROLUNIT
 * section builds a new control unit and adds it to the document. The two Write overloads emit
 * sections in a fixed order, for the whole document or for one control unit. Nested helpers for IO
 * matrix boards, fan controls and webserver units share the reader and writer fields or take an
 * explicit stream. UpdateSelectiveAlarmPresentation and UpdateFanControlForMIO3361FC later turn
 * stored ids into object references.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
	{
		/// <summary>
		/// Starts as true; when true, ReadWebserverUnit derives a companion file name and loads the
		/// webserver data from it.
		/// </summary>
		private bool _fEBLWin = true;

		/// <summary>
		/// With fFirstControlUnit false, every document-wide section is skipped with SkipToEND, so
		/// only the control unit sections change the document.
		/// </summary>
		public void ReadFromBackup( IDocument doc, Stream S, bool fFirstControlUnit )
		{
			string[] Split = null;

			_Doc = doc;
			_System = _Doc.FireAlarmSystem;

			// The Unicode (UTF-16) encoding must match the one the Write overloads use, or the
			// lines will not parse.
			using( _SR = new StreamReader( S, System.Text.Encoding.Unicode ) )
			{
				// The first line is discarded without being checked.
				SR.ReadLine(); // skip dev line
				string line = SR.ReadLine(); // start project

				// The second line is either a START line or a bare Guid site identifier; anything
				// else makes the Guid constructor throw a FormatException.
				if( line.StartsWith( "START" ) )
				{
					// Splitting into at most two parts on space or tab turns "START SYSTEM" into
					// ["START", "SYSTEM"], keeping any further text in the second part.
					Split = line.Split( new char[] { ' ', '\t' }, 2 );
				}
				else // New site identifier add on to first line
				{
					Guid siteIdentifier = new Guid( line );
					_Doc.SiteIdentifier = siteIdentifier;
					Split = NextLine();
				}

				// Reading stops at end of input, or at a line that splits into a single token.
				while( Split != null && Split.Length > 1 )
				{
					if( Split[0] == "START" )
					{
						if( Split[1] == "DOCUMENTHISTORY" )
						{
							if( fFirstControlUnit )
							{
								ReadDocumentHistory();
							}
							else
							{
								SkipToEND( "DOCUMENTHISTORY" );
							}
						}
						else if( Split[1] == "CUID" )
						{
							if( fFirstControlUnit )
							{
								ReadCUId();
							}
							else
							{
								SkipToEND( "CUID" );
							}
						}
						else if( Split[1] == "CONVENTION" )
						{
							if( fFirstControlUnit )
							{
								ReadConvention();
							}
							else
							{
								SkipToEND( "CONVENTION" );
							}
						}
						else if( Split[1] == "ALGORITHMS" )
						{
							if( fFirstControlUnit )
							{
								ReadAlgorithms();
							}
							else
							{
								SkipToEND( "ALGORITHMS" );
							}
						}
						else if( Split[1] == "OUTPUTSIGNALPERIODS" )
						{
							if( fFirstControlUnit )
							{
								ReadOutputSignalPeriods();
							}
							else
							{
								SkipToEND( "OUTPUTSIGNALPERIODS" );
							}
						}
						else if( Split[1] == "SYSTEM" )
						{
							if( fFirstControlUnit )
							{
								ReadSystem();
							}
							else
							{
								SkipToEND( "SYSTEM" );
							}
						}
						else if( Split[1] == "EBLG3CONTROLUNIT" )
						{
							// The unit starts with an empty name and id 0, and ReadControlUnit
							// fills it in. It is held in _CurrentControlUnit because nested
							// readers such as ReadWebserverUnit use that field as the parent.
							_CurrentControlUnit = new G3ControlUnit( "", 0, _System );
							ReadControlUnit();
							_Doc.AddSerializing( this, _CurrentControlUnit );
							// Interlocking inputs and outputs are looked up by index only after
							// the unit has been added to the document, so the lookup runs against
							// a document that already holds this unit.
							foreach( InterlockingCombination IC in _CurrentControlUnit.InterlockingCombinations )
							{
								IC.SelectedInput = _Doc.FindInputWithInterlockingIndex( _CurrentControlUnit, ( int )IC.Id );
								IC.SelectedOutput = _Doc.FindOutputWithInterlockingIndex( _CurrentControlUnit, ( int )IC.Id );
							}
						}
						else if( Split[1] == "TEXTS" )
						{
							if( fFirstControlUnit )
							{
								// Existing records are cleared first, so the texts in the file
								// replace the current ones instead of being appended.
								_Doc.Texts.Records.Clear();
								ReadTexts( _Doc.Texts );
							}
							else
							{
								SkipToEND( "TEXTS" );
							}
						}
						else if( Split[1] == "TIMECHANNELS" )
						{
							if( fFirstControlUnit )
							{
								ReadTimeChannels();
							}
							else
							{
								SkipToEND( "TIMECHANNELS" );
							}
						}
						else if( Split[1] == "NATIONALHOLIDAYS" )
						{
							if( fFirstControlUnit )
							{
								ReadNationalHolidays();
							}
							else
							{
								SkipToEND( "NATIONALHOLIDAYS" );
							}
						}
						else if( Split[1] == "EXTERNALFAULTS" )
						{
							if( fFirstControlUnit )
							{
								ReadExternalFaults();
							}
							else
							{
								SkipToEND( "EXTERNALFAULTS" );
							}
						}
						else if( Split[1] == "TECHNICALWARNINGS" )
						{
							if( fFirstControlUnit )
							{
								ReadTechnicalWarnings();
							}
							else
							{
								SkipToEND( "TECHNICALWARNINGS" );
							}
						}
						else if( Split[1] == "EXTERNALTIMECHANNELS" )
						{
							if( fFirstControlUnit )
							{
								ReadExternalTimeChannels();
							}
							else
							{
								SkipToEND( "EXTERNALTIMECHANNELS" );
							}
						}
					}
					// At the top level, lines that are not START lines are ignored.
					Split = NextLine();
				}
			}

			// Marks the freshly loaded document as unmodified.
			_Doc.Modified = false;
		}

		/// <summary>
		/// Each selective alarm presentation entry holds only an id after reading. This rebuilds
		/// each unit's list from the control units actually found and drops ids with no match. It
		/// has to run after all control units are loaded, and the entries are collected in a
		/// separate collection because the list cannot change while it is being enumerated.
		/// </summary>
		public void UpdateSelectiveAlarmPresentation()
		{
			foreach( ControlUnit CU in _Doc.ControlUnits )
			{
				SelectiveAlarmPresentationControlUnitCollection SAPCUs = new SelectiveAlarmPresentationControlUnitCollection();
				foreach( AlarmPresentationSelectedControlUnit APSCU in CU.SelectiveAlarmPresentationControlUnits )
				{
					ControlUnit SelectedControlUnitFound = _Doc.FindControlUnit( APSCU.Id );
					if( SelectedControlUnitFound != null )
					{
						AlarmPresentationSelectedControlUnit NewAPSCU = new AlarmPresentationSelectedControlUnit( SelectedControlUnitFound );
						// Parent is set to the original collection, which receives the new entries
						// once it has been cleared.
						NewAPSCU.Parent = CU.SelectiveAlarmPresentationControlUnits;
						SAPCUs.Add( NewAPSCU );
					}
				}
				CU.SelectiveAlarmPresentationControlUnits.Clear();
				CU.SelectiveAlarmPresentationControlUnits.AddRange( SAPCUs.ToArray() );
			}
		}

		/// <summary>
		/// Reads one line of 30 flag characters into Doc.CUId; '0' gives false and any other
		/// character gives true. A trimmed line shorter than 30 characters throws, and a document
		/// that is not a DocumentG3 fails the cast.
		/// </summary>
		private void ReadCUId()
		{
			DocumentG3 Doc = ( DocumentG3 )_Doc;
			{
				string Ids = _SR.ReadLine().Trim();
				for( int i = 0; i < 30; ++i )
				{
					if( Ids[i] == '0' )
					{
						Doc.CUId[i] = false;
					}
					else
					{
						Doc.CUId[i] = true;
					}
				}
				// Consumes the "END CUID" line so the caller's next read starts after this
				// section.
				Ids = _SR.ReadLine();
			}
		}

		/// <summary>
		/// Writes every section for the whole document, with all control units in document order
		/// and the texts last.
		/// </summary>
		public void Write( IDocument doc, Stream S )
		{
			_Doc = doc;

			using( _SW = new StreamWriter( S, System.Text.Encoding.Unicode ) )
			{
				WriteVersion();
				WriteDocumentType();
				WriteSiteIdentifier();
				WriteCUIds();
				WriteDocumentHistory();
				WriteConvention();
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				WriteTimeChannels();
				WriteExternalTimeChannels( string.Empty );
				WriteExternalFaults( string.Empty );
				WriteTechnicalWarnings( string.Empty );
				WriteNationalHolidays();
				WriteSystem();

				foreach( ControlUnit CU in _Doc.ControlUnits )
				{
					// The shared field is updated before each unit is written so that nested
					// writers see the unit being serialized.
					_CurrentControlUnit = CU;
					WriteControlUnit( CU, false );
				}

				WriteTexts( _Doc.Texts, string.Empty );
			}
		}

		/// <summary>
		/// Writes one control unit with the document-wide sections it depends on. Document type,
		/// history and texts are left out, and true is passed to WriteControlUnit.
		/// </summary>
		public void Write( IDocument doc, Stream S, ControlUnit C )
		{
			_CurrentControlUnit = C;
			_Doc = doc;

			using( _SW = new StreamWriter( S, System.Text.Encoding.Unicode ) )
			{
				WriteVersion();
				WriteSiteIdentifier();
				WriteCUIds();
				WriteConvention();
				WriteAlgorithms();
				WriteOutputSignalPeriods();
				WriteTimeChannels();
				WriteExternalTimeChannels( string.Empty );
				WriteExternalFaults( string.Empty );
				WriteTechnicalWarnings( string.Empty );
				WriteNationalHolidays();
				WriteSystem();
				WriteControlUnit( C, true );
			}
		}

		/// <summary>
		/// Linear scan over the document's control units, returning on the first id match.
		/// </summary>
		private bool ControlUnitIdExist( uint Id )
		{
			foreach( ControlUnit controlUnit in _Doc.ControlUnits )
			{
				if( controlUnit.Id == Id )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Writes one flag per id from 0 to 29. For example, units with ids 0 and 2 give a tab
		/// followed by "101" and 27 zeros, which ReadCUId trims and reads back position by
		/// position.
		/// </summary>
		private void WriteCUIds()
		{
			_SW.WriteLine( "START CUID" );
			_SW.Write( "\t" );
			for( uint i = 0; i < 30; ++i )
			{
				if( ControlUnitIdExist( i ) )
				{
					_SW.Write( "1" );
				}
				else
				{
					_SW.Write( "0" );
				}
			}
			_SW.WriteLine();
			_SW.WriteLine( "END CUID" );
		}

		/// <summary>
		/// Reports version 1.
		/// </summary>
		public int VersionNumber { get { return 1; } }

		/// <summary>
		/// Reads key lines until "END FANCONTROL", ignoring unknown keys. GID is narrowed to a byte
		/// and SGID to a ushort, so a GID of 300 is stored as 44.
		/// </summary>
		private FanControl ReadFanControl( StreamReader R )
		{
			uint uiVar = 0;
			string sVar = string.Empty;
			FanControl F = new FanControl();
			string[] Split = NextLine( R );
			while( Split != null && Split.Length > 0 && !CheckEnd( Split, "FANCONTROL" ) )
			{
				if( Split[0] == "NAME" )
				{
					Assign( ref sVar, Split );
					F.Name = sVar;
				}
				else if( Split[0] == "ID" )
				{
					Assign( ref uiVar, Split );
					F.Id = uiVar;
				}
				else if( Split[0] == "GID" )
				{
					Assign( ref uiVar, Split );
					F.GlobalFanControlId = ( byte )uiVar;
				}
				else if( Split[0] == "SGID" )
				{
					Assign( ref uiVar, Split );
					F.SystemGlobalFanControlId = ( ushort )uiVar;
				}
				Split = NextLine( R );
			}

			return F;
		}

		/// <summary>
		/// Reads through the shared SR reader.
		/// </summary>
		private void ReadFanControls( EBLObjectCollection<FanControl> F )
		{
			// START FANCONTROLS
			ReadFanControls( SR, F );
		}

		private void ReadFanControls( StreamReader R, EBLObjectCollection<FanControl> F )
		{
			// START FANCONTROLS
			string[] Split = NextLine( R );
			while( Split != null && Split.Length > 0 && !CheckEnd( Split, "FANCONTROLS" ) )
			{
				if( Split[0] == "START" && Split[1] == "FANCONTROL" )
				{
					F.Add( ReadFanControl( R ) );
				}
				Split = NextLine( R );
			}
		}

		/// <summary>
		/// Produces the same lines as the overload that takes an explicit writer, but through the
		/// shared SW.
		/// </summary>
		private void WriteFanControl( FanControl F, string Indent )
		{
			SW.WriteLine( Indent + "START FANCONTROL" );
			SW.WriteLine( Indent + "\tNAME " + F.Name );
			SW.WriteLine( Indent + "\tID " + F.Id.ToString() );
			SW.WriteLine( Indent + "\tGID " + F.GlobalFanControlId.ToString() );
			SW.WriteLine( Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString() );
			SW.WriteLine( Indent + "END FANCONTROL" );
		}

		private void WriteFanControl( StreamWriter W, FanControl F, string Indent )
		{
			W.WriteLine( Indent + "START FANCONTROL" );
			W.WriteLine( Indent + "\tNAME " + F.Name );
			W.WriteLine( Indent + "\tID " + F.Id.ToString() );
			W.WriteLine( Indent + "\tGID " + F.GlobalFanControlId.ToString() );
			W.WriteLine( Indent + "\tSGID " + F.SystemGlobalFanControlId.ToString() );
			W.WriteLine( Indent + "END FANCONTROL" );
		}

		private void WriteFanControls( EBLObjectCollection<FanControl> F, string Indent )
		{
			WriteFanControls( SW, F, Indent );
		}

		/// <summary>
		/// Each fan control is nested one tab deeper than the enclosing FANCONTROLS lines.
		/// </summary>
		private void WriteFanControls( StreamWriter W, EBLObjectCollection<FanControl> F, string Indent )
		{
			W.WriteLine( Indent + "START FANCONTROLS" );
			foreach( FanControl FC in F.Items )
			{
				WriteFanControl( W, FC, Indent + "\t" );
			}

			W.WriteLine( Indent + "END FANCONTROLS" );
		}

		/// <summary>
		/// Writes every board of the collection through the shared SW writer.
		/// </summary>
		private void WriteIOMatrixBoards( EBLObjectCollection<IOMatrixBoard> B, string Indent )
		{
			SW.WriteLine( Indent + "START IOMATRIXBOARDS" );
			foreach( IOMatrixBoard B1 in B.Items )
			{
				WriteIOMatrixBoard( B1, Indent + "\t", SW );
			}

			SW.WriteLine( Indent + "END IOMATRIXBOARDS" );
		}

		/// <summary>
		/// After the common keys, the payload depends on BoardType. Generic boards write their
		/// output and input counts, then the OUTPUTS and INPUTS sections. FanControl boards write a
		/// FANCONTROLS section. ZoneControl boards write exactly MaxZonesInZoneControl zone
		/// numbers, one per line.
		/// </summary>
		public void WriteIOMatrixBoard( IOMatrixBoard B, string Indent, StreamWriter W )
		{
			W.WriteLine( Indent + "START IOMATRIXBOARD" );
			W.WriteLine( Indent + "\tNAME " + B.Name );
			W.WriteLine( Indent + "\tID " + B.Id.ToString() );
			W.WriteLine( Indent + "\tLED " + B.LEDTestOnLastInput.ToString() );
			W.WriteLine( Indent + "\tTYPE " + B.BoardType.ToString() );
			if( B.BoardType == IOMatrixBoard.eBoardType.Generic )
			{
				IOMatrixBoardGeneric IOBoard = ( IOMatrixBoardGeneric )B.Device;
				// The counts are written before the sections because ReadIOMatrixBoard sizes its
				// arrays from them when it reaches INPUTS and OUTPUTS.
				W.WriteLine( Indent + "\tO " + IOBoard.Outputs.Count.ToString() );
				W.WriteLine( Indent + "\tI " + IOBoard.Inputs.Count.ToString() );
				WriteOutputs( W, IOBoard.Outputs.Items.ToArray(), Indent + "\t" );
				WriteInputs( W, IOBoard.Inputs.Items.ToArray(), Indent + "\t" );
			}
			else if( B.BoardType == IOMatrixBoard.eBoardType.FanControl )
			{
				IOMatrixBoardFanControl IOBoard = ( IOMatrixBoardFanControl )B.Device;
				WriteFanControls( W, IOBoard.FanControls, Indent + "\t" );
			}
			else if( B.BoardType == IOMatrixBoard.eBoardType.ZoneControl )
			{
				IOMatrixBoardZoneControl IOBoard = ( IOMatrixBoardZoneControl )B.Device;
				W.WriteLine( Indent + "\tSTART ZONES" );
				for( uint i = 0; i < _Doc.Constants.MaxZonesInZoneControl; ++i )
				{
					W.WriteLine( Indent + "\t\t" + IOBoard.Zones[i].ToString() );
				}
				W.WriteLine( Indent + "\tEND ZONES" );
			}
			W.WriteLine( Indent + "END IOMATRIXBOARD" );
		}

		/// <summary>
		/// The casts of B.Device assume it matches the board type read from the TYPE line, which
		/// the writer always emits before any subsection. With fAddChildren true, the inputs and
		/// outputs read here are also registered with the document.
		/// </summary>
		public IOMatrixBoard ReadIOMatrixBoard( IDocument doc, StreamReader R, Loop parent, bool fAddChildren )
		{
			IOMatrixBoard B = new IOMatrixBoard( "", 0, parent );
			int Outputs = 0;
			int Inputs = 0;
			string sVar = string.Empty;
			uint uiVar = 0;
			bool bVar = false;
			string[] Split = NextLine( R );
			while( Split != null && Split.Length > 0 && !CheckEnd( Split, "IOMATRIXBOARD" ) )
			{
				// IOMATRIXBOARD
				if( Split[0] == "NAME" )
				{
					Assign( ref sVar, Split );
					B.Name = sVar;
				}
				else if( Split[0] == "ID" )
				{
					Assign( ref uiVar, Split );
					B.Id = uiVar;
				}
				else if( Split[0] == "LED" )
				{
					Assign( ref bVar, Split );
					B.LEDTestOnLastInput = bVar;
				}
				else if( Split[0] == "TYPE" )
				{
					// Enum.Parse is case-sensitive and throws an ArgumentException for a name that
					// is not an eBoardType member.
					B.BoardType = ( IOMatrixBoard.eBoardType )Enum.Parse( typeof( IOMatrixBoard.eBoardType ), Split[1] );
				}
				else if( Split[0] == "I" )
				{
					Assign( ref Inputs, Split );
				}
				else if( Split[0] == "O" )
				{
					Assign( ref Outputs, Split );
				}
				else if( Split[0] == "START" )
				{// START 
					if( Split[1] == "INPUTS" )
					{
						IOMatrixBoardGeneric IOBoard = ( IOMatrixBoardGeneric )B.Device;
						Input[] In = new Input[Inputs];
						for( int i = 0; i < Inputs; ++i )
						{
							// Each input is attached to the board and added to its collection
							// before ReadInputs fills in its values.
							In[i] = new Input { Parent = B };
							IOBoard.Inputs.Add( In[i] );
						}
						ReadInputs( R, In, fAddChildren );
						if( fAddChildren )
						{
							foreach( Input I in In )
							{
								_Doc.AddSerializing( this, I );
							}
						}
					}
					else if( Split[1] == "OUTPUTS" )
					{
						IOMatrixBoardGeneric IOBoard = ( IOMatrixBoardGeneric )B.Device;
						Output[] Outs = new Output[Outputs];
						for( int i = 0; i < Outputs; ++i )
						{
							// Outputs are created as RelayOutput instances with the board as
							// parent before ReadOutputs fills them.
							Outs[i] = new RelayOutput { Parent = B };
						}
						ReadOutputs( R, Outs );
						if( fAddChildren )
						{
							foreach( Output O in Outs )
							{
								_Doc.AddSerializing( this, O );
							}
						}
					}
					else if( Split[1] == "FANCONTROLS" )
					{
						ReadFanControls( R, ( ( IOMatrixBoardFanControl )B.Device ).FanControls );
						// Parents are set after reading, since ReadFanControl creates the fan
						// controls without one.
						foreach( FanControl F in ( ( IOMatrixBoardFanControl )B.Device ).FanControls.Items )
						{
							F.Parent = B;
						}
					}
					else if( Split[1] == "ZONES" )
					{
						IOMatrixBoardZoneControl IOBoard = ( IOMatrixBoardZoneControl )B.Device;
						// Reads exactly MaxZonesInZoneControl lines and parses the first token of
						// each as a uint; a non-numeric token throws.
						for( int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; ++i )
						{
							Split = NextLine( R );
							IOBoard.Zones[i] = uint.Parse( Split[0] );
						}
					}
				}
				Split = NextLine( R );
			}

			return B;
		}

		/// <summary>
		/// Reads boards through the shared SR reader until "END IOMATRIXBOARDS" and registers each
		/// one with the document as soon as it is read.
		/// </summary>
		private void ReadIOMatrixBoards( EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, Loop theLoop )
		{
			string[] Split = NextLine();
			while( Split != null && Split.Length > 0 && !CheckEnd( Split, "IOMATRIXBOARDS" ) )
			{
				if( Split[0] == "START" && Split[1] == "IOMATRIXBOARD" )
				{
					IOMatrixBoard IOMatrixBoard = ReadIOMatrixBoard( _Doc, SR, theLoop, true );
					_Doc.AddSerializing( this, IOMatrixBoard );
				}
				Split = NextLine();
			}
		}

		/// <summary>
		/// Replaces each MIO3361ForFanControl's stored system-global id with the fan control it
		/// refers to. It has to run after all control units and their boards are loaded, so the
		/// search can reach every fan control.
		/// </summary>
		public void UpdateFanControlForMIO3361FC()
		{
			foreach( ControlUnit CU in _Doc.ControlUnits )
			{
				foreach( Loop L in CU.Loops )
				{
					foreach( LoopUnit U in L.LoopUnits )
					{
						if( U is MIO3361ForFanControl )
						{
							( U as MIO3361ForFanControl ).FanControl = _Doc.FindFanControlWithSystemGlobalId(
								( U as MIO3361ForFanControl ).FanControlSystemGlobalId );
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the unit's keys until "END WEBSERVERUNIT", with _CurrentControlUnit as the parent,
		/// then optionally loads the companion webserver file.
		/// </summary>
		private WebserverUnit ReadWebserverUnit()
		{
			WebserverUnit theWebserverUni = new WebserverUnit( "", 0, _CurrentControlUnit );
			uint uiVar = 0;
			string sVar = string.Empty;
			string[] Split = NextLine();
			while( Split != null && Split.Length > 0 && !CheckEnd( Split, "WEBSERVERUNIT" ) )
			{
				// WEBSERVERUNIT
				if( Split[0] == "NAME" )
				{
					Assign( ref sVar, Split );
					theWebserverUni.Name = sVar;
				}
				else if( Split[0] == "ID" )
				{
					Assign( ref uiVar, Split );
					theWebserverUni.Id = uiVar;
				}
				else if( Split[0] == "HID" )
				{
					Assign( ref sVar, Split );
					theWebserverUni.HardwareId = sVar;
				}
				Split = NextLine();
			}

			// read webserver unit
			if( _fEBLWin )
			{
				// FileName = 'csName' + 'YYMMDD' + 'CU' + '##' + '.eblweb'
				// e.g. '150603CU03.eblweb'
				string hardwareId = theWebserverUni.HardwareId;
				// An empty hardware id is replaced by "000000" so the file name still has that
				// part.
				if( hardwareId == string.Empty )
				{
					hardwareId = "000000";
				}
				// The last three characters of FilePath are cut off. For example
				// "C:\site\plant.ebl", hardware id "150603" and unit id 3 give
				// "C:\site\plant.150603CU03.eblweb", because {2:00} pads the id to two digits.
				if( _Doc.FilePath.Length > 0 )
				{
					theWebserverUni.FileName = string.Format(
						"{0}{1}CU{2:00}.eblweb",
						_Doc.FilePath.Substring( 0, _Doc.FilePath.Length - 3 ),
						hardwareId,
						theWebserverUni.ParentControlUnit.Id );
				}
				// This load runs even when FilePath is empty and no file name has been set.
				theWebserverUni.ReadWebserverUnit();
			}

			return theWebserverUni;
		}

		/// <summary>
		/// Writes the section, then, only if the document file exists on disk, sets the companion
		/// file name and writes the webserver data.
		/// </summary>
		private void WriteWebserverUnit( WebserverUnit WU, string Indent )
		{
			_SW.WriteLine( Indent + "START WEBSERVERUNIT" );
			_SW.WriteLine( Indent + "\tNAME " + WU.Name );
			_SW.WriteLine( Indent + "\tID " + WU.Id.ToString() );
			_SW.WriteLine( Indent + "\tHID " + WU.HardwareId );
			_SW.WriteLine( Indent + "END WEBSERVERUNIT" );

			// FileName = 'csName' + 'YYMMDD' + 'CU' + '##' + '.eblweb'
			// e.g. '150603CU03.eblweb'
			if( File.Exists( _Doc.FilePath ) )
			{
				string parentFilename = Path.GetFileNameWithoutExtension( _Doc.FilePath );
				string parentFilePath = Path.GetDirectoryName( _Doc.FilePath );
				if( parentFilename != string.Empty )
				{
					string hardwareId = WU.HardwareId;
					if( hardwareId == string.Empty )
					{
						hardwareId = "000000";
					}
					// For "C:\site\plant.ebl", hardware id "150603" and unit id 3, this gives
					// "C:\site\plant.150603CU03.eblweb", the same name ReadWebserverUnit derives
					// for a three-letter extension.
					WU.FileName = string.Format(
						"{0}.{1}CU{2:00}.eblweb",
						string.Format( "{0}\\{1}", parentFilePath, parentFilename ),
						hardwareId,
						WU.ParentControlUnit.Id );
					WU.WriteWebserverUnit();
				}
			}
		}

		/// <summary>
		/// This serializer always reports the SystemG3 document type.
		/// </summary>
		public eDocumentType DocumentType
		{
			get
			{
				return eDocumentType.SystemG3;
			}
		}
	}
}
