namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The kind of access point a door event comes from: the top three bits of the access point
    /// options byte, so the values run 0 to 7.
    /// </summary>
    public enum CardAccessPointType
    {
        None,
        Door,
        Elevator,
        Lift,
        Keypad,
        Room,
        Auxiliary,
        Unknown,
    }
}
