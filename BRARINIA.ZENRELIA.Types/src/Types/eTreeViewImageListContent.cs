using BRARINIA.ZENRELIA.G3;

namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// Positions in the tree view image list, under the names some loop units use; each is the
    /// image of eTreeViewImageIndex that shows that kind of unit.
    /// </summary>
    public enum eTreeViewImageListContent
    {
        AHD = eTreeViewImageIndex.AHD3308,
        MDK = eTreeViewImageIndex.AMD4300,
        MCP2404 = eTreeViewImageIndex.MCP3333,
        SmokeDetector_NoAlarm9909_9919_9921_9924_9931 = eTreeViewImageIndex.OPT4301
    }
}
