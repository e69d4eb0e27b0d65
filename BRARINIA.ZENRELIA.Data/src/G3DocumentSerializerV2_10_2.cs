/*
 * Reads and writes a document as line-based text made of nested "START X" / "END X" blocks, where
 * each line inside a block holds a keyword followed by its value. Write paths go through WL/W,
 * which send text to the assigned StreamWriter and also copy it into Globals.AllWrite when that
 * builder exists. Read paths pull lines through NextLine, which trims each line and splits it into
 * keyword and rest, and each Read method loops until the matching END line. Parsed algorithms,
 * output signal periods and texts are handed to _Doc or a TextDataBase through AddSerializing. SW
 * or SR, plus _Doc and _System, must be set before the matching methods run, because the helpers
 * use them without null checks.
 */
using Newtonsoft.Json;
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
	{
		/// <summary>
		/// Optional progress bar that NextLine updates while reading, as a percentage of the stream
		/// position.
		/// </summary>
		ProgressBar _OpenSaveProgressBar = null;

		/// <summary>
		/// Total file length in bytes, used as the divisor for progress. When it is zero, no
		/// progress updates are made.
		/// </summary>
		readonly long _FileSize;

		IDocument _Doc = null;

		EBLSystem _System = null;

		readonly string HausAlarm = "HAUSALARM";
		ControlUnit _CurrentControlUnit = null;
		bool _fEBLWin = true;

		public G3DocumentSerializerV2_10_2()
		{ }

		public ProgressBar OpenSaveProgressBar
		{
			get { return _OpenSaveProgressBar; }
			set { _OpenSaveProgressBar = value; }
		}

		public ControlUnit CurrentControlUnit
		{
			get { return _CurrentControlUnit; }
			set { _CurrentControlUnit = value; }
		}

		public string DocumentVersionString
		{
			get { return "G3 2.10.2"; }
		}

		#region SerializingFunctions
		/// <summary>
		/// Target of every write helper. It must be assigned through SW before any Write method is
		/// called.
		/// </summary>
		StreamWriter _SW = null;

		/// <summary>
		/// Source of every read helper. It must be assigned through SR before any Read method is
		/// called.
		/// </summary>
		StreamReader _SR = null;

		public StreamWriter SW
		{
			get { return _SW; }
			set { _SW = value; }
		}

		public StreamReader SR
		{
			get { return _SR; }
			set { _SR = value; }
		}

		/// <summary>
		/// Writes the text of s as one line and mirrors it into Globals.AllWrite when that is set.
		/// A null s throws at ToString.
		/// </summary>
		private void WL(object s)
		{
			if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(s.ToString());
			_SW.WriteLine(s.ToString());
		}

		private void W(string s)
		{
			if (Globals.AllWrite != null) Globals.AllWrite.Append(s.ToString());
			_SW.Write(s);
		}

		private void W(char s)
		{
			if (Globals.AllWrite != null) Globals.AllWrite.Append(s);
			_SW.Write(s);
		}

		private void WL()
		{
			if (Globals.AllWrite != null) Globals.AllWrite.AppendLine("");
			_SW.WriteLine();
		}

		/// <summary>
		/// Formats with one argument before writing. For example, WL("\tID {0}", 5) writes "\tID
		/// 5".
		/// </summary>
		private void WL(string format, object s)
		{
			if (Globals.AllWrite != null) Globals.AllWrite.AppendLine(string.Format(format, s));
			_SW.WriteLine(string.Format(format, s));
		}

		/// <summary>
		/// Returns null at end of stream, which NextLine passes on as a null array.
		/// </summary>
		private string RL()
		{
			string ReadString = _SR.ReadLine();

			if (Globals.AllRead != null) Globals.AllRead.AppendLine(ReadString);

			return ReadString;
		}

		private string[] NextLine()
		{
			return NextLine(_SR);
		}

		/// <summary>
		/// Reads through RL, which uses _SR. After trimming, the line is split at the first space
		/// or tab into at most two parts, so "\t\tNAME Big Hall" gives ["NAME", "Big Hall"]. A
		/// blank line gives [""] (length 1), not an empty array.
		/// </summary>
		private string[] NextLine(StreamReader R)
		{
			string Line = RL();

			if (_OpenSaveProgressBar != null && _FileSize != 0)
			{
				// Multiplies before dividing in long arithmetic so small fractions are not lost.
				// For example, position 2500 of 10000 gives 25.
				_OpenSaveProgressBar.Value = (int)(100 * (_SR.BaseStream.Position) / _FileSize);
			}

			if (Line != null)
			{
				Line = Line.Trim();

				string[] S = Line.Split(new char[] { ' ', '\t' }, 2);
				return S;
			}
			return null;
		}

		/// <summary>
		/// Because of the two-part split, "END SMOKE" arrives as ["END", "SMOKE"] and is rejoined
		/// without the space to "ENDSMOKE". A single token "ENDSMOKE" also matches. S must not be
		/// null.
		/// </summary>
		private bool CheckEnd(string[] S, string EndString)
		{
			if (S.Length == 1)
				return S[0] == "END" + EndString;
			else
				return (S[0] + S[1]) == "END" + EndString;
		}

		/// <summary>
		/// The numeric and bool overloads overwrite Variable only when a value follows the keyword,
		/// so a bare keyword keeps the earlier value. Text that cannot be parsed throws a
		/// FormatException.
		/// </summary>
		private void Assign(ref uint Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = uint.Parse(Values[1]);
		}

		private void Assign(ref int Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = int.Parse(Values[1]);
		}

		private void Assign(ref bool Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = bool.Parse(Values[1]);
		}

		/// <summary>
		/// Unlike the other overloads, a bare keyword clears the string to empty.
		/// </summary>
		private void Assign(ref string Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = Values[1];
			else
				Variable = string.Empty;
		}

		private void Assign(ref float Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = float.Parse(Values[1]);
		}

		/// <summary>
		/// Resolves the name through _Doc.FindTimeChannel. A bare keyword sets the reference to
		/// null.
		/// </summary>
		private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = _Doc.FindTimeChannel(Values[1]);
			else
				Variable = null;
		}

		/// <summary>
		/// Looks the algorithm up by name in _Doc, narrowed by algorithm and loop unit type. A bare
		/// keyword gives null.
		/// </summary>
		private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
		{
			if (Values.Length > 1)
				Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
			else
				Variable = null;
		}

		/// <summary>
		/// Appends the object's name directly to Name, so the caller must include the separating
		/// space. A null object writes the bare keyword.
		/// </summary>
		private void WriteEBLObject(string Name, EBLObject Variable)
		{
			if (Variable != null)
			{
				WL(Name + Variable.Name);
			}
			else
			{
				WL(Name);
			}
		}

		/// <summary>
		/// Tries four layouts in turn: seconds with colons, seconds with dots, minutes with colons,
		/// then minutes with dots. If all fail, it returns DateTime.MinValue. A missing S[1] also
		/// ends in MinValue, because each catch also catches the index error. The null provider
		/// means the current culture is used.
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

		#endregion

