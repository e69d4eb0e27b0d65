/*
 * Starts with 64 default ZoneGroup entries, added in order at construction.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
  public class ZoneGroupCollection : EBLObjectCollection<ZoneGroup>
  {
    public ZoneGroupCollection(EBLObject parent)
      : base("ZoneGroupCollection", 0, parent, 0, 63, 64, true, string.Empty, string.Empty, string.Empty)
    {
      for (int i = 0; i < 64; i++)
      {
        this.Add(new ZoneGroup());
      }
    }

  }
}
