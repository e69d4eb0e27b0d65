/*
 * Dialup types numbered from zero, so TypeN has the value N - 1.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum DialupType
    {
        Type1 = 0,
        Type2 = 1,
        Type3 = 2,
        Type4 = 3,
        Type5 = 4,
        Type6 = 5,
        Type7 = 6,
        Type8 = 7,
    }
}
