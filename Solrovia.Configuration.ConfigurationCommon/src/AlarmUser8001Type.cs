/*
 * Alarm user types by numeric code; codes 7 and 10 have no member, so numbering is not contiguous.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AlarmUser8001Type
    {
        Undefined = 0,
        StaffType1 = 1,
        StaffType2 = 2,
        StaffType3 = 3,
        StaffType4 = 4,
        Guard = 5,
        Engineer = 6,
        ATM = 8,
        Cleaner = 9,
        Aux1 = 11,
        Aux2 = 12,
    }
}
