/*
 * Reports that a distributed pool changed size, carrying the pool number and its new and old
 * lengths. Pools names the pool numbers; only the five output activation pools, 15 to 19, have
 * texts and are flagged for the fire alarm log. EventDescription picks an activated text when the
 * new length is above zero and a deactivated text when it is zero. A pool that goes from empty to
 * filled therefore reads as an activation.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_3
{
  public class LocalDistributedPoolChangedMessage : Message
  {
    /// <summary>
    /// Pool numbers as carried in the single PoolNumber byte. Values run from 0 to 40 and then 253
    /// to 255. A byte with no named member still casts to this type and simply matches no case.
    /// </summary>
    public enum Pools
    {
      FireConfiguration_NoPool = 0,
      FireConfiguration_FireAlarmDeviationPool = 1,
      FireConfiguration_PreFireAlarmDeviationPool = 2,
      FireConfiguration_FaultDeviationPool = 3,
      FireConfiguration_BlockDeviationPool = 4,
      FireConfiguration_BlockAlarmZoneDeviationPool = 5,
      FireConfiguration_BlockOutputDeviationPool = 6,
      FireConfiguration_BlockInterlockingOutputDeviationPool = 7,
      FireConfiguration_LoopOrInputDisconnectedDeviationPool = 8,
      FireConfiguration_AlarmDevicesOffDeviationPool = 9,
      FireConfiguration_EvacuateKeyDeviationPool = 10,
      FireConfiguration_TimeChannelDeviationPool = 11,
      FireConfiguration_DoorDeviationPool = 12,
      FireConfiguration_TestModeAlarmZoneDeviationPool = 13,
      FireConfiguration_TechnicalWarningDeviationPool = 14,
      FireConfiguration_ATROutputActivatedPool = 15,
      FireConfiguration_ControlOutputActivatedPool = 16,
      FireConfiguration_VentilationOutputActivatedPool = 17,
      FireConfiguration_ExtinguisherOutputActivatedPool = 18,
      FireConfiguration_AlarmDevicesOutputActivatedPool = 19,
      FireConfiguration_NeutralOutputActivatedPool = 20,
      FireConfiguration_FTROutputActivatedPool = 21,
      FireConfiguration_DirtySensorPool = 22,
      FireConfiguration_ActivatedAlarmTransmitterInputPointDeviationPool = 23,
      FireConfiguration_ActivatedExtinguisherInputPointDeviationPool = 24,
      FireConfiguration_ActivatedVentilationInputPointDeviationPool = 25,
      FireConfiguration_MainsFaultInputPointDeviationPool = 26,
      FireConfiguration_EvacuateInputPointDeviationPool = 27,
      FireConfiguration_LocalInputPointDeviationPool = 28,
      FireConfiguration_InterlockingCombinationDeviationPool = 29,
      FireConfiguration_AlertAnnunciationDisabledDeviationPool = 30,
      FireConfiguration_OutputForcedActiveDeviationPool = 31,
      FireConfiguration_ActivatedFaultTransmitterInputPointDeviationPool = 32,
      FireConfiguration_FaultWarningRoutingEquipmentFaultInputPointDeviationPool = 33,
      FireConfiguration_ExtinguishingSystemFaultInputPointDeviationPool = 34,
      FireConfiguration_KeyCabinetInputPointDeviationPool = 35,
      FireConfiguration_AlertAnnunciationFunctionVirtualInputDeviationPool = 36,
      FireConfiguration_SensitiveFaultDetectionActiveDeviationPool = 37,
      FireConfiguration_ServiceModeForBaseStationDeviationPool = 38,
      FireConfiguration_SynchronizeBlockByTCAlarmPointDeviationPool = 39,
      FireConfiguration_InhibitOutputDisablementDeviationPool = 40,
      FireConfiguration_AlarmPointBlockedByTCDeviationPool = 253,
      FireConfiguration_AAFZoneAlarmDeviationPool = 254,
      FireConfiguration_LocalFaultDeviationPool = 255
    }

    public byte PoolNumber { get; set; }

    /// <summary>
    /// Pool length after the change. Zero means the pool is now empty, which selects the
    /// deactivated texts.
    /// </summary>
    public ushort NewLength { get; set; }

    public ushort OldLength { get; set; }

    /// <summary>
    /// Empty message with id 0x2AA7; all three fields start at zero.
    /// </summary>
    public LocalDistributedPoolChangedMessage() : base(0x2AA7)
    {}

    /// <summary>
    /// Reads five bytes after the base header: the pool number, then the two-byte new length and
    /// the two-byte old length.
    /// </summary>
    public LocalDistributedPoolChangedMessage(ByteArrayReader theData) : base(theData)
    {
      PoolNumber = theData.NextByte();
      NewLength = theData.NextWord();
      OldLength = theData.NextWord();
    }

    public override string EventDescription
    {
      get
      {
        // Only whether NewLength is above zero matters. Example: pool 16 with NewLength 3 returns
        // the activated control outputs text, and the same pool with NewLength 0 returns the
        // deactivated text.
        if(NewLength > 0)
        {
          switch (( Pools ) PoolNumber)
          {
            case Pools.FireConfiguration_ATROutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.ActivatedFireAlarmTransmittersPattern;
            case Pools.FireConfiguration_ControlOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.ActivatedControlOutputsPattern;
            case Pools.FireConfiguration_VentilationOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.ActivatedFireVentilationOutputsPattern;
            case Pools.FireConfiguration_ExtinguisherOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.ActivatedExtinguisherOutputsPattern;
            case Pools.FireConfiguration_AlarmDevicesOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.ActivatedAlarmDevicesPattern;
            default:
              // Pools outside 15 to 19 get a fixed English text with the number. For example, pool
              // 22 gives "Undefined activation text for Pool No. 22".
              return "Undefined activation text for Pool No. " + PoolNumber.ToString();
          }
        }
        else
        {
          switch (( Pools ) PoolNumber)
          {
            case Pools.FireConfiguration_ATROutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.DeactivatedFireAlarmTransmittersPattern;
            case Pools.FireConfiguration_ControlOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.DeactivatedControlOutputsPattern;
            case Pools.FireConfiguration_VentilationOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.DeactivatedFireVentilationOutputsPattern;
            case Pools.FireConfiguration_ExtinguisherOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.DeactivatedExtinguisherOutputsPattern;
            case Pools.FireConfiguration_AlarmDevicesOutputActivatedPool:
              return ControlUnitTexts.Latest.Texts.DeactivatedAlarmDevicesPattern;
            default:
              // Same fallback text as in the activated branch, also for pools whose length dropped
              // to zero.
              return "Undefined activation text for Pool No. " + PoolNumber.ToString();
          }
        }
      }
    }

    public override bool IsLoggedByFireAlarm
    {
      get
      {
        // True exactly for pools 15 to 19, the same set that has localized texts in
        // EventDescription. Keep the two lists in step.
        Pools pool = (Pools) PoolNumber;
        return pool == Pools.FireConfiguration_ATROutputActivatedPool ||
               pool == Pools.FireConfiguration_ControlOutputActivatedPool ||
               pool == Pools.FireConfiguration_VentilationOutputActivatedPool ||
               pool == Pools.FireConfiguration_ExtinguisherOutputActivatedPool ||
               pool == Pools.FireConfiguration_AlarmDevicesOutputActivatedPool;
      }
    }
  }
}
