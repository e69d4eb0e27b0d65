/*
 * Reads and writes a line-based text format made of START X … END X blocks of "KEY value" lines.
 * The blocks cover the convention number, alarm zones, algorithms, output signal periods and text
 * records. Writers emit lines through WL and W, which also copy each line to Globals.AllWrite when
 * it is set. Readers pull lines through NextLine, which trims each line and splits it at the first
 * space or tab into a key and the rest. Each Read method starts just after its START line and
 * consumes up to its END line, so sections can be read back to back. Parsed objects are passed to
 * _Doc or the given TextDataBase through AddSerializing, with _System as their parent.
 */
using System;
using System.Windows.Forms;
using System.IO;

using BRARINIA.ZENRELIA.Data.Units; 

namespace BRARINIA.ZENRELIA.Data
    {
	#region V3.1 document serializer

	public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
		{
		public System.Windows.Forms.ProgressBar OpenSaveProgressBar { get; set; }

        private readonly long _FileSize;

		private IDocument _Doc;
		private EBLSystem _System;
		private ControlUnit _CurrentControlUnit;

		public ControlUnit CurrentControlUnit
			{
			get { return _CurrentControlUnit; }
			set { _CurrentControlUnit = value; }
			}

		public string DocumentVersionString
			{
			get { return "G3 3.1.0"; }
			}


		#region Read & Write functions

		private StreamWriter _SW;
		public StreamWriter SW
			{
			get { return _SW; }
			set { _SW = value; }
			}

		private StreamReader _SR;
		public StreamReader SR
			{
			get { return _SR; }
			set { _SR = value; }
			}

		#region Writing functions

		/// <summary>
		/// Copies the line to Globals.AllWrite before writing to _SW, so the copy holds the same
		/// text as the file. S must not be null, since ToString is called on it twice.
		/// </summary>
		private void WL(Object S)
			{
			if (Globals.AllWrite != null)
				{
				Globals.AllWrite.AppendLine(S.ToString());
				}
			_SW.WriteLine(S.ToString());
			}

		private void W(String S)
			{
			if (Globals.AllWrite != null)
				{
				Globals.AllWrite.Append(S.ToString());
				}
			_SW.Write(S);
			}

		private void W(Char S)
			{
			if (Globals.AllWrite != null)
				{
				Globals.AllWrite.Append(S);
				}
			_SW.Write(S);
			}

		private void WL()
			{
			if (Globals.AllWrite != null)
				{
				Globals.AllWrite.AppendLine("");
				}
			_SW.WriteLine();
			}

		private void WL(string format, Object S)
			{
			if (Globals.AllWrite != null)
				{
				Globals.AllWrite.AppendLine(String.Format(format, S));
				}
			_SW.WriteLine(String.Format(format, S));
			}
		
        #endregion // Writing functions

		#region Reading functions

		/// <summary>
		/// Reads from _SR, the same reader that the overload's progress calculation measures.
		/// </summary>
		private String[] NextLine()
			{
            return NextLine(_SR);
			}

		/// <summary>
		/// At end of stream ReadLine returns null, and that null is returned unchanged, after being
		/// passed to Globals.AllRead when it is set.
		/// </summary>
		private String RL()
			{
            String line = _SR.ReadLine();
            if (Globals.AllRead != null)
                {
                Globals.AllRead.AppendLine(line);
                }
            return line;
			}

		/// <summary>
		/// Returns null at end of stream. Otherwise it returns one or two parts: "\t\tNAME Fire
		/// door" becomes ["NAME", "Fire door"], so values keep their inner spaces. A blank line
		/// becomes a single empty string, which matches no key and ends no block. Leading tabs
		/// written for indentation are removed by Trim, so indentation never matters when reading.
		/// </summary>
		private String[] NextLine(StreamReader R)
			{
			String L = RL();
            // The percentage is taken from the underlying stream's position, which moves ahead in
            // buffer-sized steps, so the bar advances in jumps. For example, 2,500 bytes read of
            // 10,000 gives 25. A zero file size skips the update and so avoids dividing by zero.
            if (OpenSaveProgressBar != null && _FileSize != 0)
                OpenSaveProgressBar.Value = (int)(100 * _SR.BaseStream.Position / _FileSize);

			if (L != null)
				{
				L = L.Trim();
				return L.Split(new Char[] { ' ', '\t' }, 2);
				}
			return null;
			}

		/// <summary>
		/// The key and the rest are joined without a space, so both "END SMOKE" and "ENDSMOKE"
		/// close a SMOKE block. "END SMOKE x" does not close it, because its second part is "SMOKE
		/// x".
		/// </summary>
		private Boolean CheckEnd(String[] S, String EndString)
			{
			if (S.Length == 1)
				return (S[0] == "END" + EndString);
			return ((S[0] + S[1]) == "END" + EndString);
			}

		#region Assign functions

		/// <summary>
		/// A line with only a key leaves Variable unchanged, and a malformed number throws from
		/// Parse. The other numeric and Boolean overloads behave the same way.
		/// </summary>
		private void Assign(ref UInt32 Variable, String[] Values)
			{
			if (Values.Length > 1)
				Variable = UInt32.Parse(Values[1]);
			}

		private void Assign(ref Int32 Variable, String[] Values)
			{
			if (Values.Length > 1)
				Variable = Int32.Parse(Values[1]);
			}

		private void Assign(ref Boolean Variable, String[] Values)
			{
			if (Values.Length > 1)
				Variable = Boolean.Parse(Values[1]);
			}

		/// <summary>
		/// Unlike the numeric overloads, a missing value sets the string to empty rather than
		/// leaving it unchanged.
		/// </summary>
		private void Assign(ref String Variable, String[] Values)
			{
			if (Values.Length > 1)
				{
				Variable = Values[1];
				}
			else
				{
				Variable = String.Empty;
				}
			}

		private void Assign(ref Single Variable, String[] Values)
			{
			if (Values.Length > 1)
				Variable = Single.Parse(Values[1]);
			}

		/// <summary>
		/// The value is treated as a time channel name and looked up in _Doc. A key with no value
		/// yields null.
		/// </summary>
		private void AssignTimeChannel(ref EBLObject Variable, String[] Values)
			{
			if (Values.Length > 1)
				{
				Variable = _Doc.FindTimeChannel(Values[1]);
				}
			else
				Variable = null;
			}

		/// <summary>
		/// The name is resolved in _Doc together with the algorithm and loop unit types. A key with
		/// no value yields null.
		/// </summary>
		private void AssignAlgorithm(ref Algorithm Variable, String[] Values, UInt32 AlgorithmType, UInt32 LoopUnitType)
			{
            if (Values.Length > 1)
                {
                Variable = _Doc.FindAlgorithm(Values[1], AlgorithmType, LoopUnitType);
                }
            else
                Variable = null;
			}

        #endregion //Assign functions

        #endregion // Reading functions

        #region EBL writing functions

        /// <summary>
        /// Name is joined directly to the object's name with no separator added. A null object
        /// writes Name alone, and after trimming that reads back as a key with no value.
        /// </summary>
        private void WriteEBLObject(String Name, EBLObject Variable)
			{
			if (Variable != null)
				WL(Name + Variable.Name);
			else
				WL(Name);
			}
		#endregion
		#region EBL reading functions
		/// <summary>
		/// Parse the date/time string 
		/// </summary>
		/// <returns>DateTime.MinValue if the string matches none of the supported formats</returns>
		private DateTime ParseDownloadedTime(string[] S)
			{
            // The four formats are tried in order: with seconds, then without, each first with
            // colons and then with dots. The bare catch clauses also catch a missing S[1], so a
            // line with no value gives DateTime.MinValue. Because the provider is null, the
            // current culture is used.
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

		#region Specific EBL object reading/writing

		private void WriteDocumentHistory()
			{
            }

		private void ReadDocumentHistory()
			{
            }

		private void WriteConvention()
			{
			WL("START CONVENTION");
			WL("\tCONVENTIONNUMBER " + _Doc.ConventionId.ToString());
			WL("END CONVENTION");
			}

		/// <summary>
		/// Must be called after START CONVENTION has been read. The next line's value is parsed
		/// whatever its key. The line after that is read and discarded, which consumes END
		/// CONVENTION.
		/// </summary>
		private void ReadConvention()
			{
			String[] S;
			S = NextLine();
			_Doc.ConventionId = System.Int32.Parse(S[1]);
            S = NextLine();
            }

		private void WriteZones()
			{
			WL("START ZONES");
			// Each zone is written as its number and then its name on one line. ReadZones splits
			// the two apart at the first whitespace.
			foreach (AlarmZone Z in _Doc.Zones)
				{
				WL("\t{0} {1}", Z.Zone, Z.Name);
				}
			WL("END ZONES");
			}

		/// <summary>
		/// Existing zones are cleared first, so reading replaces rather than merges. Alarm point
		/// counts start at zero because the file does not store them.
		/// </summary>
		private void ReadZones()
			{
			_Doc.Zones.Clear();
			for (String[] S = NextLine();!IsEnd(S, "ZONES"); S = NextLine())
				{
				AlarmZone A = new AlarmZone();
				A.Zone = System.UInt32.Parse(S[0]);
				A.Name = S.Length > 1 ? S[1] : String.Empty;
				A.AlarmPointCount = 0;
                _Doc.Zones.AddAlarmZone(A);
                }
			}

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

		private void WriteAreaAlgorithm(Algorithm A)
			{
			WL("\tSTART AREA");
			WL("\t\tID " + A.Id.ToString());
			WL("\t\tLOOPUNITTYPE " + A.LoopUnitType.ToString());
			WL("\t\tNAME " + A.Name);
			WL("\tEND AREA");
			}


		/// <summary>
		/// The as-casts are tested in a fixed order and the first match is written. Any algorithm
		/// that is none of the five types is written as an AREA block with only ID, LOOPUNITTYPE
		/// and NAME.
		/// </summary>
		private void WriteAlgorithms()
			{
			WL("START ALGORITHMS");
			foreach (Algorithm A in _Doc.Algorithms)
				{
				SmokeAlgorithm SA = A as SmokeAlgorithm;
				FixedAlgorithm FA = A as FixedAlgorithm;
				DiffFixedAlgorithm DFA = A as DiffFixedAlgorithm;
				CombinedDecisionAlgorithm CDA = A as CombinedDecisionAlgorithm;
				ClassicAlgorithm CA = A as ClassicAlgorithm;
				if (SA != null)
					{
					WriteSmokeAlgorithm(SA);
					}
				else
					{
					if (FA != null)
						{
						WriteFixedAlgorithm(FA);
						}
					else
						{
						if (DFA != null)
							{
							WriteDiffFixedAlgorithm(DFA);
							}
						else
							{
							if (CDA != null)
								{
								WriteCombinedDecisionAlgorithm(CDA);
								}
							else
								{
								if (CA != null)
									{
									WriteClassicAlgorithm(CA);
									}
								else
									{
									WriteAreaAlgorithm(A);
									}
								}
							}
						}
					}
				}
			WL("END ALGORITHMS");
			}

		/// <summary>
		/// Keys may come in any order, and unknown keys are skipped. Keys that are missing keep the
		/// constructor's defaults. ID and the numeric keys need a value, because S[1] is read
		/// directly, while a NAME or ABBREVIATION with no value becomes empty. The loop also stops
		/// at end of stream. The other algorithm readers follow the same pattern.
		/// </summary>
		private Algorithm ReadSmokeAlgorithm()
			{
			SmokeAlgorithm A = new SmokeAlgorithm(_System);
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "SMOKE"); S = NextLine())
				{
				if (S[0] == "ID")
					A.Id = System.UInt32.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = System.UInt32.Parse(S[1]);
				else if (S[0] == "OFFSETSMOULDERING")
					A.OffsetSmouldering = System.UInt32.Parse(S[1]);
				else if (S[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = System.UInt32.Parse(S[1]);
				else if (S[0] == "OFFSETALARM")
					A.OffsetAlarm = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYSMOKE")
					A.LevelHeavySmoke = System.UInt32.Parse(S[1]);
				else if (S[0] == "STEP")
					A.Step = System.UInt32.Parse(S[1]);
				}
			return A;
			}

		private Algorithm ReadFixedAlgorithm()
			{
			FixedAlgorithm A = new FixedAlgorithm(_System);
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "FIXED"); S = NextLine())
				{
				if (S[0] == "ID")
					A.Id = System.UInt32.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELPREWARNING")
					A.LevelPreWarning = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELALARM")
					A.LevelAlarm = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYHEAT")
					A.LevelHeavyHeat = System.UInt32.Parse(S[1]);
				}
			return A;
			}

		private Algorithm ReadDiffFixedAlgorithm()
			{
			DiffFixedAlgorithm A = new DiffFixedAlgorithm(_System);
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "DIFFFIXED"); S = NextLine())
				{
				if (S[0] == "ID")
					A.Id = System.UInt32.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELPREWARNING")
					A.LevelPreWarning = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELALARM")
					A.LevelAlarm = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYHEAT")
					A.LevelHeavyHeat = System.UInt32.Parse(S[1]);
				else if (S[0] == "DELAYTIME")
					A.DelayTime = System.UInt32.Parse(S[1]);
				else if (S[0] == "DELTAVALUEFORSTEPDOWN")
					A.DeltaValueForStepDown = System.UInt32.Parse(S[1]);
				else if (S[0] == "STEPDOWN")
					A.StepDown = System.UInt32.Parse(S[1]);
				}
			return A;
			}

		private Algorithm ReadCombinedDecisionAlgorithm()
			{
			CombinedDecisionAlgorithm A = new CombinedDecisionAlgorithm(_System);
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "COMBINED"); S = NextLine())
				{
				if (S[0] == "ID")
					A.Id = System.UInt32.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = System.UInt32.Parse(S[1]);
				else if (S[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = System.UInt32.Parse(S[1]);
				else if (S[0] == "OFFSETALARM")
					A.OffsetAlarm = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELPREWARNING")
					A.LevelPreWarning = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELALARM")
					A.LevelAlarm = System.UInt32.Parse(S[1]);
				}
			return A;
			}

		private Algorithm ReadClassicAlgorithm()
			{
			ClassicAlgorithm A = new ClassicAlgorithm(_System);
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "CLASSIC"); S = NextLine())
				{
				if (S[0] == "ID")
					A.Id = System.UInt32.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "ABBREVIATION")
					A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = System.UInt32.Parse(S[1]);
				else if (S[0] == "OFFSETPREWARNING")
					A.OffsetPreWarning = System.UInt32.Parse(S[1]);
				else if (S[0] == "OFFSETALARM")
					A.OffsetAlarm = System.UInt32.Parse(S[1]);
				else if (S[0] == "LEVELHEAVYSMOKE")
					A.LevelHeavySmoke = System.UInt32.Parse(S[1]);
				else if (S[0] == "SAMPLEINTERVAL")
					A.SampleInterval = System.UInt32.Parse(S[1]);
				}
			return A;
			}

		/// <summary>
		/// An AREA block has no type key, so the type is set here rather than read. The parent is
		/// assigned directly because this base type is built without the system argument.
		/// </summary>
		private Algorithm ReadAreaAlgorithm()
			{
			Algorithm A = new Algorithm();
			A.Parent = _System;
			A.AlgorithmType = 4;
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "AREA"); S = NextLine())
				{
				if (S[0] == "ID")
					A.Id = System.UInt32.Parse(S[1]);
				else if (S[0] == "NAME")
					A.Name = S.Length > 1 ? S[1] : string.Empty;
				else if (S[0] == "LOOPUNITTYPE")
					A.LoopUnitType = System.UInt32.Parse(S[1]);
				}
			return A;
			}

		/// <summary>
		/// Only START lines with a known type open a nested reader, which consumes up to that
		/// block's END line. The lines of an unknown block are skipped one by one by this loop, and
		/// so is its END line, since it does not close ALGORITHMS.
		/// </summary>
		private void ReadAlgorithms()
			{
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "ALGORITHMS"); S = NextLine())
				{
				if (S[0] == "START" && S.Length > 1)
					{
					if (S[1] == "SMOKE")
						_Doc.AddSerializing(this, ReadSmokeAlgorithm());
					else if (S[1] == "FIXED")
						_Doc.AddSerializing(this, ReadFixedAlgorithm());
					else if (S[1] == "DIFFFIXED")
						_Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
					else if (S[1] == "COMBINED")
						_Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
					else if (S[1] == "CLASSIC")
						_Doc.AddSerializing(this, ReadClassicAlgorithm());
					else if (S[1] == "AREA")
						_Doc.AddSerializing(this, ReadAreaAlgorithm());
					}
				}
			}


		/// <summary>
		/// Id and Name are passed through temporaries because a property cannot be passed by ref.
		/// The other keys are passed by ref, so they are fields. If an ID line has no value, UTemp
		/// keeps 0 and Id becomes 0. If a NAME line has no value, Name becomes empty.
		/// </summary>
		private void ReadOutputSignalPeriod(OutputSignalPeriod OSP)
			{

			String[] S = NextLine();
			UInt32 UTemp = 0;
			String STemp = String.Empty;
			while (S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIOD"))
				{
				if (S[0] == "ID")
					{
					Assign(ref UTemp, S);
					OSP.Id = UTemp;
					}
				else if (S[0] == "NAME")
					{
					Assign(ref STemp, S);
					OSP.Name = STemp;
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
					Assign(ref OSP.DeActivation, S);
				S = NextLine();
				}
			}

		/// <summary>
		/// Each START OUTPUTSIGNALPERIOD line creates a period with an empty name and zero id,
		/// which the block's lines then fill in. Other lines between blocks are skipped.
		/// </summary>
		private void ReadOutputSignalPeriods()
			{
			for (String[] S = NextLine(); S != null && S.Length != 0 && !CheckEnd(S, "OUTPUTSIGNALPERIODS"); S = NextLine())
				{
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
			foreach (OutputSignalPeriod O in _Doc.OutputSignalPeriods)
				{
				WL("\tSTART OUTPUTSIGNALPERIOD");
				WL("\t\tID " + O.Id.ToString());
				WL("\t\tNAME " + O.Name);
				WL("\t\tTYPE " + O.Type.ToString());
				WL("\t\tDELAYTIME " + O.DelayTime.ToString());
				WL("\t\tPULSELENGTH " + O.PulseLength.ToString());
				WL("\t\tPULSEOFF " + O.PulseOff.ToString());
				WL("\t\tDEACTIVATION " + O.DeActivation.ToString());
				WL("\tEND OUTPUTSIGNALPERIOD");
				}
			WL("END OUTPUTSIGNALPERIODS");
			}

		#endregion

		#region Common text data reading

		/// <summary>
		/// Indent is put in front of the START and END lines, and the key lines get one more tab.
		/// </summary>
		private void WriteTextRecord(TextRecord R, String Indent)
			{
			WL(Indent + "START TEXT");
			WL(Indent + "\tZONE " + R.Zone.ToString());
			WL(Indent + "\tADDRESS " + R.Address.ToString());
			WL(Indent + "\tTEXT " + R.Text);
			WL(Indent + "END TEXT");
			}

		/// <summary>
		/// Zone, address and text default to 0, 0 and empty when their keys are absent. The record
		/// is created in DB only after its END TEXT line is read, and the caller adds it. This loop
		/// does not stop on a null line, so the block must be closed before the stream ends.
		/// </summary>
		private TextRecord ReadTextRecord(TextDataBase DB)
			{
			TextRecord R;
			UInt32 Zone = 0;
			UInt32 Address = 0;
			String Text = "";
			

			for (String[] S = NextLine(); S.Length != 0 && !CheckEnd(S, "TEXT"); S = NextLine())
				{
				if (S[0] == "ZONE")
					Assign(ref Zone, S);
				else if (S[0] == "ADDRESS")
					Assign(ref Address, S);
				else if (S[0] == "TEXT")
					Assign(ref Text, S);
				}
			R = (TextRecord)DB.Records.CreateNew();
			R.Zone = Zone;
			R.Address = Address;
			R.Text = Text;
			return R;
			}

		/// <summary>
		/// Records are written one tab deeper than the surrounding START TEXTS and END TEXTS lines.
		/// </summary>
		private void WriteTexts(TextDataBase DB, String Indent)
			{
			WL(Indent + "START TEXTS");
			foreach (TextRecord R in DB.Records)
				{
				WriteTextRecord(R, "\t" + Indent);
				}
			WL(Indent + "END TEXTS");
			}

        /// <summary>
        /// Only records that override system text are stored. A record is written when SystemDB has
        /// an entry with the same zone and address and different text. Records with no system entry
        /// are not written. For example, with system texts (1,2,"A") and (1,3,"B") and display
        /// texts (1,2,"X") and (1,3,"B"), only (1,2,"X") is written.
        /// </summary>
        private void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, String Indent)
			{
			WL(Indent + "START TEXTS");
			foreach (TextRecord R in DB.Records)
				{
                TextRecord Ro = SystemDB.Find(R.Zone, R.Address);
                if (Ro != null)
                    {
                    if (R.Text != Ro.Text)
                        WriteTextRecord(R, "\t" + Indent);
                    }
				}
			WL(Indent + "END TEXTS");
			}

		/// <summary>
		/// Every line up to END TEXTS is taken as a record's opening line without checking its
		/// content. ReadTextRecord then consumes that record up to END TEXT.
		/// </summary>
		private void ReadTexts(TextDataBase DB)
			{
			for (String[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
				{
				DB.AddSerializing(ReadTextRecord(DB));
				}
			}

		private void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
			{
			for (String[] S = NextLine(); !CheckEnd(S, "TEXTS"); S = NextLine())
				{
				DB.AddSerializing(ReadTextRecord(DB));
				}
            // This restores the records that WriteDisplayUnitTexts left out. Continuing the
            // example above, (1,2,"X") is read from the file, and a record built from (1,3,"B") is
            // added because DB has no entry at zone 1, address 3. DB again ends up with both
            // texts.
            foreach (TextRecord R in SystemDB.Records)
                {
                if (DB.Find(R.Zone, R.Address) == null)
                    {
                    TextRecord NewTR = new TextRecord(R);
                    DB.AddSerializing(NewTR);
                    }
                }
			}
		#endregion		
		#endregion
		}

	#endregion
	}
