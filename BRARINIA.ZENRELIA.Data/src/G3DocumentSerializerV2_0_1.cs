/*
 * Converts a document to and from a line-oriented text format in which each section is bracketed
 * by "START X" and "END X" lines and each other line holds a keyword and an optional value. Write
 * methods append tab-indented lines to _SW, walking _Doc's algorithms and output signal periods,
 * as well as text records and inputs passed in by the caller. Read methods pull lines through
 * NextLine, which trims and tokenizes each line and moves the progress bar. Each reader loops
 * until its own END marker and hands finished objects to _Doc.AddSerializing, or for text records
 * to the database's AddSerializing. _SR or _SW, _Doc and _System must be set before reading or
 * writing, because the methods dereference them without checks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0_1 : IDocumentSerializer
	{
		/// <summary>
		/// Optional progress display; when it is set and _FileSize is non-zero, every NextLine call
		/// sets its Value to a percentage of the file read.
		/// </summary>
		private ProgressBar _OpenSaveProgressBar;
		/// <summary>
		/// Divisor for the progress percentage; a value of zero turns off progress updates, which
		/// also avoids dividing by zero.
		/// </summary>
		private readonly long _FileSize;
		/// <summary>
		/// Document being written or filled: writers enumerate its collections, readers add parsed
		/// objects to it and resolve names through its Find methods.
		/// </summary>
		private IDocument _Doc;
		/// <summary>
		/// Passed as parent to every algorithm and output signal period created while reading.
		/// </summary>
		private EBLSystem _System;
		private ControlUnit _CurrentControlUnit;
		/// <summary>
		/// Target of every write method except the WriteInput overload that takes its own writer.
		/// </summary>
		private StreamWriter _SW;
		/// <summary>
		/// Source for the parameterless NextLine used by all read methods.
		/// </summary>
		private StreamReader _SR;

		public ProgressBar OpenSaveProgressBar
		{
			get => _OpenSaveProgressBar;
            set => _OpenSaveProgressBar = value;
        }

		public ControlUnit CurrentControlUnit
		{
			get => _CurrentControlUnit;
            set => _CurrentControlUnit = value;
        }

		/// <summary>
		/// Constant tag for the format this serializer reads and writes.
		/// </summary>
		public string DocumentVersionString => "G3 2.0.1";

        public StreamWriter SW
		{
			get => _SW;
            set => _SW = value;
        }

		public StreamReader SR
		{
			get => _SR;
            set => _SR = value;
        }

		private string[] NextLine()
		{
			return NextLine(_SR);
		}

		/// <summary>
		/// Trims the line and splits it at the first space or tab into at most two tokens, so the
		/// value keeps its inner spaces: "\t\tNAME Main hall" becomes ["NAME", "Main hall"]. A
		/// blank line yields one empty token, which matches no keyword, and end of stream yields
		/// null, which every loop except the text readers tests for.
		/// </summary>
		private string[] NextLine(StreamReader R)
		{
			string S = R.ReadLine();
			// The percentage uses the position of _SR's base stream, multiplied by 100 before
			// dividing so that integer division keeps precision: position 5000 of 20000 gives
			// 500000/20000 = 25. StreamReader reads ahead into a buffer, so the bar can run ahead
			// of the line just parsed.
			if (_OpenSaveProgressBar != null && _FileSize != 0L)
				_OpenSaveProgressBar.Value = (int) (100L*_SR.BaseStream.Position/_FileSize);
			if (S != null)
			{
				S = S.Trim();
				return S.Split(new[] {' ', '\t'}, 2);
			}
			else
				return null;
		}

		/// <summary>
		/// Joins the two tokens without a space, so "END SMOKE" gives "ENDSMOKE" and matches
		/// EndString "SMOKE", as does a single token "ENDSMOKE". A line with anything after the
		/// section name, such as "END SMOKE x", does not match.
		/// </summary>
		private bool CheckEnd(string[] S, string EndString)
		{
			if (S.Length == 1)
				return S[0] == "END" + EndString;
			else
				return S[0] + S[1] == "END" + EndString;
		}

		/// <summary>
		/// The numeric and bool Assign overloads leave the variable unchanged when the keyword has
		/// no value, so a bare "ID" line keeps the previous value; a value that does not parse
		/// throws from Parse.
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
		/// Unlike the numeric overloads, a keyword without a value clears the string to empty
		/// instead of keeping the old value.
		/// </summary>
		private void Assign(ref string Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = Values[1];
			else
				Variable = string.Empty;
		}

		/// <summary>
		/// Resolves the value as a time channel name through _Doc; a bare keyword gives null.
		/// </summary>
		private void AssignTimeChannel(ref EBLObject Variable, string[] Values)
		{
			if (Values.Length > 1)
				Variable = _Doc.FindTimeChannel(Values[1]);
			else
				Variable = null;
		}

		/// <summary>
		/// Resolves the value as an algorithm name, narrowed by the two type codes, through _Doc; a
		/// bare keyword gives null.
		/// </summary>
		private void AssignAlgorithm(ref Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
		{
			if (Values.Length > 1)
				Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
			else
				Variable = null;
		}

        /// <summary>
        /// Name is written directly before the object's name with no separator added, so the
        /// caller's prefix must end in a space. For a null object only the prefix is written; after
        /// trimming, it reads back as a single token, which AssignTimeChannel and AssignAlgorithm
        /// turn back into null.
        /// </summary>
        private void WriteEBLObject(string Name, EBLObject Variable)
        {
            if (Variable != null)
                _SW.WriteLine(Name + Variable.Name);
            else
                _SW.WriteLine(Name);
        }

        private void WriteDocumentHistory()
        {
        }

        private void ReadDocumentHistory()
        {
        }

        private void WriteConvention()
        {
            // The CONVENTIONNUMBER line must stay directly after START, because ReadConvention
            // takes the value from the first line by position, not by keyword.
            _SW.WriteLine("START CONVENTION");
            _SW.WriteLine("\tCONVENTIONNUMBER " + _Doc.ConventionId);
            _SW.WriteLine("END CONVENTION");
        }

        /// <summary>
        /// Assumes the START CONVENTION line has already been consumed. The first line's second
        /// token must be an int, otherwise Parse or the index throws. The second NextLine discards
        /// the END CONVENTION line so the caller resumes after the section.
        /// </summary>
        private void ReadConvention()
        {
            string[] Tokens = NextLine();
            _Doc.ConventionId = int.Parse(Tokens[1]);
            Tokens = NextLine();
        }

        private void WriteSmokeAlgorithm(SmokeAlgorithm A)
        {
            // The keyword spellings in every algorithm writer must match the strings tested in the
            // matching reader; the tab indent is removed when the line is trimmed on read.
            _SW.WriteLine("\tSTART SMOKE");
            _SW.WriteLine("\t\tID " + A.Id);
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            _SW.WriteLine("\t\tNAME " + A.Name);
            _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            _SW.WriteLine("\t\tOFFSETSMOULDERING " + A.OffsetSmouldering);
            _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);
            _SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
            _SW.WriteLine("\t\tSTEP " + A.Step);
            _SW.WriteLine("\tEND SMOKE");
        }

        private void WriteFixedAlgorithm(FixedAlgorithm A)
        {
            _SW.WriteLine("\tSTART FIXED");
            _SW.WriteLine("\t\tID " + A.Id);
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            _SW.WriteLine("\t\tNAME " + A.Name);
            _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
            _SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
            _SW.WriteLine("\tEND FIXED");
        }

        private void WriteDiffFixedAlgorithm(DiffFixedAlgorithm A)
        {
            _SW.WriteLine("\tSTART DIFFFIXED");
            _SW.WriteLine("\t\tID " + A.Id);
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            _SW.WriteLine("\t\tNAME " + A.Name);
            _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
            _SW.WriteLine("\t\tLEVELHEAVYHEAT " + A.LevelHeavyHeat);
            _SW.WriteLine("\t\tDELAYTIME " + A.DelayTime);
            _SW.WriteLine("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown);
            _SW.WriteLine("\t\tSTEPDOWN " + A.StepDown);
            _SW.WriteLine("\tEND DIFFFIXED");
        }

        private void WriteCombinedDecisionAlgorithm(CombinedDecisionAlgorithm A)
        {
            _SW.WriteLine("\tSTART COMBINED");
            _SW.WriteLine("\t\tID " + A.Id);
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            _SW.WriteLine("\t\tNAME " + A.Name);
            _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);
            _SW.WriteLine("\t\tLEVELPREWARNING " + A.LevelPreWarning);
            _SW.WriteLine("\t\tLEVELALARM " + A.LevelAlarm);
            _SW.WriteLine("\tEND COMBINED");
        }

        private void WriteClassicAlgorithm(ClassicAlgorithm A)
        {
            _SW.WriteLine("\tSTART CLASSIC");
            _SW.WriteLine("\t\tID " + A.Id);
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            _SW.WriteLine("\t\tNAME " + A.Name);
            _SW.WriteLine("\t\tABBREVIATION " + A.Abbreviation);
            _SW.WriteLine("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
            _SW.WriteLine("\t\tOFFSETALARM " + A.OffsetAlarm);
            _SW.WriteLine("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
            _SW.WriteLine("\t\tSAMPLEINTERVAL " + A.SampleInterval);
            _SW.WriteLine("\tEND CLASSIC");
        }

        /// <summary>
        /// Fallback for any algorithm matching none of the five subclass casts; only Id,
        /// LoopUnitType and Name are written, and ReadAreaAlgorithm rebuilds it as a plain
        /// Algorithm.
        /// </summary>
        private void WriteAreaAlgorithm(Algorithm A)
        {
            _SW.WriteLine("\tSTART AREA");
            _SW.WriteLine("\t\tID " + A.Id);
            _SW.WriteLine("\t\tLOOPUNITTYPE " + A.LoopUnitType);
            _SW.WriteLine("\t\tNAME " + A.Name);
            _SW.WriteLine("\tEND AREA");
        }

        private void WriteAlgorithms()
        {
            _SW.WriteLine("START ALGORITHMS");
            foreach (Algorithm A in _Doc.Algorithms)
            {
                // All five casts are tried, but the if chain below takes the first non-null one in
                // this order, and anything that matches none is written as an AREA block.
                SmokeAlgorithm S = A as SmokeAlgorithm;
                FixedAlgorithm F = A as FixedAlgorithm;
                DiffFixedAlgorithm L = A as DiffFixedAlgorithm;
                CombinedDecisionAlgorithm C = A as CombinedDecisionAlgorithm;
                ClassicAlgorithm K = A as ClassicAlgorithm;
                if (S != null)
                    WriteSmokeAlgorithm(S);
                else if (F != null)
                    WriteFixedAlgorithm(F);
                else if (L != null)
                    WriteDiffFixedAlgorithm(L);
                else if (C != null)
                    WriteCombinedDecisionAlgorithm(C);
                else if (K != null)
                    WriteClassicAlgorithm(K);
                else
                    WriteAreaAlgorithm(A);
            }
            _SW.WriteLine("END ALGORITHMS");
        }

        /// <summary>
        /// Each algorithm reader consumes lines up to and including its END line, skipping unknown
        /// keywords. A numeric keyword with no value throws, because Tokens[1] is indexed directly.
        /// </summary>
        private Algorithm ReadSmokeAlgorithm()
        {
            // Properties with no line in the block keep whatever the constructor gives them. If
            // the stream ends before END SMOKE, the partly filled algorithm is still returned.
            SmokeAlgorithm A = new SmokeAlgorithm(_System);
            for (string[] Tokens = NextLine(); Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "SMOKE")); Tokens = NextLine())
            {
                if (Tokens[0] == "ID")
                    A.Id = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "NAME")
                    A.Name = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "ABBREVIATION")
                    A.Abbreviation = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "OFFSETSMOULDERING")
                    A.OffsetSmouldering = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "STEP")
                    A.Step = uint.Parse(Tokens[1]);
            }
            return A;
        }

        private Algorithm ReadFixedAlgorithm()
        {
            // The END test compares the whole joined line, so "ENDFIXED" here cannot be confused
            // with "ENDDIFFFIXED".
            FixedAlgorithm A = new FixedAlgorithm(_System);
            for (string[] Tokens = NextLine(); Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "FIXED")); Tokens = NextLine())
            {
                if (Tokens[0] == "ID")
                    A.Id = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "NAME")
                    A.Name = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "ABBREVIATION")
                    A.Abbreviation = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = uint.Parse(Tokens[1]);
            }
            return A;
        }

        private Algorithm ReadDiffFixedAlgorithm()
        {
            DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);
            for (string[] Tokens = NextLine(); Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "DIFFFIXED")); Tokens = NextLine())
            {
                if (Tokens[0] == "ID")
                    A.Id = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "NAME")
                    A.Name = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "ABBREVIATION")
                    A.Abbreviation = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELHEAVYHEAT")
                    A.LevelHeavyHeat = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "DELAYTIME")
                    A.DelayTime = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "DELTAVALUEFORSTEPDOWN")
                    A.DeltaValueForStepDown = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "STEPDOWN")
                    A.StepDown = uint.Parse(Tokens[1]);
            }
            return A;
        }

        private Algorithm ReadCombinedDecisionAlgorithm()
        {
            CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);
            for (string[] Tokens = NextLine(); Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "COMBINED")); Tokens = NextLine())
            {
                if (Tokens[0] == "ID")
                    A.Id = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "NAME")
                    A.Name = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "ABBREVIATION")
                    A.Abbreviation = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELPREWARNING")
                    A.LevelPreWarning = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELALARM")
                    A.LevelAlarm = uint.Parse(Tokens[1]);
            }
            return A;
        }

        private Algorithm ReadClassicAlgorithm()
        {
            ClassicAlgorithm A = new ClassicAlgorithm(_System);
            for (string[] Tokens = NextLine(); Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "CLASSIC")); Tokens = NextLine())
            {
                if (Tokens[0] == "ID")
                    A.Id = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "NAME")
                    A.Name = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "ABBREVIATION")
                    A.Abbreviation = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "OFFSETPREWARNING")
                    A.OffsetPreWarning = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "OFFSETALARM")
                    A.OffsetAlarm = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "LEVELHEAVYSMOKE")
                    A.LevelHeavySmoke = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "SAMPLEINTERVAL")
                    A.SampleInterval = uint.Parse(Tokens[1]);
            }
            return A;
        }

        private Algorithm ReadAreaAlgorithm()
        {
            // The plain Algorithm has no type-specific constructor, so parent and type code are
            // set here; WriteAreaAlgorithm does not write the type code, so this line is where it
            // comes from on read.
            Algorithm A = new Algorithm {Parent = _System, AlgorithmType = 4};
            for (string[] Tokens = NextLine(); Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "AREA")); Tokens = NextLine())
            {
                if (Tokens[0] == "ID")
                    A.Id = uint.Parse(Tokens[1]);
                else if (Tokens[0] == "NAME")
                    A.Name = Tokens.Length > 1 ? Tokens[1] : string.Empty;
                else if (Tokens[0] == "LOOPUNITTYPE")
                    A.LoopUnitType = uint.Parse(Tokens[1]);
            }
            return A;
        }

        /// <summary>
        /// Dispatches on the token after START by exact string equality. A block with an unknown
        /// tag is not skipped as a unit: its inner lines are read and ignored one by one by this
        /// loop, which ends only at END ALGORITHMS or end of stream.
        /// </summary>
        private void ReadAlgorithms()
        {
            for (string[] Tokens = NextLine(); Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "ALGORITHMS")); Tokens = NextLine())
            {
                // The length check guards a bare "START" line, which has no second token.
                if (Tokens[0] == "START" && Tokens.Length > 1)
                {
                    // Each sub-reader consumes lines through its own END line, so the next
                    // NextLine in this loop returns the line after that block.
                    if (Tokens[1] == "SMOKE")
                        _Doc.AddSerializing(this, ReadSmokeAlgorithm());
                    else if (Tokens[1] == "FIXED")
                        _Doc.AddSerializing(this, ReadFixedAlgorithm());
                    else if (Tokens[1] == "DIFFFIXED")
                        _Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
                    else if (Tokens[1] == "COMBINED")
                        _Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
                    else if (Tokens[1] == "CLASSIC")
                        _Doc.AddSerializing(this, ReadClassicAlgorithm());
                    else if (Tokens[1] == "AREA")
                        _Doc.AddSerializing(this, ReadAreaAlgorithm());
                }
            }
        }

        /// <summary>
        /// Id and Name go through locals because C# cannot pass a property by ref. Type, DelayTime,
        /// PulseLength, PulseOff and DeActivation are passed by ref directly, which requires them
        /// to be fields. A numeric keyword with no value keeps the current value, while a bare NAME
        /// line sets the name to empty.
        /// </summary>
        private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
        {
            string[] Tokens = NextLine();
            uint Id = 0;
            string Name = string.Empty;
            while (Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "OUTPUTSIGNALPERIOD")))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref Id, Tokens);
                    OSP.Id = Id;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref Name, Tokens);
                    OSP.Name = Name;
                }
                else if (Tokens[0] == "TYPE")
                    Assign(ref OSP.Type, Tokens);
                else if (Tokens[0] == "DELAYTIME")
                    Assign(ref OSP.DelayTime, Tokens);
                else if (Tokens[0] == "PULSELENGTH")
                    Assign(ref OSP.PulseLength, Tokens);
                else if (Tokens[0] == "PULSEOFF")
                    Assign(ref OSP.PulseOff, Tokens);
                else if (Tokens[0] == "DEACTIVATION")
                    Assign(ref OSP.DeActivation, Tokens);
                // The advance sits at the end of the body so that the END check runs on every new
                // line, including the first.
                Tokens = NextLine();
            }
        }

        private void ReadOutputSignalPeriods()
        {
            string[] Tokens = NextLine();
            while (Tokens != null && (Tokens.Length != 0 && !CheckEnd(Tokens, "OUTPUTSIGNALPERIODS")))
            {
                // Only a START OUTPUTSIGNALPERIOD line opens a period; any other line at this
                // level is skipped.
                if (Tokens.Length > 1 && Tokens[0] == "START" && Tokens[1] == "OUTPUTSIGNALPERIOD")
                {
                    // Starts with an empty name and id 0, so a block missing ID or NAME leaves
                    // those defaults.
                    OutputSignalPeriod OSP = new OutputSignalPeriod(string.Empty, 0, _System);
                    ReadOutputSignalPeriod(OSP);
                    // The period is added only after ReadOutputSignalPeriod has consumed its END
                    // line.
                    _Doc.AddSerializing(this, OSP);
                }
                Tokens = NextLine();
            }
        }

        private void WriteOutputSignalPeriods()
        {
            _SW.WriteLine("START OUTPUTSIGNALPERIODS");
            foreach (OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
            {
                // Keyword order here is free, because ReadOutputSignalPeriod matches keywords
                // rather than positions.
                _SW.WriteLine("\tSTART OUTPUTSIGNALPERIOD");
                _SW.WriteLine("\t\tID " + OSP.Id);
                _SW.WriteLine("\t\tNAME " + OSP.Name);
                _SW.WriteLine("\t\tTYPE " + OSP.Type);
                _SW.WriteLine("\t\tDELAYTIME " + OSP.DelayTime);
                _SW.WriteLine("\t\tPULSELENGTH " + OSP.PulseLength);
                _SW.WriteLine("\t\tPULSEOFF " + OSP.PulseOff);
                _SW.WriteLine("\t\tDEACTIVATION " + OSP.DeActivation);
                _SW.WriteLine("\tEND OUTPUTSIGNALPERIOD");
            }
            _SW.WriteLine("END OUTPUTSIGNALPERIODS");
        }

        /// <summary>
        /// Indent applies to the START and END lines, and the fields get one more tab, so nesting
        /// depth is set by the caller.
        /// </summary>
        private void WriteTextRecord(TextRecord R, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXT");
            _SW.WriteLine(Indent + "\tZONE " + R.Zone);
            _SW.WriteLine(Indent + "\tADDRESS " + R.Address);
            _SW.WriteLine(Indent + "\tTEXT " + R.Text);
            _SW.WriteLine(Indent + "END TEXT");
        }

        /// <summary>
        /// Values are collected in locals and the record is created through DB.Records.CreateNew
        /// only after END TEXT is reached, so missing keywords give Zone 0, Address 0 and empty
        /// text. The loop tests only for an empty token array and END TEXT, not for a null line.
        /// </summary>
        private TextRecord ReadTextRecord(TextDataBase DB)
        {
            uint Zone = 0, Address = 0;
            string Text = string.Empty;
            for (string[] Tokens = NextLine(); Tokens.Length != 0 && !CheckEnd(Tokens, "TEXT"); Tokens = NextLine())
            {
                if (Tokens[0] == "ZONE")
                    Assign(ref Zone, Tokens);
                else if (Tokens[0] == "ADDRESS")
                    Assign(ref Address, Tokens);
                else if (Tokens[0] == "TEXT")
                    Assign(ref Text, Tokens);
            }
            // The cast needs CreateNew to return a TextRecord and throws InvalidCastException for
            // any other type.
            TextRecord R = (TextRecord) DB.Records.CreateNew();
            R.Zone = Zone;
            R.Address = Address;
            R.Text = Text;
            return R;
        }

        private void WriteTexts(TextDataBase DB, string Indent)
        {
            _SW.WriteLine(Indent + "START TEXTS");
            // Records are nested one tab deeper than the TEXTS lines.
            foreach (TextRecord R in DB.Records)
                WriteTextRecord(R, "\t" + Indent);
            _SW.WriteLine(Indent + "END TEXTS");
        }

        private void ReadTexts(TextDataBase DB)
        {
            // Each line read at this level is taken as the opening of a record without checking
            // that it says START TEXT, and ReadTextRecord then reads through END TEXT. The loop
            // ends only when CheckEnd matches END TEXTS.
            for (string[] Tokens = NextLine(); !CheckEnd(Tokens, "TEXTS"); Tokens = NextLine())
                DB.AddSerializing(ReadTextRecord(DB));
        }

        private void WriteInput(Input I, string Indent)
        {
            WriteInput(_SW, I, Indent);
        }

        /// <summary>
        /// The TYPE line writes the type's Id, not the type object. The trigger block that follows
        /// is chosen by the first matching runtime type test, and a trigger matching none of them
        /// adds no trigger line. Nested alarm points are indented one more tab through the alarm
        /// point writers, while the other trigger kinds write a single keyword line to W.
        /// </summary>
        private void WriteInput(StreamWriter W, Input I, string Indent)
        {
            W.WriteLine(Indent + "START INPUT");
            W.WriteLine(Indent + "\tNAME " + I.Name);
            W.WriteLine(Indent + "\tID " + I.Id);
            W.WriteLine(Indent + "\tLOGIC " + I.Activation);
            W.WriteLine(Indent + "\tTYPE " + I.Type.Id);
            W.WriteLine(Indent + "\tIX " + I.InterlockingIndex);
            if (I.Trigger is ZoneLineAlarmPoint)
                WriteZoneLineAlarmPoints(new[] {I.Trigger as ZoneLineAlarmPoint}, "\t" + Indent);
            else if (I.Trigger is PreAlarmPoint)
                WritePreAlarmPoints(new[] {I.Trigger as AlarmPoint}, "\t" + Indent);
            else if (I.Trigger is AlarmPoint)
                WriteAlarmPoints(new[] {I.Trigger as AlarmPoint}, "\t" + Indent);
            else if (I.Trigger is ExternalFault)
                W.WriteLine(Indent + "\tEXTERNALFAULT " + ((ExternalFault) I.Trigger).Id);
            else if (I.Trigger is TechnicalWarning)
                W.WriteLine(Indent + "\tTECHNICALWARNING " + ((TechnicalWarning) I.Trigger).Id);
            else if (I.Trigger is ExternalTimeChannel)
                W.WriteLine(Indent + "\tEXTERNALTIMECHANNEL " + I.Trigger.Name);
            else if (I.Trigger is TriggerActivateOutput)
            {
                // An output trigger with no selected output is written as address 0 instead of
                // failing on the null reference.
                TriggerActivateOutput TAO = (TriggerActivateOutput) I.Trigger;
                if (TAO.SelectedOutput == null)
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT 0");
                else
                    W.WriteLine(Indent + "\tACTIVATEDOUTPUT " + TAO.SelectedOutput.EBLAddress);
            }
            W.WriteLine(Indent + "END INPUT");
        }

        /// <summary>
        /// Forwards to the overload that takes an explicit writer, passing _SW.
        /// </summary>
        private void WriteSupervisedInput(SupervisedInput I, string Indent)
        {
            WriteSupervisedInput(_SW, I, Indent);
        }
    }
}
