namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Functionality of an AMD4300 beyond its three modes (AMD4300.TwoAdresses,
    /// OneAddressWithOrFunctionality, OneAddressWithDecisionAlgorithm): a unit whose mode was never set.
    /// </summary>
    public enum AMD4300FunctionalityType
    {
        NotDefined = 3
    }
}
