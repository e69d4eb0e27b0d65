namespace BRARINIA.ZENRELIA.Data.Units.Dalrinor
{
    /// <summary>
    /// Tree-view image indexes of the Dalrinor units, in the G3 tree-view image list.
    /// </summary>
    public static class ZENRELIATreeViewImageListIndexes
    {
        public const int Default = (int)G3.eTreeViewImageIndex.Generic;
        public const int Dalrinor_1200 = (int)G3.eTreeViewImageIndex.Dalrinor1200;
        public const int Dalrinor_1201 = (int)G3.eTreeViewImageIndex.Dalrinor1201;
        public const int Dalrinor_1202 = (int)G3.eTreeViewImageIndex.Dalrinor1202;
        public const int Dalrinor_1203 = (int)G3.eTreeViewImageIndex.Dalrinor1203;
        public const int Dalrinor_1204 = (int)G3.eTreeViewImageIndex.Dalrinor1204;
    }
}
