/*
 * Reads and writes a line-based text format in which each section sits between a START X line and
 * an END X line, and each field is a keyword followed by its value. All output goes through W/WL.
 * These send every string to _SW and also copy it to Globals.AllWrite when that buffer exists. All
 * input goes through RL/NextLine, which copy each line to Globals.AllRead, move the progress bar,
 * trim the line and split it into keyword and remainder. A section reader starts after its caller
 * has consumed the START line and loops until CheckEnd sees the matching END line, handing each
 * parsed object to _Doc.AddSerializing. Every read and write method depends on _Doc, _System, _SW
 * and _SR already holding values when it runs.
 */
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
	{
		#region  Fields
		bool _fEBLWin = true;
		/// <summary>
		/// Moved by NextLine only when it is set and _FileSize is nonzero.
		/// </summary>
		ProgressBar _OpenSaveProgressBar = null;
		/// <summary>
		/// Divisor for the progress percentage. While it is zero, NextLine skips the progress
		/// update, which also avoids dividing by zero.
		/// </summary>
		readonly long _FileSize = 0;

		/// <summary>
		/// Document that readers add parsed objects to and writers enumerate. AssignTimeChannel and
		/// AssignAlgorithm also search it for references by name.
		/// </summary>
		IDocument _Doc = null;
		/// <summary>
		/// Passed as the owner to every algorithm and output signal period created while reading.
		/// </summary>
		EBLSystem _System = null;
		ControlUnit _CurrentControlUnit = null;
		#endregion

		#region Constructors
		public G3DocumentSerializerV2_5 ()
		{
			
		}
		#endregion

		#region Fields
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
			get { return "G3 2.5"; }
		}

		/// <summary>
		/// Destination of every W/WL call, so it must be open before any Write method runs.
		/// </summary>
		StreamWriter _SW = null;
		///<summary>
		///Stream writer attribute
		///</summary>
		public StreamWriter SW
		{
			get { return this._SW; }
			set { this._SW = value; }
		}

		StreamReader _SR = null;
		///<summary>
		///Stream reader attribute
		///</summary>
		public StreamReader SR
		{
			get { return this._SR; }
			set { this._SR = value; }
		}
		#endregion

		#region Read/Write helper methods
		/// <summary>
		/// Calls ToString on the argument, so a null argument throws before anything is written to
		/// either destination.
		/// </summary>
		void WL(Object s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.AppendLine(s.ToString());
			_SW.WriteLine(s.ToString());
		}
		void W(string s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.Append(s.ToString());
			_SW.Write(s);
		}
		void W(char s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.Append(s);
			_SW.Write(s);
		}
		void WL()
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.AppendLine("");
			_SW.WriteLine();
		}
		/// <summary>
		/// The format is applied separately for each destination, and both get the same text.
		/// </summary>
		void WL(string format, Object s)
		{
			if (Globals.AllWrite != null)
				Globals.AllWrite.AppendLine(String.Format(format, s));
			_SW.WriteLine(String.Format(format, s));
		}
		/// <summary>
		/// At end of stream ReadLine returns null. That null is passed back unchanged so that
		/// callers can stop.
		/// </summary>
		string RL()
		{
			string S = _SR.ReadLine();
			if (Globals.AllRead != null)
				Globals.AllRead.AppendLine(S);
			return S;
		}
		string[] NextLine()
		{
			return NextLine(_SR);
		}
		string[] NextLine(StreamReader R)
		{
			string S = RL();
			// Multiplying before dividing keeps integer precision: position 5000 in a 20000-byte
			// file gives 100*5000/20000 = 25.
			if (_OpenSaveProgressBar != null && _FileSize != 0)
				_OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);
			if (S != null)
			{
				S = S.Trim();
				// Splits only at the first space or tab. "NAME Main hall" gives ["NAME", "Main
				// hall"], "END TEXTS" gives ["END", "TEXTS"], and a blank line gives a single
				// empty element.
				return S.Split(new Char[] { ' ', '\t' }, 2);
			}
			return null;
		}

		/// <summary>
		/// Joins the two tokens without a space, so "END SMOKE" becomes "ENDSMOKE" and a one-token
		/// line "ENDSMOKE" also matches. With two separators, as in "END  SMOKE", the second token
		/// keeps a leading space and the line does not match.
		/// </summary>
		bool CheckEnd(string[] S, string EndString)
		{
			if (S.Length == 1)
			{
				return S[0] == "END" + EndString;
			}
			else
				return S[0] + S[1] == "END" + EndString;
		}
		/// <summary>
		/// Leaves the variable unchanged when the line has no value. A value that does not parse
		/// throws FormatException.
		/// </summary>
		void Assign(ref uint Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = uint.Parse(Values[1]);
			}
		}
		void Assign(ref int Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = int.Parse(Values[1]);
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
		/// Unlike the numeric overloads, a missing value clears the string to empty instead of
		/// keeping the old one.
		/// </summary>
		void Assign(ref string Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = Values[1];
			}
			else
				Variable = string.Empty;
		}

		void Assign(ref float Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = float.Parse(Values[1]);
			}
		}
		/// <summary>
		/// A keyword line with no value sets the reference to null. Otherwise the reference is
		/// looked up by name in _Doc.
		/// </summary>
		void AssignTimeChannel(ref EBLObject Variable, string[] Values)
		{
			if (Values.Length > 1)
			{
				Variable = _Doc.FindTimeChannel(Values[1]);
			}
			else
				Variable = null;
		}
		/// <summary>
		/// The lookup uses the name together with the algorithm type and loop unit type, so the
		/// same name can resolve differently for different types.
		/// </summary>
		void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
		{
			if (Values.Length > 1)
			{
				Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType,LoopUnitType);
			}
			else
				Variable = null;
		}

		/// <summary>
		/// Name is the keyword plus separator. For a null object only the keyword is written; after
		/// trimming, that line splits to one token and AssignTimeChannel reads it back as null.
		/// </summary>
		void WriteEBLObject(string Name, EBLObject Variable)
		{
			if (Variable != null)
			{
				WL(Name + Variable.Name);
			}
			else
				WL(Name);
		}

		/// <summary>Parsed downloaded time written as yyyy-MM-dd HH:mm:ss</summary>
		private DateTime ParseDownloadedTime(string[] S)
		{
			// Tries four layouts in turn: seconds optional, with colon or dot separators. A null
			// provider means the current culture. If no layout matches, or S has no second element
			// (the bare catch also takes that IndexOutOfRangeException), the result is
			// DateTime.MinValue.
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

		#region Document History Convention
		void WriteDocumentHistory()
		{
		}
		void ReadDocumentHistory()
		{
		}
		#endregion

		#region Convention
		void WriteConvention()
		{
			WL("START CONVENTION");
			WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
			WL("END CONVENTION");
		}
		/// <summary>
		/// Assumes the line after START CONVENTION is the number line and uses its value without
		/// checking the keyword. The second read consumes END CONVENTION without checking it.
		/// </summary>
		void ReadConvention()
		{
			string[] a;
			a = NextLine();
			_Doc.ConventionId = int.Parse(a[1]);
			a = NextLine();
		}
		#endregion

		#region Algorithms
		/// <summary>Write algorithms</summary>
		void WriteSmokeAlgorithm(SmokeAlgorithm A)
		{
			// The tab indentation is only for readability, because NextLine trims every line
			// before parsing.
			WL("	START SMOKE");
			WL("		ID " + A.Id.ToString());
			WL("		LOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("		NAME " + A.Name);
			WL("		ABBREVIATION " + A.Abbreviation);
			WL("		OFFSETSMOULDERING " + A.OffsetSmouldering.ToString());
			WL("		OFFSETPREWARNING " + A.OffsetPreWarning.ToString());
			WL("		OFFSETALARM " + A.OffsetAlarm.ToString());
			WL("		LEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
			WL("		STEP " + A.Step.ToString());
			WL("	END SMOKE");
		}
		void WriteFixedAlgorithm(FixedAlgorithm A)
		{
			WL("	START FIXED");
			WL("		ID " + A.Id.ToString());
			WL("		LOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("		NAME " + A.Name);
			WL("		ABBREVIATION " + A.Abbreviation);
			WL("		LEVELPREWARNING " + A.LevelPreWarning.ToString());
			WL("		LEVELALARM " + A.LevelAlarm.ToString());
			WL("		LEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
			WL("	END FIXED");
		}
		void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
		{
			WL("	START DIFFFIXED");
			WL("		ID " + A.Id.ToString());
			WL("		LOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("		NAME " + A.Name);
			WL("		ABBREVIATION " + A.Abbreviation);
			WL("		LEVELPREWARNING " + A.LevelPreWarning.ToString());
			WL("		LEVELALARM " + A.LevelAlarm.ToString());
			WL("		LEVELHEAVYHEAT " + A.LevelHeavyHeat.ToString());
			WL("		DELAYTIME " + A.DelayTime.ToString());
			WL("		DELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown.ToString());
			WL("		STEPDOWN " + A.StepDown.ToString());
			WL("	END DIFFFIXED");
		}
		void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
		{
			WL("	START COMBINED");
			WL("		ID " + A.Id.ToString());
			WL("		LOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("		NAME " + A.Name);
			WL("		ABBREVIATION " + A.Abbreviation);
			WL("		OFFSETPREWARNING " + A.OffsetPreWarning.ToString());
			WL("		OFFSETALARM " + A.OffsetAlarm.ToString());
			WL("		LEVELPREWARNING " + A.LevelPreWarning.ToString());
			WL("		LEVELALARM " + A.LevelAlarm.ToString());
			WL("	END COMBINED");
		}
		void WriteClassicAlgorithm(ClassicAlgorithm A)
		{
			WL("	START CLASSIC");
			WL("		ID " + A.Id.ToString());
			WL("		LOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("		NAME " + A.Name);
			WL("		ABBREVIATION " + A.Abbreviation);
			WL("		OFFSETPREWARNING " + A.OffsetPreWarning.ToString());
			WL("		OFFSETALARM " + A.OffsetAlarm.ToString());
			WL("		LEVELHEAVYSMOKE " + A.LevelHeavySmoke.ToString());
			WL("		SAMPLEINTERVAL " + A.SampleInterval.ToString());
			WL("	END CLASSIC");
		}
		void WriteAreaAlgorithm(Algorithm A)
		{
			WL("	START AREA");
			WL("		ID " + A.Id.ToString());
			WL("		LOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("		NAME " + A.Name);
			WL("	END AREA");
		}
		/// <summary>
		/// Each algorithm is tested against the five specific types in this order. Anything that
		/// matches none of them is written as an AREA block holding only ID, LOOPUNITTYPE and NAME.
		/// </summary>
		void WriteAlgorithms()
		{
			WL("START ALGORITHMS");
			foreach (Algorithm A in _Doc.Algorithms)
			{
				if (A is SmokeAlgorithm)
				{
					WriteSmokeAlgorithm((SmokeAlgorithm)A);
				}
				else if (A is FixedAlgorithm)
					WriteFixedAlgorithm((FixedAlgorithm)A);
				else if (A is DiffFixedAlgorithm)
					WriteDiffFixedAlgorithm((DiffFixedAlgorithm)A);
				else if (A is CombinedDecisionAlgorithm)
					WriteCombinedDecisionAlgorithm((CombinedDecisionAlgorithm)A);
				else if (A is ClassicAlgorithm)
					WriteClassicAlgorithm((ClassicAlgorithm)A);
				else
					WriteAreaAlgorithm(A);
			}
			WL("END ALGORITHMS");
		}
		/// <summary>Read algorithms</summary>
		Algorithm ReadSmokeAlgorithm()
		{
			// Fields missing from the block keep the constructor's defaults, and unknown keywords
			// are skipped. A numeric keyword with no value throws IndexOutOfRangeException at
			// S[1]. The loop also stops at end of stream, returning whatever was read so far.
			SmokeAlgorithm Algorithm = new SmokeAlgorithm(_System);
			string[] S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "SMOKE")))
			{
				if (S[0] == "ID")
				{
					Algorithm.Id = uint.Parse(S[1]);
				}
				else if (S[0] == "NAME")
				{
					// Name and abbreviation may be empty, because the writer emits the keyword
					// even when the value is empty.
					Algorithm.Name = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "ABBREVIATION")
				{
					Algorithm.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "LOOPUNITTYPE")
				{
					Algorithm.LoopUnitType = uint.Parse(S[1]);
				}
				else if (S[0] == "OFFSETSMOULDERING")
				{
					Algorithm.OffsetSmouldering = uint.Parse(S[1]);
				}
				else if (S[0] == "OFFSETPREWARNING")
				{
					Algorithm.OffsetPreWarning = uint.Parse(S[1]);
				}
				else if (S[0] == "OFFSETALARM")
				{
					Algorithm.OffsetAlarm = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELHEAVYSMOKE")
				{
					Algorithm.LevelHeavySmoke = uint.Parse(S[1]);
				}
				else if (S[0] == "STEP")
				{
					Algorithm.Step = uint.Parse(S[1]);
				}
				S = NextLine();
			}
			return Algorithm;
		}
		Algorithm ReadFixedAlgorithm()
		{
			FixedAlgorithm Algorithm = new FixedAlgorithm(_System);
			string[] S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "FIXED")))
			{
				if (S[0] == "ID")
				{
					Algorithm.Id = uint.Parse(S[1]);
				}
				else if (S[0] == "NAME")
				{
					Algorithm.Name = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "ABBREVIATION")
				{
					Algorithm.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "LOOPUNITTYPE")
				{
					Algorithm.LoopUnitType = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELPREWARNING")
				{
					Algorithm.LevelPreWarning = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELALARM")
				{
					Algorithm.LevelAlarm = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELHEAVYHEAT")
				{
					Algorithm.LevelHeavyHeat = uint.Parse(S[1]);
				}
				S = NextLine();
			}
			return Algorithm;
		}
		Algorithm ReadDiffFixedAlgorithm()
		{
			DiffFixedAlgorithm Algorithm = new DiffFixedAlgorithm(_System);
			string[] S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "DIFFFIXED")))
			{
				if (S[0] == "ID")
				{
					Algorithm.Id = uint.Parse(S[1]);
				}
				else if (S[0] == "NAME")
				{
					Algorithm.Name = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "ABBREVIATION")
				{
					Algorithm.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "LOOPUNITTYPE")
				{
					Algorithm.LoopUnitType = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELPREWARNING")
				{
					Algorithm.LevelPreWarning = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELALARM")
				{
					Algorithm.LevelAlarm = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELHEAVYHEAT")
				{
					Algorithm.LevelHeavyHeat = uint.Parse(S[1]);
				}
				else if (S[0] == "DELAYTIME")
				{
					Algorithm.DelayTime = uint.Parse(S[1]);
				}
				else if (S[0] == "DELTAVALUEFORSTEPDOWN")
				{
					Algorithm.DeltaValueForStepDown = uint.Parse(S[1]);
				}
				else if (S[0] == "STEPDOWN")
				{
					Algorithm.StepDown = uint.Parse(S[1]);
				}
				S = NextLine();
			}
			return Algorithm;
		}
		Algorithm ReadCombinedDecisionAlgorithm()
		{
			CombinedDecisionAlgorithm Algorithm = new CombinedDecisionAlgorithm(_System);
			string[] S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "COMBINED")))
			{
				if (S[0] == "ID")
				{
					Algorithm.Id = uint.Parse(S[1]);
				}
				else if (S[0] == "NAME")
				{
					Algorithm.Name = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "ABBREVIATION")
				{
					Algorithm.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "LOOPUNITTYPE")
				{
					Algorithm.LoopUnitType = uint.Parse(S[1]);
				}
				else if (S[0] == "OFFSETPREWARNING")
				{
					Algorithm.OffsetPreWarning = uint.Parse(S[1]);
				}
				else if (S[0] == "OFFSETALARM")
				{
					Algorithm.OffsetAlarm = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELPREWARNING")
				{
					Algorithm.LevelPreWarning = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELALARM")
				{
					Algorithm.LevelAlarm = uint.Parse(S[1]);
				}
				S = NextLine();
			}
			return Algorithm;
		}
		Algorithm ReadClassicAlgorithm()
		{
			ClassicAlgorithm Algorithm = new ClassicAlgorithm(_System);
			string[] S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "CLASSIC")))
			{
				if (S[0] == "ID")
				{
					Algorithm.Id = uint.Parse(S[1]);
				}
				else if (S[0] == "NAME")
				{
					Algorithm.Name = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "ABBREVIATION")
				{
					Algorithm.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "LOOPUNITTYPE")
				{
					Algorithm.LoopUnitType = uint.Parse(S[1]);
				}
				else if (S[0] == "OFFSETPREWARNING")
				{
					Algorithm.OffsetPreWarning = uint.Parse(S[1]);
				}
				else if (S[0] == "OFFSETALARM")
				{
					Algorithm.OffsetAlarm = uint.Parse(S[1]);
				}
				else if (S[0] == "LEVELHEAVYSMOKE")
				{
					Algorithm.LevelHeavySmoke = uint.Parse(S[1]);
				}
				else if (S[0] == "SAMPLEINTERVAL")
				{
					Algorithm.SampleInterval = uint.Parse(S[1]);
				}

				S = NextLine();
			}
			return Algorithm;
		}
		Algorithm ReadAreaAlgorithm()
		{
			// The file does not store the type code for AREA blocks, so it is set here on each
			// area algorithm as it is built.
			Algorithm Algorithm = new Algorithm(){Parent = _System, AlgorithmType = 4 };
			string[] S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "AREA")))
			{
				if (S[0] == "ID")
				{
					Algorithm.Id = uint.Parse(S[1]);
				}
				else if (S[0] == "NAME")
				{
					Algorithm.Name = S.Length > 1 ? S[1] : string.Empty;
				}
				else if (S[0] == "LOOPUNITTYPE")
				{
					Algorithm.LoopUnitType = uint.Parse(S[1]);
				}
				S = NextLine();
			}
			return Algorithm;
		}
		/// <summary>
		/// Dispatches on the second token of each START line. Lines inside an unrecognized block,
		/// including its END line, are read and ignored one by one, because none of them matches
		/// END ALGORITHMS.
		/// </summary>
		void ReadAlgorithms()
		{
			string[] S;
			S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "ALGORITHMS")))
			{
				if (S[0] == "START")
				{
					if (S.Length > 1 && S[1] == "SMOKE")
					{
						_Doc.AddSerializing(this, ReadSmokeAlgorithm());
					}
					else if (S.Length > 1 && S[1] == "FIXED")
					{
						_Doc.AddSerializing(this, ReadFixedAlgorithm());
					}
					else if (S.Length > 1 && S[1] == "DIFFFIXED")
					{
						_Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
					}
					else if (S.Length > 1 && S[1] == "COMBINED")
					{
						_Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
					}
					else if (S.Length > 1 && S[1] == "CLASSIC")
					{
						_Doc.AddSerializing(this, ReadClassicAlgorithm());
					}
					else if (S.Length > 1 && S[1] == "AREA")
					{
						_Doc.AddSerializing(this, ReadAreaAlgorithm());
					}
				}
				S = NextLine();
			}
		}
		#endregion

		#region OutputSignalPeriods
		/// <summary>
		/// ID and NAME are read into locals and then copied across, because properties cannot be
		/// passed by ref. Type, DelayTime, PulseLength, PulseOff and DeActivation are passed by ref
		/// directly, which C# allows only for fields.
		/// </summary>
		void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
		{
			string[] S;
			S = NextLine();
			uint ID = 0;
			string NAME = String.Empty;
			while (S != null && S.Length != 0 && (!CheckEnd(S, "OUTPUTSIGNALPERIOD")))
			{
				if (S[0] == "ID")
				{
					Assign(ref ID, S);
					OSP.Id = ID;
				}
				else if (S[0] == "NAME")
				{
					Assign(ref NAME, S);
					OSP.Name = NAME;
				}
				else if (S[0] == "TYPE")
					Assign(ref OSP.Type, S);
				else if (S[0] == "DELAYTIME")
					Assign(ref OSP.DelayTime, S);
				else if (S[0] == "PULSELENGTH")
					Assign(ref OSP.PulseLength, S);
				else if (S[0] == "PULSEOFF")
					Assign(ref OSP.PulseOff, S);
				else if (S[0] == "DEACTIVATION")
				{
					Assign(ref OSP.DeActivation, S);
				}
				S = NextLine();
			}
		}
		void ReadOutputSignalPeriods()
		{
			string[] S;
			S = NextLine();
			while (S != null && S.Length != 0 && (!CheckEnd(S, "OUTPUTSIGNALPERIODS")))
			{
				if (S.Length > 1 && S[0] == "START" && S[1] == "OUTPUTSIGNALPERIOD")
				{
					// Created empty with ID 0, filled from the block, and only then added to the
					// document.
					OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
					ReadOutputSignalPeriod(OSP);
					_Doc.AddSerializing(this, OSP);
				}
				S = NextLine();
			}
		}
		void WriteOutputSignalPeriods()
		{
			WL("START OUTPUTSIGNALPERIODS");
			foreach (OutputSignalPeriod OPS in _Doc.OutputSignalPeriods)
			{
				WL("	START OUTPUTSIGNALPERIOD");
				WL("		ID " + OPS.Id);
				WL("		NAME " + OPS.Name);
				WL("		TYPE " + OPS.Type);
				WL("		DELAYTIME " + OPS.DelayTime);
				WL("		PULSELENGTH " + OPS.PulseLength);
				WL("		PULSEOFF " + OPS.PulseOff);
				WL("		DEACTIVATION " + OPS.DeActivation);
				WL("	END OUTPUTSIGNALPERIOD");
			}
			WL("END OUTPUTSIGNALPERIODS");
		}
		#endregion

		#region Texts
		void WriteTextRecord(TextRecord R, string Indent)
		{
			WL(Indent + "START TEXT");
			WL(Indent + "	ZONE " + R.Zone);
			WL(Indent + "	ADDRESS " + R.Address);
			WL(Indent + "	TEXT " + R.Text);
			WL(Indent + "END TEXT");
		}
		/// <summary>
		/// Unlike the algorithm readers, the loop has no null test, so running out of lines inside
		/// a TEXT block ends in a NullReferenceException.
		/// </summary>
		TextRecord ReadTextRecord(TextDataBase DB)
		{
			string[] S;
			uint Zone = 0;
			uint Addr = 0;
			string Txt = "";
			S = NextLine();
			while (S.Length != 0 && (!CheckEnd(S, "TEXT")))
			{
				if (S[0] == "ZONE")
				{
					Assign(ref Zone, S);
				}
				if (S[0] == "ADDRESS")
				{
					Assign(ref Addr, S);
				}
				if (S[0] == "TEXT")
				{
					Assign(ref  Txt, S);
				}
				S = NextLine();
			}
			// The record is created only after the whole block is read. A missing ZONE or ADDRESS
			// stays 0, and a missing TEXT stays an empty string.
			TextRecord R = (TextRecord)DB.Records.CreateNew();
			R.Zone = Zone;
			R.Address = Addr;
			R.Text = Txt;
			return R;
		}
		void WriteTexts(TextDataBase DB, string Indent)
		{
			WL(Indent + "START TEXTS");
			foreach (TextRecord R in DB.Records)
			{
				WriteTextRecord(R, "	" + Indent);
			}
			WL(Indent + "END TEXTS");
		}
		/// <summary>
		/// Writes only records whose text differs from the system record at the same zone and
		/// address. Records with no system counterpart are not written.
		/// </summary>
		void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, string Indent)
		{
			WL(Indent + "START TEXTS");
			foreach (TextRecord R in DB.Records)
			{
				TextRecord S = SystemDB.Find(R.Zone, R.Address);
				if (S != null)
				{
					if (R.Text != S.Text)
						WriteTextRecord(R, "	" + Indent);
				}
			}
			WL(Indent + "END TEXTS");
		}
		/// <summary>
		/// Any line that is not END TEXTS is taken as the start of a record, and ReadTextRecord
		/// reads that record's fields from the following lines. A null line at end of stream makes
		/// CheckEnd throw.
		/// </summary>
		void ReadTexts(TextDataBase DB)
		{
			string[] S;
			bool End = false;
			S = NextLine();
			while (!End)
			{
				if (CheckEnd(S, "TEXTS"))
				{
					End = true;
				}
				else
				{
					TextRecord R = ReadTextRecord(DB);
					DB.AddSerializing(R);
					S = NextLine();
				}
			}
		}
		void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
		{
			string[] S;
			bool End = false;
			S = NextLine();
			while (!End)
			{
				if (CheckEnd(S, "TEXTS"))
				{
					End = true;
				}
				else
				{
					TextRecord R = ReadTextRecord(DB);
					DB.AddSerializing(R);
					S = NextLine();
				}
			}
			// Fills the gaps left by WriteDisplayUnitTexts. Each system record with no display
			// record at the same zone and address is copied in, so texts that matched the system
			// when written come back as copies of the system records.
			foreach (TextRecord R in SystemDB.Records)
			{
				TextRecord RT = DB.Find(R.Zone, R.Address);
				if (RT == null)
				{
					TextRecord NT = new TextRecord(R);
					DB.AddSerializing(NT);
				}
			}
		}
		#endregion		
	}
}
