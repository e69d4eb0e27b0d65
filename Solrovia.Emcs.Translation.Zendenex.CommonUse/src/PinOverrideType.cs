/*
 * Lists PIN override modes: the first five members take 0 to 4, and the explicit ones continue
 * unbroken from 5 to 9.
 */
namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    public enum PinOverrideType
    {
        DisabledAndNotInUse,
        CardOperationOnly,
        CardBeforePin,
        CardAfterPin,
        PinOnlyAllowed,

        // Names the Zendenex translators (077) use.
        AlwaysAlarm = 5,
        AlwaysBlock = 6,
        AlwaysGrant = 7,
        CancelOverride = 8,
        NormalOperation = 9,
    }
}