#region DocumentHistory

		private void WriteDocumentHistory()
		{
		}

		private void ReadDocumentHistory()
		{
		}

#endregion

#region Convention

		/// <summary>
		/// Writes a fixed three-line block that ReadConvention reads back by position.
		/// </summary>
		private void WriteConvention()
		{
			WL("START CONVENTION");
			WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
			WL("END CONVENTION");
		}

		/// <summary>
		/// Expects the START line to be consumed already. It reads the next line as the number
		/// without checking the keyword, then reads one more line to consume END CONVENTION.
		/// </summary>
		private void ReadConvention()
		{
			string[] S = NextLine();
			_Doc.ConventionId = int.Parse(S[1]);
			S = NextLine();
		}

		/// <summary>
		/// Tab indentation is only for readability: NextLine trims it away, so the readers match
		/// keywords at any depth.
		/// </summary>
		private void WriteSmokeAlgorithm(SmokeAlgorithm A)
		{

			WL("\tSTART SMOKE");
			WL("\t\tID " + A.Id);
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering);
			WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
			WL("\t\tOFFSETALARM " + A.OffsetAlarm);
			WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
			WL("\t\tSTEP " + A.Step);
			WL("\tEND SMOKE");
		}

		private void WriteFixedAlgorithm(FixedAlgorithm A)
		{
			WL("\tSTART FIXED");
			WL("\t\tID " + A.Id);
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
			WL("\t\tLEVELALARM " + A.LevelAlarm);
			WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
			WL("\tEND FIXED");
		}

		private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
		{
			WL("\tSTART DIFFFIXED");
			WL("\t\tID " + A.Id);
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
			WL("\t\tLEVELALARM " + A.LevelAlarm);
			WL("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
			WL("\t\tDELAYTIME " + A.DelayTime);
			WL("\t\tDELTAVALUEFORSTEPDOWN " + (A as DiffFixedAlgorithm).DeltaValueForStepDown);
			WL("\t\tSTEPDOWN " + (A as DiffFixedAlgorithm).StepDown);
			WL("\tEND DIFFFIXED");
		}

		private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
		{
			WL("\tSTART COMBINED");
			WL("\t\tID " + A.Id);
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tOFFSETPREWARNING " + (A as CombinedDecisionAlgorithm).OffsetPreWarning);
			WL("\t\tOFFSETALARM " + (A as CombinedDecisionAlgorithm).OffsetAlarm);
			WL("\t\tLEVELPREWARNING " + (A as CombinedDecisionAlgorithm).LevelPreWarning);
			WL("\t\tLEVELALARM " + (A as CombinedDecisionAlgorithm).LevelAlarm);
			WL("\tEND COMBINED");
		}

		private void WriteClassicAlgorithm(ClassicAlgorithm A)
		{
			WL("\tSTART CLASSIC");
			WL("\t\tID " + A.Id);
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
			WL("\t\tNAME " + A.Name);
			WL("\t\tABBREVIATION " + A.Abbreviation);
			WL("\t\tOFFSETPREWARNING " + (A as ClassicAlgorithm).OffsetPreWarning);
			WL("\t\tOFFSETALARM " + (A as ClassicAlgorithm).OffsetAlarm);
			WL("\t\tLEVELHEAVYSMOKE " + (A as ClassicAlgorithm).LevelHeavySmoke);
			WL("\t\tSAMPLEINTERVAL " + (A as ClassicAlgorithm).SampleInterval);
			WL("\tEND CLASSIC");
		}

		private void WriteAreaAlgorithm(Algorithm A)
		{
			WL("\tSTART AREA");
			WL("\t\tID " + A.Id);
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
			WL("\t\tNAME " + A.Name);
			WL("\tEND AREA");
		}

		private void WriteAlgorithms()
		{
			WL("START ALGORITHMS");
			// Each algorithm is written by the first branch whose cast succeeds. Any other type
			// falls through to the AREA form, which keeps only id, loop unit type and name.
			foreach (Algorithm A in _Doc.Algorithms)
			{
				SmokeAlgorithm A1 = A as SmokeAlgorithm;
				FixedAlgorithm A2 = A as FixedAlgorithm;
				DiffFixedAlgorithm A3 = A as DiffFixedAlgorithm;
				CombinedDecisionAlgorithm A4 = A as CombinedDecisionAlgorithm;
				ClassicAlgorithm A5 = A as ClassicAlgorithm;
				if (A1 != null)
				{
					WriteSmokeAlgorithm(A1);
				}
				else if (A2 != null)
				{
					WriteFixedAlgorithm(A2);
				}
				else if (A3 != null)
				{
					WriteDiffFixedAlgorithm(A3);
				}
				else if (A4 != null)
				{
					WriteCombinedDecisionAlgorithm(A4);
				}
				else if (A5 != null)
				{
					WriteClassicAlgorithm(A5);
				}
				else
				{
					WriteAreaAlgorithm(A);
				}
			}
			WL("END ALGORITHMS");
		}

		/// <summary>
		/// Runs after ReadAlgorithms has consumed "START SMOKE". Unknown keywords are skipped, and
		/// the loop also stops at end of stream. An ID or numeric keyword with no value throws an
		/// index error, while a bare NAME or ABBREVIATION becomes empty.
		/// </summary>
		private Algorithm ReadSmokeAlgorithm()
		{
			SmokeAlgorithm A = new SmokeAlgorithm(_System);

			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "SMOKE"); S = NextLine())
			{
				if (S[0] == "ID")
					A.Id = uint.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = uint.Parse(S[1]);
				else if (S[0] == "OFFSETSMOULDERING")
					A.OffsetSmouldering = uint.Parse(S[1]);
				else if (S[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = uint.Parse(S[1]);
				else if (S[0] == "OFFSETALARM")
					A.OffsetAlarm = uint.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYSMOKE")
					A.LevelHeavySmoke = uint.Parse(S[1]);
				else if (S[0] == "STEP")
					A.Step = uint.Parse(S[1]);
			}
			return A;
		}

		/// <summary>
		/// Same loop as ReadSmokeAlgorithm, stopping at END FIXED and reading the fixed-level
		/// keywords.
		/// </summary>
		private Algorithm ReadFixedAlgorithm()
		{
			FixedAlgorithm A = new FixedAlgorithm(_System);
			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "FIXED"); S = NextLine())
			{
				if (S[0] == "ID")
					A.Id = uint.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = uint.Parse(S[1]);
				else if (S[0] == "LEVELPREWARNING")
					A.LevelPreWarning = uint.Parse(S[1]);
				else if (S[0] == "LEVELALARM")
					A.LevelAlarm = uint.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYHEAT")
					A.LevelHeavyHeat = uint.Parse(S[1]);
			}
			return A;
		}

		/// <summary>
		/// Extends the fixed keyword set with DELAYTIME, DELTAVALUEFORSTEPDOWN and STEPDOWN, which
		/// WriteDiffFixedAlgorithm writes.
		/// </summary>
		private Algorithm ReadDiffFixedAlgorithm()
		{
			DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);
			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "DIFFFIXED"); S = NextLine())
			{
				if (S[0] == "ID")
					A.Id = uint.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = uint.Parse(S[1]);
				else if (S[0] == "LEVELPREWARNING")
					A.LevelPreWarning = uint.Parse(S[1]);
				else if (S[0] == "LEVELALARM")
					A.LevelAlarm = uint.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYHEAT")
					A.LevelHeavyHeat = uint.Parse(S[1]);
				else if (S[0] == "DELAYTIME")
					A.DelayTime = uint.Parse(S[1]);
				else if (S[0] == "DELTAVALUEFORSTEPDOWN")
					A.DeltaValueForStepDown = uint.Parse(S[1]);
				else if (S[0] == "STEPDOWN")
					A.StepDown = uint.Parse(S[1]);
			}
			return A;
		}

		/// <summary>
		/// Reads the four offset and level keywords that WriteCombinedDecisionAlgorithm writes,
		/// stopping at END COMBINED.
		/// </summary>
		private Algorithm ReadCombinedDecisionAlgorithm()
		{
			CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);
			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "COMBINED"); S = NextLine())
			{
				if (S[0] == "ID")
					A.Id = uint.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = uint.Parse(S[1]);
				else if (S[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = uint.Parse(S[1]);
				else if (S[0] == "OFFSETALARM")
					A.OffsetAlarm = uint.Parse(S[1]);
				else if (S[0] == "LEVELPREWARNING")
					A.LevelPreWarning = uint.Parse(S[1]);
				else if (S[0] == "LEVELALARM")
					A.LevelAlarm = uint.Parse(S[1]);
			}
			return A;
		}

		/// <summary>
		/// Reads the classic offsets, heavy-smoke level and sample interval, stopping at END
		/// CLASSIC.
		/// </summary>
		private Algorithm ReadClassicAlgorithm()
		{
			ClassicAlgorithm A = new ClassicAlgorithm(_System);
			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "CLASSIC"); S = NextLine())
			{
				if (S[0] == "ID")
					A.Id = uint.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = uint.Parse(S[1]);
				else if (S[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = uint.Parse(S[1]);
				else if (S[0] == "OFFSETALARM")
					A.OffsetAlarm = uint.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYSMOKE")
					A.LevelHeavySmoke = uint.Parse(S[1]);
				else if (S[0] == "SAMPLEINTERVAL")
					A.SampleInterval = uint.Parse(S[1]);
			}
			return A;
		}

		/// <summary>
		/// Uses the parameterless Algorithm constructor, so Parent and AlgorithmType are set here
		/// before any fields are read. Only ID, NAME and LOOPUNITTYPE are recognised.
		/// </summary>
		private Algorithm ReadAreaAlgorithm()
		{
			Algorithm A = new Algorithm();
			A.Parent = _System;
			A.AlgorithmType = 4;
			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "AREA"); S = NextLine())
			{
				if (S[0] == "ID")
					A.Id = uint.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = uint.Parse(S[1]);
			}
			return A;
		}

		/// <summary>
		/// Dispatches on the word after START, and each reader consumes its block up to its own END
		/// line. Lines outside a known START block, including those of an unrecognised block kind,
		/// are skipped one at a time.
		/// </summary>
		private void ReadAlgorithms()
		{
			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "ALGORITHMS"); S = NextLine())
			{
				if (S[0] == "START" && S.Length > 1)
				{
					if (S[1] == "SMOKE")
					{
						_Doc.AddSerializing(this, ReadSmokeAlgorithm());
					}
					else if (S[1] == "FIXED")
					{
						_Doc.AddSerializing(this, ReadFixedAlgorithm());
					}
					else if (S[1] == "DIFFFIXED")
					{
						_Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
					}
					else if (S[1] == "COMBINED")
					{
						_Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
					}
					else if (S[1] == "CLASSIC")
					{
						_Doc.AddSerializing(this, ReadClassicAlgorithm());
					}
					else if (S[1] == "AREA")
					{
						_Doc.AddSerializing(this, ReadAreaAlgorithm());
					}
				}
			}
		}
		#endregion

