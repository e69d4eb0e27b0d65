namespace BRARINIA.ZENRELIA.Collections
{
    /// <summary>
    /// A plain list of objects (named by a using alias in the loop-unit classes).
    /// </summary>
    public class Collection : System.Collections.ObjectModel.Collection<object>
    {
    }
}
