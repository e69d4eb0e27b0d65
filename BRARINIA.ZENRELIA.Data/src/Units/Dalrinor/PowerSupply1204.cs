/*
 * A fixed-type loop unit with no inputs or outputs of its own. It reports a constant 4.0
 * consumption in both states and one tree image, and it opens its own property form.
 */
namespace BRARINIA.ZENRELIA.Data.Units.Dalrinor
{
  public class PowerSupply1204 : LoopUnit
  {
    #region Methods
    /// <summary>
    /// Static and parameterless, because the class has a single type.
    /// </summary>
    public static string GetDefaultName()
    {
      return "1204 Rack Power Supply";
    }

    #endregion
    public PowerSupply1204()
      : this("", 0, null)
    {
    }

    /// <summary>
    /// The type code is fixed here, so callers cannot choose another.
    /// </summary>
    public PowerSupply1204(string theName, uint theId, EBLObject theParent)
      : base(theName, theId, theParent, LoopUnit.DalrinorPowerSupply1204)
    {
    }

    public override double QuiescentConsumption { get { return 4.0f; } }
    public override double ActiveConsumption { get { return 4.0f; } }

    public override int TreeViewImageListIndex
    {
      get
      {
        return ZENRELIATreeViewImageListIndexes.Dalrinor_1204;
      }
    }
    #region Form

    /// <summary>
    /// ShowDialog blocks until the form closes, and its result is ignored.
    /// </summary>
    public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
    {
      F.CreateDalrinorPowerSupplyPropertyForm(Document, this, Parameters).ShowDialog();
    }

    #endregion
  }
}
