/*
 * Wraps a fixed 43-byte configuration block and exposes its bytes as typed properties: whole bytes
 * as integers, single bits as booleans, a two-byte little-endian log size, a 20-byte text field,
 * and per-area bit masks addressed by area numbers 1 to 8. Every accessor goes through a few
 * private helpers. These cast FieldIndicies values to byte offsets and FieldMasks values to bit
 * masks, then hand them to the base class's GetField, SetField, GetBooleanField, SetBooleanField,
 * GetString and SetString. The per-area setters read the byte, change one bit and write the byte
 * back. The ambush-area byte is stored inverted and is set to 0xFF when a block is initialised.
 */
using System;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class ExtraSystemParameters : ExtraSystemParametersBase
    {
        /// <summary>
        /// The 43 bytes cover offsets 0x00 through 0x2A, so PinExpiry at 0x2A is the last byte of
        /// the block.
        /// </summary>
        public const int BlockSize = 43;
        public const string Identifier = "RA16";

        /// <summary>
        /// Byte offsets into the block. Several names share one offset because they name bits of
        /// the same flag byte: offsets 0x0A, 0x0B and 0x28 each hold several booleans, told apart
        /// by FieldMasks. Offset 0x03 has no member; it is the high byte of the keypad log size and
        /// is reached by a cast. ContactText spans 20 bytes, 0x0C to 0x1F, which is why the next
        /// field starts at 0x20.
        /// </summary>
        enum FieldIndicies
        {
            AtmPredelayTime = 0,
            MaxNumberOfIsolatedInputs = 0x01,
            KeypadMessageLogSize = 0x02,
            AmbushArea = 0x04,
            AlarmConfirmTimer = 0x05,
            AlarmConfirmationOutput = 0x06,
            AlarmConfirmationArea = 0x07,
            InovonicsSupervisionWindow = 0x08,
            InovonicsApplicationId = 0x09,
            EnablePinErrorReporting = 0x0A,
            EnableScrollingOfPowerAlarms = 0x0A,
            EnableScrollingOfAlarmsWithoutLogOn = 0x0A,
            PreventAutoSetWhenAreaInAlarm = 0xA,
            EngineeringModeRequiresStaffToLogOnFirst = 0x0A,
            StaffChangePinOnly = 0x0A,
            NoStatusOnKeypadWhenIdle = 0x0A,
            ExtendedLateWorkForArea1 = 0x0A,
            DoNotDisplayTestResult = 0x0B,
            LatchTamperAlarms = 0x0B,
            ReportLatchTamperAlarms = 0x0B,
            UseCardAccessPin = 0x0B,
            PreventAutoIsolation = 0x0B,
            PowerCommAlarmsAsTamper = 0x0B,
            ResetLatchedConfirmedOutput = 0x0B,
            SupportChangingPinCodes = 0x0B,
            ContactText = 0x0c,
            AbortWindowTime = 0x20,
            InhibitReporting = 0x21,
            F3TriggerDay = 0x22,
            F4TriggerDay = 0x23,
            F3TriggerNight = 0x24,
            F4TriggerNight = 0x25,
            AreaMaskF3 = 0x26,
            AreaMaskF4 = 0x27,
            NewUserInterfaceMode = 0x28,
            EngineerPresent = 0x28,
            PowerAlarmsAsTamper = 0x28,
            MultipleShift = 0x29,
            PinExpiry = 0x2A
        }

        /// <summary>
        /// Bit masks within one flag byte. The properties pick masks by value rather than by name,
        /// so names from byte 0x0A are reused for bytes 0x0B and 0x28. For example, the 0x01 mask
        /// named EnablePinErrorReporting also selects DoNotDisplayTestResult and
        /// NewUserInterfaceMode.
        /// </summary>
        enum FieldMasks
        {
            AlarmConfirmTimer = 0x7F,

            AlarmConfirmTimerInMinutes = 0x80,
            EnablePinErrorReporting = 0x01,
            EnableScrollingOfPowerAlarms = 0x02,
            EnableScrollingOfAlarmsWithoutLogOn = 0x04,
            PreventAutoSetWhenAreaInAlarm = 0x08,
            EngineeringModeRequiresStaffToLogOnFirst = 0x10,
            StaffChangePinOnly = 0x20,
            NoStatusOnKeypadWhenIdle = 0x40,
            ExtendedLateWorkForArea1 = 0x80,
            DoNotDisplayTestResult = 0x01,
            LatchTamperAlarms = 0x02,
            ReportLatchTamperAlarms = 0x04,
            UseCardAccessPin = 0x08,
            PreventAutoIsolation = 0x10,
            PowerCommAlarmsAsTamper = 0x20,
            ResetLatchedConfirmedOutput = 0x40,
            SupportChangingPinCodes = 0x80,

            NewUserInterfaceMode = 0x01,
            EngineerPresent = 0x02,
            PowerAlarmsAsTamper = 0x04
        }


        /// <summary>
        /// Starts from an all-zero block and asks the main constructor to apply defaults, which
        /// writes 0xFF to the ambush-area byte.
        /// </summary>
        public ExtraSystemParameters()
          : this(new byte[BlockSize], true)
        {
        }

        /// <summary>
        /// Wraps the given array as the block. With initializeData true, the ambush-area byte
        /// becomes 0xFF, so GetAmbushArea returns false for every area. With false, the supplied
        /// bytes are kept as they are, for wrapping existing data.
        /// </summary>
        public ExtraSystemParameters(byte[] configurationData, bool initializeData)
          : base(configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // Any length other than 43 is rejected, because every offset up to 0x2A must be
            // addressable.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");

            if (initializeData)
            {
                // Storage is inverted here: a set bit means the area is not an ambush area, so
                // 0xFF switches ambush off for all eight areas.
                setField(FieldIndicies.AmbushArea, 0xff);
            }
        }


        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private string getField(int offset, int descriptionSize)
        {
            return GetString(offset, descriptionSize);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Tests bit area-1 of the byte, so area 1 maps to bit 0 and area 8 to bit 7. There is no
        /// range check here; every public per-area method checks 1 to 8 before calling.
        /// </summary>
        private bool getBoolField(FieldIndicies index, int area)
        {
            byte val = getField(index);

            return BytePacker.IsBitSet(val, (area - 1));
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setField(int offset, string value, int descriptionSize)
        {
            SetString(offset, value, descriptionSize);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Read-modify-write of a single bit: the byte is read, bit area-1 is set or cleared, and
        /// the whole byte is written back, so the other seven areas keep their bits. Example: area
        /// 3 with false on 0xFF clears bit 2, giving 0xFB.
        /// </summary>
        private void setBoolField(FieldIndicies index, bool value, int area)
        {
            byte current = getField(index);

            if (value)
            {
                current = (byte)BytePacker.SetBit(current, (area - 1));
            }
            else
            {
                current = (byte)BytePacker.ResetBit(current, (area - 1));
            }

            setField(index, current);
        }


        /// <summary>
        /// Backed by byte 0x00, which the offset table names AtmPredelayTime. Like the other
        /// byte-sized setters, the cast keeps only the low eight bits, so setting 300 stores 44.
        /// </summary>
        public override int DurationForTestMode
        {
            get { return getField(FieldIndicies.AtmPredelayTime); }
            set { setField(FieldIndicies.AtmPredelayTime, (byte)value); }
        }

        public override int MaxNumberOfIsolatedInputs
        {
            get { return getField(FieldIndicies.MaxNumberOfIsolatedInputs); }
            set { setField(FieldIndicies.MaxNumberOfIsolatedInputs, (byte)value); }
        }

        /// <summary>
        /// A 16-bit value stored little-endian, with the low byte at 0x02 and the high byte at the
        /// unnamed offset 0x03. Example: 300 is written as 0x2C at 0x02 and 0x01 at 0x03, and the
        /// getter rebuilds (1 &lt;&lt; 8) + 44 = 300. Bits above the low 16 are lost when setting.
        /// </summary>
        public override int KeypadMessageLogSize
        {
            get
            {
                int size = 0;

                size = getField((FieldIndicies)0x03) << 8;     // High byte
                size += getField(FieldIndicies.KeypadMessageLogSize);   // Low byte

                return size;
            }
            set
            {
                setField(FieldIndicies.KeypadMessageLogSize, (byte)(value & 0xff));    // Low byte
                setField((FieldIndicies)0x03, (byte)(value >> 8));      // High byte
            }
        }

        public override int AlarmConfirmationOutput
        {
            get { return getField(FieldIndicies.AlarmConfirmationOutput); }
            set { setField(FieldIndicies.AlarmConfirmationOutput, (byte)value); }
        }

        /// <summary>
        /// Reads and writes the whole byte at 0x05; the 0x7F and 0x80 masks defined for this byte
        /// are not applied here.
        /// </summary>
        public override int AlarmConfirmTimer
        {
            get { return getField(FieldIndicies.AlarmConfirmTimer); }
            set { setField(FieldIndicies.AlarmConfirmTimer, (byte)value); }
        }

        public override int AbortWindowTime
        {
            get { return getField(FieldIndicies.AbortWindowTime); }
            set { setField(FieldIndicies.AbortWindowTime, (byte)value); }
        }

        public override int InovonicsSupervisionWindow
        {
            get { return getField(FieldIndicies.InovonicsSupervisionWindow); }
            set { setField(FieldIndicies.InovonicsSupervisionWindow, (byte)value); }
        }

        public override int InovonicsApplicationId
        {
            get { return getField(FieldIndicies.InovonicsApplicationId); }
            set { setField(FieldIndicies.InovonicsApplicationId, (byte)value); }
        }

        /// <summary>
        /// The eight flags from here to ExtendedLateWorkForArea1 share byte 0x0A, one bit each from
        /// 0x01 up to 0x80. They all pass the EnablePinErrorReporting offset, since every 0x0A name
        /// has that value.
        /// </summary>
        public override bool EnablePinErrorReporting
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EnablePinErrorReporting); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EnablePinErrorReporting); }
        }

        public override bool EnableScrollingOfPowerAlarms
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EnableScrollingOfPowerAlarms); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EnableScrollingOfPowerAlarms); }
        }

        public override bool EnableScrollingOfAlarmsWithoutLogOn
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn); }
        }

        public override bool PreventAutoSetWhenAreaInAlarm
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.PreventAutoSetWhenAreaInAlarm); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.PreventAutoSetWhenAreaInAlarm); }
        }

        public override bool EngineeringModeRequiresStaffToLogOnFirst
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst); }
        }

        public override bool StaffChangePinOnly
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.StaffChangePinOnly); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.StaffChangePinOnly); }
        }

        public override bool NoStatusOnKeypadWhenIdle
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.NoStatusOnKeypadWhenIdle); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.NoStatusOnKeypadWhenIdle); }
        }

        /// <summary>
        /// Bit 7 (0x80) of byte 0x0A, selected through the mask named AlarmConfirmTimerInMinutes,
        /// which has the same value as the ExtendedLateWorkForArea1 mask.
        /// </summary>
        public override bool ExtendedLateWorkForArea1
        {
            get { return getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.AlarmConfirmTimerInMinutes); }
            set { setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.AlarmConfirmTimerInMinutes); }
        }

        /// <summary>
        /// The eight flags from here to SupportChangingPinCodes share byte 0x0B and reuse the
        /// byte-0x0A mask names by value: 0x01 for this flag, up to 0x80 for
        /// SupportChangingPinCodes.
        /// </summary>
        public override bool DoNotDisplayTestResult
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EnablePinErrorReporting); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EnablePinErrorReporting); }
        }

        public override bool LatchTamperAlarms
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EnableScrollingOfPowerAlarms); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EnableScrollingOfPowerAlarms); }
        }

        public override bool ReportLatchTamperAlarms
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn); }
        }

        public override bool UseCardAccessPin
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.PreventAutoSetWhenAreaInAlarm); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.PreventAutoSetWhenAreaInAlarm); }
        }

        public override bool PreventAutoIsolation
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst); }
        }

        public override bool PowerCommunicationAlarmsAsTamper
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.StaffChangePinOnly); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.StaffChangePinOnly); }
        }

        public override bool ResetLatchedConfirmedOutput
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.NoStatusOnKeypadWhenIdle); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.NoStatusOnKeypadWhenIdle); }
        }

        public override bool SupportChangingPinCodes
        {
            get { return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.AlarmConfirmTimerInMinutes); }
            set { setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.AlarmConfirmTimerInMinutes); }
        }

        /// <summary>
        /// Up to 20 bytes of text starting at 0x0C, ending just before AbortWindowTime at 0x20 (12
        /// + 20 = 32).
        /// </summary>
        public override string ContactText
        {
            get { return getField((int)FieldIndicies.ContactText, 20); }
            set { setField((int)FieldIndicies.ContactText, value, 20); }
        }

        public override int F3TriggerDay
        {
            get { return getField(FieldIndicies.F3TriggerDay); }
            set { setField(FieldIndicies.F3TriggerDay, (byte)value); }
        }

        public override int F4TriggerDay
        {
            get { return getField(FieldIndicies.F4TriggerDay); }
            set { setField(FieldIndicies.F4TriggerDay, (byte)value); }
        }

        public override int F3TriggerNight
        {
            get { return getField(FieldIndicies.F3TriggerNight); }
            set { setField(FieldIndicies.F3TriggerNight, (byte)value); }
        }

        public override int F4TriggerNight
        {
            get { return getField(FieldIndicies.F4TriggerNight); }
            set { setField(FieldIndicies.F4TriggerNight, (byte)value); }
        }

        /// <summary>
        /// These three flags share byte 0x28 at bits 0x01, 0x02 and 0x04, again named through the
        /// byte-0x0A masks of equal value.
        /// </summary>
        public override bool NewUserInterfaceMode
        {
            get { return getBoolField(FieldIndicies.NewUserInterfaceMode, FieldMasks.EnablePinErrorReporting); }
            set { setBoolField(FieldIndicies.NewUserInterfaceMode, value, FieldMasks.EnablePinErrorReporting); }
        }

        public override bool EngineerPresent
        {
            get { return getBoolField(FieldIndicies.NewUserInterfaceMode, FieldMasks.EnableScrollingOfPowerAlarms); }
            set { setBoolField(FieldIndicies.NewUserInterfaceMode, value, FieldMasks.EnableScrollingOfPowerAlarms); }
        }

        public override bool PowerAlarmsAsTamper
        {
            get { return getBoolField(FieldIndicies.NewUserInterfaceMode, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn); }
            set { setBoolField(FieldIndicies.NewUserInterfaceMode, value, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn); }
        }

        public override int PinExpiry
        {
            get { return getField(FieldIndicies.PinExpiry); }
            set { setField(FieldIndicies.PinExpiry, (byte)value); }
        }

        /// <summary>
        /// Inverted bit: true clears bit area-1 and false sets it, the reverse of the other
        /// per-area setters. Example: area 3 with true on the default 0xFF gives 0xFB.
        /// </summary>
        public override void SetAmbushArea(int area, bool value)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            setBoolField(FieldIndicies.AmbushArea, !value, area);
        }

        /// <summary>
        /// Negates the stored bit, so a cleared bit reads as true, matching the inversion in
        /// SetAmbushArea.
        /// </summary>
        public override bool GetAmbushArea(int area)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            return !getBoolField(FieldIndicies.AmbushArea, area);
        }

        /// <summary>
        /// Byte 0x07 holds one bit per area, with area n at bit n-1, stored without inversion.
        /// </summary>
        public override void SetAlarmConfirmationArea(int area, bool value)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            setBoolField(FieldIndicies.AlarmConfirmationArea, value, area);
        }

        public override bool GetAlarmConfirmationArea(int area)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            return getBoolField(FieldIndicies.AlarmConfirmationArea, area);
        }

        /// <summary>
        /// Byte 0x21 holds one bit per area; the same 1-to-8 check guards both the getter and the
        /// setter.
        /// </summary>
        public override void SetInhibitReporting(int area, bool value)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            setBoolField(FieldIndicies.InhibitReporting, value, area);
        }

        public override bool GetInhibitReporting(int area)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            return getBoolField(FieldIndicies.InhibitReporting, area);
        }

        /// <summary>
        /// AreaMaskF3 at 0x26 and AreaMaskF4 at 0x27 each hold one bit per area, with area n at bit
        /// n-1.
        /// </summary>
        public override void SetF3Allowed(int area, bool value)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            setBoolField(FieldIndicies.AreaMaskF3, value, area);
        }

        public override bool GetF3Allowed(int area)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            return getBoolField(FieldIndicies.AreaMaskF3, area);
        }

        public override void SetF4Allowed(int area, bool value)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            setBoolField(FieldIndicies.AreaMaskF4, value, area);
        }

        public override bool GetF4Allowed(int area)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            return getBoolField(FieldIndicies.AreaMaskF4, area);
        }

        /// <summary>
        /// Byte 0x29 holds one bit per area, using the same layout as the other area masks.
        /// </summary>
        public override void SetMultipleShift(int area, bool value)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            setBoolField(FieldIndicies.MultipleShift, value, area);
        }

        public override bool GetMultipleShift(int area)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            return getBoolField(FieldIndicies.MultipleShift, area);
        }
    }
}
