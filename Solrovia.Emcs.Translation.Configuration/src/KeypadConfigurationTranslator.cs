/*
 * Translates keypad settings both ways between a binary-backed KeypadConfigurationBase record and
 * a Keypad object. ToOpenSolrovia finds or creates the Keypad in the shared IObjectCache, then
 * copies area access, card and daytime flags, hardware type, address and return-to-idle from the
 * record. It does nothing when the record's binary data is all zeros. ToPelnoZo reads the parent
 * Controller through the injected reader, picks the enhanced-mode or standard record by the
 * controller's operating mode, and copies the same fields back.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization; // CultureInfo
    using Solrovia.ApplicationServer.SiteManagerCommon; // AlarmPanelOperatingMode
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks; // Controller, Keypad
    using Solrovia.Emcs.Translation.Zendenex.Configuration; // ObjectBase
    using Solrovia.Exceptions; // SolroviaException

    public sealed class KeypadConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Used only by ToPelnoZo to fetch the keypad's parent controller; a null reader is
        /// accepted here but makes ToPelnoZo throw.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        public KeypadConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            KeypadConfigurationBase keypad105 = (KeypadConfigurationBase)configuration;
            Keypad keypad = objectCache.GetAlveVik(configuration.Id, Solrovia.Messaging.OpenAlveVikType.Keypad) as Keypad;
            // An all-zero block skips translation entirely: no Keypad is created, and one already
            // in the cache keeps its current values.
            if (!IsByteArrayEmpty(keypad105.GetBinaryData()))
            {
                // A keypad missing from the cache is created under the record's id and stored
                // before its fields are filled.
                if (keypad == null)
                {
                    keypad = new Keypad();
                    keypad.IsTranslatedObject = true;
                    keypad.LogicalId = configuration.Id;
                    objectCache.StoreAlveVik(keypad);
                }

                // Set again so that keypads already in the cache are also marked as translated.
                keypad.IsTranslatedObject = true;

                // The controller is looked up by the cache's remote address, not by any parent id
                // on the keypad.
                Controller controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, Solrovia.Messaging.OpenAlveVikType.Controller) as Controller;
                // Advanced mode has 32 areas and standard mode has 8. The same count bounds the
                // area numbers accepted when converting back in ToPelnoZo.
                int numAreas = controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Advanced ? 32 : 8;
                keypad.DisplayAreas = CommonUtilities.ConvertToStringFormat(keypad105.AreaAccess, numAreas);
                keypad.EnableCardAccess = keypad105.EnableCardAccess;
                keypad.DisableDuringDay = keypad105.DisableDuringDay;
                keypad.HardwareType = getKeypadType(keypad105.Model);
                // Must follow the HardwareType assignment, because getAddress chooses the device
                // class by HardwareType and ignores unknown types.
                getAddress(keypad, keypad105.PhysicalId);
                keypad.ReturnToIdle = keypad105.ReturnToIdle;
            }
        }

        public ICollection<ObjectBase> ToPelnoZo(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik configuration)
        {
            Keypad keypad = configuration as Keypad;
            // Anything other than a Keypad yields null instead of an exception.
            if (keypad == null)
            {
                return null;
            }

            if (this.configurationReader == null)
            {
                throw new SolroviaException("configurationReader is null");
            }

            // The operating mode read here decides both the record class and the area limit below.
            Controller controller = (Controller)(this.configurationReader.ReadConfigurationData(keypad.ParentId));
            KeypadConfigurationBase keypad105 = null;
            if (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Advanced)
            {
                keypad105 = new KeypadConfigurationEnhancedMode(keypad.LogicalId);
            }
            else
            {
                keypad105 = new KeypadConfiguration(keypad.LogicalId);
            }

            int numAreas = controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Advanced ? 32 : 8;
            string displayAreas = keypad.DisplayAreas;
            // Clearing first means only the areas listed in DisplayAreas end up enabled.
            keypad105.ResetAllAreaAccess();
            if (!string.IsNullOrEmpty(displayAreas))
            {
                // For example, "1,,3,9" in standard mode gives "1", "3" and "9"; 9 exceeds 8 and
                // is dropped, so areas 1 and 3 are set. Empty entries are removed, but a
                // non-numeric entry makes int.Parse throw.
                string[] areas = displayAreas.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string area in areas)
                {
                    int areaNumber = 0;
                    areaNumber = int.Parse(area, CultureInfo.InvariantCulture);
                    // Zero, negative and out-of-range area numbers are skipped silently.
                    if (areaNumber > 0 && areaNumber <= numAreas)
                    {
                        keypad105.SetAreaAccess(areaNumber, true);
                    }
                }
            }

            keypad105.EnableCardAccess = keypad.EnableCardAccess;
            keypad105.DisableDuringDay = keypad.DisableDuringDay;
            keypad105.Model = getLegacyKeypadModelType(keypad.HardwareType);
            keypad105.PhysicalId = getPhysicalAddress(keypad);
            keypad105.ReturnToIdle = keypad.ReturnToIdle;
            List<ObjectBase> returnConfiguration = new List<ObjectBase>();
            returnConfiguration.Add(keypad105);

            // The caller always gets exactly one record, wrapped read-only.
            return new ReadOnlyCollection<ObjectBase>(returnConfiguration);
        }

        /// <summary>
        /// Maps 1061 to Normal and 1062 to Enhanced; any other hardware type becomes None.
        /// </summary>
        private static KeypadModelType getLegacyKeypadModelType(HardwareType hardwareType)
        {
            KeypadModelType legacyModelType = KeypadModelType.None;
            switch (hardwareType)
            {
                case HardwareType.Solrovia1061:
                    legacyModelType = KeypadModelType.Normal;
                    break;
                case HardwareType.Solrovia1062:
                    legacyModelType = KeypadModelType.Enhanced;
                    break;
            }

            return legacyModelType;
        }

        private static int getPhysicalAddress(Keypad keypad)
        {
            // Stays -1 for hardware types other than the two handled; for those two,
            // DeviceHardware is cast to the matching device class.
            int address = -1;
            switch (keypad.HardwareType)
            {
                case HardwareType.Solrovia1061:
                    address = ((DeviceSolrovia1061)keypad.DeviceHardware).Address;
                    break;
                case HardwareType.Solrovia1062:
                    address = ((DeviceSolrovia1062)keypad.DeviceHardware).Address;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Inverse of getLegacyKeypadModelType; unknown models give HardwareType.None.
        /// </summary>
        private static HardwareType getKeypadType(KeypadModelType modelType)
        {
            HardwareType hwType = HardwareType.None;
            switch (modelType)
            {
                case KeypadModelType.Normal:
                    hwType = HardwareType.Solrovia1061;
                    break;
                case KeypadModelType.Enhanced:
                    hwType = HardwareType.Solrovia1062;
                    break;
            }

            return hwType;
        }

        /// <summary>
        /// Despite returning nothing, this writes the address into the keypad's device hardware,
        /// again only for the two handled types.
        /// </summary>
        private static void getAddress(Keypad keypad, int address)
        {
            switch (keypad.HardwareType)
            {
                case HardwareType.Solrovia1061:
                    ((DeviceSolrovia1061)keypad.DeviceHardware).Address = address;
                    break;
                case HardwareType.Solrovia1062:
                    ((DeviceSolrovia1062)keypad.DeviceHardware).Address = address;
                    break;
            }
        }

        private static bool IsByteArrayEmpty(byte[] array)
        {
            // A zero-length array has no non-zero byte and so counts as empty.
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
