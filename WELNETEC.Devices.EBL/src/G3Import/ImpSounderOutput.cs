/*
 * Adds a sound type flag and a priority to an output import record, set by SOUNDTYPE and PRIORITY
 * parameters. Other parameters go to the base output handling.
 */
namespace WELNETEC.Devices.EBL.G3Import;

public class ImpSounderOutput : ImpOutputBase
{
    public bool SoundType { get; private set; }

    public int Priority { get; private set; }

    public ImpSounderOutput(BRARINIA.ZENRELIA.Data.Units.Output pEBLObj) : base(pEBLObj)
    {
        // -1 until a PRIORITY parameter sets it.
        Priority = -1;
    }

    protected override void SetParam(string strParam, string strValue)
    {
        if (strParam == "SOUNDTYPE")
        {
            SoundType = bool.Parse(strValue);
        }
        else if (strParam == "PRIORITY")
        {
            Priority = int.Parse(strValue);
        }
        else
        {
            base.SetParam(strParam, strValue);
        }
    }
}
