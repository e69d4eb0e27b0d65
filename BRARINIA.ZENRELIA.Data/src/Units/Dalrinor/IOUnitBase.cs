/*
 * Models one family of loop I/O units whose input and output counts depend on the type code. The
 * static Get methods look up per-model counts, and the constructor uses them to build the Inputs
 * and Outputs arrays, placing supervised entries before plain ones. GetInputs, GetOutputs and
 * GetAlarmPoints expose those arrays. The grid record is cached until ClearDGVRecords resets it.
 * SequenceNumber appears in the grid's SCINo column and must match for EBLEquals to report
 * equality.
 */
namespace BRARINIA.ZENRELIA.Data.Units.Dalrinor
{
  public class IOUnitBase : LoopUnit, IShortCircuitIsolator
  {
    /// <summary>
    /// Per-model counts consumed by CreateInputs and CreateOutputs. For example, 1202 gets 4
    /// SupervisedInput and 0 Input, then 0 SupervisedVoltageOutput and 4 RelayOutput.
    /// </summary>
    public const int NumSupInput1200 = 1;
    public const int NumInput1200 = 0;

    public const int NumSupOutput1200 = 0;
    public const int NumRelayOutput1200 = 1;

    public const int NumSupInput1201 = 4;
    public const int NumInput1201 = 0;

    public const int NumSupOutput1201 = 4;
    public const int NumRelayOutput1201 = 0;

    public const int NumSupInput1202 = 4;
    public const int NumInput1202 = 0;

    public const int NumSupOutput1202 = 0;
    public const int NumRelayOutput1202 = 4;

    public const int NumSupInput1203 = 0;
    public const int NumInput1203 = 8;

    public const int NumSupOutput1203 = 0;
    public const int NumRelayOutput1203 = 8;

    #region Methods

    /// <summary>
    /// Any type not listed returns a fixed fallback name instead of throwing.
    /// </summary>
    public static string GetDefaultName(uint lutype)
    {
      switch (lutype)
      {
        case LoopUnit.DalrinorIOUnit1200:
          return "1200 One Input / One Relay Output";
        case LoopUnit.DalrinorIOUnit1201:
          return "1201 Four Input / Four Voltage Output";
        case LoopUnit.DalrinorIOUnit1202:
          return "1202 Four Input / Four Relay Output";
        case LoopUnit.DalrinorIOUnit1203:
          return "1203 Eight Input / Eight Relay Output";
        default:
          return "Unknown Dalrinor loop unit";
      }
    }

    /// <summary>
    /// Any type not listed returns 0, so the constructor builds empty arrays for it. The other
    /// three lookups below follow the same rule.
    /// </summary>
    public static int GetNumSupInputs(uint lutype)
    {
      switch (lutype)
      {
        case LoopUnit.DalrinorIOUnit1200:
          return NumSupInput1200;
        case LoopUnit.DalrinorIOUnit1201:
          return NumSupInput1201;
        case LoopUnit.DalrinorIOUnit1202:
          return NumSupInput1202;
        case LoopUnit.DalrinorIOUnit1203:
          return NumSupInput1203;
        default:
          return 0;
      }
    }

    public static int GetNumInputs(uint lutype)
    {
      switch (lutype)
      {
        case LoopUnit.DalrinorIOUnit1200:
          return NumInput1200;
        case LoopUnit.DalrinorIOUnit1201:
          return NumInput1201;
        case LoopUnit.DalrinorIOUnit1202:
          return NumInput1202;
        case LoopUnit.DalrinorIOUnit1203:
          return NumInput1203;
        default:
          return 0;
      }
    }

