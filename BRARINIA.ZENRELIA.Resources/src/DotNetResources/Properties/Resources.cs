namespace BRARINIA.ZENRELIA.DotNetResources.Properties
{
    /// <summary>
    /// The generated resource class of the DotNetResources project: the same string table as
    /// BRARINIA.ZENRELIA.Resources (one Resources.resx), reached under this name by ResManager.
    /// </summary>
    internal class Resources : global::BRARINIA.ZENRELIA.Resources
    {
    }
}
