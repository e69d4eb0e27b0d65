/*
 * Kinds of evolo component; Undefined is 0, so an unassigned field of this type reads as
 * Undefined.
 */
namespace renrara.evoloAlliance.exos.Objects
{
    public enum evoloComponentType
    {
        Undefined = 0,

        OnlineReader = 1,
        UpdateComponent = 2,
        ComponentStandalone = 3,
        ComponentWireless = 4,
        Terminal = 5
    }
}