    public static int GetNumSupOutputs(uint lutype)
    {
      switch (lutype)
      {
        case LoopUnit.DalrinorIOUnit1200:
          return NumSupOutput1200;
        case LoopUnit.DalrinorIOUnit1201:
          return NumSupOutput1201;
        case LoopUnit.DalrinorIOUnit1202:
          return NumSupOutput1202;
        case LoopUnit.DalrinorIOUnit1203:
          return NumSupOutput1203;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Supplies the relay output counts; 1201 has none, so its four outputs are all supervised
    /// voltage outputs.
    /// </summary>
    public static int GetNumOutputs(uint lutype)
    {
      switch (lutype)
      {
        case LoopUnit.DalrinorIOUnit1200:
          return NumRelayOutput1200;
        case LoopUnit.DalrinorIOUnit1201:
          return NumRelayOutput1201;
        case LoopUnit.DalrinorIOUnit1202:
          return NumRelayOutput1202;
        case LoopUnit.DalrinorIOUnit1203:
          return NumRelayOutput1203;
        default:
          return 0;
      }
    }
    #endregion

    /// <summary>
    /// Public fields that CreateInputs and CreateOutputs replace wholesale, and that
    /// CloneFromLoopUnitDGVRecord hands to the clone as the same array references.
    /// </summary>
    public Input[] Inputs;
    public Output[] Outputs;
    /// <summary>
    /// Shown in the grid's SCINo column and compared by EBLEquals.
    /// </summary>
    public uint SequenceNumber{ get; set; }

    public IOUnitBase()
      : this(0, "", 0, null)
    {
    }

    public IOUnitBase(uint lutype)
      : this(lutype, "", 0, null)
    {
    }

    /// <summary>
    /// The base constructor runs first. Because CreateInputs and CreateOutputs are virtual, an
    /// override in a derived class runs here, before that class's own constructor body.
    /// </summary>
    public IOUnitBase(uint lutype, string theName, uint theId, EBLObject theParent)
      : base(theName, theId, theParent, lutype)
    {
      CreateInputs(GetNumSupInputs(lutype), GetNumInputs(lutype));
      CreateOutputs(GetNumSupOutputs(lutype), GetNumOutputs(lutype));
    }
    #region "InputOutputCreation"

    public virtual void CreateInputs(int numSupInputs, int numInputs)
    {
      // One array holds both kinds. The second loop continues from where i stopped, so indices,
      // names and Ids run 0..n-1 without a gap. For 1201, indices 0-3 are SupervisedInput and the
      // array has no plain inputs.
      Inputs = new Input[numSupInputs + numInputs];
      int i = 0;
      for (; i < numSupInputs; i++)
        Inputs[i] = new SupervisedInput(string.Format(Resources.InputXPattern, i), (uint)i, this);
      for (; i < numSupInputs + numInputs; i++)
        Inputs[i] = new Input(string.Format(Resources.InputXPattern, i), (uint)i, this);
    }

    public virtual void CreateOutputs(int numSupOutputs, int numOutputs)
    {
      // Same layout as the inputs. For 1203 there are no supervised outputs, so RelayOutput fills
      // indices 0-7.
      Outputs = new Output[numSupOutputs + numOutputs];
      int i = 0;
      for (; i < numSupOutputs; i++)
        Outputs[i] = new SupervisedVoltageOutput(string.Format(Resources.OutputXPattern, i), (uint)i, this);
      for (; i < numSupOutputs + numOutputs; i++)
        Outputs[i] = new RelayOutput(string.Format(Resources.OutputXPattern, i), (uint)i, this);
    }
    #endregion
    /// <summary>
    /// Returns true because alarm points come from the inputs, as GetAlarmPoints below does.
    /// </summary>
    public override bool AddingAlarmPointsByInputs { get { return true; } }

    public override Input[] GetInputs()
    {
      return Inputs;
    }

    public override Output[] GetOutputs()
    {
      return Outputs;
    }

    /// <summary>
    /// Collects the Trigger of each input whose IsAlarmPointType is set. It returns null rather
    /// than an empty array when none qualify, so callers must check for null.
    /// </summary>
    public override AlarmPoint[] GetAlarmPoints()
    {
      System.Collections.Generic.List<AlarmPoint> L = new System.Collections.Generic.List<AlarmPoint>();
      foreach (Input i in Inputs)
        if (i.IsAlarmPointType)
          L.Add(i.Trigger as AlarmPoint);
      return L.Count > 0 ? L.ToArray() : null;
    }

    /// <summary>
    /// Matches Type against numeric literals, and any other type falls back to 4.0. The float
    /// literals widen to double, so 7.1f comes back as about 7.0999999.
    /// </summary>
    public override double QuiescentConsumption
    {
      get
      {
        switch (Type)
        {
          case 104: return 7.1f; // Model 1200
          case 102: return 21.3f; // Model 1202
          case 101: return 20.0f;  // Model 1203
          default: return 4.0f;
        }
      }
    }

    /// <summary>
    /// Uses the same type mapping as QuiescentConsumption. The 1203 draws 20.0 in both states,
    /// while the 1200 rises from 7.1 to 7.2.
    /// </summary>
    public override double ActiveConsumption
    {
      get
      {
        switch (Type)
        {
          case 104: return 7.2f; // Model 1200
          case 102: return 21.5f; // Model 1202
          case 101: return 20.0f;  // Model 1203
          default: return 4.0f;
        }
      }
    }

    /// <summary>
    /// Types not listed get the default image index.
    /// </summary>
    public override int TreeViewImageListIndex
    {
      get
      {
        switch (Type)
        {
          case LoopUnit.DalrinorIOUnit1200: return ZENRELIATreeViewImageListIndexes.Dalrinor_1200;
          case LoopUnit.DalrinorIOUnit1201: return ZENRELIATreeViewImageListIndexes.Dalrinor_1201;
          case LoopUnit.DalrinorIOUnit1202: return ZENRELIATreeViewImageListIndexes.Dalrinor_1202;
          case LoopUnit.DalrinorIOUnit1203: return ZENRELIATreeViewImageListIndexes.Dalrinor_1203;
          default: return ZENRELIATreeViewImageListIndexes.Default;
        }
      }
    }
    #region Form

    /// <summary>
    /// ShowDialog blocks until the form closes, and its result is ignored.
    /// </summary>
    public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
    {
      F.CreateDalrinorIOUnitPropertyForm(Document, this, Parameters).ShowDialog();
    }
    #endregion
    #region Trace

    /// <summary>
    /// Traces the unit itself first, then each input and output indented two spaces further.
    /// </summary>
    public override void Trace(string Indent)
    {
      base.Trace(Indent);
      foreach (Input I in Inputs)
        I.Trace(Indent + "  ");
      foreach (Output O in Outputs)
        O.Trace(Indent + "  ");
    }
    #endregion
    #region Overrides of LoopUnit

    /// <summary>
    /// The 1203 takes two consecutive addresses; for example, Id 10 yields {10, 11}. Every other
    /// type uses the base addresses.
    /// </summary>
    protected override uint[] GetAdresses()
    {
      if (Type == LoopUnit.DalrinorIOUnit1203)
        return new uint[] { Id, Id + 1 };

      return base.GetAdresses();
    }

    /// <summary>
    /// Built once and reused until ClearDGVRecords, so later changes to Id, Name or SequenceNumber
    /// show up in the record only after that.
    /// </summary>
    private LoopUnitDGVRecord R;
    /// <summary>
    /// Drops the cache, so the next GetDGVRecords rebuilds the record from the current Id, Name and
    /// SequenceNumber.
    /// </summary>
    public override void ClearDGVRecords()
    {
      R = null;
    }

    /// <summary>
    /// Builds a single record once and wraps the cached instance in a new one-element array on each
    /// call. Only Id, Name and the sequence number come from the unit; the remaining columns get
    /// fixed values (0, false, null or empty).
    /// </summary>
    public override LoopUnitDGVRecord[] GetDGVRecords()
    {
      if (R == null)
      {
        LoopUnitDGVRecord.UIntRecord IdRecord = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
        LoopUnitDGVRecord.StringRecord NameRecord = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
        LoopUnitDGVRecord.UIntRecord SubLoopRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
        LoopUnitDGVRecord.UIntRecord SCIRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
        LoopUnitDGVRecord.BoolRecord T1Record = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
        LoopUnitDGVRecord.BoolRecord T2Record = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord TechRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord G1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord G2Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.StringRecord DetValRecord = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord Nv1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord Nv2Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord Nv3Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

        R = new LoopUnitDGVRecord(this, 0, IdRecord, NameRecord, SubLoopRecord, SCIRecord, T1Record, T2Record, TechRecord, G1Record, G2Record, DetValRecord, Nv1Record, Nv2Record, Nv3Record);
        // SCINo is set on the built record, after construction, from SequenceNumber.
        R.RecordData.SCINo = new LoopUnitDGVRecord.UIntRecord(SequenceNumber, true, false, false);
      }
      return new LoopUnitDGVRecord[] { R };
    }

    /// <summary>
    /// The clone takes Type and Parent from this unit and its Name, Id and SequenceNumber from the
    /// record. The initializer runs after the constructor, so the arrays the constructor built are
    /// replaced by this unit's arrays, and the cached record is shared until ClearDGVRecords.
    /// </summary>
    public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
    {
      return new IOUnitBase(Type, Rec.Name, Rec.Id, Parent)
      {
        Inputs = Inputs,
        Outputs = Outputs,
        SequenceNumber = Rec.SCINo,
        R = R
      };
    }

    /// <summary>
    /// Another unit is equal only if it is an IOUnitBase with the same SequenceNumber; only then
    /// does the base comparison decide.
    /// </summary>
    public override bool EBLEquals(EBLObject obj)
    {
      if (obj is IOUnitBase og && og.SequenceNumber == SequenceNumber)
        return base.EBLEquals(obj);

      return false;
    }
    #endregion
  }
}
