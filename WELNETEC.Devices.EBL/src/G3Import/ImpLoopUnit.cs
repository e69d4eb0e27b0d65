/*
 * Wraps one source LoopUnit for import. The constructor copies the numeric Type, builds Name
 * through SetName and GetTypeName, and turns the unit's inputs, outputs and alarm points into
 * typed child objects. For repeaters it also builds the sub-loop units recursively. SetParam
 * separately accepts TYPE, FANNUMBER and ID parameters and needs TYPE before ID. AddChild is the
 * one routing point that puts each child object into the list for its runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELNETEC.Devices.EBL.Properties;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace WELNETEC.Devices.EBL.G3Import;

/// <summary>
/// Import view of one loop device: a readable name, the technical number, and its inputs, outputs
/// and alarm points. Repeater units also hold their sub-loop devices.
/// </summary>
public class ImpLoopUnit : IdNameBase
{
    /// <summary>
    /// Numeric device type codes compared against LoopUnit.Type. The numbers are not contiguous, so
    /// a new device needs its exact code added here, in GetTypeName and in SetName.
    /// </summary>
    private static class LoopUnitTypes
    {
        /// <summary>
        /// Each constant is compared as a uint against Type, so changing a value moves that device
        /// into another branch of GetTypeName, SetName and the constructor's output classification.
        /// </summary>
        public const uint ZoneInterface2821 = 1;
        public const uint OpticalSensor = 2;
        public const uint HeatSensor = 3;
        public const uint MultiSensorBase = 4;
        public const uint ManualCallPoint3333 = 5;
        public const uint IOUnitWithTwoInputs = 6;
        public const uint IOUnitWithThreeInputs = 7;
        public const uint Addressable2VoltageOutputUnit = 8;
        public const uint AddressableExternalPowerSupply = 9;
        public const uint AddressableSiren = 10;
        public const uint AddressableSounderBase = 11;
        public const uint ShortCircuitIsolator = 12;
        public const uint IOUnitWithTwoOutputs = 13;
        public const uint IOUnitWithTwoInputs9902 = 14;
        public const uint IOUnitWithZoneInterface = 15;
        public const uint IOUnitWithTwoInputsTwoOutputs = 16;
        public const uint IOUnitWithZoneInterfaceForFourZones = 17;
        public const uint AlarmDeviceUnit = 18;
        public const uint PowerSupplyIsolator = 19;
        public const uint IOUnitEightInputsEightOutputs9908 = 20;
        public const uint OpticalSmokeDetector9909 = 21;
        public const uint HeatDetector9910 = 22;
        public const uint ManualCallPoint9911 = 23;
        public const uint IOUnitWithFourOutputs = 24;
        public const uint IOUnitWithEightInputs = 25;
        public const uint IOUnitWithTwoInputsAndTwoOutputs = 26;
        public const uint IOUnit3361ForFanControl = 27;
        public const uint IOUnitAAFC = 28;
        public const uint IOUnit4364 = 29;
        public const uint WirelessBaseStation = 30;
        public const uint WirelessSmokeDetector = 31;
        /// <summary>
        /// The codes jump from 31 to 70 here, so a code in the gap reaches only the default
        /// branches.
        /// </summary>
        public const uint AddressableBeacon = 70;
        public const uint IOMatrixBoard4582 = 71;
        public const uint ManualCallPoint4433 = 72;
        public const uint ManualCallPoint2333 = 73;
        public const uint HeatDetector = 74;
        public const uint SmokeDetector = 75;
        public const uint MultiSensorBase4304 = 76;
        public const uint AddressableSirenWithIsolator = 77;
        public const uint AnalogMultiDetector4400 = 78;
        public const uint AnalogPhotoelectricSmokeDetector = 79;
        public const uint AddressableDetectorBase = 80;
        public const uint AddressableSounderBase3379 = 81;
        public const uint EnhancedLightIndicator = 82;
        public const uint AspectLazeer = 83;
        public const uint AspectNitroGrizzle = 84;
        public const uint MultiDetectorWithCO = 85;
        public const uint ExitLight = 86;
        public const uint OutputUnit4471 = 87;
        public const uint Repeater = 88;
        public const uint OutputUnit4480 = 89;
        public const uint OutputUnit4482 = 90;
        public const uint ShortCircuitIsolator4415 = 91;
        public const uint GenericEightInEightOut = 92;
        public const uint SirenWithIsolator = 93;
        public const uint Addressable2VoltageOutputUnit4464 = 94;
        public const uint PowerSupplyWithIsolator = 95;
        public const uint AnalogMultiDetector4400i = 96;
        public const uint IOUnit4461 = 97;
        public const uint LI4418 = 98;
        public const uint AddressableSounderBase4479 = 99;
        public const uint IOUnit4462 = 100;
        /// <summary>
        /// A second gap, from 100 to 110, follows; codes 101 to 109 have no constant.
        /// </summary>
        public const uint IOUnit4461ForFanControl = 110;
        public const uint WirelessManualCallPoint = 111;
        public const uint AnalogSmokeDetector4401i = 112;
        public const uint WirelessLAAU = 113;
        public const uint VisualAlarmDevice = 114;
        public const uint IOUnitWith2Inputs4out = 115;
    }

    /// <summary>
    /// Raw device code copied from LoopUnit.Type in the constructor. SetParam's TYPE does not
    /// change it; that sets LoopUnitType instead.
    /// </summary>
    public uint Type { get; private set; }

    /// <summary>
    /// Set from the TYPE parameter through ParseType and kept apart from Type. In the shown code it
    /// is read only by the ID trimming in SetParam.
    /// </summary>
    public LoopUnitType LoopUnitType { get; set; }

    /// <summary>
    /// Starts at -1 in the constructor and changes only through the FANNUMBER parameter.
    /// </summary>
    public int FanNumber { get; private set; }

    /// <summary>
    /// The constructor stores TechnicalNumber unpadded, while an ID parameter overwrites it with a
    /// six-digit padded form, so whichever runs last wins.
    /// </summary>
    public string TechNumber { get; private set; }

    public List<ImpInput> Inputs { get; private set; }

    public List<ImpRelayOutput> RelayOutputs { get; private set; }

    public List<ImpVoltageOutput> VoltageOutputs { get; private set; }

    /// <summary>
    /// Only AddChild with an ImpSounderOutput adds to this list.
    /// </summary>
    public List<ImpSounderOutput> SounderOutputs { get; private set; }

    public List<ImpAlarmPoint> AlarmPoints { get; private set; }

    /// <summary>
    /// The constructor never adds zones, so this list fills only through AddChild.
    /// </summary>
    public List<ImpAAFZone> AAFZones { get; private set; }

    /// <summary>
    /// Holds the units on a repeater's sub-loop, each built as its own ImpLoopUnit.
    /// </summary>
    public List<ImpLoopUnit> LoopUnits { get; private set; }

    /// <summary>
    /// Stays -1 unless the unit is a repeater whose source object is a Repeater4585.
    /// </summary>
    public int SubLoop { get; private set; }

    /// <summary>
    /// Returns the localized type label, or string.Empty for codes with no label, such as Repeater.
    /// SetName relies on the empty result to leave out the label prefix.
    /// </summary>
    public string GetTypeName()
    {
        // Each named code appears at most once as a case label, so the order of cases does not
        // change the result. Repeater is the only code in LoopUnitTypes without a case here.
        switch (Type)
        {
            case LoopUnitTypes.MultiSensorBase:
                return Resources.S_MultiSensor4300;
            case LoopUnitTypes.OpticalSensor:
                return Resources.S_OpticalSensor4301;
            case LoopUnitTypes.HeatSensor:
                return Resources.S_HeatSensor3308;
            case LoopUnitTypes.ManualCallPoint3333:
                return Resources.S_ManualCallPoint3333;
            case LoopUnitTypes.WirelessManualCallPoint:
                return Resources.S_WirelessManualCallPoint;
            case LoopUnitTypes.HeatDetector:
                return Resources.S_HeatDetector2340_2341;
            case LoopUnitTypes.IOUnitAAFC:
                return Resources.S_IOUnitAAFC;
            // The three-input code maps to the S_IOUnitWithTwoInputs3361 label, and the two-input
            // code to S_IOUnit3361.
            case LoopUnitTypes.IOUnitWithThreeInputs:
                return Resources.S_IOUnitWithTwoInputs3361;
            case LoopUnitTypes.ManualCallPoint2333:
                return Resources.S_ManualCallPoint2333;
            case LoopUnitTypes.SmokeDetector:
                return Resources.S_SmokeDetector2300;
            case LoopUnitTypes.WirelessSmokeDetector:
                return Resources.S_WirelessSmokeDetector;
            case LoopUnitTypes.AddressableSounderBase:
                return Resources.S_AddressableSounderBase3378;
            case LoopUnitTypes.ShortCircuitIsolator:
                return Resources.S_ShortCircuitIsolator4370;
            case LoopUnitTypes.AddressableExternalPowerSupply:
                return Resources.S_AddressableExternalPowerSupply3366;
            case LoopUnitTypes.Addressable2VoltageOutputUnit:
                return Resources.S_Addressable2VoltageOutputUnit3364;
            case LoopUnitTypes.IOUnit3361ForFanControl:
                return Resources.S_IOUnit3361ForFanControl;
            case LoopUnitTypes.AddressableBeacon:
                return Resources.S_AddressableBeacon4380;
            case LoopUnitTypes.WirelessBaseStation:
                return Resources.S_WirelessBaseStation;
            case LoopUnitTypes.WirelessLAAU:
                return Resources.S_WirelessLAAU4645;
            case LoopUnitTypes.AddressableSiren:
                return Resources.S_AddressableSiren3377;
            case LoopUnitTypes.IOUnitWithTwoInputs:
                return Resources.S_IOUnit3361;
            case LoopUnitTypes.IOUnitWith2Inputs4out:
                return Resources.S_IOUnit4460;
            // This code returns the 2304 smoke detector label, not a multi-sensor label.
            case LoopUnitTypes.MultiSensorBase4304:
                return Resources.S_SmokeDetector2304;
            case LoopUnitTypes.ZoneInterface2821:
                return Resources.S_ZoneInterface2821;
            case LoopUnitTypes.ManualCallPoint4433:
                return Resources.S_ManualCallPointWithIsolator4433;
            case LoopUnitTypes.GenericEightInEightOut:
                return Resources.S_GenericEightInEightOut;
            case LoopUnitTypes.HeatDetector9910:
                return Resources.S_HeatDetector9910;
            case LoopUnitTypes.IOMatrixBoard4582:
                return Resources.S_IOMatrixBoard4582;
            case LoopUnitTypes.IOUnit4364:
                return Resources.S_IOUnit4364;
            case LoopUnitTypes.IOUnit4461:
                return Resources.S_IOUnit4461;
            case LoopUnitTypes.IOUnit4462:
                return Resources.S_IOUnit4462;
            case LoopUnitTypes.IOUnitEightInputsEightOutputs9908:
                return Resources.S_IOUnitEightInputsEightOutputs9908;
            case LoopUnitTypes.MultiDetectorWithCO:
                return Resources.S_MultiDetectorWithCO4402;
            case LoopUnitTypes.OpticalSmokeDetector9909:
                return Resources.S_OpticalSmokeDetector9909;
            case LoopUnitTypes.OutputUnit4471:
                return Resources.S_OutputUnit4471;
            case LoopUnitTypes.PowerSupplyWithIsolator:
                return Resources.S_PowerSupplyWithIsolator4466;
            case LoopUnitTypes.ShortCircuitIsolator4415:
                return Resources.S_ShortCircuitIsolator4415;
            case LoopUnitTypes.AnalogMultiDetector4400:
                return Resources.S_AnalogMultiDetector4400;
            case LoopUnitTypes.AnalogMultiDetector4400i:
                return Resources.S_AnalogMultiDetector4400i;
            case LoopUnitTypes.AnalogSmokeDetector4401i:
                return Resources.S_AnalogSmokeDetector4401i;
            case LoopUnitTypes.AnalogPhotoelectricSmokeDetector:
                return Resources.S_AnalogPhotoelectricSmokeDetector4401;
            case LoopUnitTypes.AspectLazeer:
                return Resources.S_AspectLazeer;
            case LoopUnitTypes.AspectNitroGrizzle:
                return Resources.S_AspectNitroGrizzle;
            case LoopUnitTypes.EnhancedLightIndicator:
                return Resources.S_EnhancedLightIndicator4383;
            case LoopUnitTypes.ExitLight:
                return Resources.S_ExitLight;
            case LoopUnitTypes.Addressable2VoltageOutputUnit4464:
                return Resources.S_Addressable2VoltageOutputUnit4464;
            case LoopUnitTypes.AddressableDetectorBase:
                return Resources.S_AddressableDetectorBase2330;
            case LoopUnitTypes.AddressableSirenWithIsolator:
                return Resources.S_AddressableSirenWithIsolator4477;
            case LoopUnitTypes.AlarmDeviceUnit:
                return Resources.S_AlarmDeviceUnit9906;
            case LoopUnitTypes.PowerSupplyIsolator:
                return Resources.S_PowerSupplyIsolator9907;
            case LoopUnitTypes.IOUnitWithEightInputs:
                return Resources.S_IOUnitEigthInputs9913;
            case LoopUnitTypes.IOUnitWithFourOutputs:
                return Resources.S_IOUnitFourOutputs9912;
            case LoopUnitTypes.IOUnitWithTwoInputs9902:
                return Resources.S_IOUnitTwoInputs9902;
            case LoopUnitTypes.IOUnitWithTwoInputsTwoOutputs:
                return Resources.S_IOUnitTwoInputsTwoOutputs9904;
            case LoopUnitTypes.IOUnitWithTwoInputsAndTwoOutputs:
                return Resources.S_IOUnitTwoInputsTwoOutputs9915;
            case LoopUnitTypes.IOUnitWithTwoOutputs:
                return Resources.S_IOUnitTwoOutputs9901;
            case LoopUnitTypes.IOUnitWithZoneInterface:
                return Resources.S_IOUnitZoneInterface9903;
            case LoopUnitTypes.IOUnitWithZoneInterfaceForFourZones:
                return Resources.S_IOUnitZoneInterfaceFor4Zones9905;
            case LoopUnitTypes.ManualCallPoint9911:
                return Resources.S_ManualCallPoint9911;
            case LoopUnitTypes.OutputUnit4480:
                return Resources.S_OutputUnit4480;
            case LoopUnitTypes.OutputUnit4482:
                return Resources.S_OutputUnit4482;
            case LoopUnitTypes.VisualAlarmDevice:
                return Resources.S_VisualAlarmDevice4381;
            case LoopUnitTypes.SirenWithIsolator:
                return Resources.S_SirenWithIsolator4487;
            case LoopUnitTypes.AddressableSounderBase3379:
                return Resources.S_AddressableSounderBase3379;
            case LoopUnitTypes.AddressableSounderBase4479:
                return Resources.S_AddressableSounderBase4479;
            case LoopUnitTypes.LI4418:
                return Resources.S_LI4418;
            case LoopUnitTypes.IOUnit4461ForFanControl:
                return Resources.S_IOUnit4461ForFanControl;
            // Codes outside LoopUnitTypes, such as 50, also land here and get no label.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Despite the name, this reads a non-public instance property, not a field. If no such
    /// property exists, GetProperty returns null and the call throws NullReferenceException.
    /// </summary>
    private static TAI GetInstanceField<TAI>(object instance, string fieldName)
    {
        Type type = instance.GetType();
        // These flags match only non-public instance members, so a public or static property of
        // that name is not found.
        System.Reflection.BindingFlags bindingAttr = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
        var output = type.GetProperty(fieldName, bindingAttr);
        // The cast to TAI throws InvalidCastException if the property value has another type.
        return (TAI)output.GetValue(instance);
    }

    /// <summary>
    /// Sets Name from Type, so Type must be assigned before this runs. Detectors and call points
    /// take their first alarm point's text; simpler units take the source object's name.
    /// </summary>
    private void SetName(LoopUnit pLoopUnit)
    {
        // Three naming rules apply. The first group takes its name from the first alarm point, the
        // second from the source object's name, and Repeater adds the sub-loop number. All other
        // codes share the default rule.
        switch (Type)
        {
            case LoopUnitTypes.ZoneInterface2821:
            case LoopUnitTypes.OpticalSensor:
            case LoopUnitTypes.HeatSensor:
            case LoopUnitTypes.ManualCallPoint3333:
            case LoopUnitTypes.IOUnitWithThreeInputs:
            case LoopUnitTypes.ManualCallPoint4433:
            case LoopUnitTypes.ManualCallPoint2333:
            case LoopUnitTypes.HeatDetector:
            case LoopUnitTypes.SmokeDetector:
            case LoopUnitTypes.MultiSensorBase4304:
            case LoopUnitTypes.AnalogMultiDetector4400:
            case LoopUnitTypes.AnalogPhotoelectricSmokeDetector:
            case LoopUnitTypes.AddressableDetectorBase:
            case LoopUnitTypes.AspectLazeer:
            case LoopUnitTypes.AspectNitroGrizzle:
            case LoopUnitTypes.MultiDetectorWithCO:
            case LoopUnitTypes.AnalogMultiDetector4400i:
            case LoopUnitTypes.WirelessManualCallPoint:
            case LoopUnitTypes.AnalogSmokeDetector4401i:
            case LoopUnitTypes.WirelessSmokeDetector:
            case LoopUnitTypes.MultiSensorBase:
                {
                    // A null or empty alarm point sequence gives the type label alone. Example: a
                    // smoke detector whose first point text is "Hall 2" is named "<label>, Hall 2".
                    if (pLoopUnit.GetAlarmPoints() != null && pLoopUnit.GetAlarmPoints().Any())
                    {
                        // GetAlarmPoints is called up to three times here, so it must return the
                        // same sequence on each call. A null FreeText gives a name that ends in ",
                        // ".
                        Name = $"{GetTypeName()}, {pLoopUnit.GetAlarmPoints().First().FreeText}";
                    }
                    else
                    {
                        Name = GetTypeName();
                    }

                    // Only detector and call-point types clear ValidDescription here.
                    ValidDescription = string.Empty;
                    break;
                }
            // Every code in this group has a label in GetTypeName, so the name is always "<label>,
            // <object name>".
            case LoopUnitTypes.IOUnitWithTwoInputs:
            case LoopUnitTypes.Addressable2VoltageOutputUnit:
            case LoopUnitTypes.AddressableExternalPowerSupply:
            case LoopUnitTypes.AddressableSiren:
            case LoopUnitTypes.AddressableSounderBase:
            case LoopUnitTypes.ShortCircuitIsolator:
            case LoopUnitTypes.IOUnit3361ForFanControl:
            case LoopUnitTypes.IOUnitAAFC:
            case LoopUnitTypes.WirelessBaseStation:
            case LoopUnitTypes.AddressableBeacon:
            case LoopUnitTypes.AddressableSounderBase3379:
                {
                    Name = $"{GetTypeName()}, {m_pEBELObj.Name}";
                    break;
                }
            // A repeater's name is built from the object's name and then extended with its
            // sub-loop number.
            case LoopUnitTypes.Repeater:
                {
                    // A Repeater code on an object that is not a Repeater4585 leaves this null,
                    // and the SubLoopNumber read below throws.
                    Repeater4585 repeaterControl4585 = m_pEBELObj as Repeater4585;

                    // GetTypeName has no case for Repeater, so the else branch runs. The check
                    // keeps the naming right if a label is added later.
                    if (GetTypeName() != string.Empty)
                    {
                        Name = $"{GetTypeName()}, {m_pEBELObj.Name}";
                    }
                    else
                    {
                        Name = $"{m_pEBELObj.Name}";
                    }

                    // Appends the sub-loop number. For example, a repeater named "R1" on sub-loop
                    // 3 gets "R1, <SubLoop label> 3", with no type label, because GetTypeName has
                    // none for Repeater.
                    Name = Name + $", {Resources.S_SubLoop} {repeaterControl4585.SubLoopNumber}";
                    break;
                }
            // Covers labelled codes not listed above, ExitLight, and any unknown code.
            default:
                {
                    // Exit lights configured as emergency lights get the emergency-light label
                    // instead of their type label.
                    if (Type == LoopUnitTypes.ExitLight && (m_pEBELObj as ExitLight).LightType == ExitLightType.EmergencyLight)
                    {
                        // For the ExitLight code, m_pEBELObj is expected to be an ExitLight; the
                        // && in the test keeps the cast from running for other codes.
                        Name = $"{Resources.S_EmergencyLightMXL}, {m_pEBELObj.Name}";
                    }
                    else if (GetTypeName() != string.Empty)
                    {
                        Name = $"{GetTypeName()}, {m_pEBELObj.Name}";
                    }
                    else
                    {
                        // An unknown code such as 50 gets just the object's name, with no prefix.
                        Name = $"{m_pEBELObj.Name}";
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// All lists are created before the try block, so they are never null even when construction
    /// fails partway.
    /// </summary>
    public ImpLoopUnit(LoopUnit pLoopUnit)
        : base(pLoopUnit)
    {
        Inputs = new List<ImpInput>();
        RelayOutputs = new List<ImpRelayOutput>();
        VoltageOutputs = new List<ImpVoltageOutput>();
        SounderOutputs = new List<ImpSounderOutput>();
        AlarmPoints = new List<ImpAlarmPoint>();
        AAFZones = new List<ImpAAFZone>();
        LoopUnits = new List<ImpLoopUnit>();
        // Each failure below is caught once more and rethrown with this unit's Name, so later
        // steps can rely on Name being set for messages.
        try
        {
            Type = pLoopUnit.Type;
            // If SetName throws, Name keeps the value the base constructor gave it, and the catch
            // message uses that value.
            SetName(pLoopUnit);

            // TechNumber is filled in after SetName, so it cannot appear in the name.
            TechNumber = pLoopUnit.TechnicalNumber.ToString();

            if (pLoopUnit.GetInputs() != null)
            {
                foreach (BRARINIA.ZENRELIA.Data.Units.Input item in pLoopUnit.GetInputs())
                {
                    // The second argument is null here, whereas the board import passes an index
                    // and a line.
                    AddChild(new ImpInput(item, null));
                }
            }

            if (pLoopUnit.GetOutputs() != null)
            {
                // Outputs are split into voltage and relay lists in the order the source returns
                // them.
                foreach (BRARINIA.ZENRELIA.Data.Units.Output output in pLoopUnit.GetOutputs())
                {
                    // For the 3361 fan-control unit, the loop stops at the output with Id 1. That
                    // output and every one after it in sequence are skipped, not just that one.
                    if (pLoopUnit.Type == LoopUnitTypes.IOUnit3361ForFanControl && output.Id == 1)
                    {
                        break;
                    }

                    ImpOutputBase impOutput;
                    // Supervised outputs, and every output on the listed sounder, siren and
                    // voltage-output unit types, count as voltage outputs; all others are relays.
                    // ImpSounderOutput is never created here, so SounderOutputs stays empty.
                    if (output.IsSupervised() || pLoopUnit.Type == LoopUnitTypes.Addressable2VoltageOutputUnit || pLoopUnit.Type == LoopUnitTypes.Addressable2VoltageOutputUnit4464 || pLoopUnit.Type == LoopUnitTypes.SirenWithIsolator || pLoopUnit.Type == LoopUnitTypes.OutputUnit4480 || pLoopUnit.Type == LoopUnitTypes.OutputUnit4482 || pLoopUnit.Type == LoopUnitTypes.AddressableSounderBase3379 || pLoopUnit.Type == LoopUnitTypes.AddressableSirenWithIsolator || pLoopUnit.Type == LoopUnitTypes.AddressableSiren || pLoopUnit.Type == LoopUnitTypes.AddressableSounderBase || pLoopUnit.Type == LoopUnitTypes.WirelessSmokeDetector)
                    {
                        impOutput = new ImpVoltageOutput(output);
                    }
                    else
                    {
                        impOutput = new ImpRelayOutput(output);
                    }

                    // AddChild routes the object by its runtime type into VoltageOutputs or
                    // RelayOutputs.
                    AddChild(impOutput);
                }
            }

            if (pLoopUnit.GetAlarmPoints() != null)
            {
                // Alarm points are added to the list directly rather than through AddChild.
                foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPoint alarmPoint in pLoopUnit.GetAlarmPoints())
                {
                    ImpAlarmPoint impAlarmPoint = new ImpAlarmPoint(alarmPoint);
                    // Adding the point through AddChild would reach the same AlarmPoints list.
                    AlarmPoints.Add(impAlarmPoint);
                }
            }

            // -1 marks "not set". Only repeaters get a SubLoop value here.
            FanNumber = -1;
            SubLoop = -1;
            // The test uses the numeric code, not a type check, so a Repeater4585 object with
            // another code gets no sub-loop.
            if (pLoopUnit.Type == LoopUnitTypes.Repeater)
            {
                try
                {
                    // If the object is not a Repeater4585, SubLoop stays -1 and no sub-units are
                    // added.
                    Repeater4585 rep = pLoopUnit as Repeater4585;
                    if (rep != null)
                    {
                        SubLoop = (int)rep.SubLoopNumber;
                        // An exception while reading LoopUnits or building a sub-unit ends the
                        // loop, and the units already added stay in LoopUnits.
                        foreach (LoopUnit subUnit in rep.LoopUnits)
                        {
                            // Builds the sub-loop units recursively. A failure in any nested unit
                            // is wrapped first by the nested unit's own handler, then by the
                            // repeater message, then again by the outer one.
                            AddChild(new ImpLoopUnit(subUnit));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only Message is carried into the new exception; the original exception type
                    // and stack trace are dropped.
                    throw new Exception($"G3Import LoopUnit Repeater4585:{Name} : {ex.Message}");
                }
            }
        }
        catch (Exception ex)
        {
            // Example: a failure "X" in sub-unit "S" of repeater "R" reaches the caller as
            // "LoopUnit:R : G3Import LoopUnit Repeater4585:R : LoopUnit:S : X".
            throw new Exception($"LoopUnit:{Name} : {ex.Message}");
        }
    }

    /// <summary>
    /// The TYPE parameter must come before ID, because the ID trimming depends on LoopUnitType.
    /// </summary>
    protected override void SetParam(string strParam, string strValue)
    {
        if (strParam == "TYPE")
        {
            // This sets LoopUnitType only; Type keeps its constructor value.
            LoopUnitType = ParseType(strValue);
        }
        else if (strParam == "FANNUMBER")
        {
            // int.Parse throws FormatException on non-numeric text, and this method does not catch
            // it.
            FanNumber = int.Parse(strValue);
        }
        else if (strParam == "ID")
        {
            // TechNumber keeps the full ID padded to six digits, while the base class receives a
            // shortened address. For example, "12345" gives TechNumber "012345" and passes "45"
            // for sensor, zone-interface and call-point types, or "345" for other types.
            TechNumber = $"{int.Parse(strValue):000000}";
            // The trimming works on the raw string, not the parsed number. For example, "7" stays
            // "7", and "0045" on a sensor gives "45" while TechNumber is "000045".
            if (strValue.Length > 2)
            {
                switch (LoopUnitType)
                {
                    case LoopUnitType.AUT_SENSOR:
                    case LoopUnitType.AUT_ZI:
                    case LoopUnitType.AUT_MCP:
                        // For sensor, zone-interface and call-point types, only the last two
                        // characters are kept, so "123" becomes "23".
                        strValue = strValue.Substring(strValue.Length - 2, 2);
                        break;
                    default:
                        // For other types, a three-character value such as "123" is passed
                        // unchanged; only longer values are cut to their last three characters.
                        if (strValue.Length > 3)
                        {
                            strValue = strValue.Substring(strValue.Length - 3, 3);
                        }

                        break;
                }
            }

            // The base class receives the shortened value, while TechNumber above keeps the full
            // number.
            base.SetParam(strParam, strValue);
        }
        else
        {
            // Parameters other than TYPE, FANNUMBER and ID go to the base class unchanged.
            base.SetParam(strParam, strValue);
        }
    }

    /// <summary>
    /// Maps exported type names to LoopUnitType. Unknown names throw rather than fall back to a
    /// default.
    /// </summary>
    private LoopUnitType ParseType(string strValue)
    {
        // Matching is exact and case-sensitive, so "opt_2210" throws. The last three names map to
        // AUT_SENSOR, AUT_ZI and AUT_MCP, the only types SetParam trims to two digits.
        switch (strValue)
        {
            case "OPT_2210":
                return LoopUnitType.OPT_2210;
            case "OPT_2304":
                return LoopUnitType.OPT_2304;
            case "OPT_3304":
                return LoopUnitType.OPT_3304;
            case "AHD_2340":
                return LoopUnitType.AHD_2340;
            case "AHD_3308":
                return LoopUnitType.AHD_3308;
            case "AMD_3316":
                return LoopUnitType.AMD_3316;
            case "ION_2210":
                return LoopUnitType.ION_2210;
            case "ION_2300":
                return LoopUnitType.ION_2300;
            case "MCP_2333":
                return LoopUnitType.MCP_2333;
            case "MCP_3333":
                return LoopUnitType.MCP_3333;
            case "IO_3361":
                return LoopUnitType.IO_3361;
            case "IO_3361_FAN":
                return LoopUnitType.IO_3361_FAN;
            case "ASI_3377":
                return LoopUnitType.ASI_3377;
            case "ASB_3378":
                return LoopUnitType.ASB_3378;
            case "AOU_3364":
                return LoopUnitType.AOU_3364;
            case "EPS_3366":
                return LoopUnitType.EPS_3366;
            case "SCI_2370":
                return LoopUnitType.SCI_2370;
            case "ZI1_2226":
                return LoopUnitType.ZI1_2226;
            case "AAFC":
                return LoopUnitType.AAFC;
            case "RU4_2265":
                return LoopUnitType.RU4_2265;
            case "SU4_2262":
                return LoopUnitType.SU4_2262;
            case "ADB_2330":
                return LoopUnitType.ADB_2330;
            case "UPI_2276":
                return LoopUnitType.UPI_2276;
            case "DU_2235":
                return LoopUnitType.DU_2235;
            case "AUTRONICA_SENSOR":
                return LoopUnitType.AUT_SENSOR;
            case "AUTRONICA_ZI":
                return LoopUnitType.AUT_ZI;
            case "AUTRONICA_MCP":
                return LoopUnitType.AUT_MCP;
            default:
                // The message carries the unrecognised text, and the caller's handler can add its
                // own context around it.
                throw new Exception($"No LoopUnitType for {strValue}");
        }
    }

    /// <summary>
    /// Sorts children by runtime type into the matching list; unrecognised kinds are passed to the
    /// base class.
    /// </summary>
    protected override void AddChild(EBLG3Import pObject)
    {
        // The first matching check wins, so an object whose type derives from more than one of
        // these classes lands in the earlier list.
        if (pObject is ImpInput)
        {
            Inputs.Add((ImpInput)pObject);
        }
        else if (pObject is ImpRelayOutput)
        {
            RelayOutputs.Add((ImpRelayOutput)pObject);
        }
        else if (pObject is ImpVoltageOutput)
        {
            VoltageOutputs.Add((ImpVoltageOutput)pObject);
        }
        else if (pObject is ImpSounderOutput)
        {
            SounderOutputs.Add((ImpSounderOutput)pObject);
        }
        else if (pObject is ImpAlarmPoint)
        {
            AlarmPoints.Add((ImpAlarmPoint)pObject);
        }
        else if (pObject is ImpAAFZone)
        {
            AAFZones.Add((ImpAAFZone)pObject);
        }
        else if (pObject is ImpLoopUnit)
        {
            // In the shown code, repeater sub-units built by the constructor arrive here.
            LoopUnits.Add((ImpLoopUnit)pObject);
        }
        else
        {
            // Kinds not listed here are handled by the base class's AddChild.
            base.AddChild(pObject);
        }
    }
}
