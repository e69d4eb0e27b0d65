/*
 * Alarm user types numbered 0 to 12 with no gaps; codes differ from AlarmUser8001Type, where Guard
 * is 5, not 9.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AlarmUserType
    {
        Undefined = 0,
        CardAccess = 1,
        StaffType1 = 2,
        StaffType2 = 3,
        StaffType3 = 4,
        StaffType4 = 5,
        Atm = 6,
        Maintenance = 7,
        Cleaner = 8,
        Guard = 9,
        Engineer = 10,
        Auxiliary1 = 11,
        Auxiliary2 = 12,
    }
}
