// Stand-in for the vendor's Criterion library. DataWriter imports its namespace (009 FieldDisplayName,
// GroupUserPermission, GroupPrintTemplatePermission) but calls none of its members, so it holds only the namespace.
namespace Criterion
{
    public static class CriteriaOperator
    {
    }
}
