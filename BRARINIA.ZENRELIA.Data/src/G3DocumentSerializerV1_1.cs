/*
 * Reads and writes a plain-text document format in which each section is a START name line, then
 * indented KEY value lines, then an END name line. The sections cover the convention number,
 * algorithms, output signal periods, text records and inputs. Writers emit straight to _SW.
 * Readers pull lines through NextLine, which trims each line and splits off its keyword, and stop
 * when CheckEnd sees the matching END line. Each reader expects its START line to have been
 * consumed already and reads its body through the END line, handing parsed objects to _Doc through
 * AddSerializing.
 */
using System;
using System.IO;

using BRARINIA.ZENRELIA.Data.Units;

using Constants = BRARINIA.ZENRELIA.Constants;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV1_1 : IDocumentSerializer
	{

		/// <summary>
		/// Optional progress bar; when it is null, or when _FileSize is 0, NextLine leaves progress
		/// untouched.
		/// </summary>
		ProgressBar _OpenSaveProgressBar;
		public ProgressBar OpenSaveProgressBar { get => _OpenSaveProgressBar; set => _OpenSaveProgressBar = value; }
		/// <summary>
		/// Byte length used as the denominator of the read progress percentage; being readonly, it
		/// is fixed once the serializer is constructed.
		/// </summary>
		readonly long _FileSize;
		/// <summary>
		/// Source for every Write method and target for every Read method, through AddSerializing,
		/// FindTimeChannel and FindAlgorithm.
		/// </summary>
		IDocument _Doc;
		/// <summary>
		/// Passed to the constructor of every algorithm and output signal period created while
		/// reading.
		/// </summary>
		EBLSystem _System;
				
		ControlUnit _CurrentControlUnit;
		public ControlUnit CurrentControlUnit { get => _CurrentControlUnit; set => _CurrentControlUnit = value; }

		/// <summary>
		/// Writer and reader used by all Write and Read methods that take no stream argument; they
		/// must be assigned through SW and SR before use.
		/// </summary>
		StreamWriter _SW;
		StreamReader _SR;

		public string DocumentVersionString => "G3 1.1";
		public StreamWriter SW { get => _SW; set => _SW = value; }
		public StreamReader SR { get => _SR; set => _SR = value; }

		#region Utility
		string[] NextLine() => NextLine(_SR);
		/// <summary>
		/// Returns null at end of stream. Otherwise it trims the line and splits it at its first
		/// space or tab into at most two parts, so a value keeps its inner spaces: "NAME Main hall"
		/// gives ["NAME", "Main hall"]. A line with no separator gives one element, and a blank
		/// line gives [""]. Only the first separator splits, so in "ID  5" the value is " 5".
		/// </summary>
		string[] NextLine(StreamReader R)
		{
			string Line;
			Line = R.ReadLine();
			if (_OpenSaveProgressBar != null && _FileSize != 0 )
			{
				// Percentage by integer division of the reader's byte position: position 2500 in a
				// 10000-byte file gives 25. The position counts bytes already pulled into the
				// reader's buffer, so it can run ahead of the lines returned so far.
				_OpenSaveProgressBar.Value = (int)(100 * (long)_SR.BaseStream.Position / _FileSize);
			}
			if (Line != null)
			{
				Line = Line.Trim();
				return Line.Split(new char[] { ' ', '\t' }, 2);
			}
			else return null;
		}
		/// <summary>
		/// Matches both "END SMOKE", split as ["END", "SMOKE"], and a single token "ENDSMOKE",
		/// because the two parts are joined without a space before the case-sensitive comparison
		/// with "END" + EndString.
		/// </summary>
		bool CheckEnd(string[] S, string EndString)
		{
			if (S.Length == 1)
			{
				return S[0] == "END" + EndString;
			}
			else
			{
				return S[0] + S[1] == "END" + EndString;
			}
		}
		/// <summary>
		/// The Assign overloads leave Variable unchanged when the line has no value, and otherwise
		/// parse Values[1], throwing on text the type cannot parse, such as "-1" for UInt32.
		/// </summary>
		void Assign(ref UInt32 Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = UInt32.Parse(Values[1]);
			}
		}
		void Assign(ref int Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = Int32.Parse(Values[1]);
			}
		}
		void Assign(ref bool Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = bool.Parse(Values[1]);
			}
		}
		/// <summary>
		/// Unlike the numeric overloads, a missing value resets the string to empty instead of
		/// keeping its old content.
		/// </summary>
		void Assign(ref string Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = Values[1];
			}
			else Variable = string.Empty;
		}
		/// <summary>
		/// Resolves a time channel through _Doc by the name on the line; a keyword with no value
		/// sets null.
		/// </summary>
		void AssignTimeChannel(ref EBLObject Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = _Doc.FindTimeChannel(Values[1]);
			}
			else Variable = null;
		}
		/// <summary>
		/// Resolves an algorithm through _Doc by the name on the line, passing the algorithm type
		/// and loop unit type along; a keyword with no value sets null.
		/// </summary>
		void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
		{
			if (Values.Length > 1)
			{
				Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
			}
			else Variable = null;
		}
		/// <summary>
		/// Name is written directly before the object's name with nothing in between, so it must
		/// end with its own space or tab for NextLine to split the pair. A null object writes the
		/// key alone, which the Assign helpers read back as a missing value.
		/// </summary>
		void WriteEBLObject(string Name, EBLObject Variable)
		{
			if (Variable != null)
			{
				_SW.WriteLine(Name + Variable.Name);
			}
			else
			{
				_SW.WriteLine(Name);
			}
		}		
		#endregion

		#region Convention

		void WriteDocumentHistory()
		{
		}
		void ReadDocumentHistory()
		{
		}
		/// <summary>
		/// Writes a three-line section whose middle line ReadConvention parses.
		/// </summary>
		void WriteConvention()
		{
			_SW.WriteLine( "START CONVENTION" );
			_SW.WriteLine( "\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString() );
			_SW.WriteLine( "END CONVENTION" );
		}
		/// <summary>
		/// Reads exactly two lines. The value on the first becomes ConventionId whatever its
		/// keyword, and the second, expected to be END CONVENTION, is discarded without being
		/// checked.
		/// </summary>
		void ReadConvention()
		{
			string[] V = NextLine();
			_Doc.ConventionId = Int32.Parse( V[1] );
			V = NextLine();
		}
		#endregion

		#region Algorithms

		/// <summary>
		/// Each algorithm writer emits ID, LOOPUNITTYPE, NAME and ABBREVIATION first, then its own
		/// fields, inside a START/END pair at one tab. The matching reader accepts these keys in
		/// any order.
		/// </summary>
		void WriteSmokeAlgorithm(SmokeAlgorithm A)
		{
			_SW.WriteLine( "\tSTART SMOKE" );
			_SW.WriteLine( "\t\tID " + A.Id.ToString() );
			_SW.WriteLine( "\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString() );
			_SW.WriteLine( "\t\tNAME " + A.Name );
			_SW.WriteLine( "\t\tABBREVIATION " + A.Abbreviation );
			_SW.WriteLine( "\t\tOFFSETSMOULDERING " + A.OffsetSmouldering.ToString() );
			_SW.WriteLine( "\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString() );
			_SW.WriteLine( "\t\tOFFSETALARM " + A.OffsetAlarm.ToString() );
			_SW.WriteLine( "\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString() );
			_SW.WriteLine( "\t\tSTEP " + A.Step.ToString() );
			_SW.WriteLine( "\tEND SMOKE" );
		}

		void WriteFixedAlgorithm(FixedAlgorithm A)
		{
			_SW.WriteLine( "\tSTART FIXED" );
			_SW.WriteLine( "\t\tID " + A.Id.ToString() );
			_SW.WriteLine( "\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString() );
			_SW.WriteLine( "\t\tNAME " + A.Name );
			_SW.WriteLine( "\t\tABBREVIATION " + A.Abbreviation );
			_SW.WriteLine( "\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString() );
			_SW.WriteLine( "\t\tLEVELALARM " + A.LevelAlarm.ToString() );
			_SW.WriteLine( "\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString() );
			_SW.WriteLine( "\tEND FIXED" );
		}

		void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
		{
			_SW.WriteLine( "\tSTART DIFFFIXED" );
			_SW.WriteLine( "\t\tID " + A.Id.ToString() );
			_SW.WriteLine( "\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString() );
			_SW.WriteLine( "\t\tNAME " + A.Name );
			_SW.WriteLine( "\t\tABBREVIATION " + A.Abbreviation );
			_SW.WriteLine( "\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString() );
			_SW.WriteLine( "\t\tLEVELALARM " + A.LevelAlarm.ToString() );
			_SW.WriteLine( "\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString() );
			_SW.WriteLine( "\t\tDELAYTIME " + A.DelayTime.ToString() );
			_SW.WriteLine( "\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown.ToString() );
			_SW.WriteLine( "\t\tSTEPDOWN " + A.StepDown.ToString() );
			_SW.WriteLine( "\tEND DIFFFIXED" );
		}

		void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
		{
			_SW.WriteLine( "\tSTART COMBINED" );
			_SW.WriteLine( "\t\tID " + A.Id.ToString() );
			_SW.WriteLine( "\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString() );
			_SW.WriteLine( "\t\tNAME " + A.Name );
			_SW.WriteLine( "\t\tABBREVIATION " + A.Abbreviation );
			_SW.WriteLine( "\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString() );
			_SW.WriteLine( "\t\tOFFSETALARM " + A.OffsetAlarm.ToString() );
			_SW.WriteLine( "\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString() );
			_SW.WriteLine( "\t\tLEVELALARM " + A.LevelAlarm.ToString() );
			_SW.WriteLine( "\tEND COMBINED" );
		}

		void WriteClassicAlgorithm(ClassicAlgorithm A)
		{
			_SW.WriteLine( "\tSTART CLASSIC" );
			_SW.WriteLine( "\t\tID " + A.Id.ToString() );
			_SW.WriteLine( "\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString() );
			_SW.WriteLine( "\t\tNAME " + A.Name );
			_SW.WriteLine( "\t\tABBREVIATION " + A.Abbreviation );
			_SW.WriteLine( "\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString() );
			_SW.WriteLine( "\t\tOFFSETALARM " + A.OffsetAlarm.ToString() );
			_SW.WriteLine( "\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString() );
			_SW.WriteLine( "\t\tSAMPLEINTERVAL " + A.SampleInterval.ToString() );
			_SW.WriteLine( "\tEND CLASSIC" );
		}

		/// <summary>
		/// Emits one block per algorithm, chosen by the first cast that succeeds in the order
		/// smoke, fixed, diff-fixed, combined, classic. An algorithm of none of these types is left
		/// out of the file.
		/// </summary>
		void WriteAlgorithms()
		{
			_SW.WriteLine( "START ALGORITHMS" );
			foreach( Algorithm A in _Doc.Algorithms )
			{
				SmokeAlgorithm SA = A as SmokeAlgorithm;
				FixedAlgorithm IA = A as FixedAlgorithm;
				DiffFixedAlgorithm DIFA = A as DiffFixedAlgorithm;
				CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
				ClassicAlgorithm CA = A as ClassicAlgorithm;
				if( SA != null )
				{
					WriteSmokeAlgorithm(SA);
				}
				else if( IA != null )
				{
					WriteFixedAlgorithm(IA);
				}
				else if( DIFA != null )
				{
					WriteDiffFixedAlgorithm(DIFA);
				}
				else if( CDA != null )
				{
					WriteCombinedDecisionAlgorithm(CDA);
				}
				else if( CA != null )
				{
					WriteClassicAlgorithm(CA);
				}
			}
			_SW.WriteLine( "END ALGORITHMS" );
		}

		/// <summary>
		/// The block reads until "END SMOKE" or end of stream. Keywords may come in any order,
		/// unknown keywords are ignored, and fields not present keep the constructor's values. A
		/// NAME or ABBREVIATION with no value reads as empty; any other known keyword with no
		/// value throws on v[1].
		/// </summary>
		Algorithm ReadSmokeAlgorithm()
		{
			SmokeAlgorithm SA = new SmokeAlgorithm(_System);

			string[] v = NextLine();
			while(v != null && v.Length != 0 && !CheckEnd( v, "SMOKE" ))
			{
				if( v[0] == "ID" )
				{
					SA.Id = UInt32.Parse( v[1] );
				}
				else if( v[0] == "NAME" )
				{
					SA.Name = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "ABBREVIATION" )
				{
					SA.Abbreviation = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "LOOPUNITTYPE" )
				{
					SA.LoopUnitType = uint.Parse( v[1] );
				}
				else if( v[0] == "OFFSETSMOULDERING" )
				{
					SA.OffsetSmouldering = uint.Parse( v[1] );
				}
				else if( v[0] == "OFFSETPREWARNING" )
				{
					SA.OffsetPreWarning = uint.Parse( v[1] );
				}
				else if( v[0] == "OFFSETALARM" )
				{
					SA.OffsetAlarm = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELHEAVYSMOKE" )
				{
					SA.LevelHeavySmoke = uint.Parse( v[1] );
				}
				else if( v[0] == "STEP" )
				{
					SA.Step = uint.Parse( v[1] );
				}
				v = NextLine();
			}

			return SA;
		}

		/// <summary>
		/// Same loop as ReadSmokeAlgorithm, ending at END FIXED and taking the three LEVEL keys
		/// besides the common ones.
		/// </summary>
		Algorithm ReadFixedAlgorithm()
		{
			Algorithm A = new FixedAlgorithm(_System);
			FixedAlgorithm IA = A as FixedAlgorithm;

			string[] v = NextLine();
			while(v != null && v.Length != 0 && !CheckEnd( v, "FIXED" ))
			{
				if( v[0] == "ID" )
				{
					IA.Id = UInt32.Parse( v[1] );
				}
				else if( v[0] == "NAME" )
				{
					IA.Name = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "ABBREVIATION" )
				{
					IA.Abbreviation = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "LOOPUNITTYPE" )
				{
					IA.LoopUnitType = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELPREWARNING" )
				{
					IA.LevelPreWarning = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELALARM" )
				{
					IA.LevelAlarm = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELHEAVYHEAT" )
				{
					IA.LevelHeavyHeat = uint.Parse( v[1] );
				}
				v = NextLine();
			}
			return A;
		}

		/// <summary>
		/// Same loop, ending at END DIFFFIXED. Besides the three levels it reads DELAYTIME,
		/// DELTAVALUEFORSTEPDOWN and STEPDOWN.
		/// </summary>
		Algorithm ReadDiffFixedAlgorithm()
		{
			Algorithm A = new DiffFixedAlgorithm(_System);
			DiffFixedAlgorithm DIFA = A as DiffFixedAlgorithm;

			string[] v = NextLine();
			while(v != null && v.Length != 0 && !CheckEnd( v, "DIFFFIXED" ))
			{
				if( v[0] == "ID" )
				{
					DIFA.Id = UInt32.Parse( v[1] );
				}
				else if( v[0] == "NAME" )
				{
					DIFA.Name = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "ABBREVIATION" )
				{
					DIFA.Abbreviation = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "LOOPUNITTYPE" )
				{
					DIFA.LoopUnitType = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELPREWARNING" )
				{
					DIFA.LevelPreWarning = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELALARM" )
				{
					DIFA.LevelAlarm = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELHEAVYHEAT" )
				{
					DIFA.LevelHeavyHeat = uint.Parse( v[1] );
				}
				else if( v[0] == "DELAYTIME" )
				{
					DIFA.DelayTime = uint.Parse( v[1] );
				}
				else if( v[0] == "DELTAVALUEFORSTEPDOWN" )
				{
					DIFA.DeltaValueForStepDown = uint.Parse( v[1] );
				}
				else if( v[0] == "STEPDOWN" )
				{
					DIFA.StepDown = uint.Parse( v[1] );
				}
				v = NextLine();
			}
			return A;
		}

		/// <summary>
		/// Same loop, ending at END COMBINED and taking both offset keys and both level keys.
		/// </summary>
		Algorithm ReadCombinedDecisionAlgorithm()
		{
			Algorithm A = new CombinedDecisionAlgorithm(_System);
			CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;

			string[] v = NextLine();
			while(v != null && v.Length != 0 && !CheckEnd( v, "COMBINED" ))
			{
				if( v[0] == "ID" )
				{
					CDA.Id = UInt32.Parse( v[1] );
				}
				else if( v[0] == "NAME" )
				{
					CDA.Name = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "ABBREVIATION" )
				{
					CDA.Abbreviation = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "LOOPUNITTYPE" )
				{
					CDA.LoopUnitType = uint.Parse( v[1] );
				}
				else if( v[0] == "OFFSETPREWARNING" )
				{					
					CDA.OffsetPreWarning = uint.Parse( v[1] );
				}
				else if( v[0] == "OFFSETALARM" )
				{					
					CDA.OffsetAlarm = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELPREWARNING" )
				{
					CDA.LevelPreWarning = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELALARM" )
				{
					CDA.LevelAlarm = uint.Parse( v[1] );
				}
				v = NextLine();
			}
			return A;
		}

		/// <summary>
		/// Same loop, ending at END CLASSIC and taking the two offsets, LEVELHEAVYSMOKE and
		/// SAMPLEINTERVAL.
		/// </summary>
		Algorithm ReadClassicAlgorithm()
		{
			Algorithm A = new ClassicAlgorithm(_System);
			ClassicAlgorithm CA = A as ClassicAlgorithm;

			string[] v = NextLine();
			while(v != null && v.Length != 0 && !CheckEnd( v, "CLASSIC" ))
			{
				if( v[0] == "ID" )
				{
					CA.Id = UInt32.Parse( v[1] );
				}
				else if( v[0] == "NAME" )
				{
					CA.Name = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "ABBREVIATION" )
				{
					CA.Abbreviation = v.Length > 1 ? v[1] : string.Empty;
				}
				else if( v[0] == "LOOPUNITTYPE" )
				{
					CA.LoopUnitType = uint.Parse( v[1] );
				}
				else if( v[0] == "OFFSETPREWARNING" )
				{					
					CA.OffsetPreWarning = uint.Parse( v[1] );
				}
				else if( v[0] == "OFFSETALARM" )
				{					
					CA.OffsetAlarm = uint.Parse( v[1] );
				}
				else if( v[0] == "LEVELHEAVYSMOKE" )
				{
					CA.LevelHeavySmoke = uint.Parse( v[1] );
				}
				else if( v[0] == "SAMPLEINTERVAL" )
				{					
					CA.SampleInterval = uint.Parse( v[1] );
				}
				v = NextLine();
			}
			return A;
		}

		/// <summary>
		/// Scans the algorithm section until END ALGORITHMS or end of stream. A START line naming a
		/// known type hands the following lines to that type's reader, which consumes through its
		/// own END line, and the result goes to _Doc. Any other line is skipped one at a time,
		/// including a START of an unknown type and that block's body lines.
		/// </summary>
		void ReadAlgorithms()
		{
			string[] v = NextLine();
			while(v != null && v.Length != 0 && !CheckEnd( v, "ALGORITHMS" ))
			{
				if( v[0] == "START" && v.Length > 1 )
				{
					if( v[1] == "SMOKE" )
					{
						Algorithm A = ReadSmokeAlgorithm();
						_Doc.AddSerializing(this, A);
					}
					else if( v[1] == "FIXED" )
					{
						Algorithm A = ReadFixedAlgorithm();
						_Doc.AddSerializing(this, A);
					}
					else if( v[1] == "DIFFFIXED" )
					{
						Algorithm A = ReadDiffFixedAlgorithm();
						_Doc.AddSerializing(this, A);
					}
					else if( v[1] == "COMBINED" )
					{
						Algorithm A = ReadCombinedDecisionAlgorithm();
						_Doc.AddSerializing(this, A);
					}
					else if( v[1] == "CLASSIC" )
					{
						Algorithm A = ReadClassicAlgorithm();
						_Doc.AddSerializing(this, A);
					}
				}
				v = NextLine();
			}
		}
		#endregion

		#region OutputSignalPeriod
		/// <summary>
		/// Fills an already constructed period from key lines until END OUTPUTSIGNALPERIOD. Id and
		/// Name go through the locals TempID and TempName, while the other keys are passed to
		/// Assign by ref directly. An ID with no value sets Id to TempID as it stands: 0, unless an
		/// earlier ID line set it. A NAME with no value sets an empty name.
		/// </summary>
		void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
		{
			string[] v = NextLine();
			UInt32 TempID = new UInt32();
			string TempName = string.Empty;
			while(v != null && v.Length != 0 && !CheckEnd( v, "OUTPUTSIGNALPERIOD" ))
			{
				if( v[0] == "ID" )
				{
					Assign( ref TempID, v);
					OSP.Id = TempID;
				}
				else if( v[0] == "NAME" )
				{
					Assign( ref TempName, v);
					OSP.Name = TempName;
				}
				else if( v[0] == "TYPE" )
				{
					Assign( ref OSP.Type, v);
				}
				else if( v[0] == "DELAYTIME" )
				{
					Assign( ref OSP.DelayTime, v);
				}
				else if( v[0] == "PULSELENGTH" )
				{
					Assign( ref OSP.PulseLength, v);
				}
				else if( v[0] == "PULSEOFF" )
				{
					Assign( ref OSP.PulseOff, v);
				}
				else if( v[0] == "DEACTIVATION" )
				{
					Assign( ref OSP.DeActivation, v);
				}
				v = NextLine();
			}
		}
		/// <summary>
		/// Each START OUTPUTSIGNALPERIOD line creates a period from "", 0 and _System, fills it
		/// from the following lines and adds it to _Doc. Other lines up to END OUTPUTSIGNALPERIODS
		/// are skipped.
		/// </summary>
		void ReadOutputSignalPeriods()
		{
			string[] v = NextLine();
			while(v != null && v.Length != 0 && !CheckEnd( v, "OUTPUTSIGNALPERIODS" ))
			{
				if((v.Length > 1) && (v[0] == "START" && v[1] == "OUTPUTSIGNALPERIOD"))
				{
					OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
					ReadOutputSignalPeriod(OSP);
					_Doc.AddSerializing(this, OSP);
				}
				v = NextLine();
			}
		}
		/// <summary>
		/// Writes each period's fields under the same keys ReadOutputSignalPeriod accepts.
		/// </summary>
		void WriteOutputSignalPeriods()
		{
			_SW.WriteLine( "START OUTPUTSIGNALPERIODS" );
			foreach(OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
			{
				_SW.WriteLine( "\tSTART OUTPUTSIGNALPERIOD" );
				_SW.WriteLine( "\t\tID " + OSP.Id.ToString() );
				_SW.WriteLine( "\t\tNAME " + OSP.Name );
				_SW.WriteLine( "\t\tTYPE " + OSP.Type.ToString() );
				_SW.WriteLine( "\t\tDELAYTIME " + OSP.DelayTime.ToString() );
				_SW.WriteLine( "\t\tPULSELENGTH " + OSP.PulseLength.ToString() );
				_SW.WriteLine( "\t\tPULSEOFF " + OSP.PulseOff.ToString() );
				_SW.WriteLine( "\t\tDEACTIVATION " + OSP.DeActivation.ToString() );
				_SW.WriteLine( "\tEND OUTPUTSIGNALPERIOD" );
			}
			_SW.WriteLine( "END OUTPUTSIGNALPERIODS" );
		}
		#endregion OutputSignalPeriod

		#region TextRecords

		/// <summary>
		/// Indent is the depth of the START and END lines, and the keys go one tab deeper.
		/// WriteTexts at depth "\t" therefore puts START TEXT at two tabs and ZONE at three.
		/// </summary>
		void WriteTextRecord(TextRecord R, string Indent)
		{
			_SW.WriteLine( Indent + "START TEXT" );
			_SW.WriteLine( Indent + "\tZONE " + R.Zone.ToString() );
			_SW.WriteLine( Indent + "\tADDRESS " + R.Address.ToString() );
			_SW.WriteLine( Indent + "\tTEXT " + R.Text );
			_SW.WriteLine( Indent + "END TEXT" );
		}
		/// <summary>
		/// Collects ZONE, ADDRESS and TEXT until END TEXT, and only then creates the record through
		/// DB.Records.CreateNew, so missing keys leave Zone 0, Address 0 and an empty Text. Because
		/// NextLine keeps everything after the first separator, "TEXT Fire door 3" stores "Fire
		/// door 3".
		/// </summary>
		TextRecord ReadTextRecord(TextDataBase DB)
		{
			UInt32 Zone = 0;
			UInt32 Address = 0;
			string Text = string.Empty;

			string[] V = NextLine();
			while( V.Length != 0 && !CheckEnd( V, "TEXT" ) )
			{
				if( V[0] == "ZONE" )
				{
					Assign( ref Zone, V );
				}
				else if( V[0] == "ADDRESS" )
				{
					Assign( ref Address, V );
				}
				else if( V[0] == "TEXT" )
				{
					Assign( ref Text, V );
				}
				V = NextLine();
			}

			TextRecord R = (TextRecord)DB.Records.CreateNew();
			R.Zone = Zone;
			R.Address = Address;
			R.Text = Text;

			return R;
		}

		void WriteTexts(TextDataBase DB, string Indent)
		{
			_SW.WriteLine( Indent + "START TEXTS" );
			foreach( TextRecord T in DB.Records )
			{
				WriteTextRecord(T, "\t" + Indent);
			}
			_SW.WriteLine( Indent + "END TEXTS" );
		}
		/// <summary>
		/// Each line before END TEXTS is taken as the START TEXT line of a record without its
		/// content being checked. The record is then read and added to DB.
		/// </summary>
		void ReadTexts(TextDataBase DB)
		{
			string[] V = NextLine();
			while( !CheckEnd( V, "TEXTS" ) )
			{
				TextRecord T = ReadTextRecord(DB);
				DB.AddSerializing(T);
				V = NextLine();
			}
		}
		#endregion


		#region Inputs

		/// <summary>
		/// This overload targets _SW; the other overload writes the input's own lines to the writer
		/// W it is given.
		/// </summary>
		void WriteInput(Input I, string Indent)
		{
			WriteInput(_SW, I, Indent);
		}

		/// <summary>
		/// Writes NAME, ID, LOGIC from Activation, TYPE from the type's Id, and IX. Then it writes
		/// at most one trigger description, chosen in order: zone-line alarm point, pre-alarm
		/// point, alarm point, external fault, external time channel, activate-output trigger.
		/// Testing pre-alarm before plain alarm points sends a trigger that is both to the
		/// pre-alarm writer. A trigger of none of these types writes no trigger line.
		/// </summary>
		void WriteInput(StreamWriter W, Input I, string Indent)
		{
			W.WriteLine( Indent + "START INPUT" );
			W.WriteLine( Indent + "\tNAME " + I.Name );
			W.WriteLine( Indent + "\tID " + I.Id.ToString() );
			W.WriteLine( Indent + "\tLOGIC " + I.Activation.ToString() );

			W.WriteLine( Indent + "\tTYPE " + I.Type.Id.ToString() );

			W.WriteLine( Indent + "\tIX " + I.InterlockingIndex.ToString() );
			if( I.Trigger is ZoneLineAlarmPoint )
			{
				WriteZoneLineAlarmPoints( new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent );
			}
			else if( I.Trigger is PreAlarmPoint )
			{
				WritePreAlarmPoints( new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent );
			}
			else if( I.Trigger is AlarmPoint )
			{
				WriteAlarmPoints( new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent );
			}
			else if( I.Trigger is ExternalFault )
			{
				// An external fault is recorded by its Id, while the time channel below is
				// recorded by its name.
				W.WriteLine( Indent + "\tEXTERNALFAULT " + ( I.Trigger as ExternalFault ).Id.ToString() );
			}
			else if( I.Trigger is ExternalTimeChannel )
			{
				W.WriteLine( Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name );
			}
			else if( I.Trigger is TriggerActivateOutput )
			{
				TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
				// No selected output is written as the address 0.
				if( TAO.SelectedOutput == null )
				{
					W.WriteLine( Indent + "\tACTIVATEDOUTPUT 0" );
				}
				else
				{
					W.WriteLine( Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress );
				}
			}

			W.WriteLine( Indent + "END INPUT" );
		}

		/// <summary>
		/// Same layout as WriteInput but under START SUPINPUT, with an extra SUP line from
		/// Supervised placed before IX.
		/// </summary>
		void WriteSupervisedInput(SupervisedInput I, string Indent)
		{
			WriteSupervisedInput(_SW, I, Indent);
		}
		void WriteSupervisedInput(StreamWriter W, SupervisedInput I, string Indent)
		{
			W.WriteLine( Indent + "START SUPINPUT" );
			W.WriteLine( Indent + "\tNAME " + I.Name );
			W.WriteLine( Indent + "\tID " + I.Id.ToString() );
			W.WriteLine( Indent + "\tLOGIC " + I.Activation.ToString() );
			W.WriteLine( Indent + "\tTYPE " + I.Type.Id.ToString() );

			W.WriteLine( Indent + "\tSUP " + I.Supervised.ToString() );
			W.WriteLine( Indent + "\tIX " + I.InterlockingIndex.ToString() );
			if( I.Trigger is ZoneLineAlarmPoint )
			{
				WriteZoneLineAlarmPoints( new ZoneLineAlarmPoint[] { I.Trigger as ZoneLineAlarmPoint }, "\t" + Indent );
			}
			else if( I.Trigger is PreAlarmPoint )
			{
				WritePreAlarmPoints( new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent );
			}
			else if( I.Trigger is AlarmPoint )
			{
				WriteAlarmPoints( new AlarmPoint[] { I.Trigger as AlarmPoint }, "\t" + Indent );
			}
			else if( I.Trigger is ExternalFault )
			{
				W.WriteLine( Indent + "\tEXTERNALFAULT " + ( I.Trigger as ExternalFault ).Id.ToString() );
			}
			else if( I.Trigger is ExternalTimeChannel )
			{
				W.WriteLine( Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name );
			}
			else if( I.Trigger is TriggerActivateOutput )
			{
				TriggerActivateOutput TAO = (TriggerActivateOutput)I.Trigger;
				if( TAO.SelectedOutput == null )
				{
					W.WriteLine( Indent + "\tACTIVATEDOUTPUT 0" );
				}
				else
				{
					W.WriteLine( Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress );
				}
			}		

			W.WriteLine( Indent + "END SUPINPUT" );
		}

		/// <summary>
		/// Writes the given inputs to _SW at the given indent.
		/// </summary>
		void WriteInputs(Input[] Inputs, string Indent)
		{
			WriteInputs(_SW, Inputs, Indent);
		}
		#endregion
	}
}
