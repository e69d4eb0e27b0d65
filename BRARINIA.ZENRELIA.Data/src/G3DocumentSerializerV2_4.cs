/*
 * Saves a document to, and loads it from, a line-based text format. Each record is a "START X" …
 * "END X" block of keyword/value lines: the writers indent these with tabs, and the readers trim
 * them off. Writing goes through W/WL, which write to SW; reading goes through RL/NextLine, which
 * read from SR, so the matching stream must be assigned before either direction runs. Each block
 * reader consumes lines until CheckEnd finds its END marker, fills a new object, and passes it to
 * the document through AddSerializing. All traffic is also copied into Globals.AllWrite or
 * Globals.AllRead when those builders are set.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using System.IO;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Windows.Forms;
using Resources = BRARINIA.ZENRELIA.Resources;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_4 : IDocumentSerializer
	{
		/// <summary>
		/// Optional; when set, NextLine moves it to the percentage of the input read so far.
		/// </summary>
		private ProgressBar _OpenSaveProgressBar = null;
		public G3DocumentSerializerV2_4()
		{
		}

		public ProgressBar OpenSaveProgressBar
		{
			get
			{
				return _OpenSaveProgressBar;
			}
			set
			{
				_OpenSaveProgressBar = value;
			}
		}

		public ControlUnit CurrentControlUnit
		{
			get
			{
				return _CurrentControlUnit;
			}
			set
			{
				_CurrentControlUnit = value;
			}
		}

		/// <summary>
		/// Divisor for the progress percentage; while it is zero, NextLine skips the progress
		/// update and so never divides by zero.
		/// </summary>
		readonly long _FileSize = 0;

		public string DocumentVersionString
		{
			get
			{
				return "G3 2.4";
			} 
		}

		/// <summary>
		/// Source of everything the writers emit and target of everything the readers add.
		/// </summary>
		private IDocument _Doc = null;
		/// <summary>
		/// Given as parent to each algorithm and output signal period the readers create.
		/// </summary>
		private EBLSystem _System = null;
		private ControlUnit _CurrentControlUnit = null;
		private StreamWriter _SW = null;
		private StreamReader _SR = null;
		private bool _fEBLWin = true;

		public StreamWriter SW 
		{
			get
			{
				return _SW;
			}
			set 
			{
				_SW = value;
			}
		}
		
		public StreamReader SR 
		{
			get
			{
				return _SR;
			}
			set 
			{
				_SR = value;
			}
		}
		
		/// <summary>
		/// Converts the argument with ToString, so a null argument throws before anything is
		/// written; the log copy is appended before the stream write.
		/// </summary>
		private void WL(object s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.AppendLine(s.ToString());
			_SW.WriteLine(s.ToString());
		}
		private void W(string s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.Append(s.ToString());
			_SW.Write(s);
		}
		private void W(char s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.Append(s);
			_SW.Write(s);
		}
		private void WL()
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.AppendLine("");
			_SW.WriteLine();
		}
		/// <summary>
		/// The format is applied twice, once for the log copy and once for the stream, so both
		/// receive the same text.
		/// </summary>
		private void WL(string format, object s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.AppendLine(string.Format(format, s));
			_SW.WriteLine(string.Format(format, s));
		}
		/// <summary>
		/// Returns null at end of stream; the null is still logged, and StringBuilder.AppendLine
		/// then adds only a line break.
		/// </summary>
		private string RL()
		{
			string line = _SR.ReadLine();
			if (Globals.AllRead != null)
				Globals.AllRead.AppendLine(line);
			return line;
		}

		private string[] NextLine()
		{
			return NextLine(_SR);
		}

		/// <summary>
		/// Reads through RL, so the line comes from _SR. Multiplying by 100 before dividing keeps
		/// integer precision: position 2500 of 10000 gives 25. Splitting at most twice keeps spaces
		/// inside the value: "\t\tNAME Main Hall" becomes ["NAME", "Main Hall"]. A blank line
		/// becomes [""], so the callers' Length &gt; 0 tests never stop on one; only end of stream
		/// yields null.
		/// </summary>
		private string[] NextLine(StreamReader R)
		{
			string Line = RL();

			if (_OpenSaveProgressBar != null && _FileSize != 0)
				_OpenSaveProgressBar.Value = (int)((100 * _SR.BaseStream.Position) / _FileSize);

			if (Line != null)
			{
				Line = Line.Trim();
				return Line.Split(new char[] { ' ', '\t' }, 2);
			}
			else
				return null;
		}
		/// <summary>
		/// Joins the first two tokens, so "END SMOKE" and "ENDSMOKE" both match "SMOKE". "END SMOKE
		/// x" does not match, because the second token is the whole rest of the line. S must be
		/// non-null.
		/// </summary>
		private bool CheckEnd(string[] S, string EndString)
		{
			if (S.Length < 2)
				return (S[0] == "END" + EndString);
			else
				return (S[0] + S[1] == "END" + EndString);
		}
		
		/// <summary>
		/// These overloads leave the variable unchanged when the line has no value. Convert throws
		/// FormatException on text that is not a number and OverflowException when the number is
		/// out of range, for example "-1" into a uint.
		/// </summary>
		private void Assign(ref uint Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = Convert.ToUInt32(Values[1]);
		}
		
		private void Assign(ref int Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = Convert.ToInt32(Values[1]);
		}
		
		private void Assign(ref bool Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = bool.Parse(Values[1]);
		}
		
		/// <summary>
		/// Unlike the numeric overloads, a keyword with no value clears the string to empty rather
		/// than keeping the old value.
		/// </summary>
		private void Assign(ref string Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = Values[1];
			else
				Variable = String.Empty;
		}
		
		private void Assign(ref float Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = Convert.ToSingle(Values[1]);
		}
		
		/// <summary>
		/// Resolves the name through the document's own lookup, so the referenced objects must
		/// already be loaded. A missing value yields null.
		/// </summary>
		private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = _Doc.FindTimeChannel(Values[1]);
			else
				Variable = null;
		}

		private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
		{
			if (Values.Length > 1)
				Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
			else
				Variable = null;
		}
		
		/// <summary>
		/// Writes only the bare keyword when the object is null. Reading that back gives a
		/// one-token line, which AssignTimeChannel and AssignAlgorithm turn into null.
		/// </summary>
		private void WriteEBLObject(string Name, EBLObject Variable)
		{
			if (Variable != null)
				WL(Name + Variable.Name);
			else
				WL(Name);
		}

		/// <summary>
		/// Tries four layouts in turn (colon or dot separators, with or without seconds); a null
		/// provider means the current culture. The bare catches also absorb a missing S[1], so any
		/// failure ends in DateTime.MinValue instead of an exception.
		/// </summary>
		private DateTime ParseDownloadedTime(string[] S)
		{
			try
			{
				return DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm:ss", null);
			}
			catch
			{
				try
				{
					return DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm.ss", null);
				}
				catch
				{
					try
					{
						return DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm", null);
					}
					catch
					{
						try
						{
							return DateTime.ParseExact(S[1], "yyyy-MM-dd HH.mm", null);
						}
						catch
						{
							return DateTime.MinValue;
						}
					}
				}
			}
		}

		private void WriteDocumentHistory()
		{
		}

		private void ReadDocumentHistory()
		{
		}

		/// <summary>
		/// Must stay in step with ReadConvention, which depends on this exact three-line layout.
		/// </summary>
		private void WriteConvention()
		{
			WL("START CONVENTION");
			WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
			WL("END CONVENTION");
		}

		/// <summary>
		/// Expects the START line to have been consumed already. It takes the next line's value as
		/// the number without checking its keyword, then discards one more line, assumed to be END
		/// CONVENTION. int.Parse throws on a missing or non-numeric value.
		/// </summary>
		private void ReadConvention()
		{
			string[] Line = NextLine();
			_Doc.ConventionId = int.Parse(Line[1]);
			Line = NextLine();
		}

		/// <summary>
		/// The readers match keywords by name, so the order of the lines here is free, but each
		/// keyword must match the reader's spelling exactly.
		/// </summary>
		private void WriteSmokeAlgorithm(SmokeAlgorithm A)
		{
			WL("\tSTART SMOKE");
			WL("\t\tID " + A.Id.ToString());
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering.ToString());
			WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
			WL("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
			WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
			WL("\t\tSTEP " + A.Step.ToString());

			WL("\tEND SMOKE");
		}
		
		private void WriteFixedAlgorithm(FixedAlgorithm A)
		{
			WL("\tSTART FIXED");
			WL("\t\tID " + A.Id.ToString());
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
			WL("\t\tLEVELALARM " + A.LevelAlarm.ToString());
			WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());

			WL("\tEND FIXED");
		}
		
		private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
		{
			WL("\tSTART DIFFFIXED");
			WL("\t\tID " + A.Id.ToString());
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
			WL("\t\tLEVELALARM " + A.LevelAlarm.ToString());
			WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
			WL("\t\tDELAYTIME " + A.DelayTime.ToString());
			WL("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown.ToString());
			WL("\t\tSTEPDOWN " + A.StepDown.ToString());

			WL("\tEND DIFFFIXED");
		}
		
		private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
		{
			WL("\tSTART COMBINED");
			WL("\t\tID " + A.Id.ToString());
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
			WL("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
			WL("\t\tLEVELPREWARNING " + A.LevelPreWarning.ToString());
			WL("\t\tLEVELALARM " + A.LevelAlarm.ToString());

			WL("\tEND COMBINED");
		}
		
		private void WriteClassicAlgorithm(ClassicAlgorithm A)
		{
			WL("\tSTART CLASSIC");
			WL("\t\tID " + A.Id.ToString());
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning.ToString());
			WL("\t\tOFFSETALARM " + A.OffsetAlarm.ToString());
			WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
			WL("\t\tSAMPLEINTERVAL " + A.SampleInterval.ToString());

			WL("\tEND CLASSIC");
		}
		
		/// <summary>
		/// Fallback for algorithms that match none of the five subclasses. Only ID, LOOPUNITTYPE
		/// and NAME are kept, and ReadAreaAlgorithm reloads the algorithm as a plain Algorithm with
		/// AlgorithmType 4.
		/// </summary>
		private void WriteAreaAlgorithm(Algorithm A)
		{
			WL("\tSTART AREA");
			WL("\t\tID " + A.Id.ToString());
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("\t\tNAME " + A.Name);

			WL("\tEND AREA");
		}
		
		/// <summary>
		/// The first successful cast decides the block kind, so the order of the else-if chain
		/// determines how an algorithm is tagged when it matches more than one type.
		/// </summary>
		private void WriteAlgorithms()
		{
			WL("START ALGORITHMS");
			foreach (Algorithm A in _Doc.Algorithms)
			{
				SmokeAlgorithm SmokeAlg = A as SmokeAlgorithm;
				FixedAlgorithm FixedAlg = A as FixedAlgorithm;
				DiffFixedAlgorithm DiffFixedAlg = A as DiffFixedAlgorithm;
				CombinedDecisionAlgorithm CombinedDecisionAlg = A as CombinedDecisionAlgorithm;
				ClassicAlgorithm ClassicAlg = A as ClassicAlgorithm;

				if (SmokeAlg != null)
					WriteSmokeAlgorithm(SmokeAlg);
				else if (FixedAlg != null)
					WriteFixedAlgorithm(FixedAlg);
				else if (DiffFixedAlg != null)
					WriteDiffFixedAlgorithm(DiffFixedAlg);
				else if (CombinedDecisionAlg != null)
					WriteCombinedDecisionAlgorithm(CombinedDecisionAlg);
				else if (ClassicAlg != null)
					WriteClassicAlgorithm(ClassicAlg);
				else
					WriteAreaAlgorithm(A);
			}
			
			WL("END ALGORITHMS");
		}
		
		private Algorithm ReadSmokeAlgorithm()
		{
			// The constructor receives _System; only the area reader sets Parent by hand.
			SmokeAlgorithm A = new SmokeAlgorithm(_System);

			// The algorithm readers index Line[1] for every numeric keyword they recognize, so such a
			// keyword with no value throws IndexOutOfRangeException; a name or abbreviation with no
			// value reads as empty. Unknown keywords are skipped.
			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "SMOKE")); Line = NextLine())
			{
				if (Line[0] == "ID")
					A.Id = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "NAME")
					A.Name = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "ABBREVIATION")
					A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "LOOPUNITTYPE")
					A.LoopUnitType = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "OFFSETSMOULDERING")
					A.OffsetSmouldering = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "OFFSETALARM")
					A.OffsetAlarm = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELHEAVYSMOKE")
					A.LevelHeavySmoke = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "STEP")
					A.Step = Convert.ToUInt32(Line[1]);
			}
			
			return A;
		}
		
		/// <summary>
		/// An ABBREVIATION or NAME line with no value clears the field; ID or a level line with no
		/// value throws.
		/// </summary>
		private Algorithm ReadFixedAlgorithm()
		{
			FixedAlgorithm A = new FixedAlgorithm(_System);

			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "FIXED")); Line = NextLine())
			{
				if (Line[0] == "ID")
					A.Id = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "NAME")
					A.Name = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "ABBREVIATION")
					A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "LOOPUNITTYPE")
					A.LoopUnitType = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELPREWARNING")
					A.LevelPreWarning = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELALARM")
					A.LevelAlarm = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELHEAVYHEAT")
					A.LevelHeavyHeat = Convert.ToUInt32(Line[1]);
			}
			
			return A;
		}
		
		private Algorithm ReadDiffFixedAlgorithm()
		{
			DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);

			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "DIFFFIXED")); Line = NextLine())
			{
				if (Line[0] == "ID")
					A.Id = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "NAME")
					A.Name = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "ABBREVIATION")
					A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "LOOPUNITTYPE")
					A.LoopUnitType = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELPREWARNING")
					A.LevelPreWarning = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELALARM")
					A.LevelAlarm = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELHEAVYHEAT")
					A.LevelHeavyHeat = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "DELAYTIME")
					A.DelayTime = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "DELTAVALUEFORSTEPDOWN")
					A.DeltaValueForStepDown = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "STEPDOWN")
					A.StepDown = Convert.ToUInt32(Line[1]);
			}
			
			return A;
		}
		
		private Algorithm ReadCombinedDecisionAlgorithm()
		{
			CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);

			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "COMBINED")); Line = NextLine())
			{
				if (Line[0] == "ID")
					A.Id = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "NAME")
					A.Name = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "ABBREVIATION")
					A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "LOOPUNITTYPE")
					A.LoopUnitType = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "OFFSETALARM")
					A.OffsetAlarm = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELPREWARNING")
					A.LevelPreWarning = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELALARM")
					A.LevelAlarm = Convert.ToUInt32(Line[1]);
			}
			
			return A;
		}
		
		private Algorithm ReadClassicAlgorithm()
		{
			ClassicAlgorithm A = new ClassicAlgorithm(_System);

			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "CLASSIC")); Line = NextLine())
			{
				if (Line[0] == "ID")
					A.Id = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "NAME")
					A.Name = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "ABBREVIATION")
					A.Abbreviation = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "LOOPUNITTYPE")
					A.LoopUnitType = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "OFFSETALARM")
					A.OffsetAlarm = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "LEVELHEAVYSMOKE")
					A.LevelHeavySmoke = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "SAMPLEINTERVAL")
					A.SampleInterval = Convert.ToUInt32(Line[1]);
			}
			
			return A;
		}
		
		private Algorithm ReadAreaAlgorithm()
		{
			Algorithm A = new Algorithm();
			// The plain Algorithm takes no system argument, so the parent and the type code are
			// set here. Type 4 is what WriteAreaAlgorithm's output reloads as.
			A.Parent = _System;
			A.AlgorithmType = 4;

			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "AREA")); Line = NextLine())
			{
				if (Line[0] == "ID")
					A.Id = Convert.ToUInt32(Line[1]);
				else if (Line[0] == "NAME")
					A.Name = Line.Length > 1 ? Line[1] : string.Empty;
				else if (Line[0] == "LOOPUNITTYPE")
					A.LoopUnitType = Convert.ToUInt32(Line[1]);
			}
			
			return A;
		}
		
		/// <summary>
		/// Lines that are not "START &lt;kind&gt;" are skipped. A block of unknown kind is walked
		/// line by line by this same loop until "END ALGORITHMS" or end of stream, so its contents
		/// are ignored.
		/// </summary>
		private void ReadAlgorithms()
		{
			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "ALGORITHMS")); Line = NextLine())
			{
				if (Line[0] == "START" && Line.Length > 1)
				{
					if (Line[1] == "SMOKE")
						_Doc.AddSerializing(this, ReadSmokeAlgorithm());
					else if (Line[1] == "FIXED")
						_Doc.AddSerializing(this, ReadFixedAlgorithm());
					else if (Line[1] == "DIFFFIXED")
						_Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
					else if (Line[1] == "COMBINED")
						_Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
					else if (Line[1] == "CLASSIC")
						_Doc.AddSerializing(this, ReadClassicAlgorithm());
					else if (Line[1] == "AREA")
						_Doc.AddSerializing(this, ReadAreaAlgorithm());
				}
			}
		}
		
		/// <summary>
		/// ID and NAME go through locals because the target properties cannot be passed by ref; the
		/// other fields are passed by ref directly. An ID line with no value still stores the
		/// local, which is 0 unless an earlier ID set it.
		/// </summary>
		private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
		{
			uint Id = 0;
			string Name = String.Empty;

			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "OUTPUTSIGNALPERIOD")); Line = NextLine())
			{
				if (Line[0] == "ID")
				{
					Assign(ref Id, Line);
					OSP.Id = Id;
				}
				else if (Line[0] == "NAME")
				{
					Assign(ref Name, Line);
					OSP.Name = Name;
				}
				else if (Line[0] == "TYPE")
					Assign(ref OSP.Type, Line);
				else if (Line[0] == "DELAYTIME")
					Assign(ref OSP.DelayTime, Line);
				else if (Line[0] == "PULSELENGTH")
					Assign(ref OSP.PulseLength, Line);
				else if (Line[0] == "PULSEOFF")
					Assign(ref OSP.PulseOff, Line);
				else if (Line[0] == "DEACTIVATION")
					Assign(ref OSP.DeActivation, Line);
			}
		}
		
		/// <summary>
		/// Each period starts with an empty name and Id 0, and keeps those when its block has no ID
		/// or NAME line.
		/// </summary>
		private void ReadOutputSignalPeriods()
		{
			for (string[] Line = NextLine(); (Line != null) && (Line.Length > 0) && (!CheckEnd(Line, "OUTPUTSIGNALPERIODS")); Line = NextLine())
			{
				if (Line.Length > 1 && Line[0] == "START" && Line[1] == "OUTPUTSIGNALPERIOD")
				{
					OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
					ReadOutputSignalPeriod(OSP);
					_Doc.AddSerializing(this, OSP);
				}
			}
		}
		
		/// <summary>
		/// Emits the same keywords that ReadOutputSignalPeriod recognises, one block per period, in
		/// the document's order.
		/// </summary>
		private void WriteOutputSignalPeriods()
		{
			WL("START OUTPUTSIGNALPERIODS");
			
			foreach (OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
			{
				WL("\tSTART OUTPUTSIGNALPERIOD");
				WL("\t\tID " + OSP.Id.ToString());
				WL("\t\tNAME " + OSP.Name);
				WL("\t\tTYPE " + OSP.Type.ToString());
				WL("\t\tDELAYTIME " + OSP.DelayTime.ToString());
				WL("\t\tPULSELENGTH " + OSP.PulseLength.ToString());
				WL("\t\tPULSEOFF " + OSP.PulseOff.ToString());
				WL("\t\tDEACTIVATION " + OSP.DeActivation.ToString());
				WL("\tEND OUTPUTSIGNALPERIOD");
			}

			WL("END OUTPUTSIGNALPERIODS");
		}

		/// <summary>
		/// Indent is the prefix for the START/END lines; the fields get one extra tab.
		/// </summary>
		private void WriteTextRecord(TextRecord R, string Indent)
		{
			WL(Indent + "START TEXT");
			WL(Indent + "\tZONE " + R.Zone.ToString());
			WL(Indent + "\tADDRESS " + R.Address.ToString());
			WL(Indent + "\tTEXT " + R.Text);
			WL(Indent + "END TEXT");
		}

		/// <summary>
		/// Fields missing from the block keep the defaults 0, 0 and "". The record is created
		/// through DB.Records.CreateNew only after END TEXT is reached, and it is not added here;
		/// the caller adds it. The loop has no end-of-stream check.
		/// </summary>
		private TextRecord ReadTextRecord(TextDataBase DB)
		{
			uint Zone = 0;
			uint Address = 0;
			string Text = "";

			for (string[] Line = NextLine(); (Line.Length > 0) && (!CheckEnd(Line, "TEXT")); Line = NextLine())
			{
				if (Line[0] == "ZONE")
					Assign(ref Zone, Line);
				else if (Line[0] == "ADDRESS")
					Assign(ref Address, Line);
				else if (Line[0] == "TEXT")
					Assign(ref Text, Line);
			}

			TextRecord T = (TextRecord)DB.Records.CreateNew();
			T.Zone = Zone;
			T.Address = Address;
			T.Text = Text;
			
			return T;
		}

		/// <summary>
		/// Nested records are indented one tab deeper than the TEXTS markers.
		/// </summary>
		private void WriteTexts(TextDataBase DB, string Indent)
		{
			WL(Indent + "START TEXTS");
			foreach (TextRecord R in DB.Records)
			{
				WriteTextRecord(R, "\t" + Indent);
			}
			WL(Indent + "END TEXTS");
		}

		/// <summary>
		/// Writes only overrides: a record is saved when the system database has an entry at the
		/// same zone and address whose text differs. Records with no system counterpart are not
		/// written. For example, a display-unit record at (1, 5) whose text equals the system's is
		/// skipped here and restored on load by ReadDisplayUnitTexts.
		/// </summary>
		private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
		{
			WL(Indent + "START TEXTS");
			foreach (TextRecord R in DB.Records)
			{
				TextRecord SR = SystemDB.Find(R.Zone, R.Address);
				if (SR != null && R.Text != SR.Text)
					WriteTextRecord(R, "\t" + Indent);
			}
			WL(Indent + "END TEXTS");
		}

		/// <summary>
		/// Each line other than END TEXTS is taken as the start of a record, and its START TEXT
		/// keyword is not checked. ReadTextRecord then consumes up to END TEXT, so the next line
		/// read here is the next START or the closing marker.
		/// </summary>
		private void ReadTexts(TextDataBase DB)
		{
			for (string[] Line = NextLine(); !CheckEnd(Line, "TEXTS"); Line = NextLine())
				DB.AddSerializing(ReadTextRecord(DB));
		}

		/// <summary>
		/// Reads the stored overrides first, then copies each system record whose zone and address
		/// are still missing. An override read from the file therefore takes precedence over the
		/// system text.
		/// </summary>
		private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
		{

			for (string[] Line = NextLine(); !CheckEnd(Line, "TEXTS"); Line = NextLine())
				DB.AddSerializing(ReadTextRecord(DB));

			foreach (TextRecord R in SystemDB.Records)
			{
				if (DB.Find(R.Zone, R.Address) == null)
				{
					// A new record is built from the system record through the copy constructor
					// and added to DB in place of the system record itself.
					TextRecord NR = new TextRecord(R);
					DB.AddSerializing(NR);
				}
			}

		}

	} // class G3DocumentSerializerV2_4

} // namespace BRARINIA.ZENRELIA.Data
