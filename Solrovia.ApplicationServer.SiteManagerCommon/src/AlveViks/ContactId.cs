namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Reporting event categories, implicit from 0. Undefined is the default. Reordering changes
    /// every stored value, so add entries only before UserDefined or at the end. Some members'
    /// localization names use a different case from the rest and must match the resource keys
    /// exactly.
    /// </summary>
    public enum ContactId
    {
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="undefined")
        /// </summary>
        Undefined,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="internalUsedOnly")
        /// </summary>
        InternalUsedOnly,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="medical")
        /// </summary>
        Medical,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="fireAlarm")
        /// </summary>
        FireAlarm,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="smoke")
        /// </summary>
        Smoke,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="Combustion")
        /// </summary>
        Combustion,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="waterFlow")
        /// </summary>
        WaterFlow,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="heat")
        /// </summary>
        Heat,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="pullStation")
        /// </summary>
        PullStation,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="airDuct")
        /// </summary>
        AirDuct,
        
        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="flame")
        /// </summary>
        Flame,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="nearFire")
        /// </summary>
        NearFire,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="panic")
        /// </summary>
        Panic,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="duress")
        /// </summary>
        Duress,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="silent")
        /// </summary>
        Silent,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="burglar")
        /// </summary>
        Burglar,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="perimeter")
        /// </summary>
        Perimeter,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="interior")
        /// </summary>
        Interior,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="tamper")
        /// </summary>
        Tamper,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="generalAlarm")
        /// </summary>
        GeneralAlarm,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="silentBurglar")
        /// </summary>
        SilentBurglar,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="TwentyFourHourNonBurglar")
        /// </summary>
        TwentyFourHourNonBurglar,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="gasDetected")
        /// </summary>
        GasDetected,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="refrigeration")
        /// </summary>
        Refrigeration,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="lossOfHeat")
        /// </summary>
        LossOfHeat,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="waterLeak")
        /// </summary>
        WaterLeak,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="lowBottleGasLevel")
        /// </summary>
        LowBottleGasLevel,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="highTemperature")
        /// </summary>
        HighTemperature,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="lowTemperature")
        /// </summary>
        LowTemperature,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="lossOfAirflow")
        /// </summary>
        LossOfAirflow,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="CarbonMonoxide")
        /// </summary>
        CarbonMonoxideDetected,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="TankLevel")
        /// </summary>
        TankLevel,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="supervisoryAlarm")
        /// </summary>
        SupervisoryAlarm,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="lowWater")
        /// </summary>
        LowWater,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="lowCarbonDioxide")
        /// </summary>
        LowCarbonDioxide,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="gateValveSensor")
        /// </summary>
        GateValveSensor,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="lowWaterLevel")
        /// </summary>
        LowWaterLevel,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="pumpActive")
        /// </summary>
        PumpActive,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="pumpFailure")
        /// </summary>
        PumpFailure,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="fireLoopTrouble")
        /// </summary>
        FireLoopTrouble,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="keySwitchOpenClosed")
        /// </summary>
        KeySwitchOpenClosed,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="doNotSend")
        /// </summary>
        DoNotSend,

        /// <summary>
        /// @LUTLocalization(res="Solrovia.ApplicationServer.Verbs" name="userDefined")
        /// </summary>
        UserDefined,
        // Names the translation configuration (066) uses.
        CIDUserDefined = 43,
        UntypedZone = 44,
        BurglarAlarm = 45,
        MedicalAlarm = 46,
        PanicAlarm = 47,
        SilentBurglarAlarm = 48,
        TamperAlarm = 49,
        PirPerimeterBurglaryAlarm = 50,
        PirBurglaryAlarm = 51,
        CheckSetUnsetKeySwitchOpenClosed = 52,
        Duct = 53,
        FireTrouble = 54,
        NotSet = 55,
        GenericAlarm = 56,
    }
}
