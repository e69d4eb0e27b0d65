namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Values are explicit so that the numbers stay fixed if members are reordered or added.
    /// </summary>
    public enum Parity
    {
        NoParity = 0,
        OddParity = 1,
        EvenParity = 2,
        SpaceParity = 3,
        MarkParity = 4
    }
}
