using BRARINIA.ZENRELIA.G3;

namespace BRARINIA.ZENRELIA.UIToDataBridge
{
    // Positions in the tree view image list, under the names the model's objects use; each is the
    // image of eTreeViewImageIndex that shows that kind of object.

    public enum eImageIndex
    {
        OPT = eTreeViewImageIndex.OPT4301,
        MCP = eTreeViewImageIndex.MCP3333,
        EPS = eTreeViewImageIndex.EPS3366,
        MIO = eTreeViewImageIndex.MIO3361,
        Fan = eTreeViewImageIndex.FanControl,
        MIOFC = eTreeViewImageIndex.FanControl2
    }

    public enum ImageIndex
    {
        Input = eTreeViewImageIndex.ControlUnitInput,
        InterlockingCombination = eTreeViewImageIndex.Interlocking,
        IOMatrixBoardLP = eTreeViewImageIndex.IOMatrixBoard,
        IOMatrixBoardFireFan = eTreeViewImageIndex.FanControl,
        IOMatrixBoardZoneControl = eTreeViewImageIndex.ZoneControl
    }

    public enum eTREEVIEWIMAGE
    {
        EXPANSIONBOARDCOLLECTION = eTreeViewImageIndex.ExpansionBoardCollection,
        DISPLAYUNITSCOLLECTION = eTreeViewImageIndex.DisplayUnitLoop,
        INTERLOCKINGCOMBINATIONCOLLECTION = eTreeViewImageIndex.Folder,
        SELECTIVE_ALARM_PRESENTATION_CU_COLLECTION = eTreeViewImageIndex.Folder
    }

    public enum TreeViewImageListOPT4401i
    {
        Unit = eTreeViewImageIndex.OPT4301
    }

    public enum TreeViewImageListSCI4415
    {
        Unit = eTreeViewImageIndex.SCI4370
    }

    public enum TreeViewImageList4461
    {
        Unit = eTreeViewImageIndex.MIO3361
    }

    public enum TreeViewImageList24464
    {
        Unit = eTreeViewImageIndex.SU2
    }

    public enum TreeViewImageList4466
    {
        Unit = eTreeViewImageIndex.EPS3366
    }

    public enum TreeViewImageListSirenWithIsolator4487
    {
        Unit = eTreeViewImageIndex.SirenWithIsolator4487
    }

    /// <summary>
    /// Offsets that keep the tree node ids of an object's collections apart from the object's own.
    /// </summary>
    public enum eTREENODE
    {
        EXPANSIONBOARDS = 0x10000,
        DISPLAYUNITS = 0x20000
    }
}
