namespace CALRIVEX.Lib.XML
{
    /// <summary>
    /// Answer of XMLServerInfo.getStructureList: ErrorCode 0 with the list's XML text, or
    /// XMLServerInfo.Error.XMLerror (-1) with an empty XmlData.
    /// </summary>
    public class ResultDat
    {
        public int ErrorCode { get; set; }
        public string XmlData { get; set; }

        public ResultDat()
        {
            ErrorCode = (int)XMLServerInfo.Error.XMLerror;
            XmlData = "";
        }
    }
}
