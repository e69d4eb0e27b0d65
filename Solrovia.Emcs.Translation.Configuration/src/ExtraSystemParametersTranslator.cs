namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Messaging;
    using Exceptions;
    using ResourceManagement;

    /// <summary>Translator for Extra System Parameters Message 105X</summary>
    public sealed class ExtraSystemParametersTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>DB configuration reader</summary>
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>Initializes a new instance of the <see cref="ExtraSystemParametersTranslator" /> class.</summary>
        /// <param name="configurationReader">DB configuration reader</param>
        public ExtraSystemParametersTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Translate the extra system parameter bit field to OpenPac controller / area / keypad / output / input / device object(s).
        /// </summary>
        /// <param name="configuration">extra system parameter configuration</param>
        /// <param name="objectCache">system object cache</param>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            ExtraSystemParametersBase binaryBlock = (ExtraSystemParametersBase)configuration;

            // set controller properties
            Controller controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            // Each setter below tolerates a null argument, so a cache missing any object type
            // still lets the other types be updated.
            setControllerProperties(controller, binaryBlock);

            // get all devices
            var devices = objectCache.GetAlveVikLookup(OpenAlveVikType.Device).Values;
            // Every cached device, input, keypad, area and output receives the same panel-wide
            // values, since the block holds one copy of each.
            setDeviceProperties(devices, binaryBlock);

            // get all inputs
            var inputs = objectCache.GetAlveVikLookup(OpenAlveVikType.Input).Values;
            setInputProperties(inputs, binaryBlock);

            // get all keypad
            var keypads = objectCache.GetAlveVikLookup(OpenAlveVikType.Keypad).Values;
            setKeypadProperties(keypads, binaryBlock);

            // get all area
            var areas = objectCache.GetAlveVikLookup(OpenAlveVikType.PowerArea).Values;
            setAreaProperties(areas, binaryBlock);

            // get all output
            var outputs = objectCache.GetAlveVikLookup(OpenAlveVikType.Output).Values;
            setOutputProperties(outputs, binaryBlock);
        }

        /// <summary>
        /// Create Extra System Parameters Message
        /// </summary>
        /// <param name="configuration">OpenSolrovia <see cref="Site" /> configuration</param>
        /// <returns>One item collection containing Extra System Parameters Message</returns>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            Site site = configuration as Site;
            if (site == null)
            {
                throw new ArgumentNullException("configuration");
            }

            if (this.configurationReader == null)
            {
                throw new SolroviaException("configurationReader is null");
            }

            DataTable cDetails = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);
            Controller controller = (Controller)this.configurationReader.ReadConfigurationData((long)cDetails.Rows[0]["Id"]);

            ExtraSystemParametersBase binaryBlock = null;
            // Only the Enhanced operating mode gets the enhanced block layout; every other mode
            // uses the standard layout.
            if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced)
            {
                binaryBlock = new ExtraSystemParametersEnhancedMode();
            }
            else
            {
                binaryBlock = new ExtraSystemParameters();    
            }
            
            // area.
            this.getArea(site.SiteNumber, binaryBlock, controller.AlarmPanelOperatingMode);

            // keypad.
            this.getKeypad(site.SiteNumber, binaryBlock);

            // device.
            this.getDevice(site.SiteNumber, binaryBlock);

            // input.
            this.getInput(site.SiteNumber, binaryBlock);

            // controller.
            this.getController(site.SiteNumber, binaryBlock, controller);

            // output.
            this.getOutput(site.SiteNumber, binaryBlock);

            var singleMessage = new List<ObjectBase>();
            singleMessage.Add(binaryBlock);
            return new ReadOnlyCollection<ObjectBase>(singleMessage);
        }

        /// <summary>Get all area from connected controllers and set all mapped area specific attributes</summary>
        /// <param name="siteNumber">site number</param>
        /// <param name="binaryBlock">binary block to have area set</param>
        /// <param name="mode">operating mode for the panel</param>
        private void getArea(long siteNumber, ExtraSystemParametersBase binaryBlock, AlarmPanelOperatingMode mode)
        {
            // A null or empty area list leaves every area field of the block at its default.
            var areas = this.configurationReader.GetAllAreas(siteNumber);
            if (areas != null && areas.Count > 0)
            {
                bool isCommonPropertyRead = false;
                foreach (Area a in areas)
                {
                    // These values are panel-wide in the message but stored on each Area, so only
                    // the first area in enumeration order supplies them.
                    if (!isCommonPropertyRead)
                    {
                        // Get the common properties - first area instance is more than enough.
                        binaryBlock.DurationForTestMode = (int)a.AtmPredelay.TotalMinutes;
                        binaryBlock.AlarmConfirmTimer = (int)a.AlarmConfirmTime.TotalMinutes;
                        // Zero or less means no confirmation output is configured, so the block
                        // keeps its default output id.
                        if (a.AlarmConfirmOutput > 0)
                        {
                            Output output = (Output)this.configurationReader.ReadConfigurationData(a.AlarmConfirmOutput);
                            if (output != null)
                                binaryBlock.AlarmConfirmationOutput = output.LogicalId;
                        }
                         
                        // Seconds here, unlike the two minute-based timers above;
                        // setAreaProperties rebuilds it with the same unit.
                        binaryBlock.AbortWindowTime = (int)a.AbortWindowTime.TotalSeconds;
                        // The message stores the inverted flag, so true on the Area becomes false
                        // in the block.
                        binaryBlock.DoNotDisplayTestResult = !a.DisplayTestResult;
                        binaryBlock.PreventAutoIsolation = a.PreventAutoIsolation;
                        binaryBlock.ExtendedLateWorkForArea1 = a.ExtendedLateWorkForArea1Only;
                        binaryBlock.EngineeringModeRequiresStaffToLogOnFirst = a.EngineeringModeRequiresStaffToLogOnFirst;
                        binaryBlock.PreventAutoSetWhenAreaInAlarm = a.PreventSetAutosetWhenInAlarm;
                        binaryBlock.PowerCommunicationAlarmsAsTamper = a.PowerCommAlarmsAsTamper;
                        binaryBlock.PowerAlarmsAsTamper = a.PowerAlarmsAsTamper;

                        isCommonPropertyRead = true;
                    }

                    // No bit field to store anything beyond 32 areas.
                    if (a.LogicalId > (mode == AlarmPanelOperatingMode.Enhanced ? 32 : 8))
                    {
                        continue;
                    }

                    binaryBlock.SetAmbushArea(a.LogicalId, a.EnableAmbushArea);
                    binaryBlock.SetAlarmConfirmationArea(a.LogicalId, a.EnableAlarmConfirmation); 
                    // Inverted: CID/SIA reporting on means the inhibit bit is cleared.
                    binaryBlock.SetInhibitReporting(a.LogicalId, !a.CidSiaReporting);
                    binaryBlock.SetF3Allowed(a.LogicalId, a.F3ToTrigger);
                    binaryBlock.SetF4Allowed(a.LogicalId, a.F4ToTrigger);
                    binaryBlock.SetMultipleShift(a.LogicalId, a.MultipleShifts);
                }
            }
        }

        /// <summary>Get all device from connected controllers and set all mapped device specific attributes</summary>
        /// <param name="siteNumber">site number</param>
        /// <param name="binaryBlock">binary block to have device supervision window etc set</param>
        private void getDevice(long siteNumber, ExtraSystemParametersBase binaryBlock)
        {
            // A single representative object holds the site-wide values; null leaves the block
            // defaults in place.
            Device device = this.configurationReader.GetCommonProperties<Device>(siteNumber);
            if (device != null)
            {
                binaryBlock.InovonicsSupervisionWindow = device.InovonicsSupervisionWindow;
                binaryBlock.InovonicsApplicationId = device.InovonicsApplicationId;
            }
        }

        /// <summary>Get all inputs from connected controllers and set all mapped input specific attributes</summary>
        /// <param name="siteNumber">site number</param>
        /// <param name="binaryBlock">binary block to have input isolation specific flags set</param>
        private void getInput(long siteNumber, ExtraSystemParametersBase binaryBlock)
        {
            Input input = this.configurationReader.GetCommonProperties<Input>(siteNumber);
            if (input != null)
            {
                binaryBlock.MaxNumberOfIsolatedInputs = input.MaxNoOfIsolatedInputs;
                binaryBlock.LatchTamperAlarms = input.LatchTamperAlarms;
                binaryBlock.ReportLatchTamperAlarms = input.ReportLatchTamperAlarms;
            }
        }

        /// <summary>Get all keypad from connected controllers and set all mapped keypad specific attributes</summary>
        /// <param name="siteNumber">site number</param>
        /// <param name="binaryBlock">binary block to have keypad specific attributes set</param>
        private void getKeypad(long siteNumber, ExtraSystemParametersBase binaryBlock)
        {
            Keypad keypad = this.configurationReader.GetCommonProperties<Keypad>(siteNumber);
            if (keypad != null)
            {
                binaryBlock.ContactText = keypad.ContactSecurityAlternativeText;
                binaryBlock.EnableScrollingOfPowerAlarms = keypad.EnableScrollingPowerAlarms;
                binaryBlock.EnableScrollingOfAlarmsWithoutLogOn = keypad.EnableScrollingAlarmsWithoutLogOn;
                binaryBlock.KeypadMessageLogSize = keypad.KeypadMessageLogSize;
                binaryBlock.NoStatusOnKeypadWhenIdle = keypad.DisableStatusWhenIdle;
                binaryBlock.UseCardAccessPin = keypad.UseCardAccessPin;
                binaryBlock.SupportChangingPinCodes = keypad.SupportChangingPinCodes;
                // Stored values are database ids of Trigger objects, but the message carries each
                // trigger's LogicalId; zero means unassigned.
                if (keypad.F3TriggerDisarm > 0)
                {
                    // If the id does not resolve to a Trigger, the block keeps its default for
                    // this slot.
                    Trigger t = this.configurationReader.ReadConfigurationData(keypad.F3TriggerDisarm) as Trigger;
                    if (t != null) 
                        binaryBlock.F3TriggerDay = t.LogicalId;
                }

                if (keypad.F4TriggerDisarm > 0)
                {
                    Trigger t = this.configurationReader.ReadConfigurationData(keypad.F4TriggerDisarm) as Trigger;
                    if (t != null)
                        binaryBlock.F4TriggerDay = t.LogicalId;
                }

                if (keypad.F3TriggerArm > 0)
                {
                    Trigger t = this.configurationReader.ReadConfigurationData(keypad.F3TriggerArm) as Trigger;
                    if (t != null)
                        binaryBlock.F3TriggerNight = t.LogicalId;
                }

                if (keypad.F4TriggerArm > 0)
                {
                    Trigger t = this.configurationReader.ReadConfigurationData(keypad.F4TriggerArm) as Trigger;
                    if (t != null)
                        binaryBlock.F4TriggerNight = t.LogicalId;
                }

                binaryBlock.NewUserInterfaceMode = keypad.EnableNewMode;
                binaryBlock.PinExpiry = keypad.ExpiryDays;
            }
        }

        /// <summary>Create and set all the controller, if any</summary>
        /// <param name="siteNumber">site number</param>
        /// <param name="binaryBlock">binary block to have controller system parameters set</param>
        /// <param name="solroviaController">controller instance from object cache</param>
        private void getController(long siteNumber, ExtraSystemParametersBase binaryBlock, Controller solroviaController)
        {
            Controller cont = solroviaController;
            // Falls back to the database only when no controller was supplied; the row lookup
            // guards the empty case.
            if (cont == null)
            {
                // Get the controller properties.
                DataTable cDetails = this.configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.Controller);
                if (cDetails.Rows.Count > 0)
                {
                    cont = (Controller)this.configurationReader.ReadConfigurationData((long)cDetails.Rows[0]["Id"]);
                }
            }

            // If neither the argument nor the database yields a controller, this dereference
            // throws.
            binaryBlock.EnablePinErrorReporting = cont.EnablePinErrorReporting;
            binaryBlock.StaffChangePinOnly = cont.StaffCanChangeTheirPinOnly;
            binaryBlock.EngineerPresent = cont.ChangeRequiresEngineer;
        }

        /// <summary>Get all output from connected controllers and set all mapped output specific attributes</summary>
        /// <param name="siteNumber">site number</param>
        /// <param name="binaryBlock">binary block to have output specific attributes set</param>
        private void getOutput(long siteNumber, ExtraSystemParametersBase binaryBlock)
        {
            Output o = this.configurationReader.GetCommonProperties<Output>(siteNumber);
            if (o != null)
            {
                binaryBlock.ResetLatchedConfirmedOutput = o.UserResetLatchedConfirmedOutput;
            }
        }

        /// <summary>Set controller properties only if controller obj is not null</summary>
        /// <param name="controller">Controller instance from obj cache</param>
        /// <param name="binaryBlock">Extra sys param binary block from which to get data</param>
        private static void setControllerProperties(Controller controller, ExtraSystemParametersBase binaryBlock)
        {
            if (controller != null)
            {
                // A null controller is skipped silently, leaving the block's controller flags
                // unapplied.
                controller.EnablePinErrorReporting = binaryBlock.EnablePinErrorReporting;
                controller.StaffCanChangeTheirPinOnly = binaryBlock.StaffChangePinOnly;
                controller.ChangeRequiresEngineer = binaryBlock.EngineerPresent;
            }
        }

        /// <summary>Set device properties only if devices is not null</summary>
        /// <param name="devices">Device instances from obj cache</param>
        /// <param name="binaryBlock">Extra sys param binary block from which to get data</param>
        private static void setDeviceProperties(ICollection<AlveVik> devices, ExtraSystemParametersBase binaryBlock)
        {
            if (devices != null)
            {
                foreach (AlveVik alveVik in devices)
                {
                    // Non-Device entries are skipped here, whereas the other setters cast directly
                    // and would throw on a wrong type.
                    Device d = alveVik as Device;
                    if (d != null)
                    {
                        d.InovonicsSupervisionWindow = binaryBlock.InovonicsSupervisionWindow;
                        d.InovonicsApplicationId = binaryBlock.InovonicsApplicationId;
                    }
                }
            }
        }

        /// <summary>Set input properties only if inputs is not null</summary>
        /// <param name="inputs">Input instances from obj cache</param>
        /// <param name="binaryBlock">Extra sys param binary block from which to get data</param>
        private static void setInputProperties(ICollection<AlveVik> inputs, ExtraSystemParametersBase binaryBlock)
        {
            if (inputs != null)
            {
                foreach (AlveVik alveVik in inputs)
                {
                    Input i = (Input)alveVik;
                    i.MaxNoOfIsolatedInputs = binaryBlock.MaxNumberOfIsolatedInputs;
                    i.LatchTamperAlarms = binaryBlock.LatchTamperAlarms;
                    i.ReportLatchTamperAlarms = binaryBlock.ReportLatchTamperAlarms;
                }
            }
        }

        /// <summary>Set keypad properties only if keypads is not null</summary>
        /// <param name="keypads">Keypad instances from obj cache</param>
        /// <param name="binaryBlock">Extra sys param binary block from which to get data</param>
        private static void setKeypadProperties(ICollection<AlveVik> keypads, ExtraSystemParametersBase binaryBlock)
        {
            if (keypads != null)
            {
                foreach (AlveVik alveVik in keypads)
                {
                    Keypad k = (Keypad)alveVik;
                    k.ContactSecurityAlternativeText = binaryBlock.ContactText;
                    k.EnableScrollingPowerAlarms = binaryBlock.EnableScrollingOfPowerAlarms;
                    k.EnableScrollingAlarmsWithoutLogOn = binaryBlock.EnableScrollingOfAlarmsWithoutLogOn;
                    k.KeypadMessageLogSize = binaryBlock.KeypadMessageLogSize;
                    k.DisableStatusWhenIdle = binaryBlock.NoStatusOnKeypadWhenIdle;
                    k.UseCardAccessPin = binaryBlock.UseCardAccessPin;
                    k.SupportChangingPinCodes = binaryBlock.SupportChangingPinCodes;
                    // These receive trigger LogicalIds from the message, while getKeypad reads
                    // database ids from the same properties, so the two directions do not use the
                    // same id space.
                    k.F3TriggerDisarm = binaryBlock.F3TriggerDay; 
                    k.F4TriggerDisarm = binaryBlock.F4TriggerDay; 
                    k.F3TriggerArm = binaryBlock.F3TriggerNight;   
                    k.F4TriggerArm = binaryBlock.F4TriggerNight;   
                    k.EnableNewMode = binaryBlock.NewUserInterfaceMode;
                    k.ExpiryDays = binaryBlock.PinExpiry;
                }
            }
        }

        /// <summary>Set area properties only if areas is not null</summary>
        /// <param name="areas">Area instances from obj cache</param>
        /// <param name="binaryBlock">Extra sys param binary block from which to get data</param>
        private static void setAreaProperties(ICollection<AlveVik> areas, ExtraSystemParametersBase binaryBlock)
        {
            if (areas != null)
            {
                foreach (AlveVik alveVik in areas)
                {
                    Area a = (Area)alveVik;
                    // Only the 32 area bits in the block exist; higher logical ids keep their
                    // current values, including the common properties below.
                    if (a.LogicalId > 32)
                    {
                        continue;
                    }

                    a.EnableAmbushArea = binaryBlock.GetAmbushArea(a.LogicalId);
                    a.EnableAlarmConfirmation = binaryBlock.GetAlarmConfirmationArea(a.LogicalId);
                    // Inverted back from the inhibit bit written in getArea.
                    a.CidSiaReporting = !binaryBlock.GetInhibitReporting(a.LogicalId);
                    a.F3ToTrigger = binaryBlock.GetF3Allowed(a.LogicalId);
                    a.F4ToTrigger = binaryBlock.GetF4Allowed(a.LogicalId);
                    a.MultipleShifts = binaryBlock.GetMultipleShift(a.LogicalId);

                    // common properties. 
                    a.AlarmConfirmTime = new TimeSpan(0, binaryBlock.AlarmConfirmTimer, 0);
                    a.AtmPredelay = new TimeSpan(0, binaryBlock.DurationForTestMode, 0);
                    a.AbortWindowTime = new TimeSpan(0, 0, binaryBlock.AbortWindowTime);
                    a.DisplayTestResult = !binaryBlock.DoNotDisplayTestResult;
                    a.PreventAutoIsolation = binaryBlock.PreventAutoIsolation;
                    // Receives the output id from the message, while getArea resolves a database
                    // id through ReadConfigurationData.
                    a.AlarmConfirmOutput = binaryBlock.AlarmConfirmationOutput;
                    a.ExtendedLateWorkForArea1Only = binaryBlock.ExtendedLateWorkForArea1;
                    a.EngineeringModeRequiresStaffToLogOnFirst = binaryBlock.EngineeringModeRequiresStaffToLogOnFirst;
                    a.PreventSetAutosetWhenInAlarm = binaryBlock.PreventAutoSetWhenAreaInAlarm;
                    a.PowerCommAlarmsAsTamper = binaryBlock.PowerCommunicationAlarmsAsTamper;
                    a.PowerAlarmsAsTamper = binaryBlock.PowerAlarmsAsTamper;
                }
            }
        }

        /// <summary>Set output properties only if outputs is not null</summary>
        /// <param name="outputs">Output instances from obj cache</param>
        /// <param name="binaryBlock">Extra sys param binary block from which to get data</param>
        private static void setOutputProperties(ICollection<AlveVik> outputs, ExtraSystemParametersBase binaryBlock)
        {
            if (outputs != null)
            {
                foreach (AlveVik alveVik in outputs)
                {
                    Output o = (Output)alveVik;
                    o.UserResetLatchedConfirmedOutput = binaryBlock.ResetLatchedConfirmedOutput;
                }
            }
        }
    }
}
