/*
 * Links a trigger to an output: it holds the selected output and a separate EBL address string.
 * The constructor sets only the output, so OutputEBLAddress stays null until it is assigned.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
  public class TriggerActivateOutput : EBLObject
  {
    private string _OutputEBLAddress;
    private Output _SelectedOutput;

    public string OutputEBLAddress
    {
      get { return this._OutputEBLAddress; }
      set { this._OutputEBLAddress = value; }
    }

    public Output SelectedOutput
    {
      get { return this._SelectedOutput; }
      set { this._SelectedOutput = value; }
    }

    public TriggerActivateOutput(Output O, EBLObject theParent)
      : base(string.Empty, 0, theParent)
    {
      this._SelectedOutput = O;
    }
  }
}
