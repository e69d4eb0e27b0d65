/*
 * Parses a line-based text document into an IDocument by recursive descent. The public Read opens
 * one UTF-16 StreamReader, stores it in the SR field and walks the top-level "START <name>" lines,
 * handing each section to its own reader. Every reader pulls lines through NextLine, which also
 * moves the optional progress bar, matches the first token as a keyword, and returns when CheckEnd
 * sees its closing marker, so it normally leaves the stream just past its own end line. The fields
 * _Document, _System and _CurrentControlUnit carry context down the calls. Later sections look up
 * objects that earlier ones created (signal periods, time channels, external faults, I/O matrix
 * boards, algorithms), so the order of sections in the file matters. After parsing, Read adds a
 * selective alarm presentation entry, runs the upgrade and clears Modified, while the write and
 * backup entry points throw NotImplementedException.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.IO;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Reads the older Win128 text format into an IDocument, one line at a time. Each line is a
	/// keyword and a value, and blocks are opened by "START &lt;name&gt;" and closed by
	/// "END&lt;name&gt;". Writing is not supported by this class.
	/// </summary>
	public class Win128TextFileSerializerV5 : IDocumentSerializer
	{
		private readonly Parser mParser = new Parser();

		/// <summary>
		/// Set at the start of Read, and again by the public ReadIOMatrixBoard. Every section
		/// reader either writes into this document or looks names up in it.
		/// </summary>
		private IDocument _Document;
		/// <summary>
		/// The document's FireAlarmSystem, taken once at the start of Read. Constructors of signal
		/// periods, holidays, time channels and faults receive it, and the CONTROLUNIT reader
		/// writes system-wide settings into it.
		/// </summary>
		private EBLSystem _System;
		/// <summary>
		/// Replaced by a new G3ControlUnit each time a CONTROLUNIT block starts. Readers for loops,
		/// boards, displays, interlocking and the ASI/ASB/fan-control defaults all dereference it,
		/// so they only work inside or after that block. Read also uses it once parsing is over, so
		/// a file without a CONTROLUNIT block cannot finish loading.
		/// </summary>
		private ControlUnit _CurrentControlUnit;

		//File reader
		System.IO.StreamReader SR;

		/// <summary>
		/// When this is set and _FileSize is nonzero, both NextLine overloads set its Value to the
		/// percentage of the stream consumed so far.
		/// </summary>
		ProgressBar _OpenSaveProgressBar = null;
		/// <summary>
		/// Total stream length in bytes. Only the Read overload that takes a ProgressBar sets it,
		/// and a value of 0 turns progress updates off.
		/// </summary>
		long _FileSize = 0;

		/// <summary>
		/// Constructor
		/// </summary>
		public Win128TextFileSerializerV5()
		{
			EBL128Constants tmp = new EBL128Constants();
		}

        /// <summary>
        /// Both version strings return the same fixed text, and VersionNumber reports 5 for this
        /// reader.
        /// </summary>
        public string DocumentVersionString
        {
            get { return "Win128 1.1"; }
        }

        public string ApplicationVersionString
        {
            get { return "Win128 1.1"; }
        }

        public int VersionNumber
		{
			get { return 5; }
		}

		public ProgressBar OpenSaveProgressBar
		{
			get { return _OpenSaveProgressBar; }
			set
			{
				_OpenSaveProgressBar = value;
			}
		}

		#region Reading functions
		/// <summary>
		/// Reads one line from the shared SR and returns its trimmed tokens, or null at end of
		/// stream. Split always returns at least one element, so a non-null result has length 1 or
		/// 2. Callers testing Length &gt; 1 therefore stop at any one-token line, such as a blank
		/// line or a bare end marker. Callers testing only Length != 0 stop at their end marker,
		/// and at end of stream they dereference null and throw NullReferenceException.
		/// </summary>
		string[] NextLine()
		{
			string S = SR.ReadLine();
			// Example: after 5000 of 20000 bytes the bar shows 100*5000/20000 = 25.
			// BaseStream.Position counts bytes the StreamReader has already buffered, so the bar
			// can run ahead of the lines actually parsed.
			if (_OpenSaveProgressBar != null && _FileSize != 0)
				_OpenSaveProgressBar.Value = (int)(100 * SR.BaseStream.Position / _FileSize);

			if (S != null)
			{
				// Trimming first means indentation never produces an empty first token, so nested
				// blocks may be indented with spaces or tabs without changing how keywords match.
				S = S.Trim();
				// Splitting into at most two parts keeps the value whole after the first space or
				// tab, so names and texts can contain spaces. A blank line gives a one-element
				// array holding "".
				return S.Split(new char[] { ' ', '\t' }, 2);
			}
			else
				return (null);
		}

		/// <summary>
		/// Same tokenising as NextLine() but on the given reader. Overloads that take a
		/// StreamReader use it, so the public ReadIOMatrixBoard can parse from a stream other than
		/// SR. Progress is still measured against _FileSize from the last progress-enabled Read.
		/// </summary>
		string[] NextLine(System.IO.StreamReader R)
		{
			string S = R.ReadLine();
			if (_OpenSaveProgressBar != null && _FileSize != 0)
				_OpenSaveProgressBar.Value = (int)(100 * R.BaseStream.Position / _FileSize);

			if (S != null)
			{
				S = S.Trim();
				return S.Split(new char[] { ' ', '\t' }, 2);
			}
			else
				return (null);
		}

		/// <summary>
		/// Tells a reader whether the current tokenised line closes its block. The comparison is
		/// exact and case-sensitive. For example, "END TAO x" splits into "END" and "TAO x", which
		/// join to "ENDTAO x" and do not match "ENDTAO".
		/// </summary>
		bool CheckEnd(string[] S, string EndString)
		{
			// A one-token line such as "ENDTAO" is compared whole. A blank line gives a single
			// empty token and matches nothing but an empty marker.
			if (S.Length == 1) return (S[0] == EndString);
			// Joining the first two tokens lets both "ENDTAO" and "END TAO" close a block. A lone
			// keyword is compared as it stands.
			return (S[0] + S[1] == EndString);
		}

		/// <summary>
		/// The numeric and bool overloads leave the variable unchanged when the line has no value.
		/// uint.Parse uses the current culture and throws on negative, non-numeric or out-of-range
		/// text, for example "-1" or "4294967296".
		/// </summary>
		void Assign(ref uint Variable, string[] Values)
		{
			if (Values.Length > 1) Variable = uint.Parse(Values[1]);
		}

		/// <summary>
		/// int.Parse under the current culture. A line with only a keyword keeps the previous value
		/// of the variable.
		/// </summary>
		void Assign(ref int Variable, string[] Values)
		{
			if (Values.Length > 1) Variable = int.Parse(Values[1]);
		}

		/// <summary>
		/// bool.Parse accepts "True" or "False" in any letter case, with surrounding whitespace. It
		/// throws FormatException on anything else, including "1" or "yes".
		/// </summary>
		void Assign(ref bool Variable, string[] Values)
		{
			if (Values.Length > 1) Variable = bool.Parse(Values[1]);
		}

		/// <summary>
		/// Unlike the other overloads, a keyword without a value resets the string to empty instead
		/// of keeping its earlier content.
		/// </summary>
		void Assign(ref string Variable, string[] Values)
		{
			if (Values.Length > 1) Variable = Values[1];
			else Variable = string.Empty;
		}

		/// <summary>
		/// Looks the value up as a time channel name in the document. A keyword with no value gives
		/// null, which clears the channel on the caller's object.
		/// </summary>
		void AssignTimeChannel(ref EBLObject Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = (_Document.FindTimeChannel(Values[1]));
			else
				Variable = null;
		}

		/// <summary>
		/// Passes the name together with the algorithm type and loop unit type chosen by the caller
		/// to the document's lookup. A keyword with no value gives null.
		/// </summary>
		void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
		{
			if (Values.Length > 1)
				Variable = (_Document.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType));
			else
				Variable = null;
		}
		#endregion

		#region Reading variable building blocks



		#endregion
		#region Reading
		/// <summary>
		/// Skips the DOCUMENTHISTORY block using SR.ReadLine directly instead of NextLine, so these
		/// lines are neither tokenised nor counted towards the progress bar.
		/// </summary>
		void ReadDocumentHistory()
		{
			// History lines are compared trimmed against the marker and are not stored.
			for (string L = SR.ReadLine(); L != null && L.Trim() != "END DOCUMENTHISTORY"; L = SR.ReadLine())
			{
				// Keep max 500 history items
				if (_Document.History.Count > 500)
					_Document.History.RemoveAt(0);
			}
		}

		/// <summary>
		/// Overload on the shared reader SR.
		/// </summary>
		TriggerActivateOutput ReadActivateOutputTrigger()
		{
			return ReadActivateOutputTrigger(SR);
		}
		/// <summary>
		/// Builds an activate-output trigger from LU and OUTPUT lines up to ENDTAO. The address is
		/// composed only after the block ends, so the two lines may come in either order, and a
		/// missing one counts as 0. Example: LU 12 with OUTPUT 3 gives "S0C0L0U12R3". The trigger
		/// is created with a null argument and gets no parent here.
		/// </summary>
		TriggerActivateOutput ReadActivateOutputTrigger(StreamReader R)
		{
			TriggerActivateOutput Var = EBLObjectFactory.Instance.CreateTriggerActivateOutput(null);
			uint LU = 0, O = 0;

			for (string[] Values = NextLine(R); Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDTAO")) break;
				else if (Values[0] == "LU") Assign(ref LU, Values);
				else if (Values[0] == "OUTPUT") Assign(ref O, Values);
			}

			// Now assign the output address
			Var.OutputEBLAddress = "S0C0L0U" + LU + "R" + O;

			return (Var);
		}

		/// <summary>
		/// Called just after "START CONVENTION". Only the second token of the next line is used,
		/// whatever its keyword, and a line without a value throws IndexOutOfRangeException.
		/// </summary>
		void ReadConvention()
		{
			string[] Values = NextLine();
			// The CONVENTION line must carry a value. The line after it is read and ignored.
			_Document.ConventionId = int.Parse(Values[1]);

			Values = NextLine();
		}

		/// <summary>
		/// Maps the LOOPUNITTYPE text of an algorithm block to a LoopUnitTypes value cast to uint.
		/// Matching is exact and case-sensitive, including spaces and slashes, and the first
		/// matching comparison wins.
		/// </summary>
		private uint LoopUnitStringToLoopUnitType(string theLoopUnitString)
		{
			if (theLoopUnitString == "ZI 2821") return (uint)LoopUnitTypes.ZI2821;
			if (theLoopUnitString == "OPT 4301") return (uint)LoopUnitTypes.OPT4301;
			if (theLoopUnitString == "AHD 3308") return (uint)LoopUnitTypes.AHD3308;
			if (theLoopUnitString == "AMD 4300") return (uint)LoopUnitTypes.AMD4300;
			if (theLoopUnitString == "MCP 3333") return (uint)LoopUnitTypes.MCP3333;
			if (theLoopUnitString == "I/O 3361") return (uint)LoopUnitTypes.MIO3361;
			if (theLoopUnitString == "I/O 3361 WITH ZONE LINE INPUT") return (uint)LoopUnitTypes.MIO3361_WITH_ZONE_LINE_INPUT;
			if (theLoopUnitString == "AVO 3364") return (uint)LoopUnitTypes.SU23364;
			if (theLoopUnitString == "AEP 3366") return (uint)LoopUnitTypes.EPS3366;
			if (theLoopUnitString == "ASI 3377") return (uint)LoopUnitTypes.ASI3377;
			if (theLoopUnitString == "ASB 3378") return (uint)LoopUnitTypes.ASB3378;
			if (theLoopUnitString == "SCI 4370") return (uint)LoopUnitTypes.SCI4370;
			if (theLoopUnitString == "9901") return (uint)LoopUnitTypes.Standard_Detector_9901;
			if (theLoopUnitString == "9902") return (uint)LoopUnitTypes.Standard_Detector_9902;
			if (theLoopUnitString == "9903") return (uint)LoopUnitTypes.Standard_Detector_9903;
			if (theLoopUnitString == "9904") return (uint)LoopUnitTypes.Standard_Detector_9904;
			if (theLoopUnitString == "9905") return (uint)LoopUnitTypes.Standard_Detector_9905;
			if (theLoopUnitString == "9906") return (uint)LoopUnitTypes.Standard_Detector_9906;
			if (theLoopUnitString == "9907") return (uint)LoopUnitTypes.Standard_Detector_9907;
			if (theLoopUnitString == "9908") return (uint)LoopUnitTypes.Standard_Detector_9908;
			if (theLoopUnitString == "9909") return (uint)LoopUnitTypes.Standard_Detector_9909;
			if (theLoopUnitString == "9910") return (uint)LoopUnitTypes.Standard_Detector_9910;
			if (theLoopUnitString == "9911") return (uint)LoopUnitTypes.Standard_Detector_9911;
			if (theLoopUnitString == "9912") return (uint)LoopUnitTypes.Standard_Detector_9912;
			if (theLoopUnitString == "9913") return (uint)LoopUnitTypes.Standard_Detector_9913;
			if (theLoopUnitString == "I/O 3361 FOR FAN CONTROL") return (uint)LoopUnitTypes.MIO3361_FOR_FAN_CONTROL;
			if (theLoopUnitString == "AAFC") return (uint)LoopUnitTypes.AAFC;
			// An unknown unit string gives 0.
			return 0;
		}

		/// <summary>
		/// Reads a SMOKE algorithm block into a new SmokeAlgorithm. Each keyword reads Values[1]
		/// directly rather than through Assign, so a keyword without a value throws
		/// IndexOutOfRangeException. Keywords that are not listed are ignored.
		/// </summary>
		Algorithm ReadSmokeAlgorithm()
		{
			SmokeAlgorithm Result = new SmokeAlgorithm();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDSMOKE")) break;
				else if (Values[0] == "ID") Result.Id = uint.Parse(Values[1]);
				else if (Values[0] == "NAME") Result.Name = (Values[1]);
				else if (Values[0] == "ABBREVIATION") Result.Abbreviation = (Values[1]);
				else if (Values[0] == "LOOPUNITTYPE") Result.LoopUnitType = LoopUnitStringToLoopUnitType(Values[1]);
				else if (Values[0] == "OFFSETSMOULDERING") Result.OffsetSmouldering = uint.Parse(Values[1]);
				else if (Values[0] == "OFFSETPREWARNING") Result.OffsetPreWarning = uint.Parse(Values[1]);
				else if (Values[0] == "OFFSETALARM") Result.OffsetAlarm = uint.Parse(Values[1]);
				else if (Values[0] == "LEVELHEAVYSMOKE") Result.LevelHeavySmoke = uint.Parse(Values[1]);
				else if (Values[0] == "STEP") Result.Step = uint.Parse(Values[1]);
			}

			return (Result);
		}

		/// <summary>
		/// FIXED block, read the same way as ReadSmokeAlgorithm and closed by ENDFIXED. Each
		/// recognised keyword needs a value.
		/// </summary>
		Algorithm ReadFixedAlgorithm()
		{
			FixedAlgorithm Result = new FixedAlgorithm();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDFIXED")) break;
				else if (Values[0] == "ID") Result.Id = uint.Parse(Values[1]);
				else if (Values[0] == "NAME") Result.Name = (Values[1]);
				else if (Values[0] == "ABBREVIATION") Result.Abbreviation = (Values[1]);
				else if (Values[0] == "LOOPUNITTYPE") Result.LoopUnitType = LoopUnitStringToLoopUnitType(Values[1]);
				else if (Values[0] == "LEVELPREWARNING") Result.LevelPreWarning = uint.Parse(Values[1]);
				else if (Values[0] == "LEVELALARM") Result.LevelAlarm = uint.Parse(Values[1]);
				else if (Values[0] == "LEVELHEAVYHEAT") Result.LevelHeavyHeat = uint.Parse(Values[1]);
			}

			return (Result);
		}

		/// <summary>
		/// DIFFFIXED block with the same fixed-level keywords plus delay and step-down values,
		/// closed by ENDDIFFFIXED.
		/// </summary>
		Algorithm ReadDiffFixedAlgorithm()
		{
			DiffFixedAlgorithm Result = new DiffFixedAlgorithm();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDDIFFFIXED")) break;
				else if (Values[0] == "ID") Result.Id = uint.Parse(Values[1]);
				else if (Values[0] == "NAME") Result.Name = (Values[1]);
				else if (Values[0] == "ABBREVIATION") Result.Abbreviation = (Values[1]);
				else if (Values[0] == "LOOPUNITTYPE") Result.LoopUnitType = LoopUnitStringToLoopUnitType(Values[1]);
				else if (Values[0] == "LEVELPREWARNING") Result.LevelPreWarning = uint.Parse(Values[1]);
				else if (Values[0] == "LEVELALARM") Result.LevelAlarm = uint.Parse(Values[1]);
				else if (Values[0] == "LEVELHEAVYHEAT") Result.LevelHeavyHeat = uint.Parse(Values[1]);
				else if (Values[0] == "DELAYTIME") Result.DelayTime = uint.Parse(Values[1]);
				else if (Values[0] == "DELTAVALUEFORSTEPDOWN") Result.DeltaValueForStepDown = uint.Parse(Values[1]);
				else if (Values[0] == "STEPDOWN") Result.StepDown = uint.Parse(Values[1]);

			}

			return (Result);
		}

		/// <summary>
		/// COMBINED block holding both offsets and levels, closed by ENDCOMBINED. Each recognised
		/// keyword needs a value.
		/// </summary>
		Algorithm ReadCombinedDecisionAlgorithm()
		{
			CombinedDecisionAlgorithm Result = new CombinedDecisionAlgorithm();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDCOMBINED")) break;
				else if (Values[0] == "ID") Result.Id = uint.Parse(Values[1]);
				else if (Values[0] == "NAME") Result.Name = (Values[1]);
				else if (Values[0] == "ABBREVIATION") Result.Abbreviation = (Values[1]);
				else if (Values[0] == "LOOPUNITTYPE") Result.LoopUnitType = LoopUnitStringToLoopUnitType(Values[1]);
				else if (Values[0] == "OFFSETPREWARNING") Result.OffsetPreWarning = uint.Parse(Values[1]);
				else if (Values[0] == "OFFSETALARM") Result.OffsetAlarm = uint.Parse(Values[1]);
				else if (Values[0] == "LEVELPREWARNING") Result.LevelPreWarning = uint.Parse(Values[1]);
				else if (Values[0] == "LEVELALARM") Result.LevelAlarm = uint.Parse(Values[1]);
			}

			return (Result);
		}

		/// <summary>
		/// Parses every algorithm block into a temporary list in file order, then copies only Name
		/// and Abbreviation onto the document's algorithms made by CreateAlgorithms, matching them
		/// by position. Ids, levels and offsets read from the file are not copied. The copy indexes
		/// 0 to 18, so the file must hold at least 19 recognised blocks and the document at least
		/// 19 algorithms. Blocks after the nineteenth are parsed and then dropped.
		/// </summary>
		void ReadAlgorithms()
		{
			List<Algorithm> TempList = new List<Algorithm>();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDALGORITHMS")) break;
				else if (Values[0] == "START" && Values.Length > 1)
				{
					// A START naming any other algorithm kind is not handed to a sub-reader. Its
					// inner lines pass through this loop and are ignored unless one is
					// ENDALGORITHMS or another START.
					if (Values[1] == "SMOKE")
					{
						TempList.Add(ReadSmokeAlgorithm());
					}
					else if (Values[1] == "FIXED")
					{
						TempList.Add(ReadFixedAlgorithm());
					}
					else if (Values[1] == "DIFFFIXED")
					{
						TempList.Add(ReadDiffFixedAlgorithm());
					}
					else if (Values[1] == "COMBINED")
					{
						TempList.Add(ReadCombinedDecisionAlgorithm());
					}
				}
			}

			// Now assign the parsed values to the document
			for (int i = 0; i < 19; i++)
			{
				// Position i in the file maps to position i in the document. For example, the
				// third block read sets the name of _Document.Algorithms[2].
				_Document.Algorithms[i].Name = TempList[i].Name;
				_Document.Algorithms[i].Abbreviation = TempList[i].Abbreviation;
			}
		}

		/// <summary>
		/// Fills an existing OutputSignalPeriod from its block. ID and NAME go through locals
		/// because they are set as properties. TYPE, DELAYTIME, PULSELENGTH, PULSEOFF and
		/// DEACTIVATION are passed by ref straight into the object, which the language only allows
		/// for fields.
		/// </summary>
		void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
		{
			string[] Values = NextLine();
			uint LUId = 0;
			string Name = String.Empty;

			for (; Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDOUTPUTSIGNALPERIOD")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref LUId, Values);
					OSP.Id = LUId;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					OSP.Name = Name;
				}
				else if (Values[0] == "TYPE") Assign(ref OSP.Type, Values);
				else if (Values[0] == "DELAYTIME") Assign(ref OSP.DelayTime, Values);
				else if (Values[0] == "PULSELENGTH") Assign(ref OSP.PulseLength, Values);
				else if (Values[0] == "PULSEOFF") Assign(ref OSP.PulseOff, Values);
				else if (Values[0] == "DEACTIVATION") Assign(ref OSP.DeActivation, Values);
			}
		}

		/// <summary>
		/// Appends each OUTPUTSIGNALPERIOD block to the document in file order. Outputs later
		/// resolve their OUTPUTSIGNALPERIOD line by name through the document, so this section has
		/// to come before any control unit that refers to a period.
		/// </summary>
		void ReadOutputSignalPeriods()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDOUTPUTSIGNALPERIODS")) break;
				else if (Values.Length > 1 && Values[0] == "START" && Values[1] == "OUTPUTSIGNALPERIOD")
				{
					// Created with an empty name and id 0. The block's NAME and ID lines, when
					// present, replace them.
					OutputSignalPeriod OSP = new OutputSignalPeriod("", 0, _System);
					ReadOutputSignalPeriod(OSP);
					_Document.OutputSignalPeriods.Add(OSP);
				}
			}
		}

		/// <summary>
		/// Gathers ZONE, ADDRESS and TEXT into locals and creates the record only after the block
		/// ends, so a missing line leaves zone or address 0 or an empty text. The record is
		/// returned to ReadTexts, which passes it to AddSerializing.
		/// </summary>
		TextRecord ReadTextRecord(TextDataBase DB)
		{
			TextRecord TR; uint Z = 0, A = 0;
			string Text = String.Empty;

			// There is no null check, so reaching end of file inside a text block throws.
			for (string[] Values = NextLine(); Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDTEXT")) break;
				else if (Values[0] == "ZONE") Assign(ref Z, Values);
				else if (Values[0] == "ADDRESS") Assign(ref A, Values);
				else if (Values[0] == "TEXT") Assign(ref Text, Values);
			}
			TR = (TextRecord)DB.Records.CreateNew();
			TR.Zone = Z;
			TR.Address = A;
			TR.Text = Text;

			return (TR);

		}

		/// <summary>
		/// Serves both the document's text base and the text lists of display units, through the
		/// TextDataBase the caller passes in.
		/// </summary>
		void ReadTexts(TextDataBase DB)
		{
			// Runs until ENDTEXTS is read. Each record's "START TEXT" line is consumed by the
			// loop's step, and no check is made for end of file.
			for (string[] Values = NextLine();
				!CheckEnd(Values, "ENDTEXTS"); Values = NextLine())
			{
				// Every line other than ENDTEXTS reaching this point is taken as the start of a
				// record, whatever its content, so a stray line inside TEXTS still begins a new
				// record.
				DB.AddSerializing(ReadTextRecord(DB));
			}
		}

		/// <summary>
		/// Overload on the shared reader SR.
		/// </summary>
		void ReadInput(Input I, bool fAddAlarmPoints)
		{
			ReadInput(SR, I, fAddAlarmPoints);
		}
		/// <summary>
		/// Fills an existing Input from an INPUT block. The Id local is reused for the TYPE code,
		/// but I.Id is copied out right after ID, so a later TYPE does not change it.
		/// EXTERNALTIMECHANNEL, EXTERNALFAULT and each START sub-block all assign I.Trigger, so the
		/// last of them in the block decides the trigger.
		/// </summary>
		void ReadInput(StreamReader R, Input I, bool fAddAlarmPoints)
		{
			bool Act = false;
			uint Id = 0;
			int Ix = 0;
			string Name = String.Empty;

			for (string[] Values = NextLine(R); Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDINPUT")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					I.Id = Id;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					I.Name = Name;
				}
				else if (Values[0] == "LOGIC")
				{
					Assign(ref Act, Values);
					I.Activation = Act;
				}
				else if (Values[0] == "TYPE")
				{
					Assign(ref Id, Values);
					// TYPE holds a numeric code that the application singleton turns into an input
					// type object.
					I.Type = Application.Instance.GetInputType(Id);
				}
				else if (Values[0] == "IX")
				{
					Assign(ref Ix, Values);
					I.InterlockingIndex = Ix;
				}
				else if (Values[0] == "EXTERNALTIMECHANNEL")
				{
					// External time channels and faults are found by name among those the document
					// already holds. The top-level EXTERNALTIMECHANNELS and EXTERNALFAULTS
					// sections therefore have to come before the CONTROLUNIT block whose inputs
					// name them. Values[1] is read without a length check, so these keywords need
					// a value.
					I.Trigger = _Document.FindEBLObject(_Document.ExternalTimeChannels.ToArray(), Values[1]);
				}
				else if (Values[0] == "EXTERNALFAULT")
				{
					I.Trigger = _Document.FindEBLObject(_Document.ExternalFaults.ToArray(), Values[1]);
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "TAO")
					{
						I.Trigger
							= ReadActivateOutputTrigger(R);
					}
					else if (Values[1] == "ALARMPOINTS")
					{
						// The trigger is wrapped in a one-element array so the list reader can be
						// reused. With one slot, the reader stops after the first ALARMPOINT
						// sub-block and consumes the following line, normally ENDALARMPOINTS.
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(R, new AlarmPoint[1] { I.Trigger as AlarmPoint });
					}
					else if (Values[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(R, new AlarmPoint[1] { I.Trigger as AlarmPoint });
					}
					else if (Values[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(R, new ZoneLineAlarmPoint[1] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
			}
			return;
		}

		/// <summary>
		/// SupervisedInput version that reads from SR and is closed by ENDSUPERVISEDINPUT. Act is
		/// shared by LOGIC and SUPERVISED, but each value is copied out as soon as it is parsed, so
		/// one does not overwrite the other. A TAO trigger read here gets the input as its Parent.
		/// </summary>
		void ReadInput(SupervisedInput I, bool fAddAlarmPoints)
		{
			bool Act = false;
			uint Id = 0;
			int Ix = 0;
			string Name = String.Empty;

			for (string[] Values = NextLine(); Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDSUPERVISEDINPUT")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					I.Id = Id;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					I.Name = Name;
				}
				else if (Values[0] == "LOGIC")
				{
					Assign(ref Act, Values);
					I.Activation = Act;
				}
				else if (Values[0] == "TYPE")
				{
					Assign(ref Id, Values);
					I.Type = Application.Instance.GetInputType(Id);
				}
				else if (Values[0] == "IX")
				{
					Assign(ref Ix, Values);
					I.InterlockingIndex = Ix;
				}
				else if (Values[0] == "SUPERVISED")
				{
					Assign(ref Act, Values);
					I.Supervised = Act;
				}
				else if (Values[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = (_Document.FindEBLObject(_Document.ExternalTimeChannels.ToArray(), Values[1]));
				}
				else if (Values[0] == "EXTERNALFAULT")
				{
					I.Trigger = (_Document.FindEBLObject(_Document.ExternalFaults.ToArray(), Values[1]));
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "TAO")
					{
						I.Trigger
							= ReadActivateOutputTrigger();
						I.Trigger.Parent = I;
					}
					else if (Values[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(new AlarmPoint[1] { I.Trigger as AlarmPoint });
					}
					else if (Values[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(new AlarmPoint[1] { I.Trigger as AlarmPoint });
					}
					else if (Values[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(new ZoneLineAlarmPoint[1] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
			}
			return;

		}

		/// <summary>
		/// Same as the SR version above but on an explicit reader. The overload is chosen by
		/// compile-time type, so only the "as SupervisedInput" call in ReadInputs reaches this
		/// method. A SupervisedInput slot read from a plain INPUT block goes to the Input version
		/// and ignores SUPERVISED.
		/// </summary>
		void ReadInput(StreamReader R, SupervisedInput I, bool fAddAlarmPoints)
		{
			bool Act = false;
			uint Id = 0;
			int Ix = 0;
			string Name = String.Empty;

			for (string[] Values = NextLine(R); Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDSUPERVISEDINPUT")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					I.Id = Id;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					I.Name = Name;
				}
				else if (Values[0] == "LOGIC")
				{
					Assign(ref Act, Values);
					I.Activation = Act;
				}
				else if (Values[0] == "TYPE")
				{
					Assign(ref Id, Values);
					I.Type = Application.Instance.GetInputType(Id);
				}
				else if (Values[0] == "IX")
				{
					Assign(ref Ix, Values);
					I.InterlockingIndex = Ix;
				}
				else if (Values[0] == "SUPERVISED")
				{
					Assign(ref Act, Values);
					I.Supervised = Act;
				}
				else if (Values[0] == "EXTERNALTIMECHANNEL")
				{
					I.Trigger = (_Document.FindEBLObject(_Document.ExternalTimeChannels.ToArray(), Values[1]));
				}
				else if (Values[0] == "EXTERNALFAULT")
				{
					I.Trigger = (_Document.FindEBLObject(_Document.ExternalFaults.ToArray(), Values[1]));
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "TAO")
					{
						I.Trigger
							= ReadActivateOutputTrigger(R);
						I.Trigger.Parent = I;
					}
					else if (Values[1] == "ALARMPOINTS")
					{
						I.Trigger = new AlarmPoint() { Parent = I };
						ReadAlarmPoints(R, new AlarmPoint[1] { I.Trigger as AlarmPoint });
					}
					else if (Values[1] == "PREALARMPOINTS")
					{
						I.Trigger = new PreAlarmPoint() { Parent = I };
						ReadPreAlarmPoints(R, new AlarmPoint[1] { I.Trigger as AlarmPoint });
					}
					else if (Values[1] == "ZONELINEALARMPOINTS")
					{
						I.Trigger = new ZoneLineAlarmPoint() { Parent = I };
						ReadZoneLineAlarmPoints(R, new ZoneLineAlarmPoint[1] { I.Trigger as ZoneLineAlarmPoint });
					}
				}
			}
			return;

		}

		/// <summary>
		/// Overload on the shared reader SR.
		/// </summary>
		void ReadInputs(Input[] Inputs, bool fAddAlarmPoints)
		{
			ReadInputs(SR, Inputs, fAddAlarmPoints);
		}

		void ReadInputs(StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
		{
			string[] Values;
			int i = 0;
			// A line with a single token, such as an empty line, ends the list. Inputs must hold a
			// slot for every INPUT or SUPERVISEDINPUT block.
			for (Values = NextLine(R); Values.Length > 1; Values = NextLine(R))
			{
				// The block kind comes from the second token of "START INPUT" or "START
				// SUPERVISEDINPUT", and the first token is not checked. Each block takes the next
				// slot in order, so the third input block fills Inputs[2].
				if (CheckEnd(Values, "ENDINPUTS")) break;
				else if (Values[1] == "INPUT")
				{
					ReadInput(R, Inputs[i++], fAddAlarmPoints);
				}
				else if (Values[1] == "SUPERVISEDINPUT")
				{
					// The slot must already be a SupervisedInput for SUPERVISED and IX fields to
					// land on it.
					ReadInput(R, Inputs[i++] as SupervisedInput, fAddAlarmPoints);
				}
			}
			return;
		}

		/// <summary>
		/// Both single-output overloads delegate to the reader-based versions on SR.
		/// </summary>
		void ReadOutput(RelayOutput R)
		{
			ReadOutput(SR, R);
		}

		void ReadOutput(SupervisedVoltageOutput SO)
		{
			ReadOutput(SR, SO);
		}

		/// <summary>
		/// Fills an existing relay output up to ENDRELAYOUTPUT. OUTPUTSIGNALPERIOD is resolved by
		/// name in the document and reads Values[1] directly, so it needs a value and the signal
		/// periods must already be read. LOGIC, TYPE and CONTROLEXPRESSION are passed by ref, so
		/// they are fields of the output.
		/// </summary>
		void ReadOutput(StreamReader RR, RelayOutput R)
		{
			uint Id = 0;
			int Ix = 0;
			string Name = String.Empty;

			for (string[] Values = NextLine(RR); Values.Length != 0; Values = NextLine(RR))
			{
				if (CheckEnd(Values, "ENDRELAYOUTPUT")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					R.Id = Id;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					R.Name = (Name);
				}
				else if (Values[0] == "LOGIC") Assign(ref R.Activation, Values);
				else if (Values[0] == "OUTPUTSIGNALPERIOD") R.SignalPeriod = _Document.FindOutputSignalPeriod(Values[1]);
				else if (Values[0] == "TYPE") Assign(ref R.Type, Values);
				else if (Values[0] == "IX")
				{
					Assign(ref Ix, Values);
					R.InterlockingIndex = Ix;
				}
				else if (Values[0] == "CONTROLEXPRESSION")
				{
					// A CONTROLEXPRESSION line without a value sets the expression to an empty
					// string before the two conversions run.
					Assign(ref R.ControlExpression, Values);
					R.ControlExpression = UpdateControlExpressionsHelper.UpdateOldIdentifiersToNew(R.ControlExpression);
					// Old identifiers are renamed before short codes are expanded. The expansion
					// works on the new names.
					R.ControlExpression = Parser.FromShortCodes(R.ControlExpression);
				}

			}
		}

		/// <summary>
		/// Same as the relay version plus a SUPERVISED flag, closed by ENDSUPERVISEDVOLTAGEOUTPUT.
		/// Fields passed by ref are written directly on the output object.
		/// </summary>
		void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
		{
			uint Id = 0;
			int Ix = 0;
			string Name = String.Empty;

			for (string[] Values = NextLine(R); Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDSUPERVISEDVOLTAGEOUTPUT")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					SO.Id = Id;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					SO.Name = (Name);
				}
				else if (Values[0] == "LOGIC") Assign(ref SO.Activation, Values);
				else if (Values[0] == "SUPERVISED") Assign(ref SO.Supervised, Values);
				else if (Values[0] == "OUTPUTSIGNALPERIOD") SO.SignalPeriod = _Document.FindOutputSignalPeriod(Values[1]);
				else if (Values[0] == "TYPE") Assign(ref SO.Type, Values);
				else if (Values[0] == "IX")
				{
					Assign(ref Ix, Values);
					SO.InterlockingIndex = Ix;
				}
				else if (Values[0] == "CONTROLEXPRESSION")
				{
					Assign(ref SO.ControlExpression, Values);
					// Old identifiers are renamed before short codes are expanded. The expansion
					// works on the new names.
					SO.ControlExpression = UpdateControlExpressionsHelper.UpdateOldIdentifiersToNew(SO.ControlExpression); 
					SO.ControlExpression = Parser.FromShortCodes(SO.ControlExpression); 
				}
			}
		}

		void ReadOutputs(Output[] Outputs)
		{
			ReadOutputs(SR, Outputs);
		}

		/// <summary>
		/// The block kind comes from the second token, and the as cast gives null when the slot's
		/// runtime type is a different kind, so the slot order must match the block order. Example:
		/// ReadASI3377 passes { Outputs[0], Outputs[2] }, so the first block fills Outputs[0] and
		/// the second fills Outputs[2].
		/// </summary>
		void ReadOutputs(StreamReader R, Output[] Outputs)
		{
			string[] Values;
			int i = 0;
			// A single-token line ends the list. Outputs must hold a slot for every output block.
			for (Values = NextLine(R); Values.Length > 1; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDOUTPUTS")) break;
				else if (Values[1] == "RELAYOUTPUT")
				{
					ReadOutput(R, Outputs[i++] as RelayOutput);
				}
				else if (Values[1] == "SUPERVISEDVOLTAGEOUTPUT")
				{
					ReadOutput(R, Outputs[i++] as SupervisedVoltageOutput);
				}
			}
			return;
		}

		/// <summary>
		/// Reads one ALARMPOINT block into an existing point. Flag is shared by DEPENDENT, DELAYED
		/// and QUIET and is copied out straight away. Because Assign leaves Flag unchanged when a
		/// value is missing, a bare DELAYED line after "DEPENDENT True" sets Delayed to true.
		/// </summary>
		void ReadAlarmPoint(StreamReader R, AlarmPoint AP)
		{
			string FT = string.Empty;
			uint Z = 0, A = 0;
			bool Flag = false;
			EBLObject ACTC = null, DTC = null;

			for (string[] Values = NextLine(R); Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDALARMPOINT")) break;
				else if (Values[0] == "ZONE")
				{
					Assign(ref Z, Values);
					AP.Zone = Z;
				}
				else if (Values[0] == "ADDRESS")
				{
					Assign(ref A, Values);
					AP.Address = A;
				}
				else if (Values[0] == "ALERTANNUNCIATIONTIMECHANNEL")
				{
					// A time channel keyword without a value sets this channel to null through
					// AssignTimeChannel.
					AssignTimeChannel(ref ACTC, Values);
					AP.AlertAnnunciationTimeChannel = (ACTC);
				}
				else if (Values[0] == "DISABLETIMECHANNEL")
				{
					AssignTimeChannel(ref DTC, Values);
					AP.DisableTimeChannel = (DTC);
				}
				else if (Values[0] == "DEPENDENT")
				{
					Assign(ref Flag, Values);
					AP.Dependent = Flag;
				}
				else if (Values[0] == "DELAYED")
				{
					Assign(ref Flag, Values);
					AP.Delayed = Flag;
				}
				else if (Values[0] == "QUIET")
				{
					Assign(ref Flag, Values);
					AP.QuietAlarm = Flag;
				}
				else if (Values[0] == "TEXT")
				{
					Assign(ref FT, Values);
					AP.FreeText = FT;
				}
			}
		}

		/// <summary>
		/// Overload on the shared reader SR.
		/// </summary>
		void ReadAlarmPoint(AlarmPoint AP)
		{
			ReadAlarmPoint(SR, AP);
		}

		void ReadAlarmPoints(AlarmPoint[] APList)
		{
			ReadAlarmPoints(SR, APList);
		}
		/// <summary>
		/// Fills the given points in order, one per START ALARMPOINT sub-block. ENDALARMPOINTS ends
		/// the list early, leaving the remaining slots untouched.
		/// </summary>
		void ReadAlarmPoints(StreamReader R, AlarmPoint[] APList)
		{
			int i = 0;
			// Once every slot is filled, the loop still runs its step before the condition fails.
			// That step consumes one more line, normally the closing ENDALARMPOINTS, so the caller
			// never sees it.
			for (string[] Values = NextLine(R); i < APList.Length && Values != null && Values.Length != 0; Values = NextLine(R))
			{
				// With an empty list the body never runs, yet the initialiser's NextLine has
				// already consumed one line.
				if (CheckEnd(Values, "ENDALARMPOINTS")) break;
				else if (Values[0] == "START" && Values[1] == "ALARMPOINT")
				{
					ReadAlarmPoint(R, APList[i++]);
				}
			}
		}

		/// <summary>
		/// SR version of the pre-alarm reader. The point blocks inside use the same ALARMPOINT
		/// marker and ReadAlarmPoint as ordinary alarm points, and only the list end marker
		/// differs.
		/// </summary>
		void ReadPreAlarmPoints(AlarmPoint[] APList)
		{
			int i = 0;
			for (string[] Values = NextLine(); i < APList.Length && Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDPREALARMPOINTS")) break;
				else if (Values[0] == "START" && Values[1] == "ALARMPOINT")
				{
					ReadAlarmPoint(APList[i++]);
				}
			}
		}

		void ReadPreAlarmPoints(StreamReader R, AlarmPoint[] APList)
		{
			int i = 0;
			// Stops after all slots are filled, consuming one extra line the same way as
			// ReadAlarmPoints.
			for (string[] Values = NextLine(R); i < APList.Length && Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDPREALARMPOINTS")) break;
				else if (Values[0] == "START" && Values[1] == "ALARMPOINT")
				{
					ReadAlarmPoint(R, APList[i++]);
				}
			}
		}

		void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
		{
			ReadZoneLineAlarmPoint(SR, AP);
		}

		/// <summary>
		/// Like ReadAlarmPoint, with DEPENDENTZONE added and ENDZONELINEALARMPOINT as the end
		/// marker. The same shared-local rule applies to Flag.
		/// </summary>
		void ReadZoneLineAlarmPoint(StreamReader R, ZoneLineAlarmPoint AP)
		{
			uint Z = 0, A = 0;
			string FT = String.Empty;
			bool Flag = false;
			EBLObject ACTC = null, DTC = null;

			for (string[] Values = NextLine(R); Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDZONELINEALARMPOINT")) break;
				else if (Values[0] == "ZONE")
				{
					Assign(ref Z, Values);
					AP.Zone = Z;
				}
				else if (Values[0] == "ADDRESS")
				{
					Assign(ref A, Values);
					AP.Address = A;
				}
				else if (Values[0] == "ALERTANNUNCIATIONTIMECHANNEL")
				{
					AssignTimeChannel(ref ACTC, Values);
					AP.AlertAnnunciationTimeChannel = ACTC;
				}
				else if (Values[0] == "DISABLETIMECHANNEL")
				{
					AssignTimeChannel(ref DTC, Values);
					AP.DisableTimeChannel = DTC;
				}
				else if (Values[0] == "DEPENDENT")
				{
					Assign(ref Flag, Values);
					AP.Dependent = Flag;
				}
				else if (Values[0] == "DEPENDENTZONE")
				{
					// Z is shared with ZONE, so a DEPENDENTZONE line without a value sets
					// DependentZone to the zone number read earlier in the block.
					Assign(ref Z, Values);
					AP.DependentZone = Z;
				}
				else if (Values[0] == "DELAYED")
				{
					Assign(ref Flag, Values);
					AP.Delayed = Flag;
				}
				else if (Values[0] == "QUIET")
				{
					Assign(ref Flag, Values);
					AP.QuietAlarm = Flag;
				}
				else if (Values[0] == "TEXT")
				{
					Assign(ref FT, Values);
					AP.FreeText = FT;
				}
			}
		}

		void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
		{
			ReadZoneLineAlarmPoints(SR, APList);
		}

		/// <summary>
		/// Same slot counting and extra-line consumption as ReadAlarmPoints, for ZONELINEALARMPOINT
		/// sub-blocks.
		/// </summary>
		void ReadZoneLineAlarmPoints(StreamReader R, ZoneLineAlarmPoint[] APList)
		{
			int i = 0;
			// Stops after all slots are filled, consuming one extra line the same way as
			// ReadAlarmPoints.
			for (string[] Values = NextLine(R); i < APList.Length && Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDZONELINEALARMPOINTS")) break;
				else if (Values[0] == "START" && Values[1] == "ZONELINEALARMPOINT")
				{
					ReadZoneLineAlarmPoint(R, APList[i++]);
				}
			}
		}

		/// <summary>
		/// Fills an AlgorithmData from an ALGORITHMDATA block. The regular and alternative
		/// algorithms are both looked up with the type pair given by the caller, and the three
		/// fields are passed by ref straight into AD.
		/// </summary>
		void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDALGORITHMDATA")) break;
				else if (Values[0] == "REGULARALGORITHM")
				{
					AssignAlgorithm(ref AD.RegularAlgorithm, Values, AlgorithmType, LoopUnitType);
				}
				else if (Values[0] == "ALTERNATIVEALGORITHM")
				{
					AssignAlgorithm(ref AD.AlternativeAlgorithm, Values, AlgorithmType, LoopUnitType);
				}
				else if (Values[0] == "ALTERNATIVEALGORITHMTIMECHANNEL")
				{
					AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, Values);
				}
			}
		}

		/// <summary>
		/// Fills the given AlgorithmData slots in order, one per ALGORITHMDATA block. The loop also
		/// stops at any one-token line, such as a blank line, and a block beyond the last slot
		/// throws IndexOutOfRangeException. The single-unit readers pass a one-element array
		/// holding the unit's AlgorithmData.
		/// </summary>
		void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
		{
			string[] Values = NextLine();
			int i = 0;
			for (; Values != null && Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDALGORITHMDATALIST")) break;
				else if (Values[0] == "START" && Values[1] == "ALGORITHMDATA")
				{
					ReadAlgorithmData(AD[i++], AlgorithmType, LoopUnitType);
				}
			}
		}

		/// <summary>
		/// Reads the smoke and heat data of a multi-sensor unit, with the algorithm type chosen
		/// from Functionality as passed in. Example: Functionality 2 gives types 2 and 2, while 1
		/// gives types 0 and 1. ReadAMD4300 passes the value it holds when the list starts, so
		/// FUNCTIONALITY must come before START ALGORITHMDATALIST.
		/// </summary>
		void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
		{
			string[] Values = NextLine();
			int i = 0;
			for (; Values != null && Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDALGORITHMDATALIST")) break;
				else if (Values[0] == "START" && Values[1] == "ALGORITHMDATA")
				{
					if (i == 0)
					{
						// With functionality 2 both blocks use algorithm type 2. Otherwise the
						// first uses type 0 and the second type 1.
						if (Functionality == 2)
						{
							ReadAlgorithmData(AD[0], 2, (uint)LoopUnitTypes.AMD4300);
						}
						else
						{
							ReadAlgorithmData(AD[0], 0, (uint)LoopUnitTypes.AMD4300);
						}
						// The first ALGORITHMDATA block fills AD[0]. Every later block goes to
						// AD[1], because i is never raised past 1, so a third block would
						// overwrite the second.
						i = 1;

					}
					else if (i == 1)
					{
						if (Functionality == 2)
						{
							ReadAlgorithmData(AD[1], 2, (uint)LoopUnitTypes.AMD4300);
						}
						else
						{
							ReadAlgorithmData(AD[1], 1, (uint)LoopUnitTypes.AMD4300);
						}
					}
				}
			}
		}

        /// <summary>
        /// Read national holiday
        /// </summary>
		void ReadNationalHoliday(ref NationalHoliday NH)
		{
			// Name is shared by NAME and COMMENT and copied out after each line. A COMMENT with no
			// value sets Comment to empty, because the string Assign clears the local. NH is
			// passed by ref but never reassigned, so the caller's object is filled in place.
			uint Id = 0;
			string Name = String.Empty;
			bool Rec = false;

			for (string[] Values = NextLine(); Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDNATIONALHOLIDAY")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					NH.Id = Id;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					NH.Name = Name;
				}
				else if (Values[0] == "DATE")
				{
                    // DateTime.Parse uses the current culture's date format.
                    if (Values.Length > 1)
                    {
                        NH.Date = DateTime.Parse(Values[1]);
                    }
				}
				else if (Values[0] == "RECURRING")
				{
					Assign(ref Rec, Values);
					NH.Recurring = Rec;
				}
				else if (Values[0] == "COMMENT")
				{
					Assign(ref Name, Values);
					NH.Comment = Name;
				}
			}
		}

		void ReadNationalHolidays()
		{
			// Besides ENDNATIONALHOLIDAYS, any one-token line such as a blank line ends the
			// section.
			for (string[] Values = NextLine(); Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDNATIONALHOLIDAYS")) break;
				else if (Values[0] == "START" && Values[1] == "NATIONALHOLIDAY")
				{
					// Holidays are appended in file order. A block needs its closing line, because
					// the reader has no end-of-file check.
					NationalHoliday NH = new NationalHoliday(_System);
					ReadNationalHoliday(ref NH);
					_Document.NationalHolidays.Add(NH);
				}
			}
		}

		/// <summary>
		/// Reads an OPT4301 unit: NAME, ID, its alarm points and one algorithm data list read with
		/// algorithm type 0. Alarm points are filled into the unit's own array, then given the unit
		/// as Parent. Lines not recognised are skipped until ENDOPT4301.
		/// </summary>
		LoopUnit ReadOPT4301()
		{
			string Name = string.Empty;
			uint Id = 0;
			OPT4301 OPT = new OPT4301();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDOPT4301")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					OPT.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					OPT.Id = Id;
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "ALARMPOINTS")
					{
						// After filling, Parent is set on the points returned by a second
						// GetAlarmPoints call.
						ReadAlarmPoints(OPT.GetAlarmPoints());
                        foreach (AlarmPoint a in OPT.GetAlarmPoints())
                            a.Parent = OPT;
					}
					else if (Values[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new AlgorithmData[1] { OPT.AlgorithmData }, 0, (uint)LoopUnitTypes.OPT4301);
					}
				}
			}
			return (OPT);
		}

		/// <summary>
		/// Same layout as ReadOPT4301 for AHD3308, but its algorithm data list is read with
		/// algorithm type 1 and the AHD3308 unit type.
		/// </summary>
		LoopUnit ReadAHD3308()
		{
			string Name = string.Empty;
			uint Id = 0;
			AHD3308 AHD = new AHD3308();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDAHD3308")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					AHD.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					AHD.Id = Id;
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(AHD.GetAlarmPoints());
                        foreach (AlarmPoint a in AHD.GetAlarmPoints())
                            a.Parent = AHD;
					}
					else if (Values[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataList(new AlgorithmData[] { AHD.AlgorithmData }, 1, (uint)LoopUnitTypes.AHD3308);
					}
				}
			}
			return (AHD);
		}

		/// <summary>
		/// Multi-sensor unit. FUNCTIONALITY is read by ref into the unit's field, and its algorithm
		/// data list fills the smoke data then the heat data through
		/// ReadAlgorithmDataListForMultiSensor.
		/// </summary>
		LoopUnit ReadAMD4300()
		{
			string Name = string.Empty;
			uint Id = 0;
			AMD4300 AMD = new AMD4300();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDAMD4300")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					AMD.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					AMD.Id = Id;
				}
				else if (Values[0] == "FUNCTIONALITY")
				{
					Assign(ref AMD.Functionality, Values);
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "ALARMPOINTS")
					{

						ReadAlarmPoints(AMD.GetAlarmPoints());
                        foreach (AlarmPoint a in AMD.GetAlarmPoints())
                            a.Parent = AMD;
					}
					else if (Values[1] == "ALGORITHMDATALIST")
					{
						ReadAlgorithmDataListForMultiSensor(new AlgorithmData[2] { AMD.SmokeAlgorithmData, AMD.HeatAlgorithmData }, AMD.Functionality);
					}
				}
			}
			return (AMD);
		}

		/// <summary>
		/// Manual call point unit. It has alarm points but no algorithm data, and each point's
		/// disable channel is forced after reading.
		/// </summary>
		LoopUnit ReadMCP3333()
		{
			string Name = string.Empty;
			uint Id = 0;
			MCP3333 MCP = new MCP3333();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDMCP3333")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					MCP.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					MCP.Id = Id;
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(MCP.GetAlarmPoints());
                        foreach (AlarmPoint a in MCP.GetAlarmPoints())
                        {
                            a.Parent = MCP;
                            // Every manual call point gets the first internal time channel as its
                            // disable channel. The TIMECHANNELS block must therefore already have
                            // been read, with at least one channel.
                            a.DisableTimeChannel = _Document.InternalTimeChannels[0];
                        }
					}
				}
			}
			return (MCP);
		}

		/// <summary>
		/// Unit with alarm points only, each parented to the unit once the list is read.
		/// </summary>
		LoopUnit ReadZI12821()
		{
			string Name = string.Empty;
			uint Id = 0;
			ZI12821 ZI = new ZI12821();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDZI12821")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					ZI.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					ZI.Id = Id;
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "ALARMPOINTS")
					{
						ReadAlarmPoints(ZI.GetAlarmPoints());
                        foreach (AlarmPoint a in ZI.GetAlarmPoints())
                            a.Parent = ZI;
					}
				}
			}
			return (ZI);
		}

		/// <summary>
		/// Reads NAME, ID and SEQUENCENUMBER. Any nested block lines are ignored unless one equals
		/// ENDSCI4370.
		/// </summary>
		LoopUnit ReadSCI4370()
		{
			string Name = string.Empty;
			uint Id = 0;
			SCI4370 SCI = new SCI4370();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDSCI4370")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					SCI.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					SCI.Id = Id;
				}
				else if (Values[0] == "SEQUENCENUMBER")
				{
					// The Id local is reused for the sequence number. SCI.Id was already copied
					// out, so it is not affected.
					Assign(ref Id, Values);
					SCI.SequenceNumber = Id;
				}
			}
			return (SCI);
		}

		/// <summary>
		/// Only NAME and ID are taken. Every other line up to ENDEPS3366 is ignored.
		/// </summary>
		LoopUnit ReadEPS3366()
		{
			string Name = string.Empty;
			uint Id = 0;
			EPS3366 EPS = new EPS3366();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDEPS3366")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					EPS.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					EPS.Id = Id;
				}
			}
			return (EPS);
		}

		/// <summary>
		/// FDC is passed by ref, so FireDoorClosing is a field. The OUTPUTS block fills the array
		/// that GetOutputs returns, in slot order.
		/// </summary>
		LoopUnit ReadSU23364()
		{
			string Name = string.Empty;
			uint Id = 0;
			SU23364 SU = new SU23364();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDSU23364")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					SU.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					SU.Id = Id;
				}
				else if (Values[0] == "FDC")
				{
					Assign(ref SU.FireDoorClosing, Values);
				}
				else if (Values[0] == "START" && Values[1] == "OUTPUTS")
				{
					ReadOutputs(SU.GetOutputs());
				}
			}
			return (SU);
		}

		/// <summary>
		/// Opened by START IO4364 in ReadLoopUnits and closed by ENDIO4364 (or "END IO4364"). Only
		/// NAME, ID and the outputs are read.
		/// </summary>
		LoopUnit ReadIOUnit4364()
		{
			string Name = string.Empty;
			uint Id = 0;
			IOUnit4364 IO = new IOUnit4364();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDIO4364")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					IO.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					IO.Id = Id;
				}
				else if (Values[0] == "START" && Values[1] == "OUTPUTS")
				{
					ReadOutputs(IO.GetOutputs());
				}
			}
			return (IO);
		}

		/// <summary>
		/// Besides NAME and ID it reads two sound types and outputs 0 and 2. Any field missing from
		/// the file keeps the value suggested from the document's parameters.
		/// </summary>
		private LoopUnit ReadASI3377()
		{
			string Name = string.Empty;
			uint Id = 0;
			ASI3377 ASI = new ASI3377();
			// Defaults are suggested from the first loop before parsing, so any value present in
			// the file overrides them. The control unit's loops must already exist.
			FormParameters FP = new FormParameters(); FP.Parent = _CurrentControlUnit.Loops[0];
			_Document.PrepareGeneralParameters(FP, _CurrentControlUnit);
			_Document.PrepareLoopUnitParameters(FP, 10, null);
			_Document.SuggestInitialValues(ASI, FP);

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDASI3377")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					ASI.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					ASI.Id = Id;
				}
				else if (Values[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					// The integer is cast to eSoundType without a range check, so an undefined
					// number is stored as an unnamed enum value. A missing value throws
					// IndexOutOfRangeException.
					ASI.HighPrioritySoundType = (eSoundType)int.Parse(Values[1]);
				}
				else if (Values[0] == "LOWPRIORITYSOUNDTYPE")
				{
					ASI.LowPrioritySoundType = (eSoundType)int.Parse(Values[1]);
				}
				else if (Values[0] == "START" && Values[1] == "OUTPUTS")
				{
					// Only outputs 0 and 2 are read from the file. Output 1 keeps its suggested
					// initial values.
					ReadOutputs(new Output[] { ASI.Outputs[0], ASI.Outputs[2] });
				}
			}
			return (ASI);
		}

		private LoopUnit ReadASB3378()
		{
			string Name = string.Empty;
			uint Id = 0;
			ASB3378 ASB = new ASB3378();

			FormParameters FP = new FormParameters(); FP.Parent = _CurrentControlUnit.Loops[0];
			_Document.PrepareGeneralParameters(FP, _CurrentControlUnit);
			// Same pattern as ReadASI3377: suggested defaults first, then values from the file.
			_Document.PrepareLoopUnitParameters(FP, 11, null);
			_Document.SuggestInitialValues(ASB, FP);

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDASB3378")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					ASB.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					ASB.Id = Id;
				}
				else if (Values[0] == "HIGHPRIORITYSOUNDTYPE")
				{
					ASB.HighPrioritySoundType = (eSoundType)int.Parse(Values[1]);
				}
				else if (Values[0] == "LOWPRIORITYSOUNDTYPE")
				{
					ASB.LowPrioritySoundType = (eSoundType)int.Parse(Values[1]);
				}
				else if (Values[0] == "START" && Values[1] == "OUTPUTS")
				{
					// Only outputs 0 and 2 are read from the file. Output 1 keeps its suggested
					// initial values.
					ReadOutputs(new Output[] { ASB.Outputs[0], ASB.Outputs[2] });
				}
			}
			return (ASB);
		}

		/// <summary>
		/// fZone is shared by both short-circuit flags and copied into AlarmAtShortCircuit right
		/// after each parse. fSupervised only records the MCP line until the block ends.
		/// </summary>
		LoopUnit ReadMIO3361()
		{
			string Name = string.Empty;
			bool fZone = false, fSupervised = false;
			uint Id = 0;
			MIO3361 MIO = new MIO3361();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDMIO3361")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					MIO.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					MIO.Id = Id;
				}
				else if (Values[0] == "ALARMWHENSHORTCIRCUIT1")
				{
					Assign(ref fZone, Values);
					MIO.AlarmAtShortCircuit[0] = fZone;
				}
				else if (Values[0] == "ALARMWHENSHORTCIRCUIT2")
				{
					Assign(ref fZone, Values);
					MIO.AlarmAtShortCircuit[1] = fZone;
				}
				else if (Values[0] == "MCP")
				{
					// MCP sets only the local flag here. The effect on input 0 is applied after
					// ENDMIO3361.
					Assign(ref fSupervised, Values);
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "OUTPUTS")
					{
						ReadOutputs(MIO.GetOutputs());
					}
					else if (Values[1] == "INPUTS")
					{
						// Inputs are filled into the unit's own array. Their triggers come from
						// the sub-blocks inside each INPUT block.
						ReadInputs(MIO.GetInputs(), false);
					}
				}
			}

			// Applied after the block ends because the MCP line may come before the INPUTS block.
			// Input 0's trigger must by then be a ZoneLineAlarmPoint.
			if (fSupervised) (MIO.Inputs[0].Trigger as ZoneLineAlarmPoint).AlarmSource = eAlarmSource.OutputSensor;

			return (MIO);
		}

		/// <summary>
		/// Fan-control variant of the I/O unit. Supervision, latching and the fan-control link come
		/// from the file, its outputs are read, and its INPUTS block is skipped entirely.
		/// </summary>
		LoopUnit ReadMIO3361ForFanControl()
		{
			string Name = string.Empty;
			bool fSupervised = false, fLatched = false;
			uint Id = 0;
			MIO3361ForFanControl MIO = new MIO3361ForFanControl();

			FormParameters FP = new FormParameters(); FP.Parent = _CurrentControlUnit.Loops[0];
			_Document.PrepareGeneralParameters(FP, _CurrentControlUnit);
			// Same pattern as ReadASI3377: suggested defaults first, then values from the file.
			_Document.PrepareLoopUnitParameters(FP, 27, null);
			_Document.SuggestInitialValues(MIO, FP);

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDMIO3361FORFANCONTROL")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					MIO.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					MIO.Id = Id;
				}
				else if (Values[0] == "SUPERVISED")
				{
					Assign(ref fSupervised, Values);
					MIO.InputSupervised = fSupervised;
				}
				else if (Values[0] == "FANCONTROL")
				{
					// The value is a system-global fan control id. It is matched against boards
					// already read into loop 0, so IOMATRIXBOARDS must come earlier in the file.
					// When several fan controls match, the last one wins.
					Assign(ref Id, Values);

					// Traverse all boards checking for this fan control
					foreach (IOMatrixBoard B in _CurrentControlUnit.Loops[0].IOMatrixBoards.Items)
					{
						if (B.BoardType == IOMatrixBoard.eBoardType.FanControl)
						{
							// Traverse all fan controls on this board
							foreach (FanControl FC in ((IOMatrixBoardFanControl)B.Device).FanControls.Items)
							{
								// Ids read by ReadFanControl keep only their low byte, so the
								// comparison is made against that byte. Example: GID 300 was
								// stored as 44, so FANCONTROL 44 matches it and FANCONTROL 300
								// does not.
								if (FC.SystemGlobalFanControlId == Id) MIO.FanControl = FC;
							}
						}
					}
				}
				else if (Values[0] == "LATCHOUTPUT")
				{
					// An OUTPUTLATCH-style flag is copied straight onto the unit. A line without a
					// value keeps the previous value of fLatched, initially false.
					Assign(ref fLatched, Values);
					MIO.OutputLatched = fLatched;
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "OUTPUTS")
					{
						ReadOutputs(MIO.GetOutputs());
					}
					else if (Values[1] == "INPUTS")
					{
						// The inputs of this unit are skipped up to ENDINPUTS. The current "START
						// INPUTS" line is not an end marker, so the scan begins with it.
						for (; !CheckEnd(Values, "ENDINPUTS"); Values = NextLine());
					}
				}
			}
			return (MIO);
		}

		/// <summary>
		/// Reads NAME, ID, the zone and five zone/address pairs of the alarm acknowledge facility
		/// control. Zone slots not covered by the file keep the values from the constructor.
		/// </summary>
		LoopUnit ReadAAFC()
		{
			string Name = string.Empty;
			uint Id = 0;
			AlarmAcknowledgeFacilityControl AAFC = new AlarmAcknowledgeFacilityControl();

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDAAFC")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					AAFC.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					AAFC.Id = Id;
				}
				else if (Values[0] == "AAFZONE")
				{
					// The Id local is reused for the zone. AAFC.Id was copied out earlier, so it
					// keeps the ID line's value.
					Assign(ref Id, Values);
					AAFC.AAFCZone = Id;
				}
				else if (Values[0] == "ZONEADDRESSES")
				{
					// The keyword is followed by ten bare lines, alternating zone and address for
					// five entries. Only the first token of each line is parsed.
					for (int i = 0; i < 5; i++)
					{
						Values = NextLine();
						// Each of these bare lines must hold a number as its first token. A blank
						// line gives an empty token, and uint.Parse throws FormatException.
						AAFC.ZoneAddresses[i].Zone = uint.Parse(Values[0]);
						Values = NextLine();
						AAFC.ZoneAddresses[i].Address = uint.Parse(Values[0]);
					}
				}
			}
			return (AAFC);
		}

		/// <summary>
		/// Skips a 4601 block without creating a unit, so nothing from it reaches the document.
		/// </summary>
		void Skip4601()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "END4601")) break;
			}
		}

		/// <summary>
		/// Skips a 4610 block the same way. It stops at END4610 or at end of stream.
		/// </summary>
		void Skip4610()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "END4610")) break;
			}
		}

		/// <summary>
		/// Hands each START line to the reader for that unit name. An unknown name leaves LU null,
		/// and its inner lines pass through this loop, ignored unless one is ENDLOOPUNITS or
		/// another START. The skipped 4601 and 4610 blocks also leave LU null.
		/// </summary>
		void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, BRARINIA.ZENRELIA.Data.Units.Loop theLoop)
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				if (CheckEnd(Values, "ENDLOOPUNITS")) break;
				else if (Values[0] == "START")
				{
					// Temporary loop unit
					LoopUnit LU = null;
					// Read loop units
					if (Values[1] == "OPT4301") { LU = ReadOPT4301(); }
					else if (Values[1] == "AHD3308") { LU = ReadAHD3308(); }
					else if (Values[1] == "AMD4300") { LU = ReadAMD4300(); }
					else if (Values[1] == "MCP3333") { LU = ReadMCP3333(); }
					else if (Values[1] == "ZI12821") { LU = ReadZI12821(); }
					else if (Values[1] == "SCI4370") { LU = ReadSCI4370(); }
					else if (Values[1] == "EPS3366") { LU = ReadEPS3366(); }
					else if (Values[1] == "SU23364") { LU = ReadSU23364(); }
					else if (Values[1] == "IO4364") { LU = ReadIOUnit4364(); }
					else if (Values[1] == "ASI3377") { LU = ReadASI3377(); }
					else if (Values[1] == "ASB3378") { LU = ReadASB3378(); }
					else if (Values[1] == "MIO3361") { LU = ReadMIO3361(); }
					else if (Values[1] == "MIO3361FORFANCONTROL") { LU = ReadMIO3361ForFanControl(); }
					else if (Values[1] == "AAFC") { LU = ReadAAFC(); }
					else if (Values[1] == "4610") { Skip4610(); }
					else if (Values[1] == "4601") { Skip4601(); }

					// If we have a loop unit, add it
					if (LU != null)
					{
						// Parent is set before AddSerializing, so the document receives the unit
						// with its loop already attached.
						LU.Parent = theLoop;
						_Document.AddSerializing(this, LU);
					}

				}
			}
		}

		/// <summary>
		/// Fills a loop that already exists in the control unit with NAME, ID and its LOOPUNITS
		/// sub-block. Other sub-blocks are scanned by this loop and ignored.
		/// </summary>
		void ReadLoop(Loop L)
		{
			string Name = String.Empty;
			uint Id = 0;

			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				if (CheckEnd(Values, "ENDLOOP")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					L.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					L.Id = Id;
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "LOOPUNITS")
					{
						ReadLoopUnits(L.LoopUnits, L);
					}
				}
			}

		}

		/// <summary>
		/// The line starting each loop is not checked. For example, the first "START LOOP" line
		/// reads into Loops[0], and a fourth loop needs Loops[3] to exist.
		/// </summary>
		void ReadLoops(EBLObjectCollection<Loop> Loops)
		{
			int i = 0;
			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				// Every line that is not the end marker is taken as the start of the next loop.
				// Loops[i] must already exist, in file order.
				if (CheckEnd(Values, "ENDLOOPS")) break;
				else ReadLoop(Loops[i++]);
			}
		}

		/// <summary>
		/// Builds a new DET line. TYPE and the zone-line alarm point sub-block read Values[1]
		/// directly, so they need a value.
		/// </summary>
		DETLine ReadDETLine()
		{
			DETLine L = new DETLine();
			bool Flag = false;

			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				if (CheckEnd(Values, "ENDDETLINE")) break;
				else if (Values[0] == "TYPE")
				{
					// Enum.Parse without the ignore-case flag is case-sensitive, accepts numeric
					// strings as well as member names, and throws ArgumentException on an unknown
					// name.
					L.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), Values[1]);
				}
				else if (Values[0] == "ALARMWHENSHORTCIRCUIT")
				{
					Assign(ref Flag, Values);
					L.AlarmWhenShortCircuit = Flag;
				}
				else if (Values[0] == "START" && Values[1] == "ZONELINEALARMPOINT")
				{
					L.DETAlarmPoint = new ZoneLineAlarmPoint() { Parent = L };
					ReadZoneLineAlarmPoint(L.DETAlarmPoint);
				}
			}
			return (L);
		}

		/// <summary>
		/// DET lines fill Result.DETLines from index 0 in file order, so the array must already
		/// have a slot for every DETLINE block. The board is parented to the current control unit.
		/// </summary>
		DET4580 ReadDET4580()
		{
			DET4580 Result = new DET4580() { Parent = _CurrentControlUnit };

			string Name = string.Empty;
			uint Id = 0;
			int i = 0;
			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				if (CheckEnd(Values, "ENDDET4580")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					Result.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					Result.Id = Id;
				}
				else if (Values[0] == "START" && Values[1] == "DETLINE")
				{
					// The line returned by ReadDETLine replaces whatever object the slot held
					// before.
					Result.DETLines[i] = ReadDETLine();
                    // A DET line's id is its position in the block, starting at 0.
                    Result.DETLines[i].Id = (uint)i;
					Result.DETLines[i].Parent = Result;
					if (Result.DETLines[i].DETAlarmPoint != null)
					{
						// The point's Parent changes from the DET line, set in ReadDETLine, to the
						// board.
						Result.DETLines[i].DETAlarmPoint.Parent = Result;
						// Only alarm points of lines other than detection lines are registered
						// with the document.
						if (Result.DETLines[i].LineType != eDETLineType.DetectionLine) _Document.AddSerializing(this, Result.DETLines[i].DETAlarmPoint);
					}
					i++;
				}
			}
			return (Result);
		}

		/// <summary>
		/// Relay expansion board with NAME, ID and an OUTPUTS sub-block, parented to the current
		/// control unit.
		/// </summary>
		RE4581 ReadRE4581()
		{
			RE4581 Result = new RE4581() { Parent = _CurrentControlUnit };

			string Name = string.Empty;
			uint Id = 0;
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDRE4581")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					Result.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					Result.Id = Id;
				}
				else if (Values[0] == "START" && Values[1] == "OUTPUTS")
				{
					// ReadOutputs fills existing array elements, so the outputs must be created
					// first.
					Result.CreateOutputs();
					ReadOutputs(Result.Outputs);
				}
			}
			return (Result);
		}

		/// <summary>
		/// Expansion board with both INPUTS and OUTPUTS sub-blocks. Each array is created just
		/// before its sub-block is read.
		/// </summary>
		GFBP4583 ReadGFBP4583()
		{
			GFBP4583 Result = new GFBP4583() { Parent = _CurrentControlUnit };

			string Name = string.Empty;
			uint Id = 0;
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDGFBP4583")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					Result.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					Result.Id = Id;
				}
				else if (Values[0] == "START" && Values[1] == "INPUTS")
				{
					// ReadInputs fills existing array elements, so the inputs must be created
					// first.
					Result.CreateInputs();
					ReadInputs(Result.Inputs, true);
				}
				else if (Values[0] == "START" && Values[1] == "OUTPUTS")
				{
					// ReadOutputs fills existing array elements, so the outputs must be created
					// first.
					Result.CreateOutputs();
					ReadOutputs(Result.Outputs);
				}
			}
			return (Result);
		}

		/// <summary>
		/// Boards are appended to the current control unit in file order. START lines naming other
		/// boards are not handed to a reader, and their lines are ignored by this loop.
		/// </summary>
		void ReadExpansionBoards()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDEXPANSIONBOARDS")) break;
				else if (Values[0] == "START")
				{
					if (Values[1] == "DET4580") _CurrentControlUnit.ExpansionBoards.Add(ReadDET4580());
					else if (Values[1] == "RE4581") _CurrentControlUnit.ExpansionBoards.Add(ReadRE4581());
					else if (Values[1] == "GFBP4583") _CurrentControlUnit.ExpansionBoards.Add(ReadGFBP4583());
				}
			}
		}


		/// <summary>
		/// Reads the CONTROLUNIT block into _CurrentControlUnit and system-wide settings into
		/// _System. Scalar settings read Values[1] directly, so each needs a value, and the bool,
		/// integer, enum and date parses throw on text they cannot read. Sub-blocks are dispatched
		/// by name, and unknown ones are skipped up to their end marker.
		/// </summary>
		void ReadControlUnit()
		{
			bool RelayReadState = false;
			string S = String.Empty;

			string[] Values = NextLine();

			// Set once before the loop. No line in this block changes the system name afterwards.
			_Document.FireAlarmSystem.Name = BRARINIA.ZENRELIA.Resources.DefaultNameSystem;

			for (; Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDCONTROLUNIT")) break;
				else if (Values[0] == "ID") { _CurrentControlUnit.Id = uint.Parse(Values[1]);  }
				else if (Values[0] == "NAME") 
                    _CurrentControlUnit.Name = Values[1];
				else if (Values[0] == "DOWNLOADED")
                {
                    bool isParsed = false;
                    try
                    {
                        // A null provider means the current culture, and ':' in a custom format is
                        // that culture's time separator. A failure is only traced, and the
                        // two-digit year format is then tried.
                        _CurrentControlUnit.LatestDownload = DateTime.ParseExact(Values[1], "yyyy-MM-dd HH:mm", null);
                        isParsed = true;
                    }
                    catch (Exception exception)
                    {
                        System.Diagnostics.Trace.WriteLine(exception.StackTrace);
                        System.Diagnostics.Trace.WriteLine(exception.Message);                         
                    }
                    if (!isParsed)
                    {
                        // Fallback for two-digit years, e.g. "10-03-04 12:30" instead of
                        // "2010-03-04 12:30". If this parse also fails, its FormatException
                        // propagates.
                        _CurrentControlUnit.LatestDownload = DateTime.ParseExact(Values[1], "yy-MM-dd HH:mm", null);
                    }
                }
				else if (Values[0] == "MAINPOWERLOSSFAULTDELAYTIME") _System.MainPowerLossFaultDelayTime = ushort.Parse(Values[1]);
				else if (Values[0] == "DOORCLOSINGBYTIMEACTIVE") _System.DoorClosingByTimeActive = bool.Parse(Values[1]);
				else if (Values[0] == "DOORCLOSINGTIME") _System.DoorClosingTime = DateTime.Parse(Values[1]);
				else if (Values[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
				{
					// The bool parse throws on anything other than True or False in any letter
					// case, so a missing or numeric value stops the whole read.
					bool b = bool.Parse(Values[1]);
					// A file value of true maps to NotAllowedToDisableEarlierThanAckTime. A value
					// of false maps to DisableRoutingEquipmentByDoorSwitch.
					_System.DisableRoutingEquipmentByDoorSwitch = b ? eRoutingEquipmentDoorBehaviour.NotAllowedToDisableEarlierThanAckTime : eRoutingEquipmentDoorBehaviour.DisableRoutingEquipmentByDoorSwitch;
				}
				else if (Values[0] == "FLASHLEDON3333") _System.FlashLEDOn3333 = bool.Parse(Values[1]);
				else if (Values[0] == "MULTIPLEALARMSALLOWEDWITHINSAMEZONE") _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(Values[1]);
				else if (Values[0] == "RESETALLALARMS")
				{
					// AlarmResetMethod is derived from the same flag in the next step, so the two
					// settings always agree after this line.
					_System.ResetAllAlarms = bool.Parse(Values[1]);
					_System.AlarmResetMethod = _System.ResetAllAlarms ? eAlarmResetMethod.ResetAllAlarms : eAlarmResetMethod.ResetOnlyFaults;
				}
				else if (Values[0] == "POINTALARMPRESENTATION") _System.UseOnlyPointAlarmPresentation = bool.Parse(Values[1]);
				else if (Values[0] == "FAULTLATCH") _System.LatchFaults = bool.Parse(Values[1]);
				else if (Values[0] == "SILENCESWITCHDISABLESALARMDEVICES") _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(Values[1]);
				else if (Values[0] == "SPECIALMENU") _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(Values[1]);
				else if (Values[0] == "ALERTANNUNCIATIONACKTIME") _System.AlertAnnunciationAcknowledgementTime = uint.Parse(Values[1]);
				else if (Values[0] == "ALERTANNUNCIATIONINVTIME") _System.AlertAnnunciationInvestigationTime = uint.Parse(Values[1]);
				else if (Values[0] == "SILENCEBUZZERBYDOORSWITCH") _System.SilenceBuzzerWithDoorSwitch = bool.Parse(Values[1]);
				else if (Values[0] == "ZONELINEINPUTDELAYTIME")
				{
					_System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), Values[1]);
					// The delay is 30 when zone line input delay is active, otherwise 60.
					_System.AlarmPointDelayTime = (ushort)(_System.ZoneLineInputDelayTime == eZoneLineDelayTime.ZoneLineInputDelayActive ? 30 : 60);
				}
				else if (Values[0] == "AAFACKTIME") _System.AAFAcknowledgeTime = ushort.Parse(Values[1]);
				else if (Values[0] == "AAFINVTIME") _System.AAFInvestigationTime = ushort.Parse(Values[1]);
				else if (Values[0] == "LCDBOTTOMROW")
				{
					Assign(ref S, Values);
					_System.UserDefinableText = S;
				}

				// Should not contain anything else
				else if (Values[0] == "START")
				{
					if (Values[1] == "LOOPS")
					{
						// Loops are filled in place, so the control unit must already hold as many
						// loops as the file lists.
						ReadLoops(_CurrentControlUnit.Loops);
					}
					else if (Values[1] == "OUTPUTS")
					{
						// The first OUTPUTS block holds the relay outputs. Any later OUTPUTS block
						// is read into the voltage outputs.
						if (!RelayReadState)
						{
							ReadOutputs(_CurrentControlUnit.RelayOutputs);
							RelayReadState = true;
						}
						else
						{
							Output[] Outputs = ((ControlUnit)_CurrentControlUnit).VoltageOutputs;
							ReadOutputs(Outputs);
						}
					}
					else if (Values[1] == "INPUTS")
					{
						// Control unit inputs are filled in slot order, and each block's kind must
						// match the type of its slot.
						ReadInputs(_CurrentControlUnit.Inputs, true);
					}
					else if (Values[1] == "INTERLOCKINGCOMBINATIONCOLLECTIONS")
					{
						// Each combination links to inputs and outputs by interlocking index when
						// it is read. The blocks that set those indexes must therefore come
						// earlier in the file, or the links stay null.
						ReadInterlockingCombinationCollections();
					}
					else if (Values[1] == "RS485LINES")
					{
						ReadRS485Lines();
					}
					else if (Values[1] == "EXPANSIONBOARDS")
					{
						ReadExpansionBoards();
					}
					else if (Values[1] == "IOMATRIXBOARDS")
					{
						ReadIOMatrixBoards();
					}
					else // Consume the rest
					{
						string S1 = Values[1];
						// An unrecognised block is skipped up to "END" plus its name. CheckEnd
						// also accepts the split form "END NAME".
						for (; !CheckEnd(Values, "END" + S1); Values = NextLine()) ;
					}

				}
			}
			return;
		}

		/// <summary>
		/// Stops at ENDDAY or at any one-token line. Example: FROM 480, TO 1020, FROM 1200, TO 1320
		/// adds the intervals (480,1020) and (1200,1320).
		/// </summary>
		void ReadTimeChannelDay(System.Collections.Generic.List<Interval> Day)
		{
			string[] Values = NextLine();
			int F = 0, T = 0;
			for (; Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDDAY")) break;
				else if (Values[0] == "FROM")
				{
					Assign(ref F, Values);
				}
				else if (Values[0] == "TO")
				{
					Assign(ref T, Values);
					// An interval is stored only when TO is read, using the latest FROM. FROM must
					// therefore come first, and a FROM without a following TO is dropped.
					Day.Add(new Interval(F, T));
				}
			}
			return;
		}

		/// <summary>
		/// READONLY is passed by ref, so ReadOnly is a field. The counter i counts DAY sub-blocks
		/// and decides which list each one fills.
		/// </summary>
		void ReadTimeChannel(InternalTimeChannel TC)
		{
			uint Id = 0;
			string Nm = string.Empty;
			string[] Values = NextLine();
			int i = 0;
			for (; Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDTIMECHANNEL")) break;
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					TC.Id = Id;
				}
				else if (Values[0] == "NAME")
				{
					Assign(ref Nm, Values);
					TC.Name = Nm;
				}
				else if (Values[0] == "READONLY")
				{
					// A READONLY line without a value keeps the channel's current value.
					Assign(ref TC.ReadOnly, Values);
				}
				else if (Values[0] == "START" && Values[1] == "DAY")
				{
					// Day blocks are taken in order: Monday to Sunday, then national holidays. Day
					// blocks beyond the eighth are not stored.
					switch (i++)
					{
						case 0: ReadTimeChannelDay(TC.MondayIntervals); break;
						case 1: ReadTimeChannelDay(TC.TuesdayIntervals); break;
						case 2: ReadTimeChannelDay(TC.WednesdayIntervals); break;
						case 3: ReadTimeChannelDay(TC.ThursdayIntervals); break;
						case 4: ReadTimeChannelDay(TC.FridayIntervals); break;
						case 5: ReadTimeChannelDay(TC.SaturdayIntervals); break;
						case 6: ReadTimeChannelDay(TC.SundayIntervals); break;
						case 7: ReadTimeChannelDay(TC.NHIntervals); break;
					}
				}
			}
			return;
		}

		void ReadTimeChannels()
		{
			// A one-token line also ends the section. If a blank line sits between channels, the
			// rest of the section is left to Read's top-level loop, which reacts only to START
			// lines.
			for (string[] Values = NextLine(); Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDTIMECHANNELS")) break;
				else if (Values[0] == "START" && Values[1] == "TIMECHANNEL")
				{
					// Time channels are appended in file order, so the first one read becomes
					// InternalTimeChannels[0].
					InternalTimeChannel TC = new InternalTimeChannel("", 0, _System);
					ReadTimeChannel(TC);
					_Document.InternalTimeChannels.Add(TC);
				}
			}
		}

		/// <summary>
		/// Only NAME is read, so the channel keeps the id 0 given by its constructor. A one-token
		/// line ends the block early.
		/// </summary>
		void ReadExternalTimeChannel(ExternalTimeChannel TC)
		{
			string Nm = String.Empty;

			for (string[] Values = NextLine(); Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDEXTERNALTIMECHANNEL")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Nm, Values);
					TC.Name = Nm;
				}
			}
			return;
		}

		/// <summary>
		/// Each channel is handed to AddSerializing once its block has been read, in file order.
		/// </summary>
		void ReadExternalTimeChannels()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDEXTERNALTIMECHANNELS")) break;
				else if (Values[0] == "START" && Values[1] == "EXTERNALTIMECHANNEL")
				{
					ExternalTimeChannel TC = new ExternalTimeChannel("", 0, _System);
					ReadExternalTimeChannel(TC);
					_Document.AddSerializing(this, TC);
				}
			}
		}

		/// <summary>
		/// Only TEXT is read. The fault keeps the empty name and id 0 from its constructor.
		/// </summary>
		void ReadExternalFault(ExternalFault EF)
		{
			string S = String.Empty;

			for (string[] Values = NextLine(); Values.Length > 1; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDEXTERNALFAULT")) break;
				else if (Values[0] == "TEXT")
				{
					Assign(ref S, Values);
					EF.Text = S;
				}
			}
			return;
		}

		void ReadExternalFaults()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDEXTERNALFAULTS")) break;
				else if (Values[0] == "START" && Values[1] == "EXTERNALFAULT")
				{
					ExternalFault EF = new ExternalFault("", 0, _System);
					ReadExternalFault(EF);
					_Document.AddSerializing(this, EF);
				}
			}
			return;
		}

		/// <summary>
		/// Returns the first document input whose InterlockingIndex matches, then tries control
		/// unit input 0, and otherwise returns null.
		/// </summary>
		Input FindInputWithInterlockingIndex(int Ix)
		{
			foreach (Input I in _Document.Inputs)
				if (I.InterlockingIndex == Ix) return (I);

			// Check TEBE 1 In
			if (_CurrentControlUnit.Inputs[0].InterlockingIndex == Ix)
				return (_CurrentControlUnit.Inputs[0]);
			return (null);
		}

		/// <summary>
		/// Returns the first document output with the matching InterlockingIndex, or null.
		/// </summary>
		Output FindOutputWithInterlockingIndex(int Ix)
		{
			foreach (Output O in _Document.Outputs)
				if (O.InterlockingIndex == Ix) return (O);
			return (null);
		}

		/// <summary>
		/// Intval is shared by AREA, POINT and FAULTDETECTIONTIME, and Name by NAME and TEXT, each
		/// copied out right after parsing. Linking then uses the combination's ID as the
		/// interlocking index. Example: ID 5 links the first input and output whose
		/// InterlockingIndex is 5, and without an ID line index 0 is used.
		/// </summary>
		InterlockingCombination ReadInterlockingCombination()
		{
			uint Id = 0;
			int Intval = 0;
			bool Flag = false;
			string Name = string.Empty;
			InterlockingCombination Ix = new InterlockingCombination(); Ix.SelectedInput = null; Ix.SelectedOutput = null;


			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDINTERLOCKINGCOMBINATION")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					Ix.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					Ix.Id = Id;
				}
				else if (Values[0] == "AREA")
				{
					Assign(ref Intval, Values);
					Ix.Area = Intval;
				}
				else if (Values[0] == "POINT")
				{
					Assign(ref Intval, Values);
					Ix.Point = Intval;
				}
				else if (Values[0] == "ACTIVATEBUZZER")
				{
					Assign(ref Flag, Values);
					Ix.ActivateBuzzer = Flag;
				}
				else if (Values[0] == "LATCHINGOUTPUT")
				{
					Assign(ref Flag, Values);
					Ix.LatchingOutput = Flag;
				}
				else if (Values[0] == "FAULT")
				{
					Assign(ref Flag, Values);
					Ix.Fault = Flag;
				}
				else if (Values[0] == "FAULTDETECTIONTIME")
				{
					Assign(ref Intval, Values);
					Ix.FaultDetectionTime = Intval;
				}
				else if (Values[0] == "TEXT")
				{
					Assign(ref Name, Values);
					Ix.Text = Name;
				}
			}
			// Now link selected items
			Ix.SelectedInput = FindInputWithInterlockingIndex((int)Ix.Id);
			Ix.SelectedOutput = FindOutputWithInterlockingIndex((int)Ix.Id);
			Ix.Parent = _CurrentControlUnit;
			return (Ix);
		}

		/// <summary>
		/// Combinations from every collection are added to the control unit's single
		/// InterlockingCombinations list. Any START line with INTERLOCKINGCOMBINATION as its second
		/// token begins one.
		/// </summary>
		void ReadInterlockingCombinationCollection()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDINTERLOCKINGCOMBINATIONCOLLECTION")) break;
				else if (Values[0] == "START" && Values[1] == "INTERLOCKINGCOMBINATION")
				{
					_CurrentControlUnit.InterlockingCombinations.Items.Add(ReadInterlockingCombination());
				}
			}
		}

		/// <summary>
		/// As in ReadLoops, every line other than the end marker is taken as the start of one
		/// collection, without checking its text.
		/// </summary>
		void ReadInterlockingCombinationCollections()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDINTERLOCKINGCOMBINATIONCOLLECTIONS")) break;
				else ReadInterlockingCombinationCollection();
			}
		}

		/// <summary>
		/// Builds a display unit from an RS485UNIT block. Selectors and texts are read into the
		/// unit's own lists, and TYPE is stored as a plain integer.
		/// </summary>
		DisplayUnit ReadRS485Unit()
		{
			DisplayUnit U = new DisplayUnit();
			uint Id = 0;
			int Intval = 0;
			bool Flag = false;
			string Name = string.Empty;

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDRS485UNIT")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					U.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					U.Id = Id;
				}
				else if (Values[0] == "TYPE")
				{
					Assign(ref Intval, Values);
					U.Type = Intval;
				}
				else if (Values[0] == "BUZZERDISABLED")
				{
					Assign(ref Flag, Values);
					U.BuzzerDisabled = Flag;
				}
				else if (Values[0] == "MODIFIED")
				{
					// Do not serialize modified yet
					Assign(ref Flag, Values);
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "RS485SELECTORS")
					{
						ReadRS485UnitSelectors(U.SelectiveAlarmPresentationIntervals);
					}
					else if (Values[1] == "TEXTS")
					{
						ReadRS485UnitTexts(U.Texts);
					}
				}
			}
			return (U);
		}

		/// <summary>
		/// FUNCTION must name a DisplayUnitSelectorFunction member, matched case-sensitively. CU1
		/// to A2 are passed by ref, so they are fields.
		/// </summary>
		DisplayUnitSelector ReadRS485Selector()
		{
			DisplayUnitSelector DUS = new DisplayUnitSelector();
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDRS485SELECTOR")) break;
				else if (Values[0] == "FUNCTION") { DUS.SelectorFunction = (DisplayUnitSelectorFunction)System.Enum.Parse(typeof(DisplayUnitSelectorFunction), Values[1]); }
				else if (Values[0] == "CU1") { Assign(ref DUS.CU1, Values); }
				else if (Values[0] == "CU2") { Assign(ref DUS.CU2, Values); }
				else if (Values[0] == "Z1") { Assign(ref DUS.Z1, Values); }
				else if (Values[0] == "Z2") { Assign(ref DUS.Z2, Values); }
				else if (Values[0] == "A1") { Assign(ref DUS.A1, Values); }
				else if (Values[0] == "A2") { Assign(ref DUS.A2, Values); }
			}
			return (DUS);
		}

		/// <summary>
		/// Any START line begins a selector, whatever name follows it.
		/// </summary>
		void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDRS485SELECTORS")) break;
				else if (Values[0] == "START")
				{
					Selectors.Add(ReadRS485Selector());
				}
			}
		}

		void ReadRS485UnitTexts(TextRecordList L)
		{
			// Wraps the unit's list in a TextDataBase so the shared ReadTexts reader can fill it.
			// The document's own text base is not touched.
			ReadTexts(new TextDataBase(_Document, L));
		}

		/// <summary>
		/// Display units from every line go into the single DisplayUnits collection of the control
		/// unit, in file order.
		/// </summary>
		void ReadRS485Line()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				if (CheckEnd(Values, "ENDRS485LINE")) break;
				else if (Values[0] == "START")
				{
					if (Values[1] == "RS485UNIT")
					{
						DisplayUnit U = ReadRS485Unit();
						// A display unit's parent is the DisplayUnits collection, not the control
						// unit.
						U.Parent = _CurrentControlUnit.DisplayUnits;
						_CurrentControlUnit.DisplayUnits.Add(U);
					}
					else if (Values[1] == "GFBPANEL")
					{
						DisplayUnit U = ReadGermanFireBrigadePanel();
						U.Parent = _CurrentControlUnit.DisplayUnits;
						_CurrentControlUnit.DisplayUnits.Add(U);
					}
				}
			}
		}

		/// <summary>
		/// Every line other than ENDRS485LINES is taken as the start of one line block, as in
		/// ReadLoops.
		/// </summary>
		void ReadRS485Lines()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				if (CheckEnd(Values, "ENDRS485LINES")) break;
				else ReadRS485Line();
			}
		}

		/// <summary>
		/// A fire brigade panel is read as a DisplayUnit, with its type number picked from the TYPE
		/// text.
		/// </summary>
		DisplayUnit ReadGermanFireBrigadePanel()
		{
			DisplayUnit U = new DisplayUnit();
			string Name = string.Empty;
			uint Id = 0;

			for (string[] Values = NextLine(); Values != null && Values.Length != 0; Values = NextLine())
			{
				if (CheckEnd(Values, "ENDGFBPANEL")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					U.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					U.Id = Id;
				}
				else if (Values[0] == "TYPE")
				{
					// "ControlPanel" gives type 3. Any other value gives type 4.
					if (Values[1] == "ControlPanel") U.Type = 3;
					else U.Type = 4;
				}
			}
			return (U);
		}

		/// <summary>
		/// Reads one fan control. The Id local is reused for GID after the ID value has been copied
		/// out.
		/// </summary>
		FanControl ReadFanControl(StreamReader R)
		{
			uint Id = 0;
			string Name = string.Empty;
			FanControl FC = new FanControl();

			for (string[] Values = NextLine(R); Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDFANCONTROL")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					FC.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					FC.Id = Id;
				}
				else if (Values[0] == "GID")
				{
					// GID needs a value, otherwise the value read for ID is truncated and stored
					// instead.
					Assign(ref Id, Values);
					// Only the low byte is kept, e.g. 300 becomes 44.
					FC.SystemGlobalFanControlId = (ushort)((byte)Id);
				}
			}
			return (FC);
		}

		void ReadFanControls(EBLObjectCollection<FanControl> F)
		{
			ReadFanControls(SR, F);
		}

		/// <summary>
		/// Fills the given collection with one FanControl per START FANCONTROL sub-block.
		/// </summary>
		void ReadFanControls(StreamReader R, EBLObjectCollection<FanControl> F)
		{
			for (string[] Values = NextLine(R); Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDFANCONTROLS")) break;
				else if (Values[0] == "START" && Values[1] == "FANCONTROL")
					F.Add(ReadFanControl(R));
			}
		}

		public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, bool fAddChildren)
		{
			// Set here because this public method can be called directly. It still relies on
			// _CurrentControlUnit for the parent loop.
			_Document = doc;

			IOMatrixBoard IO = new IOMatrixBoard();
			int O = 0, I = 0;
			string Name = String.Empty;
			uint Id = 0;
			bool LEDTest = false;

			for (string[] Values = NextLine(R); Values != null && Values.Length != 0; Values = NextLine(R))
			{
				if (CheckEnd(Values, "ENDIOMATRIXBOARD")) break;
				else if (Values[0] == "NAME")
				{
					Assign(ref Name, Values);
					IO.Name = Name;
				}
				else if (Values[0] == "ID")
				{
					Assign(ref Id, Values);
					IO.Id = Id;

				}
				else if (Values[0] == "LED")
				{
					Assign(ref LEDTest, Values);
					IO.LEDTestOnLastInput = LEDTest;
				}
				else if (Values[0] == "TYPE")
				{
					IO.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), Values[1]);
				}
				else if (Values[0] == "I")
				{
					Assign(ref I, Values);
				}
				else if (Values[0] == "O")
				{
					Assign(ref O, Values);
				}
				else if (Values[0] == "START")
				{
					if (Values[1] == "INPUTS")
					{
						IOMatrixBoardGeneric Board = (IOMatrixBoardGeneric)IO.Device;
						Input[] Inputs = new Input[I];
						for (int i = 0; i < I; i++)
						{
							// Exist to satisfy log check
							Inputs[i] = new Input() { Parent = IO };
							Board.Inputs.Add(Inputs[i]);
						}
						ReadInputs(R, Inputs, fAddChildren);
					}
					else if (Values[1] == "OUTPUTS")
					{
						IOMatrixBoardGeneric Board = (IOMatrixBoardGeneric)IO.Device;
						// The O line must come before "START OUTPUTS". Otherwise the array is
						// empty and the output lines find no slot.
						Output[] Outputs = new Output[O];
						for (int i = 0; i < O; i++)
						{
							// Exist to satisfy log check
							Outputs[i] = new RelayOutput() { Parent = IO };
							Board.Outputs.Add(Outputs[i]);
						}
						ReadOutputs(R, Outputs);
					}
					else if (Values[1] == "FANCONTROLS")
					{
						ReadFanControls(R, ((IOMatrixBoardFanControl)IO.Device).FanControls);
						foreach (FanControl F in ((IOMatrixBoardFanControl)IO.Device).FanControls.Items)
							F.Parent = IO;
					}
					else if (Values[1] == "ZONES")
					{
						IOMatrixBoardZoneControl ZC = (IOMatrixBoardZoneControl)IO.Device;
						// Exactly MaxZonesInZoneControl bare lines follow, each holding one zone
						// number as its first token.
						for (int z = 0; z < doc.Constants.MaxZonesInZoneControl; z++)
						{
							// A blank zone line gives an empty first token, and uint.Parse throws
							// FormatException.
							Values = NextLine(R);
							ZC.Zones[z] = uint.Parse(Values[0]);
						}
					}
				}
			}
			// Boards always belong to the first loop of the current control unit.
			IO.Parent = _CurrentControlUnit.Loops[0];
			return (IO);
		}

		/// <summary>
		/// Reads from the shared SR into the current document, with children enabled.
		/// </summary>
		IOMatrixBoard ReadIOMatrixBoard()
		{
			return (ReadIOMatrixBoard(_Document, SR, true));
		}

		/// <summary>
		/// Boards are added to loop 0 of the current control unit in file order.
		/// </summary>
		void ReadIOMatrixBoards()
		{
			for (string[] Values = NextLine(); Values != null && Values.Length != 0;
				Values = NextLine())
			{
				if (CheckEnd(Values, "ENDIOMATRIXBOARDS")) break;
				else if (Values[0] == "START" && Values[1] == "IOMATRIXBOARD")
				{
					_CurrentControlUnit.Loops[0].IOMatrixBoards.Add(ReadIOMatrixBoard());
				}
			}
		}

		#endregion

		/// <summary>
		/// Entry point with progress reporting. It records the stream size and the bar, then runs
		/// the full Read with fEBLWin set to true.
		/// </summary>
		public void Read(IDocument doc, System.IO.Stream S, System.Windows.Forms.ProgressBar progressbar, bool fEBLWin = true)
		{
			try
			{
				// Stream.Length throws on streams that cannot seek. A size of 0 then turns
				// progress updates off.
				_FileSize = S.Length;
			}
			catch
			{
				_FileSize = 0;
			}

			_OpenSaveProgressBar = progressbar;
			// The bar and size stay in their fields after this call returns, so a later Read
			// without a progress bar would still update this bar.
			Read(doc, S, true);
		}

		public void Read(IDocument doc, System.IO.Stream S, bool fOnlyControlUnit, bool fClearTextDB, bool fEBLWin = true)
		{
			throw new NotImplementedException("Win128TextFileSerializerV5.Read(IDocument, Stream, bool, bool) is not supported.");
		}

		public void Write(IDocument doc, System.IO.Stream S, ControlUnit C)
		{
			throw new NotImplementedException("Win128TextFileSerializerV5.Write(IDocument, Stream, ControlUnit) is not supported.");
		}

		// Read entire document!
		public void Read(IDocument Doc, System.IO.Stream S, bool fEBLWin = true)
		{
			// Get system
			_Document = Doc;
			// Taken before any section reader runs, because period, channel, holiday and fault
			// constructors receive it.
			_System = _Document.FireAlarmSystem;
			// Create underlying algorithms
			_Document.CreateAlgorithms();

            // The file is read as UTF-16 little-endian. The field SR is set so all helpers share
            // this reader. Disposing the reader also closes S.
            using (StreamReader SR = this.SR = new System.IO.StreamReader(S, System.Text.Encoding.Unicode))
			{
				// Parsing stops at the first line with fewer than two tokens, such as a blank line
				// or end of file.
				for (string[] Values = NextLine(); Values != null && Values.Length > 1; Values = NextLine())
				{
					// Top-level lines other than START are ignored. START lines naming unknown
					// sections are not skipped, so their inner lines pass through this loop.
					if (Values[0] == "START")
					{
						if (Values[1] == "DOCUMENTHISTORY") ReadDocumentHistory();
						else if (Values[1] == "CONVENTION") ReadConvention();
						else if (Values[1] == "ALGORITHMS") ReadAlgorithms();
						else if (Values[1] == "OUTPUTSIGNALPERIODS") ReadOutputSignalPeriods();
						else if (Values[1] == "CONTROLUNIT")
						{
							// Create control unit
							_CurrentControlUnit = new G3ControlUnit("", 0, _System);
							// Registered only after the whole block is read, so the document
							// receives a fully populated control unit.
							ReadControlUnit();
							_Document.AddSerializing(this, _CurrentControlUnit);
						}
						else if (Values[1] == "TEXTS")
						{
							// Existing texts are discarded before the file's texts are read.
							_Document.Texts.Records.Clear();
							ReadTexts(_Document.Texts);
						}

						else if (Values[1] == "TIMECHANNELS")
						{
							ReadTimeChannels();
						}
						else if (Values[1] == "NATIONALHOLIDAYS")
						{
							ReadNationalHolidays();
						}
						else if (Values[1] == "EXTERNALFAULTS")
						{
							ReadExternalFaults();
						}
						else if (Values[1] == "EXTERNALTIMECHANNELS")
						{
							ReadExternalTimeChannels();
						}
					}
				}
			}

			// The last control unit read is given itself as its selective alarm presentation
			// entry. With several CONTROLUNIT blocks, only the last one receives it.
			AlarmPresentationSelectedControlUnit CU = new AlarmPresentationSelectedControlUnit(_CurrentControlUnit);
			CU.Parent = _CurrentControlUnit.SelectiveAlarmPresentationControlUnits;
			_CurrentControlUnit.SelectiveAlarmPresentationControlUnits.Add(CU);

			// Upgrading runs only after everything is parsed. Modified is cleared afterwards so
			// changes made during the upgrade do not mark the document as changed.
			_Document.UpgradeFromWin128();
			// Tag document as a file document
			_Document.DocumentType = eDocumentType.System128;
			// The document is unmodified
			_Document.Modified = false;
		}

		public void Write(IDocument Doc, System.IO.Stream S)
		{
			throw new NotImplementedException("Win128TextFileSerializerV5.Write(IDocument, Stream, ControlUnit) is not supported.");
		}

		public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, System.IO.StreamWriter SW)
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// Same document type as the one Read assigns to the document at the end.
		/// </summary>
		public eDocumentType DocumentType
		{
			get { return eDocumentType.System128; }
		}


		public void ReadFromBackup(IDocument Doc, System.IO.Stream S, bool fFirstControlUnit)
		{
			throw new NotImplementedException();
		}
	}
}
