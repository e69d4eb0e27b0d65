/*
 * Loop unit of type code 8 with exactly three supervised voltage outputs, named SU1, SU2 and Out,
 * plus a FireDoorClosing flag. Both constructors create the outputs with ids 0 to 2 and this unit
 * as their parent. The grid record is cached in R like on the other loop units, but it also gets
 * an extra HausAlarm field. CloneFromLoopUnitDGVRecord moves the outputs over to the clone, and
 * EBLEquals adds the flag to the base comparison.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
  public class SU23364 : LoopUnit
  {
    /// <summary>
    /// Taken into account by EBLEquals and copied by CloneFromLoopUnitDGVRecord.
    /// </summary>
    public bool FireDoorClosing = false;
    public SupervisedVoltageOutput[] Outputs;

    private LoopUnitDGVRecord R;

    public SU23364()
      : base(string.Empty, 0, null, 8, 6.0, 6.0)
    {
      this.CreateOutputs();
    }

    public SU23364(string theName, uint theId, EBLObject theParent)
      : base(theName, theId, theParent, 8, 6.0, 6.0)
    {
      this.CreateOutputs();
    }

    public virtual void CreateOutputs()
    {
      this.Outputs = new SupervisedVoltageOutput[3];
      this.Outputs[0] = new SupervisedVoltageOutput("SU1", 0, this);
      this.Outputs[1] = new SupervisedVoltageOutput("SU2", 1, this);
      this.Outputs[2] = new SupervisedVoltageOutput("Out", 2, this);
    }

    public override Output[] GetOutputs()
    {
      // Array covariance returns the SupervisedVoltageOutput[] itself, so storing any other kind
      // of Output in the returned array throws ArrayTypeMismatchException.
      Output[] output = this.Outputs;
      return output;
    }

    public override int TreeViewImageListIndex
    {
      get
      {
        // Fixed tree icon, with no dependence on any state.
        return 10;
      }
    }

    public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
    {
      F.CreateSU23364PropertyForm(Document, this, Parameters).ShowDialog();
    }

    public override void ClearDGVRecords()
    {
      this.R = null;
    }

    public override LoopUnitDGVRecord[] GetDGVRecords()
    {
      if (this.R == null)
      {
        // Only the address and name come from the unit; every other record starts from a fixed
        // default.
        LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
        LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
        LoopUnitDGVRecord.UIntRecord directMapZoneRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
        LoopUnitDGVRecord.UIntRecord directMapAddressRecord = new LoopUnitDGVRecord.UIntRecord(0, false, true, false);
        LoopUnitDGVRecord.BoolRecord silenceSoundersRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
        LoopUnitDGVRecord.BoolRecord disableDirectMappingRecord = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord managementIDRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord city1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord gene1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.StringRecord hausBibraNrRecord = new LoopUnitDGVRecord.StringRecord(string.Empty, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord гаус1Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord гаус2Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        LoopUnitDGVRecord.EBLObjectRecord гаус3Record = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
        this.R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord,
          directMapZoneRecord,
          directMapAddressRecord,
          silenceSoundersRecord,
          disableDirectMappingRecord, managementIDRecord, city1Record, gene1Record, hausBibraNrRecord, гаус1Record, гаус2Record, гаус3Record);
        // Set only when the record is first built, so a cached record keeps the HausAlarm value it
        // already has.
        this.R.RecordData.HausAlarm = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
      }
      return new LoopUnitDGVRecord[] { this.R };
    }

    public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
    {
      SU23364 result = new SU23364(Rec.Name, Rec.Id, this.Parent);
      // The outputs array is shared rather than copied, and the loop makes the clone the parent of
      // every output, so this unit is no longer their parent.
      result.Outputs = this.Outputs;
      foreach (Output output in result.Outputs)
      {
        output.Parent = result;
      }
      result.FireDoorClosing = this.FireDoorClosing;
      // The clone shares the cached grid record, which still holds the Id and Name it was built
      // from.
      result.R = R;
      return result;
    }

    public override bool EBLEquals(EBLObject obj)
    {
      SU23364 o = obj as SU23364;
      // Anything that is not an SU23364, null included, is unequal before the base comparison
      // runs.
      if (o == null)
        return false;
      bool result =
      (base.EBLEquals(obj)
        && (this.FireDoorClosing == o.FireDoorClosing));
      return result;
    }

  }
}