#region Output Signal Periods
		/// <summary>
		/// Id and Name are read into locals and then assigned, because they are set as properties.
		/// The other values are passed straight to Assign by ref and are parsed as that field's
		/// type. A keyword with no value leaves the field unchanged, except NAME, which becomes
		/// empty.
		/// </summary>
		private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
		{
			string[] S = NextLine();

			uint U = 0;
			string NAME = string.Empty;

			for (; S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIOD"); S = NextLine())
			{
				if (S[0] == "ID")
				{
					Assign(ref U, S);
					OSP.Id = U;
				}
				else if (S[0] == "NAME")
				{
					Assign(ref NAME, S);
					OSP.Name = NAME;
				}
				else if (S[0] == "TYPE")
				{
					Assign(ref OSP.Type, S);
				}
				else if (S[0] == "DELAYTIME")
				{
					Assign(ref OSP.DelayTime, S);
				}
				else if (S[0] == "PULSELENGTH")
				{
					Assign(ref OSP.PulseLength, S);
				}
				else if (S[0] == "PULSEOFF")
				{
					Assign(ref OSP.PulseOff, S);
				}
				else if (S[0] == "DEACTIVATION")
				{
					Assign(ref OSP.DeActivation, S);
				}
			}
		}

		/// <summary>
		/// Each period starts with an empty name and zero and is filled from the file before being
		/// added to _Doc.
		/// </summary>
		private void ReadOutputSignalPeriods()
		{
			string[] S;
			for (S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIODS"); S = NextLine())
			{
				// Requires both tokens, so a bare "START" line is skipped without indexing S[1].
				if (S.Length > 1 && S[0] == "START" && S[1] == "OUTPUTSIGNALPERIOD")
				{
					OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
					ReadOutputSignalPeriod(OSP);
					_Doc.AddSerializing(this, OSP);
				}
			}
		}

		private void WriteOutputSignalPeriods()
		{
			WL("START OUTPUTSIGNALPERIODS");
			foreach (OutputSignalPeriod OP in _Doc.OutputSignalPeriods)
			{
				WL("\tSTART OUTPUTSIGNALPERIOD");
				WL("\t\tID " + OP.Id);
				WL("\t\tNAME " + OP.Name);
				WL("\t\tTYPE " + OP.Type);
				WL("\t\tDELAYTIME " + OP.DelayTime);
				WL("\t\tPULSELENGTH " + OP.PulseLength);
				WL("\t\tPULSEOFF " + OP.PulseOff);
				WL("\t\tDEACTIVATION " + OP.DeActivation);
				WL("\tEND OUTPUTSIGNALPERIOD");
			}
			WL("END OUTPUTSIGNALPERIODS");
		}
		#endregion

#region Texts
		/// <summary>
		/// Indent sets the depth of the START/END lines, and the fields go one tab deeper.
		/// </summary>
		private void WriteTextRecord(TextRecord R, string Indent)
		{
			WL(Indent + "START TEXT");
			WL(Indent + "\tZONE " + R.Zone);
			WL(Indent + "\tADDRESS " + R.Address);
			WL(Indent + "\tTEXT " + R.Text);
			WL(Indent + "END TEXT");
		}

		/// <summary>
		/// Fields absent from the block keep 0, 0 and "". The loop has no null check, so a stream
		/// ending before END TEXT throws. The record is created through DB.Records.CreateNew() but
		/// is only added by the caller.
		/// </summary>
		private TextRecord ReadTextRecord(TextDataBase DB)
		{
			uint Zone = 0;
			uint Address = 0;
			string Text = "";

			for (string[] S = NextLine(); S.Length != 0 && !CheckEnd(S, "TEXT"); S = NextLine())
			{
				if (S[0] == "ZONE")
					Assign(ref Zone, S);
				else if (S[0] == "ADDRESS")
					Assign(ref Address, S);
				else if (S[0] == "TEXT")
					Assign(ref Text, S);
			}

			TextRecord TR = (TextRecord)DB.Records.CreateNew();
			TR.Zone = Zone;
			TR.Address = Address;
			TR.Text = Text;

			return TR;
		}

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
		/// Writes only records whose zone and address exist in SystemDB with different text.
		/// Matching texts and records missing from SystemDB are left out. ReadDisplayUnitTexts
		/// restores the matching ones from SystemDB on load.
		/// </summary>
		private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
		{
			WL(Indent + "START TEXTS");
			foreach (TextRecord R in DB.Records)
			{
				TextRecord trS = SystemDB.Find(R.Zone, R.Address);
				if (trS != null)
				{
					// check if the texts are the same

					if (R.Text != trS.Text)
					{
						WriteTextRecord(R, "\t" + Indent);
					}
				}
			}
			WL(Indent + "END TEXTS");
		}

		/// <summary>
		/// Each line before END TEXTS is taken as the start of one text record, without checking
		/// that it reads START TEXT.
		/// </summary>
		private void ReadTexts(TextDataBase DB)
		{
			for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
			{
				DB.AddSerializing(ReadTextRecord(DB));
			}
		}

		/// <summary>
		/// Reads the records the file holds, then adds a copy of every SystemDB record whose zone
		/// and address are still missing. For example, a system text at zone 1, address 2 that is
		/// absent from the file is copied in, while a record read from the file at the same place
		/// is kept.
		/// </summary>
		private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
		{
			for (string[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
			{
				DB.AddSerializing(ReadTextRecord(DB));
			}
			// copy new system texts to display unit (new texts for new fire values)
			foreach (TextRecord tr in SystemDB.Records)
			{
				if (DB.Find(tr.Zone, tr.Address) == null)
				{
					TextRecord copy = new TextRecord(tr);
					DB.AddSerializing(copy);
				}
			}
		}
#endregion
	}
}
