/*
 * Named group that stores its zones as a single string. Clone copies name, id, parent, tag, SSD
 * index and zones through the protected constructor. The parameterless constructor leaves Zones
 * null.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
  public class ZoneGroup : EBLObject
  {
    public string Zones { get; set; }

    public ZoneGroup()
    {
      
    }
    public ZoneGroup(string name, uint id, EBLObject parent)
      : base(name, id, parent)
    {
    }
    protected ZoneGroup(string name, uint id, EBLObject parent, object tag, int ssdIndex, string zones)
      : base(name, id, parent, tag, ssdIndex)
    {
      Zones = zones;
    }

    public override EBLObject Clone()
    {
      return new ZoneGroup(this.Name, this.Id, this.Parent, this.Tag, this.SSDIndex, this.Zones);
    }
  }
}
