/*
 * An Input subtype that adds two settable flags, Lathced and AutomaticLED, with constructors that
 * pass straight to Input.
 */
namespace BRARINIA.ZENRELIA.Data.Units.Dalrinor
{
  public class KeyInput : Input
  {
    public bool Lathced { get; set; }
    public bool AutomaticLED { get; set; }

    public KeyInput()
      : base()
    {
    }

    public KeyInput(string theName, uint theId, EBLObject theParent)
      : base(theName, theId, theParent)
    {
    }
  }
}
