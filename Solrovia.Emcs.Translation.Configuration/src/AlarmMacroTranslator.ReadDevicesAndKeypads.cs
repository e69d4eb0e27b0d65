/*
 * Turns fields of a legacy AlarmMacro binary block into macro rule conditions and actions for
 * areas, time schedules, controllers, IO devices, Inovonics points, SpiderLock devices and
 * keypads. Each condition builder creates a condition and sets StatusTransition to Exit when
 * NegateCondition is set, otherwise Enter. It then resolves an object id and adds the condition to
 * the supplied MacroRuleCollection. Action translation is split into a *ActionType helper, which
 * picks the category or operation from the action code, and a *ActionValue helper, which resolves
 * the target from ActionValue; both change the action passed in. Objects are resolved through
 * IObjectCache, from the local site or, when remoteSite is above zero, from another site's
 * objects.
 */
using System.Linq;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.Diagnostics.Exceptions;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed partial class AlarmMacroTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Fills action.Areas from the block, reading ActionValue in one of two ways by action
        /// code: as one area number for AreaSecurityLevel and AreaStatus, or as an area bitmask for
        /// the group, arming and suppression codes. Any other code leaves the action untouched. It
        /// reads the instance member useThirtyTwoAreas, so unlike its static neighbours it needs a
        /// translator instance.
        /// </summary>
        void setAreaActionValue(AreaAction action, AlarmMacroAction actionType, AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite = 0)
        {
            if (actionType == AlarmMacroAction.AreaSecurityLevel || actionType == AlarmMacroAction.AreaStatus)
            {
                // Only the security-level action copies SecurityLevel; AreaStatus keeps whatever
                // SecurityLevel the action already had.
                if (actionType == AlarmMacroAction.AreaSecurityLevel)
                    action.SecurityLevel = (AreaSecurityLevel) binaryBlock.SecurityLevel;

                // ActionValue is nullable, and .Value throws InvalidOperationException when the
                // block carries no value.
                int areaNo = binaryBlock.ActionValue.Value;

                // The remote path scans another site's areas for a matching LogicalId, and the
                // local path looks the number up directly. Here the number is used as stored, with
                // no +1 shift as in the bitmask path below.
                Area area = remoteSite > 0 ?
                    objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.Area).Where(a => a.LogicalId == areaNo).FirstOrDefault() as Area :
                    objectCache.GetAlveVik(areaNo, OpenAlveVikType.Area) as Area;

                // An area number that resolves to nothing is dropped silently, so the action can
                // end with an empty Areas list.
                if (area != null)
                    action.Areas.Add(area.LogicalId);
            }
            else
                switch (actionType)
                {
                    case AlarmMacroAction.EnableAreaGroup0:
                    case AlarmMacroAction.DisableAreaGroup0:
                    case AlarmMacroAction.ForceArmAreaGroup0:
                    case AlarmMacroAction.ForceDisarmAreaGroup0:
                    case AlarmMacroAction.EnableAreaGroup1:
                    case AlarmMacroAction.DisableAreaGroup1:
                    case AlarmMacroAction.ForceArmAreaGroup1:
                    case AlarmMacroAction.ForceDisarmAreaGroup1:
                    case AlarmMacroAction.EnableAreaGroup2:
                    case AlarmMacroAction.DisableAreaGroup2:
                    case AlarmMacroAction.ForceArmAreaGroup2:
                    case AlarmMacroAction.ForceDisarmAreaGroup2:
                    case AlarmMacroAction.EnableAreaGroup3:
                    case AlarmMacroAction.DisableAreaGroup3:
                    case AlarmMacroAction.ForceArmAreaGroup3:
                    case AlarmMacroAction.ForceDisarmAreaGroup3:
                    case AlarmMacroAction.ResetAreaSecurityState:
                    case AlarmMacroAction.AreaControlLevelForArmingMode:
                    case AlarmMacroAction.ActivateArming:
                    case AlarmMacroAction.ResetArming:
                    case AlarmMacroAction.SuppressAlarmProcessing:
                    case AlarmMacroAction.DisableAccessControlSystemOnAssociatedAreas:
                    case AlarmMacroAction.DefaultAreaIntrusion:
                        // All these codes carry a set of areas rather than a single area, one bit
                        // per area.
                        System.Collections.BitArray areas=null;
                        // With thirty-two areas the block's own 32-bit set is used. Otherwise only
                        // the low byte of ActionValue is taken, giving 8 bits: values above 255
                        // lose their high bits, and a null ActionValue makes the byte conversion
                        // throw.
                        if (useThirtyTwoAreas)
                        {
                            areas = binaryBlock.ThirtyTwoAreas;
                        }
                        else
                        {
                            areas = new System.Collections.BitArray(new byte[] { (byte)binaryBlock.ActionValue });
                        }
                        // BitArray built from a byte puts its least significant bit at index 0.
                        // For example, an ActionValue of 5 (binary 101) sets indexes 0 and 2,
                        // which become areas 1 and 3.
                        for (int i = 0; i < areas.Length; i++)
                        {
                            if (areas[i])
                            {
                                int areaNo = i + 1;  // Legacy migration file stores a zero based index for the area but the new app server needs a base 1 index
                                Area area = remoteSite > 0 ?
                                    objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.Area).Where(a => a.LogicalId == areaNo).FirstOrDefault() as Area :
                                    objectCache.GetAlveVik(areaNo, OpenAlveVikType.Area) as Area;

                                if (area != null)
                                    action.Areas.Add(area.LogicalId);
                            }
                        }
                        break;
                }
        }

        /// <summary>
        /// ExpressionValue is used directly as the schedule's object id, with no lookup against the
        /// cache, so the condition is added even if no such schedule exists.
        /// </summary>
        static void setTimeScheduleCondition(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock)
        {
            TimeScheduleCondition c = new TimeScheduleCondition();
            c.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.Exit : StatusConditionTransition.Enter;

            int expressionValue = (int)binaryBlock.ExpressionValue;
            c.ObjectId = expressionValue;

            ruleCollection.Add(c);
        }

        /// <summary>
        /// The macro type selects which controller status kind the condition watches, and
        /// ExpressionValue is read as the enum matching that kind. A get*Status helper then fills
        /// the condition's sub-object with it. Types other than these three still add the
        /// condition, with StatusType left at its default.
        /// </summary>
        static void setControllerCondition(MacroRuleCollection ruleCollection, AlarmMacroType type, AlarmMacro binaryBlock)
        {
            ControllerCondition c = new ControllerCondition();
            c.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.Exit : StatusConditionTransition.Enter;

            switch (type)
            {
                case AlarmMacroType.ControllerGraphicsStatus:
                    c.StatusType = ControllerStatusType.Graphic;
                    getGraphicStatus(c.GraphicStatus,(AlarmMacroGraphicStatus)binaryBlock.ExpressionValue);
                    break;
                case AlarmMacroType.ControllerNetworkStatus:
                    c.StatusType = ControllerStatusType.Network;
                    getNetworkStatus(c.NetworkStatus,(AlarmMacroNetworkStatus)binaryBlock.ExpressionValue);
                    break;
                case AlarmMacroType.ControllerPanelStatus:
                    c.StatusType = ControllerStatusType.Panel;
                    getPanelStatus(c.PanelStatus,(AlarmMacroPanelStatus)binaryBlock.ExpressionValue);
                    break;
            }
            ruleCollection.Add(c);
        }

        /// <summary>
        /// Maps the action code to a controller category; any code not listed leaves
        /// ControllerCategory unchanged.
        /// </summary>
        static void setControllerActionType(ControllerAction action, AlarmMacroAction actionType)
        {
            switch (actionType)
            {
                case AlarmMacroAction.EnableAction:
                    action.ControllerCategory = ControllerActionCategory.Upgrade;
                    break;
                case AlarmMacroAction.ResetController:
                    action.ControllerCategory = ControllerActionCategory.Reset;
                    break;
            }
        }

        /// <summary>
        /// For EnableAction and ResetController, an ActionValue of 0 gives Exit and any other value
        /// gives Enter. A null ActionValue also gives Enter, because null == 0 is false for int?.
        /// </summary>
        static void setControllerActionValue(ControllerAction action, AlarmMacroAction actionType, AlarmMacro binaryBlock)
        {
            int? operationType = binaryBlock.ActionValue;
            switch (actionType)
            {
                case AlarmMacroAction.EnableAction:
                case AlarmMacroAction.ResetController:
                    if (operationType == 0)
                        action.StatusTransition = StatusConditionTransition.Exit;
                    else
                        action.StatusTransition = StatusConditionTransition.Enter;
                    break;
            }
        }

        /// <summary>
        /// Finds the IO device for the block by comparing each device's legacy hardware address
        /// with DeviceAddress. Only objects whose runtime type is exactly Device are scanned, so
        /// subclasses are skipped. The first match wins. If nothing matches, no condition is added.
        /// </summary>
        static void setDeviceCondition(MacroRuleCollection ruleCollection, AlarmMacroType type, AlarmMacro binaryBlock, IObjectCache objectCache)
        {
            IODeviceCondition c = new IODeviceCondition();
            c.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.Exit : StatusConditionTransition.Enter;

            Device device = null;
            foreach (Device d in objectCache.GetAlveVikLookup(OpenAlveVikType.Device).Values.Where(d => d.GetType() == typeof(Device)).Cast<Device>())
            {
                // getLegacyPhysicalAddress returns 0 for unlisted hardware, so a block with
                // DeviceAddress 0 can match such a device.
                if (getLegacyPhysicalAddress(d) == binaryBlock.DeviceAddress)
                {
                    device = d;
                    break;
                }
            }
            if (device == null)
                return;

            c.ObjectId = device.LogicalId;
            // Types other than these two still add the condition, with DeviceStatus left at its
            // default.
            switch (type)
            {
                case AlarmMacroType.DeviceInTamper:
                    c.DeviceStatus = DeviceStatus.Tampered;
                    break;
                case AlarmMacroType.DeviceOff:
                    c.DeviceStatus = DeviceStatus.Deactivated;
                    break;
            }

            ruleCollection.Add(c);
        }

        /// <summary>
        /// Reads the address from the hardware-specific object that matches the device's
        /// HardwareType. It returns 0 when the type is not listed or when DeviceHardware is not of
        /// the expected class for that type.
        /// </summary>
        static int getLegacyPhysicalAddress(Device device)
        {
            int address = 0;

            switch (device.HardwareType)
            {
                case HardwareType.P1064CardReader:
                    DeviceSolrovia1064Cri cr = device.DeviceHardware as DeviceSolrovia1064Cri;
                    if (cr != null)
                        address = cr.Address;
                    break;
                case HardwareType.P1064IoModule:
                    DeviceSolrovia1064IO io = device.DeviceHardware as DeviceSolrovia1064IO;
                    if (io != null)
                        address = io.Address;
                    break;
                case HardwareType.P1065SigsModule:
                    DeviceSolrovia1065 oldSigs = device.DeviceHardware as DeviceSolrovia1065;
                    if (oldSigs != null)
                        address = oldSigs.Address;
                    break;
                case HardwareType.P1067Relay8:
                    DeviceSolrovia1067 relay = device.DeviceHardware as DeviceSolrovia1067;
                    if (relay != null)
                        address = relay.Address;
                    break;
                case HardwareType.P1068IPCamera:
                    DeviceSolrovia1068 ipCamera = device.DeviceHardware as DeviceSolrovia1068;
                    if (ipCamera != null)
                        address = ipCamera.Address;
                    break;
                case HardwareType.P1076CindionCardReader:
                    DeviceSolrovia1076Cri ccr = device.DeviceHardware as DeviceSolrovia1076Cri;
                    if (ccr != null)
                        address = ccr.Address;
                    break;
                case HardwareType.P1076CindionIoModule:
                    DeviceSolrovia1076IO cio = device.DeviceHardware as DeviceSolrovia1076IO;
                    if (cio != null)
                        address = cio.Address;
                    break;
                case HardwareType.InovonicsModule:
                    DeviceSolroviaInovonic inovonic = device.DeviceHardware as DeviceSolroviaInovonic;
                    if (inovonic != null)
                        address = inovonic.Address;
                    break;
                case HardwareType.P8501ConditionMonitor:
                    DeviceSolrovia8501 monitor = device.DeviceHardware as DeviceSolrovia8501;
                    if (monitor != null)
                        address = monitor.Address;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Overload for Inovonics points, which are matched by point number instead of address. It
        /// accepts only Inovonics modules with a G2 receiver whose LogicalDeviceNumber equals
        /// PointNumber, and uses the first such device. It adds nothing when there is no match.
        /// </summary>
        static void setDeviceCondition(MacroRuleCollection ruleCollection, AlarmMacro binaryBlock, IObjectCache objectCache)
        {
            IODeviceCondition c = new IODeviceCondition();
            c.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.Exit : StatusConditionTransition.Enter;


            Device device = null;
            foreach (Device d in objectCache.GetAlveVikLookup(OpenAlveVikType.Device).Values.Where(d => d.GetType() == typeof(Device)).Cast<Device>())
            {
                if (d.HardwareType == HardwareType.InovonicsModule)
                {
                    DeviceSolroviaInovonic inovonic = d.DeviceHardware as DeviceSolroviaInovonic;
                    if (inovonic != null && inovonic.ReceiverType == InovonicReceiverType.G2 && inovonic.InovonicsGeneralParameterSetting.LogicalDeviceNumber == binaryBlock.PointNumber)
                    {
                        device = d;
                        break;
                    }
                }
            }

            if (device == null)
                return;

            c.ObjectId = device.LogicalId;
            // Status comes from the block's point alarm type here, not from the macro type as in
            // the address-based overload.
            setPointTypeAlarm(c, binaryBlock.PointTypeAlarm);

            ruleCollection.Add(c);
        }

        /// <summary>
        /// Only tamper and bypass map to a status; other alarm types leave DeviceStatus unchanged.
        /// </summary>
        static void setPointTypeAlarm(IODeviceCondition condition, AlarmMacroPointTypeAlarm type)
        {
            switch (type)
            {
                case AlarmMacroPointTypeAlarm.PointInTamper:
                    condition.DeviceStatus = DeviceStatus.Tampered;
                    break;
                case AlarmMacroPointTypeAlarm.PointBypassed:
                    condition.DeviceStatus = DeviceStatus.Deactivated;
                    break;
            }
        }

        /// <summary>
        /// Lock and the second lock code set LockerOperation, with LockerStatusLock2 mapping to
        /// Unlock, while the normal and alarm codes set LockerStatus instead. Each code sets only
        /// one of these two properties.
        /// </summary>
        static void setDeviceActionType(DeviceAction action, AlarmMacroAction actionType)
        {
            switch (actionType)
            {
                case AlarmMacroAction.LockerStatusLock:
                    action.LockerOperation = LockerOperation.Lock;
                    break;
                case AlarmMacroAction.LockerStatusNormal:
                    action.LockerStatus = LockerStatusType.Normal;
                    break;
                case AlarmMacroAction.LockerStatusAlarmLock:
                    action.LockerStatus = LockerStatusType.Alarm;
                    break;
                case AlarmMacroAction.LockerStatusLock2:
                    action.LockerOperation = LockerOperation.Unlock;
                    break;
            }
        }

        /// <summary>
        /// For locker actions, ActionValue holds a GPIP number. The target is the SpiderLock device
        /// that uses that GPIP, found in two steps: first the GPIP, then the lock that references
        /// it. Other action codes are ignored, and ActionValue.Value throws when it is null.
        /// </summary>
        static void setDeviceActionValue(DeviceAction action, AlarmMacroAction actionType, AlarmMacro binaryBlock, IObjectCache objectCache, int remoteSite=0)
        {
            switch (actionType)
            {
                case AlarmMacroAction.LockerStatusLock:
                case AlarmMacroAction.LockerStatusNormal:
                case AlarmMacroAction.LockerStatusAlarmLock:
                case AlarmMacroAction.LockerStatusLock2:

                    // First find the GPIP
                    int gpipNo = binaryBlock.ActionValue.Value;
                    Gpip gpip = remoteSite > 0 ?
                        objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.Gpip).Where(g => g.LogicalId == gpipNo).FirstOrDefault() as Gpip :
                        objectCache.GetAlveVik(gpipNo, OpenAlveVikType.Gpip) as Gpip;
                    if (gpip != null)

                        // Now find the SpiderLock that is using the GPIP
                        {
                            // Takes the first SpiderLock whose GpipUsedBySpiderLock refers to the
                            // resolved GPIP, searching the other site's devices or the local
                            // device lookup according to remoteSite.
                            Device device = remoteSite > 0 ? objectCache.GetAlveVikOfAnotherSite(remoteSite, OpenAlveVikType.Device).
                                OfType<Device>().Where(d => d.HardwareType == HardwareType.SpiderLock && ((DeviceSpiderLock)d.DeviceHardware).GpipUsedBySpiderLock == gpip.Id).FirstOrDefault() :
                                objectCache.GetAlveVikLookup(OpenAlveVikType.Device).Values.OfType<Device>().
                                Where(d => d.HardwareType == HardwareType.SpiderLock && ((DeviceSpiderLock)d.DeviceHardware).GpipUsedBySpiderLock == gpipNo).FirstOrDefault();

                            // When no GPIP or SpiderLock is found, ObjectId keeps its previous
                            // value.
                            if (device != null)
                                action.ObjectId = device.LogicalId;
                        }
                    break;
            }
        }

        /// <summary>
        /// DeviceAddress is used directly as the keypad object id without a cache lookup. Only
        /// tamper and bypass types set DeviceStatus; any other type adds the condition with the
        /// default status.
        /// </summary>
        static void setKeypadCondition(MacroRuleCollection ruleCollection, AlarmMacroType type, AlarmMacro binaryBlock)
        {
            KeypadCondition c = new KeypadCondition();
            c.StatusTransition = binaryBlock.NegateCondition ? StatusConditionTransition.Exit : StatusConditionTransition.Enter;

            c.ObjectId = binaryBlock.DeviceAddress;
            switch (type)
            {
                case AlarmMacroType.KeypadInTamper:
                    c.DeviceStatus = DeviceStatus.Tampered;
                    break;
                case AlarmMacroType.KeypadBypassed:
                    c.DeviceStatus = DeviceStatus.Deactivated;
                    break;
            }

            ruleCollection.Add(c);
        }

        /// <summary>
        /// The action codes come in pairs that share one keypad category and differ only in
        /// StatusTransition. Blocking shutdown gives Exit and shutting down gives Enter. The
        /// card-id notification code gives Exit and the PIN display reset code gives Enter, both
        /// under ShowLastSwipedCardNumber. Unlisted codes leave the action unchanged.
        /// </summary>
        static void setKeypadActionType(KeypadAction action, AlarmMacroAction actionType)
        {
            switch (actionType)
            {
                case AlarmMacroAction.BlockKeypadShutdown:
                    action.KeypadCategory=KeypadActionCategory.Shutdown;
                    action.StatusTransition = StatusConditionTransition.Exit;
                    break;
                case AlarmMacroAction.ShutdownKeypad:
                    action.KeypadCategory = KeypadActionCategory.Shutdown;
                    action.StatusTransition= StatusConditionTransition.Enter;
                     break;
                case AlarmMacroAction.DisplayProxWiegandCardIdNotification:
                    action.KeypadCategory = KeypadActionCategory.ShowLastSwipedCardNumber;
                    action.StatusTransition = StatusConditionTransition.Exit;
                     break;
                case AlarmMacroAction.GeneratePinsResetKeypadDisplay:
                    action.KeypadCategory = KeypadActionCategory.ShowLastSwipedCardNumber;
                    action.StatusTransition = StatusConditionTransition.Enter;
                     break;
            }
        }
    }
}
