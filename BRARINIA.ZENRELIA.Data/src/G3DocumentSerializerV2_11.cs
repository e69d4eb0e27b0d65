/*
 * Reads and writes a document as line-based text made of nested START/END blocks, with one keyword
 * and its value on each line. The Write methods emit blocks through the W/WL helpers into the
 * writer held in SW. The Read methods pull lines through NextLine, which splits each trimmed line
 * into a keyword and the rest, and they loop until CheckEnd sees the matching END line. Objects
 * that are read are handed to the document through AddSerializing, with this serializer as the
 * first argument. When the global AllWrite or AllRead buffers are set, every line written or read
 * is also copied into them, and NextLine moves the optional progress bar as input is consumed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
{
	/// <summary>
	/// Byte count used as the divisor for the progress percentage in NextLine. A value of zero
	/// turns progress updates off and avoids a division by zero.
	/// </summary>
	private readonly long _FileSize;
    public ProgressBar OpenSaveProgressBar { get; set; }

    /// <summary>
    /// Document that Write methods read from and Read methods fill. Zones, algorithms, periods and
    /// lookups such as FindTimeChannel all go through it.
    /// </summary>
    private IDocument _Doc;
	/// <summary>
	/// Passed as the parent to every algorithm and output signal period created while reading.
	/// </summary>
	private BRARINIA.ZENRELIA.Data.Units.EBLSystem _System;
	private BRARINIA.ZENRELIA.Data.Units.ControlUnit _CurrentControlUnit;
    public BRARINIA.ZENRELIA.Data.Units.ControlUnit CurrentControlUnit
    {
        get => _CurrentControlUnit;
        set => _CurrentControlUnit = value;
    }

	private StreamWriter _SW;
	private StreamReader _SR;

	public string DocumentVersionString => "G3 2.11.0";

    public StreamWriter SW { get => _SW; set => _SW = value; }
    public StreamReader SR { get => _SR; set => _SR = value; }

    /// <summary>
    /// Every write helper sends the same text to the stream and, when AllWrite is non-null, to that
    /// buffer, so the buffer ends up as a copy of the written file.
    /// </summary>
    private void WL(object s)
	{
        if(BRARINIA.ZENRELIA.Data.Globals.AllWrite != null)
        {
            BRARINIA.ZENRELIA.Data.Globals.AllWrite.AppendLine(s.ToString());
        }
		_SW.WriteLine(s.ToString());
	}
	private void W(string s)
	{
        if (BRARINIA.ZENRELIA.Data.Globals.AllWrite != null)
        {
            BRARINIA.ZENRELIA.Data.Globals.AllWrite.Append(s.ToString());
        }
        _SW.Write(s);
	}
	private void W(char s)
	{
        if (BRARINIA.ZENRELIA.Data.Globals.AllWrite != null)
        {
            BRARINIA.ZENRELIA.Data.Globals.AllWrite.Append(s);
        }
        _SW.Write(s);
	}
	private void WL()
	{
        if (BRARINIA.ZENRELIA.Data.Globals.AllWrite != null)
        {
            BRARINIA.ZENRELIA.Data.Globals.AllWrite.AppendLine("");
        }
		_SW.WriteLine();
	}
    private void WL(string format, object s)
    {
        if (BRARINIA.ZENRELIA.Data.Globals.AllWrite != null)
        {
            BRARINIA.ZENRELIA.Data.Globals.AllWrite.AppendLine(string.Format(format, s));
        }
        _SW.WriteLine(string.Format(format, s));
    }
    
    
	/// <summary>
	/// Single point where input lines are taken from SR, so AllRead, when set, receives each raw
	/// line before trimming or splitting.
	/// </summary>
	private string RL()
	{
		var R = _SR.ReadLine();
        if (BRARINIA.ZENRELIA.Data.Globals.AllRead != null)
        {
            BRARINIA.ZENRELIA.Data.Globals.AllRead.AppendLine(R);
        }
		return R;
	}
	
	private string[] NextLine()
	{
		return NextLine(_SR);
	}
	/// <summary>
	/// Trims the line and splits it once, at the first space or tab, into at most two parts. For
	/// example, "\t\tNAME Main hall" becomes ["NAME", "Main hall"], so names may contain spaces,
	/// and a bare "END" becomes a one-element array. An empty line yields [""], not null; null is
	/// returned only at the end of the stream.
	/// </summary>
	private string[] NextLine(StreamReader R)
	{
		var lin = RL();
        
        // The percentage comes from the base stream position, e.g. position 5000 of a 20000-byte
        // file sets the bar to 25.
        if (OpenSaveProgressBar != null && _FileSize != 0)
        {
            OpenSaveProgressBar.Value = (int)((100 * _SR.BaseStream.Position) / _FileSize);
        }
        
		if(lin != null)
		{
			lin = lin.Trim();
			return lin.Split(new char[] {' ', '\t'},2);
		}
		return null;
	}
	
	/// <summary>
	/// Joins the keyword and value without the space, so both "END SMOKE" and a single token
	/// "ENDSMOKE" match "SMOKE". Because the comparison is exact, "END DIFFFIXED" does not match
	/// "FIXED".
	/// </summary>
	bool CheckEnd(string[] S, string EndString)
	{
		return S.Length == 1
			? S[0] == "END" + EndString
			: (S[0] + S[1]) == "END" + EndString;
	}
	/// <summary>
	/// The numeric and bool overloads leave the variable unchanged when the line has no value, so
	/// the previous or default value survives. The string overload instead sets it to empty. Text
	/// that is present but malformed makes Parse throw.
	/// </summary>
	void Assign(ref uint Variable, string[] Values)
	{
		if(Values.Length > 1)
		{
			Variable = uint.Parse(Values[1]);
		}
	}
	void Assign(ref Int32 Variable, string[] Values)
	{
		if(Values.Length > 1)
		{
			Variable = Int32.Parse(Values[1]);
		}
	}
	void Assign(ref bool Variable, string[] Values)
	{
		if(Values.Length > 1)
		{
			Variable = bool.Parse(Values[1]);
		}
	}
	void Assign(ref string Variable, string[] Values)
	{
		if(Values.Length > 1)
		{
			Variable = Values[1];
		}
		else
		{
			Variable = String.Empty;
		}
	}
	void Assign(ref float Variable, string[] Values)
	{
		if(Values.Length > 1)
		{
			Variable = float.Parse(Values[1]);
		}
	}

	/// <summary>
	/// Resolves the value as a name through the document; a line with no value clears the reference
	/// to null.
	/// </summary>
	void AssignTimeChannel(ref BRARINIA.ZENRELIA.Data.Units.EBLObject Variable, string[] Values)
	{
		if(Values.Length > 1)
		{
			Variable = _Doc.FindTimeChannel(Values[1]);
		}
		else
		{
			Variable = null;
		}
	}

	/// <summary>
	/// Looks up the algorithm by name together with the given algorithm and loop unit types; a
	/// missing value gives null.
	/// </summary>
	void AssignAlgorithm(ref BRARINIA.ZENRELIA.Data.Units.Algorithm Variable, string[] Values, uint AlgorithmType, uint LoopUnitType)
	{
		if(Values.Length > 1)
		{
			Variable = _Doc.FindAlgorithm(Values[1],AlgorithmType, LoopUnitType);
		}
		else
		{
			Variable = null;
		}
	}

	/// <summary>
	/// Writes the label directly followed by the object's name, so the label has to carry its own
	/// trailing space. A null object writes the label alone, which reads back as a one-element
	/// array.
	/// </summary>
	void WriteEBLObject(string Name, BRARINIA.ZENRELIA.Data.Units.EBLObject Variable)
	{
		if(Variable != null)
		{
			WL(Name + Variable.Name);
		}
		else
		{
			WL(Name);
		}
	}
	
	/// <summary>
	/// Tries four formats in turn: with colons and seconds, with dots and seconds, with colons
	/// only, and with dots only. A value such as "HH.mm" without seconds fails the first three and
	/// matches the fourth. If nothing matches, or S has no second element, the result is
	/// default(DateTime).
	/// </summary>
	DateTime ParseDownloadedTime(String[] S)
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
						return default(DateTime);
					}
				}
			}
		}
	}
	
	
	void WriteDocumentHistory()
	{
	}
	
	
	void ReadDocumentHistory()
	{
	}
	
	
	void WriteConvention()
	{
		WL("START CONVENTION");
		WL("\tCONVENTIONNUMBER " + _Doc.ConventionId);
		WL("END CONVENTION");
	}
	
	/// <summary>
	/// The CONVENTIONNUMBER line must be the first line read, so START CONVENTION has to be
	/// consumed before this call. The second read discards the END CONVENTION line without checking
	/// it.
	/// </summary>
	void ReadConvention()
	{
		String[] S = NextLine();
		_Doc.ConventionId = Int32.Parse(S[1]);
		S = NextLine();
	}
	
	
	/// <summary>
	/// Each zone becomes a tab-indented "zone name" line. NextLine trims the tab on reading, so the
	/// indentation is only for layout.
	/// </summary>
	void WriteZones()
	{
		WL("START ZONES");
		foreach(BRARINIA.ZENRELIA.Data.Units.AlarmZone Z in _Doc.Zones)
		{
			WL(String.Format("\t{0} {1}", Z.Zone, Z.Name));
		}
		WL("END ZONES");
	}
	
	void ReadZones()
	{
		_Doc.Zones.Clear();
		string[] S = NextLine();
		// Each line is read as "zone name". A zone that is not a number throws
		// on parse. Existing zones are cleared first, so loading replaces them
		// and does not merge.
		while(IsEnd(S, "ZONES") == false)
		{
			BRARINIA.ZENRELIA.Data.Units.AlarmZone Z = new BRARINIA.ZENRELIA.Data.Units.AlarmZone{ Zone = uint.Parse(S[0]), Name = S.Length > 1 ? S[1] : string.Empty, AlarmPointCount = 0};
			_Doc.Zones.AddAlarmZone(Z);
			S = NextLine();
		}
	}

    /// <summary>
    /// Each algorithm writer emits "KEY value" lines whose keys match the reader of the same block
    /// type. The reader ignores unknown keys, so extra lines cannot break loading.
    /// </summary>
    void WriteSmokeAlgorithm(BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm A)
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
	
	void WriteFixedAlgorithm(BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm A)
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
	void WriteDiffFixedAlgorithm(BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm A)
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
        WL("\t\tDELTAVALUEFORSTEPDOWN " + A.DeltaValueForStepDown);
        WL("\t\tSTEPDOWN " + A.StepDown);
		WL("\tEND DIFFFIXED");
	}
	
	void WriteCombinedDecisionAlgorithm(BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm A)
	{
		WL("\tSTART COMBINED");
		WL("\t\tID " + A.Id);
		WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
		WL("\t\tNAME " + A.Name);
		WL("\t\tABBREVIATION " + A.Abbreviation);
		WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
		WL("\t\tOFFSETALARM " + A.OffsetAlarm);
		WL("\t\tLEVELPREWARNING " + A.LevelPreWarning);
		WL("\t\tLEVELALARM " + A.LevelAlarm);
		
		WL("\tEND COMBINED");
	}
	void WriteClassicAlgorithm(BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm A)
	{
		WL("\tSTART CLASSIC");
		WL("\t\tID " + A.Id);
		WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
		WL("\t\tNAME " + A.Name);
		WL("\t\tABBREVIATION " + A.Abbreviation);
		WL("\t\tOFFSETPREWARNING " + A.OffsetPreWarning);
		WL("\t\tOFFSETALARM " + A.OffsetAlarm);
		WL("\t\tLEVELHEAVYSMOKE " + A.LevelHeavySmoke);
		WL("\t\tSAMPLEINTERVAL " + A.SampleInterval);
		WL("\tEND CLASSIC");
	}
	/// <summary>
	/// Writes only ID, loop unit type and name. ReadAreaAlgorithm reads back just these keys and no
	/// abbreviation.
	/// </summary>
	void WriteAreaAlgorithm(BRARINIA.ZENRELIA.Data.Units.Algorithm A)
	{
	    WL("\tSTART AREA");
	    WL("\t\tID " + A.Id);
	    WL("\t\tLOOPUNITTYPE " + A.LoopUnitType);
	    WL("\t\tNAME " + A.Name);
	    WL("\tEND AREA");
	}

	void WriteAlgorithms()
	{
		WL("START ALGORITHMS");
		// The first cast that succeeds picks the block type. Any algorithm that matches none of
		// the five subtypes is written as an AREA block.
		foreach(BRARINIA.ZENRELIA.Data.Units.Algorithm A in _Doc.Algorithms)
		{
		    BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm SA = A as BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm;
			BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm FA = A as BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm;
		    BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm DFA = A as BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm;
		    BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm CA = A as BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm;
			BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm GF = A as BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm;
			if(SA != null)
			{
				WriteSmokeAlgorithm(SA);
			}
			else if(FA != null)
			{
				WriteFixedAlgorithm(FA);
			}
			else if(DFA != null)
			{
			    WriteDiffFixedAlgorithm(DFA);
			}
			else if(CA != null)
			{
			    WriteCombinedDecisionAlgorithm(CA);
			}
			else if(GF != null)
			{
			    WriteClassicAlgorithm(GF);
			}
			else
			{
			    WriteAreaAlgorithm(A);
			}
		}
		
		WL("END ALGORITHMS");
	}
	
	
	/// <summary>
	/// Each field keeps its constructor default unless its key appears. The loop also stops on end
	/// of stream and returns whatever was filled so far. ID, LOOPUNITTYPE and numeric keys without
	/// a value throw on S[1].
	/// </summary>
	BRARINIA.ZENRELIA.Data.Units.Algorithm ReadSmokeAlgorithm()
	{
        BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm A = new BRARINIA.ZENRELIA.Data.Units.SmokeAlgorithm(_System);
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "SMOKE") == false)
		{
			if(S[0] == "ID")
			{
				A.Id = UInt32.Parse(S[1]);
			}
			else if(S[0] == "NAME")
			{
				A.Name = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "ABBREVIATION")
			{
				A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "LOOPUNITTYPE")
			{
				A.LoopUnitType = uint.Parse(S[1]);
			}
			else if(S[0] == "OFFSETSMOULDERING")
			{
				A.OffsetSmouldering = uint.Parse(S[1]);
			}
			else if(S[0] == "OFFSETPREWARNING")
			{
				A.OffsetPreWarning = uint.Parse(S[1]);
			}
			else if(S[0] == "OFFSETALARM")
			{
				A.OffsetAlarm = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELHEAVYSMOKE")
			{
				A.LevelHeavySmoke = uint.Parse(S[1]);
			}
			else if(S[0] == "STEP")
			{
				A.Step = uint.Parse(S[1]);
			}
			S = NextLine();
		}
		return A;
	}
	
	/// <summary>
	/// Same pattern as the smoke reader. It only stops at "END FIXED" because CheckEnd compares
	/// exactly.
	/// </summary>
	BRARINIA.ZENRELIA.Data.Units.Algorithm ReadFixedAlgorithm()
	{
        BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm A = new BRARINIA.ZENRELIA.Data.Units.FixedAlgorithm(_System);
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "FIXED") == false)
		{
			if(S[0] == "ID")
			{
				A.Id = UInt32.Parse(S[1]);
			}
			else if(S[0] == "NAME")
			{
				A.Name = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "ABBREVIATION")
			{
				A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "LOOPUNITTYPE")
			{
				A.LoopUnitType = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELPREWARNING")
			{
				A.LevelPreWarning = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELALARM")
			{
				A.LevelAlarm = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELHEAVYHEAT")
			{
				A.LevelHeavyHeat = uint.Parse(S[1]);
			}
			S = NextLine();
		}
		return A;
	}
	/// <summary>
	/// Extends the fixed keys with DELAYTIME, DELTAVALUEFORSTEPDOWN and STEPDOWN, matching
	/// WriteDiffFixedAlgorithm.
	/// </summary>
	BRARINIA.ZENRELIA.Data.Units.Algorithm ReadDiffFixedAlgorithm()
	{
        BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm A = new BRARINIA.ZENRELIA.Data.Units.DiffFixedAlgorithm(_System);
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "DIFFFIXED") == false)
		{
			if(S[0] == "ID")
			{
				A.Id = UInt32.Parse(S[1]);
			}
			else if(S[0] == "NAME")
			{
				A.Name = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "ABBREVIATION")
			{
				A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "LOOPUNITTYPE")
			{
				A.LoopUnitType = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELPREWARNING")
			{
				A.LevelPreWarning = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELALARM")
			{
				A.LevelAlarm = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELHEAVYHEAT")
			{
				A.LevelHeavyHeat = uint.Parse(S[1]);
			}
			else if(S[0] == "DELAYTIME")
			{
			    A.DelayTime = uint.Parse(S[1]);
			}
			else if(S[0] == "DELTAVALUEFORSTEPDOWN")
			{
			    A.DeltaValueForStepDown = uint.Parse(S[1]);
			}
			else if (S[0] == "STEPDOWN")
			{
				A.StepDown = uint.Parse(S[1]);
			}
			S = NextLine();
		}
		return A;
	}
	BRARINIA.ZENRELIA.Data.Units.Algorithm ReadCombinedDecisionAlgorithm()
	{
	    BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm A = new BRARINIA.ZENRELIA.Data.Units.CombinedDecisionAlgorithm(_System);
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "COMBINED") == false)
		{
			if(S[0] == "ID")
			{
				A.Id = UInt32.Parse(S[1]);
			}
			else if(S[0] == "NAME")
			{
				A.Name = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "ABBREVIATION")
			{
				A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "LOOPUNITTYPE")
			{
				A.LoopUnitType = uint.Parse(S[1]);
			}
			else if(S[0] == "OFFSETPREWARNING")
			{
				A.OffsetPreWarning = uint.Parse(S[1]);
			}
			else if(S[0] == "OFFSETALARM")
			{
				A.OffsetAlarm = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELPREWARNING")
			{
				A.LevelPreWarning = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELALARM")
			{
				A.LevelAlarm = uint.Parse(S[1]);
			}
			S = NextLine();
		}
		return A;
	}
	BRARINIA.ZENRELIA.Data.Units.Algorithm ReadClassicAlgorithm()
	{
	    BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm A = new BRARINIA.ZENRELIA.Data.Units.ClassicAlgorithm(_System);
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "CLASSIC") == false)
		{
			if(S[0] == "ID")
			{
				A.Id = UInt32.Parse(S[1]);
			}
			else if(S[0] == "NAME")
			{
				A.Name = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "ABBREVIATION")
			{
				A.Abbreviation = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "LOOPUNITTYPE")
			{
				A.LoopUnitType = uint.Parse(S[1]);
			}
			else if(S[0] == "OFFSETPREWARNING")
			{
				A.OffsetPreWarning = uint.Parse(S[1]);
			}
			else if(S[0] == "OFFSETALARM")
			{
				A.OffsetAlarm = uint.Parse(S[1]);
			}
			else if(S[0] == "LEVELHEAVYSMOKE")
			{
				A.LevelHeavySmoke = uint.Parse(S[1]);
			}
			else if(S[0] == "SAMPLEINTERVAL")
			{
				A.SampleInterval = uint.Parse(S[1]);
			}
			S = NextLine();
		}
		return A;
	}
	BRARINIA.ZENRELIA.Data.Units.Algorithm ReadAreaAlgorithm()
	{
	    // Area algorithms have no subtype, so the base Algorithm is built with its type set here
	    // to 4 and its parent set to the current system.
	    BRARINIA.ZENRELIA.Data.Units.Algorithm A = new BRARINIA.ZENRELIA.Data.Units.Algorithm{ Parent = _System, AlgorithmType = 4u};
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "AREA") == false)
        {
            if(S[0] == "ID")
			{
				A.Id = UInt32.Parse(S[1]);
			}
			else if(S[0] == "NAME")
			{
				A.Name = S.Length > 1 ? S[1] : string.Empty;
			}
			else if(S[0] == "LOOPUNITTYPE")
			{
				A.LoopUnitType = uint.Parse(S[1]);
			}
			S = NextLine();
		}
		return A;
	}

	/// <summary>
	/// Only "START &lt;type&gt;" lines open a block. A block is read by its own reader, which
	/// consumes lines up to its END line before this loop reads on. Other lines, including those
	/// inside a START block of an unknown type, are skipped one at a time.
	/// </summary>
	void ReadAlgorithms()
	{
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "ALGORITHMS") == false)
		{
			if(S[0] == "START" && S.Length > 1)
			{
				if(S[1] == "SMOKE")
				{
					_Doc.AddSerializing(this, ReadSmokeAlgorithm());
				}
				else if(S[1] == "FIXED")
				{
					_Doc.AddSerializing(this, ReadFixedAlgorithm());
				}
				else if(S[1] == "DIFFFIXED")
				{
					_Doc.AddSerializing(this, ReadDiffFixedAlgorithm());
				}
				else if(S[1] == "COMBINED")
				{
					_Doc.AddSerializing(this, ReadCombinedDecisionAlgorithm());
				}
				else if(S[1] == "CLASSIC")
				{
					_Doc.AddSerializing(this, ReadClassicAlgorithm());
				}
				else if(S[1] == "AREA")
				{
					_Doc.AddSerializing(this, ReadAreaAlgorithm());
				}
			}
			S = NextLine();
		}
	}
	

	/// <summary>
	/// Id and Name are filled through locals and then copied onto OSP, while the remaining fields
	/// are passed by ref directly. A missing ID value stores 0 and a missing NAME stores an empty
	/// string.
	/// </summary>
	void ReadOutputSignalPeriod(BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod OSP)
	{
		String[] S = NextLine();
		
		UInt32 Id = new UInt32();
		String Name = String.Empty;
		
		while(S != null && S.Length > 0 && CheckEnd(S, "OUTPUTSIGNALPERIOD") == false)
		{
			if(S[0] == "ID")
			{
				Assign(ref Id, S);
				OSP.Id = Id;
			}
			else if(S[0] == "NAME")
			{
				Assign(ref Name, S);
				OSP.Name = Name;
			}
			else if(S[0] == "TYPE")
			{
				Assign(ref OSP.Type, S);
			}
			else if(S[0] == "DELAYTIME")
			{
				Assign(ref OSP.DelayTime, S);
			}
			else if(S[0] == "PULSELENGTH")
			{
				Assign(ref OSP.PulseLength, S);
			}
			else if(S[0] == "PULSEOFF")
			{
				Assign(ref OSP.PulseOff, S);
			}
			else if(S[0] == "DEACTIVATION")
			{
				Assign(ref OSP.DeActivation, S);
			}
			S = NextLine();
		}
		
	}
	
	void ReadOutputSignalPeriods()
	{
		String[] S = NextLine();
		while(S != null && S.Length > 0 && CheckEnd(S, "OUTPUTSIGNALPERIODS") == false)
		{
			// The period is built with an empty name and zero id, filled by ReadOutputSignalPeriod
			// up to its END line, and only then added to the document.
			if(S.Length > 1 && S[0] == "START" && S[1] == "OUTPUTSIGNALPERIOD")
            {
                BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod osp = new BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod("",0, _System);
				ReadOutputSignalPeriod(osp);
				_Doc.AddSerializing(this, osp);
			}
			S = NextLine();
		}
	}
	
	void WriteOutputSignalPeriods()
	{
		WL("START OUTPUTSIGNALPERIODS");
		foreach(BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod OSP in _Doc.OutputSignalPeriods)
		{
			WL("\tSTART OUTPUTSIGNALPERIOD");
			WL("\t\tID " + OSP.Id);
			WL("\t\tNAME " + OSP.Name);
			WL("\t\tTYPE " + OSP.Type);
			WL("\t\tDELAYTIME " + OSP.DelayTime);
			WL("\t\tPULSELENGTH " + OSP.PulseLength);
			WL("\t\tPULSEOFF " + OSP.PulseOff);
			WL("\t\tDEACTIVATION " + OSP.DeActivation);
			WL("\tEND OUTPUTSIGNALPERIOD");
		}
		WL("END OUTPUTSIGNALPERIODS");
	}


	
	/// <summary>
	/// Record lines are indented one tab deeper than the START/END TEXT pair around them.
	/// </summary>
	void WriteTextRecord(TextRecord R, String Indent)
	{
		WL(Indent + "START TEXT");
		WL(Indent + "\tZONE " + R.Zone);
		WL(Indent + "\tADDRESS " + R.Address);
		WL(Indent + "\tTEXT " + R.Text);
		WL(Indent + "END TEXT");
	}
	
	/// <summary>
	/// Zone and address default to 0 and text to empty when their keys are absent. The record is
	/// created through DB.Records.CreateNew but not added here; the caller adds it.
	/// </summary>
	TextRecord ReadTextRecord(TextDataBase DB)
	{
		UInt32 Z = new UInt32();
		UInt32 A = new UInt32();
		String T = "";
		
		String[] S = NextLine();
		while(S.Length > 0 && CheckEnd(S, "TEXT") == false)
		{
			if(S[0] == "ZONE")
			{
				Assign(ref Z, S);
			}
			else if(S[0] == "ADDRESS")
			{
				Assign(ref A, S);
			}
			else if(S[0] == "TEXT")
			{
				Assign(ref T, S);
			}
			S = NextLine();
		}
		
		TextRecord TR = (TextRecord)DB.Records.CreateNew();
		TR.Zone = Z;
		TR.Address = A;
		TR.Text = T;
		
		return TR;
	}
	
	/// <summary>
	/// Each record gets one more tab than the TEXTS block, so records from WriteTexts sit one level
	/// inside it.
	/// </summary>
	void WriteTexts(TextDataBase DB, String Indent)
	{
		WL(Indent + "START TEXTS");
		foreach(TextRecord R in DB.Records)
		{
			WriteTextRecord(R, "\t" + Indent);
		}
		WL(Indent + "END TEXTS");
	}

	/// <summary>
	/// Writes only overrides. A record is written when the system database has a record at the same
	/// zone and address with different text. Records equal to the system text, or with no system
	/// counterpart, are left out. For example, with system texts (1,1,"A") and (1,2,"B") and
	/// display texts (1,1,"A") and (1,2,"X"), only (1,2,"X") is written.
	/// </summary>
	void WriteDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB, String Indent)
	{
		WL(Indent + "START TEXTS");
		foreach(TextRecord R in DB.Records)
		{
			var SR = SystemDB.Find(R.Zone, R.Address);
			if(SR != null)
			{
				if(R.Text != SR.Text)
				{
					WriteTextRecord(R, "\t" + Indent);
				}
			}
		}
		WL(Indent + "END TEXTS");
	}
	
	/// <summary>
	/// Every line before END TEXTS is treated as the start of a record without checking its
	/// keyword, and ReadTextRecord then consumes the record's lines up to END TEXT.
	/// </summary>
	void ReadTexts(TextDataBase DB)
	{
		String[] S = NextLine();
		while(CheckEnd(S, "TEXTS") == false)
		{
			DB.AddSerializing(ReadTextRecord(DB));
			S = NextLine();
		}
	}
	
	/// <summary>
	/// Reads the written overrides first, then copies in every system record whose zone and address
	/// are still missing. This rebuilds the full set that WriteDisplayUnitTexts pruned: in the
	/// example above, (1,2,"X") comes from the file and (1,1,"A") is copied from the system.
	/// </summary>
	void ReadDisplayUnitTexts(TextDataBase DB, TextDataBase SystemDB)
	{
		String[] S = NextLine();
		while(CheckEnd(S, "TEXTS") == false)
		{
			DB.AddSerializing(ReadTextRecord(DB));
			S = NextLine();
		}
		// This has to run after the file records are added, or a copied system text would occupy
		// the slot and both records would end up in DB.
		foreach (var R in SystemDB.Records)
		{
			if (DB.Find(R.Zone, R.Address) == null)
			{
				var NR = new TextRecord(R);
				DB.AddSerializing(NR);
			}
		}
	}
}
}
