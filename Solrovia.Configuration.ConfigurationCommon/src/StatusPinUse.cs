namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Values 0 to 4 are positional. PowerSupplyDisabled is fixed at 0xFF = 255, so new members
    /// added before it do not collide with it.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    /// <remarks>Defines what operating mode the Solrovia 8001/8002's status-pin specifies.</remarks>
    public enum StatusPinUse
    {
        PowerSupplyDefault,     //default: As specified still within the 8001/2 spec. 
        PowerSupply8303,
        PowerSupply8305,
        PowerSupply8308,
        PowerSupply8309,
        PowerSupplyDisabled = 0xFF
    }

}
