namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The payload of one Zendenex frame: what follows the 5-byte header, and the function code
    /// that goes into header byte 1.
    /// </summary>
    public interface IZendenexPayload
    {
        ZendenexFunctionCode FunctionCode { get; }

        byte[] GetBytes();

        string ToDebugString();
    }
}
