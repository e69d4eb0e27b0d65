namespace BRARINIA.ZENRELIA.EBLCloud.Wrappers
{
    /// <summary>
    /// A gateway of a fire alarm system as EBLCloud lists it; the system shows the first one's MAC
    /// address.
    /// </summary>
    public class Gateway
    {
        public string Mac_address { get; set; }
    }
}
