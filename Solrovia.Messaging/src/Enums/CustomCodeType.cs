/*
 * Configuration profile codes with explicit values 0 to 13. The second block starts at Cabs = 7,
 * right after EN50138Grade4 = 6, so no two members share a value.
 */
namespace Solrovia.Messaging.Enums
{
    public enum CustomCodeType
    {
        StandardConfig = 0,
        P1058BankConfig = 1,
        EN50138Grade3 = 2,
        UKBankConfig = 3,
        CP01Config = 4,
        EN50138Grade2 = 5,
		EN50138Grade4 = 6,

        // Names the Zendenex translators (077) use.
        Cabs = 7,
        Caravan = 8,
        Custom = 9,
        Independent = 10,
        Pharmacy = 11,
        Sasdu = 12,
        Standard = 13,
    }
}
