namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Driver code; values are plain integers that end at 10.
    /// </summary>
    public enum GeneralPurposeDriverType
    {
        None = 0,
        Europlex = 1,
        Tecom = 2,
        Sia = 3,
        Stu = 4,
        Dialler = 5,
        LogFile = 6,
        Galaxy = 7,
        Dsc = 8, // v8.2.1
        Instrotech = 9,
        Hisec = 10,
    }
}
