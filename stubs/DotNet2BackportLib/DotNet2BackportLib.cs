// Stand-in for the vendor's DotNet2BackportLib (newer .NET helpers for .NET 2). DataWriter imports its namespace
// (010 DevicesSettingsControl) but calls none of its members, so it holds only the namespace.
namespace DotNet2BackportLib
{
    public static class Backport
    {
    }
}
