/*
 * Duress PIN rule choice; Disabled is zero and the six rules take values 1 to 6.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum DuressOption
    {
        Disabled = 0,

        ThreeAscendingDigits = 1,

        ThreeDescendingDigits = 2,

        SameThreeDigits = 3,

        PinPlusOne = 4,

        PinPlusTwo = 5,

        SpecificLastDigit = 6
    }
}
