/*
 * Wraps one reader's 44-byte configuration block and exposes each setting as a typed property.
 * Each property reads or writes either a whole byte or a masked group of bits through the base
 * class's GetField, SetField, GetBooleanField and SetBooleanField. The private enums FieldIndicies
 * and FieldMasks supply the byte offsets and bit masks, and most bytes pack several settings.
 * Interface, Model, Category, TimeAndAttendanceEnable and IOEnableDoorWarning decide what a shared
 * byte means, and the properties that depend on them silently drop writes when the gate is closed.
 * Set those selectors before the dependent properties. Millisecond properties store whole seconds
 * or tenths of a second, so values round down.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Holds no fields of its own: every property goes straight to the block handed to the base
    /// constructor. Reading a property therefore reflects any earlier write to bits it shares with
    /// another property. Several properties deliberately overlay the same storage. For example,
    /// ElevatorFloor1To16ControllerAddress and InterlockReaders1To8 both use byte 32.
    /// EnableShuntOutput is the shunt flag inside SpareOutputActivation, and the keypad, beeper,
    /// address and Wiegand settings all live in byte 17.
    /// </summary>
    [Serializable]
    [DefaultProperty("Id")]
    public sealed class ReaderConfiguration : ObjectBase
    {
        public const int MaxReaders = 64;
        /// <summary>
        /// Length of every block this class accepts; the FieldIndicies offsets run from 0 to 43, so
        /// each lies inside a block of this size.
        /// </summary>
        public const int BlockSize = 44;
        /// <summary>
        /// The CardProfile1 to CardProfile5 setters accept 0 to MaxCardProfiles - 1, which is 0-15
        /// and exactly fills a four-bit mask (15 or 240).
        /// </summary>
        public const int MaxCardProfiles = 16;
        /// <summary>
        /// AreaProfile accepts 1 to 16 and stores one less, 0-15, under mask 15 of byte 31.
        /// </summary>
        public const int MaxAreaProfiles = 16;
        /// <summary>
        /// KeypadInterfaceAddress accepts 1-64 and stores 0-63 under the six-bit mask 63 of byte
        /// 12.
        /// </summary>
        public const int MaxKeypadInterfaceAddress = 64;
        /// <summary>
        /// KeypadNoOfPinDigits accepts 1-8 and stores 0-7 under the three-bit mask 112 of byte 17.
        /// </summary>
        public const int MaxKeypadNoOfPinDigits = 8;
        /// <summary>
        /// KeypadInactivityTimeout accepts 1-16 and stores 0-15 under the four-bit mask 15 of byte
        /// 17.
        /// </summary>
        public const int MaxKeypadInactivityTimeout = 16;
        public const string Identifier = "RC0";

        /// <summary>
        /// Starts from an all-zero block of BlockSize bytes, so the zero-based properties such as
        /// PhysicalAddress, AreaLeaving and KeypadInterfaceAddress read their lowest legal value,
        /// 1.
        /// </summary>
        public ReaderConfiguration(int logicalId): this(logicalId, new byte[BlockSize]){}

        /// <summary>
        /// The block reaches the base constructor before the checks below run, as C# always runs
        /// the base initializer first. A block of any length other than 44, or a logicalId outside
        /// 1-64, then throws.
        /// </summary>
        public ReaderConfiguration(int logicalId, byte[] readerBlock): base(ConfigurationType.Reader, logicalId, readerBlock)
        {
            if(readerBlock == null) throw new ArgumentNullException("readerBlock");
            if(readerBlock.Length != BlockSize) throw new ArgumentOutOfRangeException("readerBlock", BlockSize + " bytes are expected"); 
            if(logicalId < 1 || logicalId > 64) throw new ArgumentOutOfRangeException("logicalId", logicalId + " is not a valid value.");
        }
        /// <summary>
        /// The wrappers below cast the private enums to the int index and byte mask the base class
        /// takes. GetInterlockReader relies on them accepting enum values built by arithmetic,
        /// which C# allows even when no member has that value.
        /// </summary>
        private byte getField(FieldIndicies index) 
        {
            return GetField((int)index);
        }
        /// <summary>
        /// Masked form: only the bits under the mask take part. The unmasked overloads read or
        /// write the whole byte.
        /// </summary>
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private void setField(FieldIndicies index, byte value) 
        {
            SetField((int)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Boolean form for one-bit flags; every caller in this class passes a mask with a single
        /// bit set.
        /// </summary>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask); 
        }

        /// <summary>
        /// Models whose bit 128 of byte 17 means "star key"; KeypadEnableStarKey,
        /// KeypadInactivityTimeout and KeypadNoOfPinDigits test this. Any other Model, including a
        /// byte value with no enum name, returns false.
        /// </summary>
        private bool useStarKey()
        {
            switch(Model)
            {
                case Configuration.ReaderModelType.Wiegand26BitKeypad:
                case Configuration.ReaderModelType.Wiegand26Keypad:
                case Configuration.ReaderModelType.Keri:
                case Configuration.ReaderModelType.Microprox:
                case Configuration.ReaderModelType.MercuryWiegand:
                case Configuration.ReaderModelType.MercuryMagStripe:
                case Configuration.ReaderModelType.Rco:
                case Configuration.ReaderModelType.MulticardFormat:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Neither model here appears in useStarKey, so for any Model at most one of the two
        /// helpers returns true, and the dual-purpose bit has one meaning at a time.
        /// </summary>
        private bool useKeyClick() 
        {
            switch(Model)
            {
                case Configuration.ReaderModelType.BinaryKeypad:
                case Configuration.ReaderModelType.MatrixKeypad:
                    return true;
            }
            return false;
        }







        //
        // Type
        //

        /// <summary>
        /// Gets or sets physical address of reader interface. (1-255)
        /// </summary>
        [
        Category("(Type)"),
        Description("Physical Address of the Reader Interface."),
        DisplayName("PhysicalAddress")
        ]
        public int PhysicalAddress
        {
            get
            {                  
                // Byte 1 stores the address minus one, so raw 0 reads as 1 and raw 254 as 255. For
                // TimeconTtc, FirstLevelAddress and SecondLevelAddress write the two halves of
                // this same byte, so this property then reads a mix of both.
                return ((int)getField(FieldIndicies.PhysicalAddress)) + 1;
            }
            set 
            {
                // The range check keeps value - 1 within 0-254, so the byte cast never wraps; for
                // example, 200 stores 199.
                if(value < 1 || value > 255) throw new ArgumentOutOfRangeException("value", value + " is not a valid address.");
                setField(FieldIndicies.PhysicalAddress, (byte) (value-1));
            }
        }

        /// <summary>
        /// Gets or set the interface type.
        /// </summary>
       [Category("(Type)"), Description("Reader Interface Type."), DisplayName("Interface Type")]
        public InterfaceType Interface
        {
            get
            {                  
                // Whole byte 0 is cast to InterfaceType with no check, so an unknown byte yields
                // an unnamed enum value. EyelockIris and TimeconTtc change what bytes 1, 13, 14,
                // 15 and 17 mean for other properties, so set this first.
                return (InterfaceType)getField(FieldIndicies.InterfaceType);
            }
            set
            {
                setField(FieldIndicies.InterfaceType, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the connected reader's model type.
        /// </summary>
        [Category("(Type)"), Description("Reader Model connected to Interface."), DisplayName("Reader Model")]
        public Configuration.ReaderModelType Model
        {
            get
            {
                // Whole byte 2, unchecked. useStarKey, useKeyClick, KeypadBeeper and
                // NumberOfGenericWiegandBits read Model on every call, so changing it changes
                // which keypad setting byte 17 serves.
                return (ReaderModelType)getField(FieldIndicies.ReaderModel);
            }
            set
            {
                setField(FieldIndicies.ReaderModel, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the reader category.
        /// </summary>
        [Category("(Type)"), Description("Reader Category."), DisplayName("Reader Category")]
        public ReaderCategoryType Category
        {
            get
            {
                // Low three bits (mask 7) of byte 4. The rest of that byte holds
                // StrikeOutputDualActivation (8), AlarmReportExceptionsOnly (16),
                // AntiPassbackClearPassbackOnOtherReaders (32), StrikeInputEnable (64) and
                // StrikeOutputMagneticLockType (128).
                return (ReaderCategoryType)getField(FieldIndicies.ReaderCategory, FieldMasks.ReaderCategory);
            }
            set
            {
                // Byte 23 serves AreaEntering only for InOutMaster and InOutSlave, and serves
                // AntiPassbackTime, with byte 24 as the count, only for AntiPassback. Changing
                // Category switches which meaning the getters give the existing bytes, without
                // rewriting them.
                setField(FieldIndicies.ReaderCategory, (byte)(value), FieldMasks.ReaderCategory);
            }
        }


        //
        // Green LED
        //
        /// <summary>
        /// Gets or sets the Limited LED Buzzer Options for when a valid card is presented.
        /// </summary>
        [Category("Green LED"), Description("Green LED Options for a valid card operation"), DisplayName("Green LED Valid Card Operation")]
        public LimitedLedBuzzerOperation GreenLedValidCardOperation
        {
            get
            {
                // Single bit 8 of byte 5, cast to LimitedLedBuzzerOperation. Byte 5 also carries
                // the activation time (mask 7), the unlock option (48) and the embarrassment
                // option (192).
                return (LimitedLedBuzzerOperation)getField(FieldIndicies.GreenLedValidCardActivationTime, FieldMasks.StrikeOutputDualActivation);
            }
            set
            {
                setField(FieldIndicies.GreenLedValidCardActivationTime, (byte)value, FieldMasks.StrikeOutputDualActivation);
            }
        }


        /// <summary>
        /// Sets or sest the time in mileseconds the Green LED is activated when a valid card is presented.
        /// </summary>
        [Category("Green LED"), Description("Green LED Activate for time (in milliseconds) on a valid card operation"), DisplayName("Green LED Valid Card Activation Time")]
        public int GreenLedValidCardActivationTime
        {
            get
            {
                // Whole seconds under mask 7 of byte 5, scaled to milliseconds: raw 3 reads as
                // 3000.
                return ((int)getField(FieldIndicies.GreenLedValidCardActivationTime, FieldMasks.ReaderCategory)) * 1000;
            }
            set
            {
                // Integer division drops the remainder, so 2500 stores 2 and reads back as 2000.
                // There is no range check: 9000 passes 9 to SetField, which is more than mask 7
                // can hold.
                setField(FieldIndicies.GreenLedValidCardActivationTime, (byte)(value / 1000), FieldMasks.ReaderCategory);
            }
        }

        /// <summary>
        /// Gets or sets the Lock LED Buzzer Options for when a unlock operation has been triggered.
        /// </summary>
        [Category("Green LED"), Description("Green LED Options for an unlock operation"), DisplayName("Green LED Unlock Operation")]
        public LockLedBuzzerOperation GreenLedUnlockOperation
        {
            get
            {
                // Two bits under mask 48 of byte 5, cast to LockLedBuzzerOperation.
                return (LockLedBuzzerOperation)getField(FieldIndicies.GreenLedValidCardActivationTime, FieldMasks.GreenLedUnlockOperation);
            }
            set
            {
                setField(FieldIndicies.GreenLedValidCardActivationTime, (byte)value, FieldMasks.GreenLedUnlockOperation);
            }
        }

        /// <summary>
        /// Gets or sets the LED operation options for when an embarassment is detected.
        /// </summary>
        [Category("Green LED"), Description("Green LED Options for an embarassment operation"), DisplayName("Green LED Embarassment Operation")]
        public LedOperation GreenLedEmbarrassmentOperation
        {
            get
            {
                // The top two bits, mask 192, of byte 5.
                return (LedOperation)getField(FieldIndicies.GreenLedValidCardActivationTime, FieldMasks.GreenLedEmbarrassmentOperation);
            }
            set
            {
                setField(FieldIndicies.GreenLedValidCardActivationTime, (byte)value, FieldMasks.GreenLedEmbarrassmentOperation);
            }
        }

        /// <summary>
        /// Gets or sets the Enable Green LED heartbeat operation.
        /// </summary>
        [Category("Green LED"), Description("Green LED enable heartbeat operation"), DisplayName("Green LED Enable heartbeat")]
        public bool GreenLedEnableHeartbeat
        {
            get
            {
                // Bit 16 of byte 43. CombinedAccessAndAttendanceReader uses this same bit for
                // TimeconTtc interfaces, so for those interfaces the two properties share one
                // flag.
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.AlarmReportExceptionsOnly);
            }
            set
            {
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.AlarmReportExceptionsOnly);
            }
        }



        //
        // Red LED
        //
        /// <summary>
        /// Gets or sets the limited LED buzzer operation options for when an invalid card is presented.
        /// </summary>
        [Category("Red LED"), Description("Red LED Options for an invalid card operation"), DisplayName("Red LED Invalid Card Operation")]
        public LimitedLedBuzzerOperation RedLedInvalidCardOperation
        {
            get
            {
                // Byte 6 has the same layout as byte 5: operation bit 8, time mask 7, lock option
                // 48 and embarrassment option 192.
                return (LimitedLedBuzzerOperation)getField(FieldIndicies.RedLedInvalidCardActivationTime, FieldMasks.StrikeOutputDualActivation);
            }
            set
            {
                setField(FieldIndicies.RedLedInvalidCardActivationTime, (byte)value, FieldMasks.StrikeOutputDualActivation);
            }
        }

        /// <summary>
        /// Gets or sets the time in miliseconds the Red LED will stay illuminated after a invalid card is presented.
        /// </summary>
        [Category("Red LED"), Description("Red LED Activate for time (in milliseconds) on a valid card operation"), DisplayName("Red LED Valid Card Activation Time")]
        public int RedLedInvalidCardActivationTime
        {
            get
            {                    
                // Whole seconds under mask 7 of byte 6, times 1000; raw 5 reads as 5000.
                return ((int)getField(FieldIndicies.RedLedInvalidCardActivationTime, FieldMasks.ReaderCategory) * 1000);                    
            }
            set
            {
                // Rounds down like the green LED time: 1999 stores 1 and reads back as 1000.
                setField(FieldIndicies.RedLedInvalidCardActivationTime, (byte)(value / 1000), FieldMasks.ReaderCategory);
            }
        }

        /// <summary>
        /// Gets or sets the LED operation options for when a lock operation is triggered.
        /// </summary>
        [Category("Red LED"), Description("Red LED Options for an lock operation"), DisplayName("Red LED Lock Operation")]
        public LockLedBuzzerOperation RedLedLockOperation
        {
            get
            {                     
                // Bits under mask 48 of byte 6.
                return (LockLedBuzzerOperation) getField(FieldIndicies.RedLedInvalidCardActivationTime, FieldMasks.GreenLedUnlockOperation);                              
            }
            set
            {
                setField(FieldIndicies.RedLedInvalidCardActivationTime, (byte)value, FieldMasks.GreenLedUnlockOperation);
            }
        }

        /// <summary>
        /// Gets or sets the LED operation options for when an embarassment is detected.
        /// </summary>
        [Category("Red LED"), Description("Red LED Options for an embarassment operation"), DisplayName("Red LED Embarassment Operation")]
        public LedOperation RedLedEmbarrassmentOperation
        {
            get
            {
                // Bits under mask 192 of byte 6.
                return (LedOperation)getField(FieldIndicies.RedLedInvalidCardActivationTime, FieldMasks.GreenLedEmbarrassmentOperation);
            }
            set
            {
                setField(FieldIndicies.RedLedInvalidCardActivationTime, (byte)value, FieldMasks.GreenLedEmbarrassmentOperation);
            }
        }

        /// <summary>
        /// Gets or sets the time in miliseconds the Red LED will stay illuminated after a read error is detected.
        /// </summary>
        [Category("Red LED"), Description("Red LED Activate for time (in milliseconds) on a card read error."), DisplayName("Red LED Read Error Activation Time")]
        public int RedLedReadErrorActivationTime
        {
            get
            {
                // Byte 8 holds this time under mask 7, RedLedReadErrorOperation under bit 8 and
                // BuzzerReadErrorOperation under mask 48.
                return ((int)getField(FieldIndicies.RedLedReadErrorActivationTime, FieldMasks.ReaderCategory) * 1000);
            }
            set
            {
                // Whole seconds only: 4700 stores 4.
                setField(FieldIndicies.RedLedReadErrorActivationTime, (byte)(value / 1000), FieldMasks.ReaderCategory);
            }
        }

        /// <summary>
        /// Gets or sets the Limited LED Buzzer Options for the Red LED when a read error is detected.
        /// </summary>
        [Category("Red LED"), Description("Red LED Options for a card read error operation"), DisplayName("Red LED Read Error Operation")]
        public LimitedLedBuzzerOperation RedLedReadErrorOperation
        {
            get
            {
                // Bit 8 of byte 8.
                return (LimitedLedBuzzerOperation)getField(FieldIndicies.RedLedReadErrorActivationTime, FieldMasks.StrikeOutputDualActivation);
            }
            set
            {
                setField(FieldIndicies.RedLedReadErrorActivationTime, (byte)value, FieldMasks.StrikeOutputDualActivation);
            }
        }  



        //
        // Buzzer
        //
        /// <summary>
        /// Gets or sets the buzzer operation options when a valid card is detected.
        /// </summary>
        [Category("Buzzer"), Description("Buzzer Options for a valid card operation"), DisplayName("Buzzer Valid Card Operation")]
        public LockLedBuzzerOperation BuzzerValidCardOperation
        {
            get
            {
                // Byte 7 is split into four two-bit buzzer options: valid card (mask 3), invalid
                // card (12), embarrassment (48) and interlock (192).
                return (LockLedBuzzerOperation)getField(FieldIndicies.BuzzerValidCardOperation, FieldMasks.BuzzerValidCardOperation);
            }
            set
            {
                setField(FieldIndicies.BuzzerValidCardOperation, (byte)value, FieldMasks.BuzzerValidCardOperation);
            }
        }

        /// <summary>
        /// Gets or sets the buzzer operation options when a invalid card is detected.
        /// </summary>
        [Category("Buzzer"), Description("Buzzer Options for a invalid card operation"), DisplayName("Buzzer Invalid Card Operation")]
        public LockLedBuzzerOperation BuzzerInvalidCardOperation
        {
            get
            {
                // Bits under mask 12 of byte 7.
                return (LockLedBuzzerOperation)getField(FieldIndicies.BuzzerValidCardOperation, FieldMasks.BuzzerInvalidCardOperation);
            }
            set
            {
                setField(FieldIndicies.BuzzerValidCardOperation, (byte)value, FieldMasks.BuzzerInvalidCardOperation);
            }
        }

        /// <summary>
        /// Gets or sets the buzzer operation options when an embarassment is detected.
        /// </summary>
        [Category("Buzzer"), Description("Buzzer Options for an embarassment operation"), DisplayName("Buzzer Embarassment Operation")]
        public BuzzerOperation BuzzerEmbarrassmentOperation
        {
            get
            {
                // Bits under mask 48 of byte 7, cast to BuzzerOperation rather than the
                // LockLedBuzzerOperation used by the other options in this byte.
                return (BuzzerOperation)getField(FieldIndicies.BuzzerValidCardOperation, FieldMasks.GreenLedUnlockOperation);
            }
            set
            {
                setField(FieldIndicies.BuzzerValidCardOperation, (byte)value, FieldMasks.GreenLedUnlockOperation);
            }
        }

        /// <summary>
        /// Gets or sets the buzzer operation options when an interlock operation is triggered.
        /// </summary>
        [Category("Buzzer"), Description("Buzzer Options for an Interlock operation"), DisplayName("Buzzer Interlock Operation")]
        public LockLedBuzzerOperation BuzzerInterlockOperation
        {
            get
            {
                // Bits under mask 192 of byte 7.
                return (LockLedBuzzerOperation)getField(FieldIndicies.BuzzerValidCardOperation, FieldMasks.GreenLedEmbarrassmentOperation);
            }
            set
            {
                setField(FieldIndicies.BuzzerValidCardOperation, (byte)value, FieldMasks.GreenLedEmbarrassmentOperation);
            }
        }

        /// <summary>
        /// Gets or sets the buzzer operation options when a read error is detected.
        /// </summary>
        [Category("Buzzer"), Description("Buzzer Options for a card read error operation"), DisplayName("Buzzer Read Error Operation")]
        public LockLedBuzzerOperation BuzzerReadErrorOperation
        {
            get
            {
                // Lives in byte 8 under mask 48, beside the red LED read-error time and bit, not
                // in the buzzer byte 7.
                return (LockLedBuzzerOperation)getField(FieldIndicies.RedLedReadErrorActivationTime, FieldMasks.GreenLedUnlockOperation);
            }
            set
            {
                setField(FieldIndicies.RedLedReadErrorActivationTime, (byte)value, FieldMasks.GreenLedUnlockOperation);
            }
        }

        /// <summary>
        /// Gets or sets the option to disable the Buzzer and LEDs on egress.
        /// </summary>
        [Category("Buzzer"), Description("Buzzer Disable the LED and buzzer on egress"), DisplayName("Buzzer Disable On Egress")]
        public bool LedBuzzerDisableOnEgress
        {
            get
            {
                // Bit 64 of byte 19. That byte also holds the lock schedule (mask 31), the
                // spare-output shunt flag (32) and the tamper flag (128).
                return getBoolField(FieldIndicies.LockDoorTimeSchedule, FieldMasks.StrikeInputEnable);
            }
            set
            {
                setBoolField(FieldIndicies.LockDoorTimeSchedule, value, FieldMasks.StrikeInputEnable);
            }
        }

        //
        // Strike Input
        //
        /// <summary>
        /// Gets or sets whether the Strike Input should be monitored.
        /// </summary>
        [Category("Strike Input"), Description("Enable Strike Input monitoring"), DisplayName("Strike Input Enable")]
        public bool StrikeInputEnable
        {
            get
            {
                // Bit 64 of byte 4, beside Category's low three bits.
                return getBoolField(FieldIndicies.ReaderCategory, FieldMasks.StrikeInputEnable);
            }
            set
            {
                setBoolField(FieldIndicies.ReaderCategory, value, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets whether the Strike Input should be inverted.
        /// </summary>
        [Category("Strike Input"), Description("Strike Input Invert Operation"), DisplayName("Strike Input Invert Operation")]
        public bool StrikeInputInvertOperation
        {
            get
            {
                // For EyelockIris, the whole of byte 14 is InputAsEgressInput, so its invert and
                // debounce bits are hidden: the getter returns false and the setter writes
                // nothing.
                if(Interface == InterfaceType.EyelockIris) return false;
                // Bit 128 of byte 14. Bits 16, 32 and 64 are the strike output, door input and
                // egress input inverts, and mask 15 is the strike input debounce.
                return getBoolField(FieldIndicies.StrikeInputDebounceTime, FieldMasks.StrikeOutputMagneticLockType);
            }
            set
            {
                if(Interface != InterfaceType.EyelockIris) setBoolField(FieldIndicies.StrikeInputDebounceTime, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the Strike input debounce time in ms. (accurate to 100ms)
        /// </summary>
        [Category("Strike Input"), Description("Strike Input Debounce Time (in milliseconds, rounded to 100ms)"), DisplayName("Strike Input Debounce Time")]
        public int StrikeInputDebounceTime
        {
            get
            {
                if(Interface == InterfaceType.EyelockIris) return 0;
                // Tenths of a second under mask 15 of byte 14: raw 4 reads as 400 ms, and the
                // largest readable value is 1500.
                return (int)getField(FieldIndicies.StrikeInputDebounceTime, FieldMasks.DoorInputDebounceTime) * 100;
            }
            set
            {
                // value / 100 rounds down, so 250 stores 2. Nothing is written for EyelockIris,
                // and values above 1500 are not rejected.
                if(Interface != InterfaceType.EyelockIris) setField(FieldIndicies.StrikeInputDebounceTime, (byte)(value / 100), FieldMasks.DoorInputDebounceTime);
            }
        }

        
        //
        // Strike Output
        //
        /// <summary>
        /// Gets or sets the option to disable the strike output during Guard Tour mode.
        /// </summary>
        [Category("Strike Output"), Description("Disable Strike Output On Guardtour"), DisplayName("Strike Output Disable On Guardtour")]
        public bool StrikeOutputDisableOnGuardTour
        {
            get 
            {
                // Bit 32 of byte 43.
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set
            {
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        /// <summary>
        /// Gets or sets the strike output invert operation.
        /// </summary>
        [Category("Strike Output"), Description("Strike Output Invert Operation"), DisplayName("Strike Output Invert Operation")]
        public bool StrikeOutputInvertOperation
        {
            get
            {
                if(Interface == InterfaceType.EyelockIris) return false;
                // Bit 16 of byte 14, hidden for EyelockIris like the other byte-14 bits.
                return getBoolField(FieldIndicies.StrikeInputDebounceTime, FieldMasks.AlarmReportExceptionsOnly);
            }
            set
            {
                if(Interface != InterfaceType.EyelockIris) setBoolField(FieldIndicies.StrikeInputDebounceTime, value, FieldMasks.AlarmReportExceptionsOnly);
            }
        }

        /// <summary>
        /// Gets or sets the option to disable strike output activation on mode exit.
        /// </summary>
        [Category("Strike Output"), Description("Strike Output Not Activated On Mode Exit"), DisplayName("Strike Output No Activation On Mode Exit")]
        public bool StrikeOutputNoActivationOnModeExit
        {
            get 
            {
                // Bit 32 of byte 22. Byte 22 also holds the facility-code schedule (mask 31),
                // AlarmNoAccessWhenAlarmSet (64) and CardProcessReportAccessRestoreMessages (128).
                return getBoolField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set
            {
                setBoolField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable dual strike output activation.
        /// </summary>
        [Category("Strike Output"), Description("Strike Output Dual Activation"), DisplayName("Strike Output Dual Activation")]
        public bool StrikeOutputDualActivation
        {
            get 
            {
                // Bit 8 of byte 4.
                return getBoolField(FieldIndicies.ReaderCategory, FieldMasks.StrikeOutputDualActivation);
            }
            set 
            {
                setBoolField(FieldIndicies.ReaderCategory, value, FieldMasks.StrikeOutputDualActivation);
            }
        }

        /// <summary>
        /// Gets or sets enables the strike output type as a magnetic lock.
        /// </summary>
        [Category("Strike Output"), Description("Strike Output Magnetic Lock Type"), DisplayName("Strike Output Magnetic Lock Type")]
        public bool StrikeOutputMagneticLockType
        {
            get
            {
                // Bit 128 of byte 4, the top bit above Category.
                return getBoolField(FieldIndicies.ReaderCategory, FieldMasks.StrikeOutputMagneticLockType);
            }
            set
            {
                setBoolField(FieldIndicies.ReaderCategory, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets whether the door bolt mode is supported.
        /// </summary>
        public bool DoorBoltMode
        {
            get
            {
                // Bit 128 of byte 43, the top bit of the alarm-report byte.
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.StrikeOutputMagneticLockType);
            }
            set
            {
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the strike output embarrass time (accurate to 1000ms).
        /// </summary>
        [Category("Strike Output"), Description("Strike Output Embarrass Time (in milliseconds)"), DisplayName("Strike Output Embarrass Time")]
        public int StrikeOutputEmbarrassTime
        {
            get
            {
                // Byte 11 holds a seven-bit count (mask 127) and a units flag (bit 128). With the
                // flag clear the count is seconds; with it set, minutes. Raw 10 with the flag set
                // reads as 10 * 1000 * 60 = 600000 ms; with the flag clear it reads as 10000 ms.
                int secs = ((int)getField(FieldIndicies.StrikeOutputEmbarrassTime, FieldMasks.StrikeOutputStrikeTime) * 1000);
                bool min = getBoolField(FieldIndicies.StrikeOutputEmbarrassTime, FieldMasks.StrikeOutputMagneticLockType);
                return min ? (secs * 60) : secs;
            }
            set
            {
                // Converts to whole seconds first. C# division truncates toward zero, so -999
                // becomes 0 and is accepted, while -1000 becomes -1 and throws.
                int val = value / 1000;
                // The upper bound, 127 * 60 = 7620 s, is the most the seven-bit count can hold in
                // minutes.
                if(val < 0 || val > (127*60)) throw new ArgumentOutOfRangeException("value", value + " is not a valid time.");
                // Up to 127 s the count is stored exactly in seconds; above that it switches to
                // minutes and rounds down. For example, 200000 ms is 200 s, stored as 3 minutes,
                // and reads back as 180000 ms; 128000 ms reads back as 120000.
                if(val > 127)
                {
                    setBoolField(FieldIndicies.StrikeOutputEmbarrassTime, true, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.StrikeOutputEmbarrassTime, (byte)(val / 60), FieldMasks.StrikeOutputStrikeTime);
                }
                else
                {
                    setBoolField(FieldIndicies.StrikeOutputEmbarrassTime, false, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.StrikeOutputEmbarrassTime, (byte)val, FieldMasks.StrikeOutputStrikeTime);
                }
            }
        }

        /// <summary>
        /// Gets or sets the strike output shunt time (accurate to 1000ms).
        /// </summary>
        [Category("Strike Output"), Description("Strike Output Shunt Time (in milliseconds)"), DisplayName("Strike Output Shunt Time")]
        public int StrikeOutputShuntTime
        {
            get
            {
                // Same seconds-or-minutes layout as StrikeOutputEmbarrassTime, kept in byte 10.
                int secs = ((int)getField(FieldIndicies.StrikeOutputShuntTime, FieldMasks.StrikeOutputStrikeTime) * 1000);
                bool min = getBoolField(FieldIndicies.StrikeOutputShuntTime, FieldMasks.StrikeOutputMagneticLockType);
                return min ? (secs * 60) : secs;
            }
            set
            {
                // Same rules as the embarrass setter: 0 to 7620000 ms is accepted, plus small
                // negatives that truncate to 0. Values are exact to the second up to 127999 ms and
                // rounded down to whole minutes above that; for example, 450000 ms reads back as
                // 420000.
                int val = value / 1000;
                if(val < 0 || val > (127*60)) throw new ArgumentOutOfRangeException("value", value + " is not a valid time.");
                if(val > 127)
                {
                    setBoolField(FieldIndicies.StrikeOutputShuntTime, true, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.StrikeOutputShuntTime, (byte)(val / 60), FieldMasks.StrikeOutputStrikeTime);
                }
                else
                {
                    setBoolField(FieldIndicies.StrikeOutputShuntTime, false, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.StrikeOutputShuntTime, (byte)val, FieldMasks.StrikeOutputStrikeTime);
                }
            }
        }

        /// <summary>
        /// Gets or sets the strike output activation time (accurate to 1000ms).
        /// </summary>
        [Category("Strike Output"), Description("Strike Output Strike Time (in milliseconds)"), DisplayName("Strike Output Strike Time")]
        public int StrikeOutputStrikeTime
        {
            get
            {
                // Byte 9, same layout: count under mask 127, minutes flag at bit 128.
                int secs = ((int)getField(FieldIndicies.StrikeOutputStrikeTime, FieldMasks.StrikeOutputStrikeTime) * 1000);
                bool min =getBoolField(FieldIndicies.StrikeOutputStrikeTime, FieldMasks.StrikeOutputMagneticLockType);
                return min ? (secs * 60) : secs;
            }
            set
            {
                // For example, 5000 ms stores 5 with the flag clear, and 3600000 ms is 3600 s,
                // stored as 60 with the flag set.
                int val = value / 1000;
                if(val < 0 || val > (127*60)) throw new ArgumentOutOfRangeException("value", value + " is not a valid time.");
                if(val > 127)
                {
                    setBoolField(FieldIndicies.StrikeOutputStrikeTime, true, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.StrikeOutputStrikeTime, (byte)(val / 60), FieldMasks.StrikeOutputStrikeTime);
                }
                else
                {
                    setBoolField(FieldIndicies.StrikeOutputStrikeTime, false, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.StrikeOutputStrikeTime, (byte)val, FieldMasks.StrikeOutputStrikeTime);
                }
            }
        }
        
        //
        // Spare Input
        //
        /// <summary>
        /// Gets or sets the option to use as spare input as a tamper.
        /// </summary>
        [Category("Spare Input"), Description("Use the spare input as a tamper"), DisplayName("Spare Input Use As Tamper")]
        public bool SpareInputUseAsTamper
        {
            get
            {
                // Bit 128 of byte 19.
                return getBoolField(FieldIndicies.LockDoorTimeSchedule, FieldMasks.StrikeOutputMagneticLockType);
            }
            set 
            {
                setBoolField(FieldIndicies.LockDoorTimeSchedule, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }




        //
        // Spare Output
        //
        /// <summary>
        /// Gets or sets the spare output activation mode.
        /// </summary>
        [Category("Spare Output"), Description("Options for the spare output"), DisplayName("Spare Output Activation")]
        public Configuration.SpareOutputActivationType SpareOutputActivation
        {
            get
            {
                // Built from two flags in different bytes: bit 32 of byte 19 (shunt) and bit 64 of
                // byte 43 (extended access). If both are set, the shunt flag wins and OnShuntTimer
                // is returned.
                bool shunt = getBoolField(FieldIndicies.LockDoorTimeSchedule, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
                bool extended = getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.StrikeInputEnable);
                if(shunt) return SpareOutputActivationType.OnShuntTimer;
                else if(extended) return SpareOutputActivationType.OnExtendedAccess;
                else return SpareOutputActivationType.None;
            }
            set
            {
                // Both flags start false, so None, or any value not matched below, clears both
                // bits. Each assignment leaves at most one flag set.
                bool shunt = false;
                bool extended = false;
                switch(value)
                {
                    case SpareOutputActivationType.OnShuntTimer:
                        shunt = true;
                        break;
                    case SpareOutputActivationType.OnExtendedAccess:
                        extended = true;
                        break;
                }
                // This is the same bit EnableShuntOutput reads and writes, so setting
                // EnableShuntOutput true also makes this property report OnShuntTimer.
                setBoolField(FieldIndicies.LockDoorTimeSchedule, shunt, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, extended, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets whether to activate the spare output when the shunt timer activates.
        /// </summary>
        public bool EnableShuntOutput
        {
            get
            {
                // Direct access to the shunt bit of SpareOutputActivation. Setting it true while
                // the extended bit is set leaves both bits set, and SpareOutputActivation then
                // reports OnShuntTimer.
                return getBoolField(FieldIndicies.LockDoorTimeSchedule, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set
            {
                setBoolField(FieldIndicies.LockDoorTimeSchedule, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        } 

        //
        // Egress Input
        //
        /// <summary>
        /// Gets or sets whether the egress input only activates the shunt timer.
        /// </summary>
        [Category("Egress Input"), Description("Egress Input Activate Shunt Timer Only"), DisplayName("Egress Input Activate Shunt Timer Only")]
        public bool EgressInputActivateShuntTimerOnly
        {
            get
            {
                // Bit 2 of byte 30. Byte 30 is a bank of eight flags: 1 process in interface, 2
                // shunt timer only, 4 degraded mode, 8 keep strike picked, 16 PIN outside modes,
                // 32 antipassback interlock, 64 reset in/out status, 128 time and attendance
                // enable.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.EgressInputActivateShuntTimerOnly);
            }
            set
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.EgressInputActivateShuntTimerOnly);
            }
        }

        /// <summary>
        /// Gets or sets auto egress state
        /// </summary>
        [Category("Egress Input"), Description("Egress Input Enable Auto Egress On Door Active"), DisplayName("Egress Input Enable Auto Egress On Door Active")]
        public bool EgressInputEnableAutoEgressOnDoorActive
        {
            get
            {
                // Bit 64 of byte 42. Byte 42 holds seven flags: 1 interlock enable, 2 trouble
                // alarms, 4 latch door alarms, 8 report locally only, 16 multiple badging, 32 door
                // alarms as supervisory, 64 auto egress.
                return getBoolField(FieldIndicies.InterlockEnableOperation, FieldMasks.StrikeInputEnable);
            }
            set
            {
                setBoolField(FieldIndicies.InterlockEnableOperation, value, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets the invert state for the egress action.
        /// </summary>
        [Category("Egress Input"), Description("Egress Input Invert Operation"), DisplayName("Egress Input Invert Operation")]
        public bool EgressInputInvertOperation
        {
            get
            {
                // Bit 64 of byte 14, hidden for EyelockIris.
                if(Interface == InterfaceType.EyelockIris) return false;
                return getBoolField(FieldIndicies.StrikeInputDebounceTime, FieldMasks.StrikeInputEnable);
            }
            set 
            {
                if(Interface != InterfaceType.EyelockIris) setBoolField(FieldIndicies.StrikeInputDebounceTime, value, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets if the strike pick should be kept picked on egress.
        /// </summary>
        [Category("Egress Input"), Description("Egress Input Keep Strike Picked On Egress"), DisplayName("Egress Input Keep Strike Picked On Egress")]
        public bool EgressInputKeepStrikePickedOnEgress
        {
            get
            {
                // Bit 8 of byte 30.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.StrikeOutputDualActivation);
            }
            set
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.StrikeOutputDualActivation);
            }
        }

        /// <summary>
        /// Gets or sets if the egress input reasses should be processed in the interface or up top.
        /// </summary>
        [Category("Egress Input"), Description("Egress Input Process In Interface"), DisplayName("Egress Input Process In Interface")]
        public bool EgressInputProcessInInterface
        {
            get
            {
                // Bit 1 of byte 30.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.FirstLevelAddressHighBits);
            }
            set
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.FirstLevelAddressHighBits);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable reporting for egress input activation.
        /// </summary>
        [Category("Egress Input"), Description("Egress Input Report Egress Messages"), DisplayName("Egress Input Report Egress Messages")]
        public bool EgressInputReportEgressMessages
        {
            get
            {
                // Bit 128 of byte 21. Byte 21 also holds the PIN schedule (mask 31),
                // CardProcessValidCardsDuringUnlock (32) and TimeAndAttendanceReportsFollowInput
                // (64).
                return getBoolField(FieldIndicies.KeypadPinTimeSchedule, FieldMasks.StrikeOutputMagneticLockType);
            }
            set
            {
                setBoolField(FieldIndicies.KeypadPinTimeSchedule, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the egress input debounce time in ms. (accurate to 100ms)
        /// </summary>
        [Category("Egress Input"), Description("Egress Input Debounce Time (in milliseconds, accurate to 100ms)"), DisplayName("Egress Input Debounce Time")]
        public int EgressInputDebounceTime
        {
            get
            {
                // For EyelockIris, byte 13 is InputAsDoorContact, so the debounce halves are
                // hidden and 0 is returned.
                if(Interface == InterfaceType.EyelockIris) return 0;
                // Tenths of a second under mask 240 of byte 13, the half DoorInputDebounceTime
                // does not use.
                return (int)getField(FieldIndicies.DoorInputDebounceTime, FieldMasks.EgressInputDebounceTime) * 100;
            }
            set
            {
                // 350 ms stores 3 and reads back as 300.
                if(Interface != InterfaceType.EyelockIris) setField(FieldIndicies.DoorInputDebounceTime, (byte)(value / 100), FieldMasks.EgressInputDebounceTime);
            }
        }

        //
        // Door Input
        //
        /// <summary>
        /// Gets or sets the door input invert operation.
        /// </summary>
        [Category("Door Input"), Description("Door Input Invert Operation"), DisplayName("Door Input Invert Operation")]
        public bool DoorInputInvertOperation
        {
            get
            {
                if(Interface == InterfaceType.EyelockIris) return false;
                // Bit 32 of byte 14, hidden for EyelockIris.
                return getBoolField(FieldIndicies.StrikeInputDebounceTime, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set
            {
                if(Interface != InterfaceType.EyelockIris) setBoolField(FieldIndicies.StrikeInputDebounceTime, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        /// <summary>
        /// Gets or sets the door input debounce time in ms. (accurate to 100ms)
        /// </summary>
        [Category("Door Input"), Description("Door Input Debounce Time (in milliseconds, accurate to 100ms)"), DisplayName("Door Input Debounce Time")]
        public int DoorInputDebounceTime
        {
            get
            {
                if(Interface == InterfaceType.EyelockIris) return 0;
                // Mask 15 of byte 13: raw 9 reads as 900 ms.
                return (int)getField(FieldIndicies.DoorInputDebounceTime, FieldMasks.DoorInputDebounceTime) * 100;
            }
            set
            {
                // Nothing is written for EyelockIris; otherwise value / 100 rounds down to tenths
                // of a second.
                if(Interface != InterfaceType.EyelockIris) setField(FieldIndicies.DoorInputDebounceTime, (byte)(value / 100), FieldMasks.DoorInputDebounceTime);
            }
        }

        //
        // Area Settimgs
        //
        /// <summary>
        /// Gets or sets the an exit event is sent for when a user is entering through this reader.
        /// </summary>
        [Category("Area Settings"), Description("Area Leaving from this Reader."), DisplayName("Area Leaving")]
        public int AreaLeaving
        {
            get
            {
                // Whole byte 3, zero-based: raw 0 reads as area 1, and a byte holding 255 reads as
                // 256.
                return ((int)getField(FieldIndicies.AreaLeaving))+ 1;
            }
            set
            {
                // Accepts 1-254, so stored values are 0-253; for example, 254 stores 253.
                if(value < 1 || value > 254) throw new ArgumentOutOfRangeException("value", value + " is not a valid address.");
                setField(FieldIndicies.AreaLeaving, (byte)(value - 1));
            }
        }

        /// <summary>
        /// Gets or sets the an entry event is sent for when a user is entering through this reader.
        /// </summary>
        [Category("Area Settings"), Description("Area Entering from this Reader."), DisplayName("Area Entering")]
        public int AreaEntering
        {
            get
            {
                // Byte 23 means the entering area only for InOutMaster and InOutSlave. Other
                // categories read 0, a value the setter itself would reject.
                if(Category != ReaderCategoryType.InOutMaster && Category != ReaderCategoryType.InOutSlave) return 0;
                return ((int)getField(FieldIndicies.AntiPassbackTime)) + 1;
            }
            set
            {
                // The range check runs before the category check, so 0 or 255 throws even when the
                // category would drop the write. In-range values for other categories are ignored,
                // and byte 23 keeps its AntiPassbackTime contents.
                if(value < 1 || value > 254) throw new ArgumentOutOfRangeException("value", value + " is not a valid address.");
                if(Category != ReaderCategoryType.InOutMaster && Category != ReaderCategoryType.InOutSlave) return;
                setField(FieldIndicies.AntiPassbackTime, (byte)(value-1));
            }
        }

        /// <summary>
        /// Gets or sets the area profile id used for this reader. (1-16)
        /// </summary>
        [Category("Area Settings"), Description("Id of the Area Profile Used for this Reader."), DisplayName("Area Profile")]
        public int AreaProfile
        {
            get
            {
                // Low four bits (mask 15) of byte 31, zero-based: raw 0 reads as profile 1 and raw
                // 15 as profile 16. The high four bits are CardProfile1.
                return ((int)getField(FieldIndicies.AreaProfile, FieldMasks.DoorInputDebounceTime)) + 1;
            }
            set
            {
                if(value < 1 || value > MaxAreaProfiles) throw new ArgumentOutOfRangeException("value", value + " is not a valid address.");
                // 16 stores 15, the largest value the mask holds.
                setField(FieldIndicies.AreaProfile, (byte)(value - 1), FieldMasks.DoorInputDebounceTime);
            }
        }


        //
        // AntiPassback
        //

        /// <summary>
        /// Gets or sets the option to enable antipassback mode to clear passback on other readers.
        /// </summary>
        [Category("AntiPassback"), Description("AntiPassback Clear Passback On Other Readers"), DisplayName("AntiPassback Clear Passback On Other Readers")]
        public bool AntiPassbackClearPassbackOnOtherReaders
        {
            get
            {
                // Bit 32 of byte 4.
                return getBoolField(FieldIndicies.ReaderCategory, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set
            {
                setBoolField(FieldIndicies.ReaderCategory, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable antipassback interlock.
        /// </summary>
        [Category("AntiPassback"), Description("AntiPassback Enable AntiPassback Interlock"), DisplayName("AntiPassback Enable AntiPassback Interlock")]
        public bool AntiPassbackEnableAntiPassbackInterlock
        {
            get
            {
                // Bit 32 of byte 30.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable antipassback global mode.
        /// </summary>
        [Category("AntiPassback"), Description("AntiPassback Enable Global"), DisplayName("AntiPassback Enable Global")]
        public bool AntiPassbackEnableGlobal
        {
            get
            {
                // Bit 32 of byte 20. Byte 20 also holds the unlock schedule (mask 31) and bits 64
                // and 128. TimeAndAttendanceEnable decides whether those two bits are the
                // report-disable flags or the count-down and count-up flags.
                return getBoolField(FieldIndicies.UnlockDoorTimeSchedule, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set
            {
                setBoolField(FieldIndicies.UnlockDoorTimeSchedule, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }


        /// <summary>
        /// Gets or sets the option to enable antipassback daily passback.
        /// </summary>
        [Category("AntiPassback"), Description("AntiPassback Enable Daily Passback"), DisplayName("AntiPassback Enable Daily Passback")]
        public bool AntiPassbackEnableDailyPassback
        {
            get
            {
                // Byte 24 holds antipassback data only for the AntiPassback category; otherwise
                // the getter returns false and the setter does nothing.
                if(Category != ReaderCategoryType.AntiPassback) return false;
                // Daily passback means all four bits under mask 240 are set. Only 15 reads true,
                // so a partial value such as 7 reads false.
                byte cnt = getField(FieldIndicies.AntiPassbackCount, FieldMasks.EgressInputDebounceTime);
                if(cnt == 15) return true;
                else return false;
            }
            set
            {
                if(Category != ReaderCategoryType.AntiPassback) return;
                // Writes all four bits or none, 15 or 0; no other property in this class writes
                // mask 240 of byte 24.
                if(value) setField(FieldIndicies.AntiPassbackCount, (byte)15, FieldMasks.EgressInputDebounceTime);
                else setField(FieldIndicies.AntiPassbackCount, (byte)0, FieldMasks.EgressInputDebounceTime);
            }
        }

        /// <summary>
        /// Gets or sets the number of occurances before a passback violation will activate.
        /// </summary>
        [Category("AntiPassback"), Description("AntiPassback Count"), DisplayName("AntiPassback Count")]
        public int AntiPassbackCount
        {
            get
            {
                if (Category != ReaderCategoryType.AntiPassback) return 0;
                // Low four bits of byte 24, returned raw as 0-15, with no offset.
                return (int)getField(FieldIndicies.AntiPassbackCount, FieldMasks.DoorInputDebounceTime);
            }
            set
            {
                if (Category != ReaderCategoryType.AntiPassback) return;
                // No range check: the int is cast to byte, keeping its low eight bits, and passed
                // with mask 15, so values above 15 do not fit.
                setField(FieldIndicies.AntiPassbackCount, (byte)value, FieldMasks.DoorInputDebounceTime);
            }
        }

        /// <summary>
        /// Gets or sets the number of minutes/seconds before passback clears.
        /// </summary>
        [Category("AntiPassback"), Description("AntiPassback Time (in milliseconds)"), DisplayName("AntiPassback Time")]
        public int AntiPassbackTime
        {
            get
            {
                // Shares byte 23 with AreaEntering, which owns it for the in/out categories. Here
                // the byte uses the timer layout (count under mask 127, minutes flag at 128), only
                // for AntiPassback.
                if(Category != ReaderCategoryType.AntiPassback) return 0;
                int secs = ((int)getField(FieldIndicies.AntiPassbackTime, FieldMasks.StrikeOutputStrikeTime) * 1000);
                bool min =getBoolField(FieldIndicies.AntiPassbackTime, FieldMasks.StrikeOutputMagneticLockType);
                return min ? (secs * 60) : secs;
            }
            set
            {
                // Category is checked before the range, so for other categories even out-of-range
                // values are ignored. For AntiPassback, 300000 ms is 300 s, stored as 5 minutes,
                // and reads back as 300000.
                if(Category != ReaderCategoryType.AntiPassback) return;
                int val = value / 1000;
                if(val < 0 || val > (127*60)) throw new ArgumentOutOfRangeException("value", value + " is not a valid time.");
                if(val > 127)
                {
                    setBoolField(FieldIndicies.AntiPassbackTime, true, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.AntiPassbackTime, (byte)(val / 60), FieldMasks.StrikeOutputStrikeTime);
                }
                else
                {
                    setBoolField(FieldIndicies.AntiPassbackTime, false, FieldMasks.StrikeOutputMagneticLockType);
                    setField(FieldIndicies.AntiPassbackTime, (byte)val, FieldMasks.StrikeOutputStrikeTime);
                }
            }
        } 

        //
        // Time And Attendance
        //
        /// <summary>
        /// Gets or sets the option to enable time and attendance.
        /// </summary>
        [Category("Time And Attendance"), Description("Enable Time And Attendance"), DisplayName("Time And Attendance Enable")]
        public bool TimeAndAttendanceEnable
        {
            get
            {
                // Bit 128 of byte 30. It decides whether bits 64 and 128 of byte 20 act as the
                // report-disable flags or as IOEnableCountDown and IOEnableCountUp, so set it
                // before those four properties.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.StrikeOutputMagneticLockType);
            }
            set
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the option to disable reporting for entrys in time and attendance.
        /// </summary>
        [Category("Time And Attendance"), Description("Time And Attendance Disable Entry Reports"), DisplayName("Time And Attendance Disable Entry Reports")]
        public bool TimeAndAttendanceDisableEntryReports
        {
            get
            {
                // Bit 128 of byte 20, the same bit IOEnableCountUp uses when time and attendance
                // is off. While this is off the getter returns false, whatever the bit holds.
                if(TimeAndAttendanceEnable) return getBoolField(FieldIndicies.UnlockDoorTimeSchedule, FieldMasks.StrikeOutputMagneticLockType);
                else return false;
            }
            set
            {
                // The write is dropped while TimeAndAttendanceEnable is false.
                if(TimeAndAttendanceEnable) setBoolField(FieldIndicies.UnlockDoorTimeSchedule, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the option to disable reporting for exits in time and attendance.
        /// </summary>
        [Category("Time And Attendance"), Description("Time And Attendance Disable Exit Reports"), DisplayName("Time And Attendance Disable Exit Reports")]
        public bool TimeAndAttendanceDisableExitReports
        {
            get
            {
                // Bit 64 of byte 20, shared with IOEnableCountDown, and gated the same way.
                if(TimeAndAttendanceEnable) return getBoolField(FieldIndicies.UnlockDoorTimeSchedule, FieldMasks.StrikeInputEnable);
                else return false;
            }
            set
            {
                if(TimeAndAttendanceEnable) setBoolField(FieldIndicies.UnlockDoorTimeSchedule, value, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable time and attendance message reporting.
        /// </summary>
        [Category("Time And Attendance"), Description("Time And Attendance Reports Follow Input"), DisplayName("Time And Attendance Reports Follow Input")]
        public bool TimeAndAttendanceReportsFollowInput
        {
            get
            {
                // Bit 64 of byte 21, not gated on TimeAndAttendanceEnable.
                return getBoolField(FieldIndicies.KeypadPinTimeSchedule, FieldMasks.StrikeInputEnable);
            }
            set
            {
                setBoolField(FieldIndicies.KeypadPinTimeSchedule, value, FieldMasks.StrikeInputEnable);
            }
        }


        //
        // Alarm
        //
        /// <summary>
        /// Gets or sets the option to enable ajar alarm processing.
        /// </summary>
        [Category("Alarm Operation"), Description("Enable Ajar Alarms"), DisplayName("Enable Ajar Alarms")]
        public bool AlarmEnableAjarAlarms
        {
            get 
            {
                // Bit 32 of byte 18. Byte 18 also holds the inhibit schedule (mask 31),
                // KeypadEnableAlarmUserPinOperation (64) and ElevatorSetElevatorReader (128).
                return getBoolField(FieldIndicies.AlarmInhibitTimeSchedule, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set 
            {
                setBoolField(FieldIndicies.AlarmInhibitTimeSchedule, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable trouble alarm processing.
        /// </summary>
        [Category("Alarm Operation"), Description("Enable Trouble Alarms"), DisplayName("Enable Trouble Alarms")]
        public bool AlarmEnableTroubleAlarms
        {
            get 
            {
                // Bit 2 of byte 42.
                return getBoolField(FieldIndicies.InterlockEnableOperation, FieldMasks.EgressInputActivateShuntTimerOnly);
            }
            set 
            {
                setBoolField(FieldIndicies.InterlockEnableOperation, value, FieldMasks.EgressInputActivateShuntTimerOnly);
            }
        }

        /// <summary>
        /// Gets or sets whether to inhibit alarm modes.
        /// </summary>
        [Category("Alarm Operation"), Description("Inhibit Alarm Modes"), DisplayName("Inhibit Alarm Modes")]
        public ConfigurationAreaModes AlarmInhibitAlarmModes
        {
            get 
            {
                // Whole byte 16 cast to ConfigurationAreaModes. LockDoorModes, UnlockDoorModes and
                // KeypadPinModes use the same raw form in bytes 26, 27 and 28.
                return (ConfigurationAreaModes)getField(FieldIndicies.AlarmInhibitAlarmModes);
            }
            set 
            {
                setField(FieldIndicies.AlarmInhibitAlarmModes, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the time schedule to inhibit alarm processing.
        /// </summary>
        [Category("Alarm Operation"), Description("Inhibit Time Schedule"), DisplayName("Inhibit Time Schedule")]
        public int AlarmInhibitTimeSchedule
        {
            get 
            {
                // Schedule number in the low five bits (mask 31) of byte 18, so 0-31 fit; returned
                // with no offset.
                return getField(FieldIndicies.AlarmInhibitTimeSchedule, FieldMasks.FirstLevelAddressLowBits);
            }
            set 
            {
                // No range check: the int is cast to byte and passed with mask 31.
                setField(FieldIndicies.AlarmInhibitTimeSchedule, (byte)value, FieldMasks.FirstLevelAddressLowBits);
            }
        }

        /// <summary>
        /// Gets or sets the option to latch door alarms.
        /// </summary>
        [Category("Alarm Operation"), Description("Latch Door Alarms"), DisplayName("Latch Door Alarms")]
        public bool AlarmLatchDoorAlarms
        {
            get 
            {
                // Bit 4 of byte 42.
                return getBoolField(FieldIndicies.InterlockEnableOperation, FieldMasks.CardProcessDegradedModeOperation);
            }
            set 
            {
                setBoolField(FieldIndicies.InterlockEnableOperation, value, FieldMasks.CardProcessDegradedModeOperation);
            }
        }

        /// <summary>
        /// Gets or sets the option to disable access when an alarm is set.
        /// </summary>
        [Category("Alarm Operation"), Description("No Access When Alarm Set"), DisplayName("No Access When Alarm Set")]
        public bool AlarmNoAccessWhenAlarmSet
        {
            get 
            {
                // Bit 64 of byte 22.
                return getBoolField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, FieldMasks.StrikeInputEnable);
            }
            set 
            {
                setBoolField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, value, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets the option to report ajar alarms as day local.
        /// </summary>
        [Category("Alarm Operation"), Description("Report Ajar Alarm As Day Local"), DisplayName("Report Ajar As Day Local")]
        public bool AlarmReportAjarAsDayLocal
        {
            get 
            {
                // Byte 43 is a bank of flags: 1 ajar day local, 2 ajar night local, 4 forced day
                // local, 8 forced night local, 16 heartbeat or combined access and attendance, 32
                // guard-tour strike disable, 64 spare-output extended access, 128 door bolt mode.
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.FirstLevelAddressHighBits);
            }
            set 
            {
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.FirstLevelAddressHighBits);
            }
        }

        /// <summary>
        /// Gets or sets the option to report ajar alarms as night local.
        /// </summary>
        [Category("Alarm Operation"), Description("Report Ajar Alarm As Night Local"), DisplayName("Report Ajar As Night Local")]
        public bool AlarmReportAjarAsNightLocal
        {
            get 
            {
                // Bit 2 of byte 43.
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.EgressInputActivateShuntTimerOnly);
            }
            set 
            {
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.EgressInputActivateShuntTimerOnly);
            }
        }

        /// <summary>
        /// Gets or sets the option to report door alarms as supervisory.
        /// </summary>
        [Category("Alarm Operation"), Description("Report Door Alarms As Supervisory"), DisplayName("Report Door Alarms As Supervisory")]
        public bool AlarmReportDoorAlarmsAsSupervisory
        {
            get 
            {
                // Bit 32 of byte 42.
                return getBoolField(FieldIndicies.InterlockEnableOperation, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set 
            {
                setBoolField(FieldIndicies.InterlockEnableOperation, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        /// <summary>
        /// Gets or sets the option to report exceptions only.
        /// </summary>
        [Category("Alarm Operation"), Description("Report Exceptions Only"), DisplayName("Report Exceptions Only")]
        public bool AlarmReportExceptionsOnly
        {
            get 
            {
                // Bit 16 of byte 4.
                return getBoolField(FieldIndicies.ReaderCategory, FieldMasks.AlarmReportExceptionsOnly);
            }
            set 
            {
                setBoolField(FieldIndicies.ReaderCategory, value, FieldMasks.AlarmReportExceptionsOnly);
            }
        }

        /// <summary>
        /// Gets or sets the option to report forced door alarms.
        /// </summary>
        [Category("Alarm Operation"), Description("Report Forced As Day Local"), DisplayName("Report Forced As Day Local")]
        public bool AlarmReportForcedAsDayLocal
        {
            get 
            {
                // Bit 4 of byte 43.
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.CardProcessDegradedModeOperation);
            }
            set 
            {
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.CardProcessDegradedModeOperation);
            }
        }

        /// <summary>
        /// Gets or sets the option to report forced alarms as night local.
        /// </summary>
        [Category("Alarm Operation"), Description("Report Forced As Night Local"), DisplayName("Report Forced As Night Local")]
        public bool AlarmReportForcedAsNightLocal
        {
            get 
            {
                // Bit 8 of byte 43.
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.StrikeOutputDualActivation);
            }
            set 
            {
                setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.StrikeOutputDualActivation);
            }
        }
        
        /// <summary>
        /// Gets or sets the option to reset in out status upon alarm set.
        /// </summary>
        [Category("Alarm Operation"), Description("Reset In Out Status On Alarm Set"), DisplayName("Reset In Out Status On Alarm Set")]
        public bool AlarmResetInOutStatusOnAlarmSet
        {
            get 
            {
                // Bit 64 of byte 30.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.StrikeInputEnable);
            }
            set 
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.StrikeInputEnable);
            }
        }


        //
        // Card Processing
        //
        /// <summary>
        /// Gets or sets the option to enable multople badging state.
        /// </summary>
        [Category("Card Processing"), Description("Enable Multiple Badging"), DisplayName("Enable Multiple Badging")]
        public bool CardProcessEnableMultipleBadging
        {
            get 
            {
                // Bit 16 of byte 42.
                return getBoolField(FieldIndicies.InterlockEnableOperation, FieldMasks.AlarmReportExceptionsOnly);
            }
            set 
            {
                setBoolField(FieldIndicies.InterlockEnableOperation, value, FieldMasks.AlarmReportExceptionsOnly);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable degraded mode operation.
        /// </summary>
        [Category("Card Processing"), Description("Degraded Mode Operation"), DisplayName("Degraded Mode Operation")]
        public bool CardProcessDegradedModeOperation
        {
            get 
            {
                // Bit 4 of byte 30.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.CardProcessDegradedModeOperation);
            }
            set 
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.CardProcessDegradedModeOperation);
            }
        }

        /// <summary>
        /// Gets or sets the time schedule for facility code banded events.
        /// </summary>
        [Category("Card Processing"), Description("Facility Code Only Time Schedule"), DisplayName("Facility Code Only Time Schedule")]
        public int CardProcessFacilityCodeOnlyTimeSchedule
        {
            get 
            {
                // Low five bits of byte 22, raw 0-31.
                return getField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, FieldMasks.FirstLevelAddressLowBits);
            }
            set 
            {
                setField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, (byte)value, FieldMasks.FirstLevelAddressLowBits);
            }
        }

        /// <summary>
        /// Gets or sets the option to report access restored events.
        /// </summary>
        [Category("Card Processing"), Description("Report Access Restore Messages"), DisplayName("Report Access Restore Messages")]
        public bool CardProcessReportAccessRestoreMessages
        {
            get 
            {
                // Bit 128 of byte 22.
                return getBoolField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, FieldMasks.StrikeOutputMagneticLockType);
            }
            set 
            {
                setBoolField(FieldIndicies.CardProcessFacilityCodeOnlyTimeSchedule, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the option to report transactions locally only.
        /// </summary>
        [Category("Card Processing"), Description("Report Transactions Locally Only"), DisplayName("Report Transactions Locally Only")]
        public bool CardProcessReportTransactionsLocallyOnly
        {
            get 
            {
                // Bit 8 of byte 42.
                return getBoolField(FieldIndicies.InterlockEnableOperation, FieldMasks.StrikeOutputDualActivation);
            }
            set 
            {
                setBoolField(FieldIndicies.InterlockEnableOperation, value, FieldMasks.StrikeOutputDualActivation);
            }
        }

        /// <summary>
        /// Gets or sets the option to process cresdentials during unlock.
        /// </summary>
        [Category("Card Processing"), Description("Process Valid Cards During Unlock"), DisplayName("Process Valid Cards During Unlock")]
        public bool CardProcessValidCardsDuringUnlock
        {
            get 
            {
                // Bit 32 of byte 21.
                return getBoolField(FieldIndicies.KeypadPinTimeSchedule, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
            set 
            {
                setBoolField(FieldIndicies.KeypadPinTimeSchedule, value, FieldMasks.AntiPassbackClearPassbackOnOtherReaders);
            }
        }

        //
        // Lock Operation
        //
        /// <summary>
        /// Gets or sets the lock operation modes.
        /// </summary>
        [Category("Lock Operation"), Description("Lock Door Modes"), DisplayName("Lock Door Modes")]
        public ConfigurationAreaModes LockDoorModes
        {
            get
            {
                // Whole byte 26 cast to ConfigurationAreaModes, unchecked.
                return (ConfigurationAreaModes)getField(FieldIndicies.LockDoorModes);
            }
            set 
            {
                setField(FieldIndicies.LockDoorModes, (byte)value);
            }
        }

        /// <summary>
        /// gets or sets the  lock operation time schedule.
        /// </summary>
        [Category("Lock Operation"), Description("Lock Door Time Schedule"), DisplayName("Lock Door Time Schedule")]
        public int LockDoorTimeSchedule
        {
            get
            {
                // Low five bits of byte 19. The three bits above are the spare-output shunt flag,
                // LedBuzzerDisableOnEgress and SpareInputUseAsTamper.
                return getField(FieldIndicies.LockDoorTimeSchedule, FieldMasks.FirstLevelAddressLowBits);
            }
            set 
            {
                setField(FieldIndicies.LockDoorTimeSchedule, (byte)value, FieldMasks.FirstLevelAddressLowBits);
            }
        }

        //
        // Unlock Operation
        //
        /// <summary>
        /// Gets or sets the unlock operation modes.
        /// </summary>
        [Category("Unlock Operation"), Description("Unlock Door Modes"), DisplayName("Unlock Door Modes")]
        public ConfigurationAreaModes UnlockDoorModes
        {
            get
            {
                // Whole byte 27 cast to ConfigurationAreaModes.
                return (ConfigurationAreaModes)getField(FieldIndicies.UnlockDoorModes);
            }
            set 
            {
                setField(FieldIndicies.UnlockDoorModes, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the unlock operation time schedule.
        /// </summary>
        [Category("Unlock Operation"), Description("Unlock Door Time Schedule"), DisplayName("Unlock Door Time Schedule")]
        public int UnlockDoorTimeSchedule
        {
            get
            {
                // Low five bits of byte 20, beneath the antipassback-global and
                // time-and-attendance or count bits.
                return getField(FieldIndicies.UnlockDoorTimeSchedule, FieldMasks.FirstLevelAddressLowBits);
            }
            set 
            {
                setField(FieldIndicies.UnlockDoorTimeSchedule, (byte)value, FieldMasks.FirstLevelAddressLowBits);
            }
        }

        
        
        //
        // IOP
        //
        /// <summary>
        /// Gets or sets the driver address of the door waring output driver.
        /// </summary>
        [Category("I/O Parameters"), Description("Door Warning Output Id"), DisplayName("Door Warning Output Id")]
        public int IODoorWarningOutputId
        {
            get
            {
                // Byte 15 has three readings. With door warning on, its low six bits (mask 63) are
                // this id for non-Eyelock interfaces, or IODoorStrikeOutputId for EyelockIris.
                // With door warning off, the whole byte is IORemoteInterfaceAddress. Outside this
                // property's case the getter returns 0.
                if(!IOEnableDoorWarning || Interface == InterfaceType.EyelockIris) return 0;
                return (int)getField(FieldIndicies.IoDoorWarningOutputId, FieldMasks.KeypadInterfaceAddress);
            }
            set 
            {
                // The gate is tested first, so values outside 1-255 throw only when door warning
                // is on and the interface is not EyelockIris; otherwise any value is ignored.
                if(IOEnableDoorWarning && Interface != InterfaceType.EyelockIris)
                { 
                    if(value <= 0 || value > 255) throw new ArgumentOutOfRangeException("value");
                    // The check admits up to 255, but the write goes through mask 63.
                    setField(FieldIndicies.IoDoorWarningOutputId, (byte)value, FieldMasks.KeypadInterfaceAddress);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interface address of the slave module.
        /// </summary>
        [Category("I/O Parameters"), Description("Remote Interface Address"), DisplayName("Remote Interface Address")]
        public int IORemoteInterfaceAddress
        {
            get
            {
                // The whole of byte 15, raw, when door warning is off.
                if(IOEnableDoorWarning) return 0;
                return (int)getField(FieldIndicies.IoDoorWarningOutputId);
            }
            set
            {
                // No range check: the int is cast to byte. Writing the whole byte also changes the
                // bits the output-id properties read once door warning is turned on.
                if(!IOEnableDoorWarning) setField(FieldIndicies.IoDoorWarningOutputId, (byte)value);
            }
        } 

        /// <summary>
        /// Gets or sets the driver address of the door strike output driver.
        /// </summary>
        [Category("I/O Parameters"), Description("Door Strike Output Id"), DisplayName("Door Strike Output Id")]
        public int IODoorStrikeOutputId
        {
            get
            {
                // Mirror of IODoorWarningOutputId for EyelockIris only: the same six bits under
                // mask 63 of byte 15.
                if(!IOEnableDoorWarning || Interface != InterfaceType.EyelockIris) return 0;
                return (int)getField(FieldIndicies.IoDoorWarningOutputId, FieldMasks.KeypadInterfaceAddress);
            }
            set 
            {
                if(IOEnableDoorWarning && Interface == InterfaceType.EyelockIris)
                { 
                    if(value <= 0 || value > 255) throw new ArgumentOutOfRangeException("value");
                    setField(FieldIndicies.IoDoorWarningOutputId, (byte)value, FieldMasks.KeypadInterfaceAddress);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the door warning mode is enabled.
        /// </summary>
        [Category("I/O Parameters"), Description("Enable Door Warning"), DisplayName("Enable Door Warning")]
        public bool IOEnableDoorWarning
        {
            get
            {
                // Bit 128 of byte 25. IOEnableExtendedTime is its inverse, so exactly one of the
                // two reads true, and the low seven bits of byte 25 are either the door warning
                // time or the extended time.
                return getBoolField(FieldIndicies.IOEnableDoorWarning, FieldMasks.StrikeOutputMagneticLockType);
            }
            set 
            {
                setBoolField(FieldIndicies.IOEnableDoorWarning, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets whether the extended time operation mode is enabled.
        /// </summary>
        [Category("I/O Parameters"), Description("Enable Extended Time"), DisplayName("Enable Extended Time")]
        public bool IOEnableExtendedTime
        {
            get
            {
                // Inverts the same bit: setting this true clears IOEnableDoorWarning, and setting
                // it false sets that flag.
                return !getBoolField(FieldIndicies.IOEnableDoorWarning, FieldMasks.StrikeOutputMagneticLockType);
            }
            set 
            {
                setBoolField(FieldIndicies.IOEnableDoorWarning, !value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the door warning time in milliseconds.
        /// </summary>
        [Category("I/O Parameters"), Description("Door Warning Time (in milliseconds, accurate to 1000ms)"), DisplayName("Door Warning Time")]
        public int IODoorWarningTime
        {
            get
            {
                if(!IOEnableDoorWarning) return 0;
                // Whole seconds under mask 127 of byte 25, times 1000: raw 30 reads as 30000.
                return ((int)getField(FieldIndicies.IOEnableDoorWarning, FieldMasks.StrikeOutputStrikeTime)) * 1000;
            }
            set
            {
                // The write is dropped unless door warning is on. 45500 stores 45; there is no
                // range check, and the quotient is cast to byte before SetField applies mask 127.
                if(IOEnableDoorWarning) setField(FieldIndicies.IOEnableDoorWarning, (byte)(value / 1000), FieldMasks.StrikeOutputStrikeTime);
            }
        }

        /// <summary>
        /// Gets or sets the extended time in milliseconds.
        /// </summary>
        [Category("I/O Parameters"), Description("Extended Time (in milliseconds, accurate to 1000ms)"), DisplayName("Extended Time")]
        public int IOExtendedTime
        {
            get
            {
                if(!IOEnableExtendedTime) return 0;
                // The same seven bits as IODoorWarningTime, reported only while the flag bit is
                // clear.
                return ((int)getField(FieldIndicies.IOEnableDoorWarning, FieldMasks.StrikeOutputStrikeTime)) * 1000;
            }
            set 
            {
                // The write is dropped unless extended time is on, that is, unless the door
                // warning bit is clear; the value rounds down to whole seconds.
                if(IOEnableExtendedTime) setField(FieldIndicies.IOEnableDoorWarning, (byte)(value / 1000), FieldMasks.StrikeOutputStrikeTime);
            }
        }

        /// <summary>
        /// Gets or sets the count up input mode.
        /// </summary>
        [Category("I/O Parameters"), Description("Enable Count Up"), DisplayName("Enable Count Up")]
        public bool IOEnableCountUp
        {
            get
            {
                // Bit 128 of byte 20, the bit TimeAndAttendanceDisableEntryReports uses when time
                // and attendance is on. While time and attendance is enabled, this reads false and
                // ignores writes.
                if(!TimeAndAttendanceEnable) return getBoolField(FieldIndicies.UnlockDoorTimeSchedule, FieldMasks.StrikeOutputMagneticLockType);
                else return false;
            }
            set 
            {
                if(!TimeAndAttendanceEnable) setBoolField(FieldIndicies.UnlockDoorTimeSchedule, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the count down input mode.
        /// </summary>
        [Category("I/O Parameters"), Description("Enable Count Down"), DisplayName("Enable Count Down")]
        public bool IOEnableCountDown
        {
            get
            {
                // Bit 64 of byte 20, shared with TimeAndAttendanceDisableExitReports and gated the
                // opposite way.
                if(!TimeAndAttendanceEnable) return getBoolField(FieldIndicies.UnlockDoorTimeSchedule, FieldMasks.StrikeInputEnable);
                else return false;
            }
            set 
            {
                if(!TimeAndAttendanceEnable) setBoolField(FieldIndicies.UnlockDoorTimeSchedule, value, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets the value of input 8 when used as a door contact.
        /// </summary>
        [Category("I/O Parameters"), Description("Input as Door Contact"), DisplayName("Input as Door Contact")]
        public int InputAsDoorContact
        {
            get
            {
                // For EyelockIris only, the whole of byte 13 is an input number in place of the
                // door and egress debounce times. Other interfaces read 0 and their writes are
                // dropped.
                if(Interface != InterfaceType.EyelockIris) return 0;
                return (int)getField(FieldIndicies.DoorInputDebounceTime);
            }
            set 
            {
                // No range check: the int is cast to byte.
                if(Interface == InterfaceType.EyelockIris) setField(FieldIndicies.DoorInputDebounceTime, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the value of input 9 when used as a egress input.
        /// </summary>
        [Category("I/O Parameters"), Description("Input as Egress Input"), DisplayName("Input as Egress Input")]
        public int InputAsEgressInput
        {
            get
            {
                // The same scheme for byte 14, which otherwise holds the strike debounce and the
                // four invert bits.
                if(Interface != InterfaceType.EyelockIris) return 0;
                return (int)getField(FieldIndicies.StrikeInputDebounceTime);
            }
            set 
            {
                if(Interface == InterfaceType.EyelockIris) setField(FieldIndicies.StrikeInputDebounceTime, (byte)value);
            }
        }





        //
        // Fire
        //
        /// <summary>
        /// Gets or sets the Fire Input enable status
        /// </summary>
        [Category("Fire"), Description("Enable Fire Input"), DisplayName("Fire Input Enable")]
        public bool FireInputEnable
        {
            get
            {
                // Derived, not stored: enabled means byte 29 holds a nonzero input id.
                return FireInputId > 0;
            }
            set
            {
                // Turning this on keeps an existing id and fills in 1 only when the byte is 0.
                // Turning it off writes 0, which discards the id.
                if(value)
                {
                    if(FireInputId == 0) FireInputId = 1;
                }
                else
                {
                    if(FireInputId > 0) FireInputId = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the input id field value.
        /// </summary>
        [Category("Fire"), Description("Fire Input Id"), DisplayName("Fire Input Id")]
        public int FireInputId
        {
            get
            {
                // Whole byte 29, 0-255; 0 is what FireInputEnable reads as disabled.
                return getField(FieldIndicies.FireInputEnable);
            }
            set
            {
                // No range check: in an unchecked context, 256 casts to 0, which also turns
                // FireInputEnable off.
                setField(FieldIndicies.FireInputEnable, (byte)value);
            }
        }

        //
        // Keypad
        //
        /// <summary>
        /// Gets or sets whether pins should be allowed outside the defined pin modes.
        /// </summary>
        [Category("Keypad"), Description("Allow Pin Outside Pin Modes"), DisplayName("Allow Pin Outside Pin Modes")]
        public bool KeypadAllowPinOutsidePinModes
        {
            get 
            {
                // Bit 16 of byte 30.
                return getBoolField(FieldIndicies.EgressInputProcessInInterface, FieldMasks.AlarmReportExceptionsOnly);
            }
            set 
            {
                setBoolField(FieldIndicies.EgressInputProcessInInterface, value, FieldMasks.AlarmReportExceptionsOnly);
            }
        }

        /// <summary>
        /// Bit 128 of byte 17, with no model check. Its meaning comes from Model through
        /// KeypadEnableKeyClick and KeypadEnableStarKey, which are its only callers.
        /// </summary>
        [Category("Keypad"), Description("Dual Purpose Bit"), DisplayName("Dual Purpose Bit")]
        private bool KeypadDualPurposeBit
        {
            get 
            {
                return getBoolField(FieldIndicies.KeypadInactivityTimeout, FieldMasks.StrikeOutputMagneticLockType);
            }
            set 
            {
                setBoolField(FieldIndicies.KeypadInactivityTimeout, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the option to enable keyclick mode when a binary keypad is connected.
        /// </summary>
        [Category("Keypad"), Description("Enable Keyclick"), DisplayName("Enable Keyclick")]
        public bool KeypadEnableKeyClick
        {
            get 
            {
                // Only the two key-click models see this bit; for any other model the getter
                // returns false, whatever the bit holds.
                if(useKeyClick()) return KeypadDualPurposeBit;
                else return false;
            }
            set
            {
                // Ignored for other models, so for a star-key model the same bit must be set
                // through KeypadEnableStarKey.
                if(useKeyClick())
                {
                    KeypadDualPurposeBit = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the option to enable star key mode when a 26 bit keypad is connected.
        /// </summary>
        [Category("Keypad"), Description("Enable Star Key"), DisplayName("Enable Star Key")]
        public bool KeypadEnableStarKey
        {
            get 
            {
                // The same bit as KeypadEnableKeyClick, exposed only for the useStarKey models.
                if(useStarKey()) return KeypadDualPurposeBit;
                else return false;
            }
            set
            {
                if(useStarKey()) KeypadDualPurposeBit = value;
            }
        }

        /// <summary>
        /// Gets or sets whether keypad usage can acknowledge alarms at that reader.
        /// </summary>
        [Category("Keypad"), Description("Enable Alarm User Pin Operation"), DisplayName("Enable Alarm User Pin Operation")]
        public bool KeypadEnableAlarmUserPinOperation
        {
            get 
            {
                // Bit 64 of byte 18.
                return getBoolField(FieldIndicies.AlarmInhibitTimeSchedule, FieldMasks.StrikeInputEnable);
            }
            set 
            {
                setBoolField(FieldIndicies.AlarmInhibitTimeSchedule, value, FieldMasks.StrikeInputEnable);
            }
        }

        /// <summary>
        /// Gets or sets the keypad inactivity timeout time in seconds. (1-16)
        /// </summary>
        [Category("Keypad"), Description("Inactivity Timeout (1-16 seconds)"), DisplayName("Inactivity Timeout")]
        public int KeypadInactivityTimeout
        {
            get
            {
                // For star-key and key-click models, the low four bits of byte 17 plus one: raw 0
                // reads as 1 second and raw 15 as 16. Other models read 0.
                if(useStarKey() || useKeyClick()) return ((int)getField(FieldIndicies.KeypadInactivityTimeout, FieldMasks.DoorInputDebounceTime) + 1);
                else return 0;
            }
            set 
            {
                // The model gate runs before the range check, so for other models even 0 or 17 is
                // ignored rather than thrown.
                if(useStarKey() || useKeyClick())
                {
                    if(value <= 0 || value > MaxKeypadInactivityTimeout) throw new ArgumentOutOfRangeException("value");
                    // 16 seconds stores 15, filling mask 15.
                    setField(FieldIndicies.KeypadInactivityTimeout, (byte)(value - 1), FieldMasks.DoorInputDebounceTime);
                }
            }
        }

        /// <summary>
        /// Gets or sets the keypad interface address. (1-64)
        /// </summary>
        [Category("Keypad"), Description("Interface Address"), DisplayName("Interface Address")]
        public int KeypadInterfaceAddress
        {
            get
            {
                // Not model-gated: the low six bits of byte 12 plus one, giving 1-64. The top two
                // bits (mask 192) are KeypadPinOperation.
                return ((int)getField(FieldIndicies.KeypadInterfaceAddress, FieldMasks.KeypadInterfaceAddress)) + 1;
            }
            set 
            {
                if(value <= 0 || value > MaxKeypadInterfaceAddress) throw new ArgumentOutOfRangeException("value");
                // 64 stores 63, the largest value the mask holds.
                setField(FieldIndicies.KeypadInterfaceAddress, (byte)(value - 1), FieldMasks.KeypadInterfaceAddress);
            }
        }

        /// <summary>
        /// Gets or sets the number of digits entered before processing. (1-8)
        /// </summary>
        [Category("Keypad"), Description("Number Of PIN Digits"), DisplayName("Number Of PIN Digits")]
        public int KeypadNoOfPinDigits
        {
            get
            {
                // Three bits under mask 112 of byte 17, plus one, giving 1-8 digits for star-key
                // and key-click models; other models read 0.
                if(useStarKey() || useKeyClick()) return ((int)getField(FieldIndicies.KeypadInactivityTimeout, FieldMasks.KeypadNoOfPinDigits) + 1);
                else return 0;
                
            }
            set 
            {
                if(useStarKey() || useKeyClick())
                {
                    if(value <= 0 || value > MaxKeypadNoOfPinDigits) throw new ArgumentOutOfRangeException("value");
                    // 8 digits stores 7.
                    setField(FieldIndicies.KeypadInactivityTimeout, (byte)(value - 1), FieldMasks.KeypadNoOfPinDigits);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether PIN's are processed at defined modes.
        /// </summary>
        [Category("Keypad"), Description("PIN Modes"), DisplayName("PIN Modes")]
        public ConfigurationAreaModes KeypadPinModes
        {
            get 
            {
                // Whole byte 28 cast to ConfigurationAreaModes.
                return (ConfigurationAreaModes) getField(FieldIndicies.KeypadPinModes);
            }
            set 
            {
                setField(FieldIndicies.KeypadPinModes, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets whether PIN processing is enabled.
        /// </summary>
        [Category("Keypad"), Description("PIN Operation"), DisplayName("PIN Operation")]
        public PinOperation KeypadPinOperation
        {
            get 
            {
                // The top two bits (mask 192) of byte 12, above KeypadInterfaceAddress.
                return (PinOperation)getField(FieldIndicies.KeypadInterfaceAddress, FieldMasks.GreenLedEmbarrassmentOperation);
            }
            set 
            {
                setField(FieldIndicies.KeypadInterfaceAddress, (byte)value, FieldMasks.GreenLedEmbarrassmentOperation);
            }
        }

        /// <summary>
        /// Gets or sets the time schedule ID for pin access.
        /// </summary>
        [Category("Keypad"), Description("PIN Time Schedule"), DisplayName("PIN Time Schedule")]
        public int KeypadPinTimeSchedule
       {
            get 
            {
                // Low five bits of byte 21, raw 0-31.
                return getField(FieldIndicies.KeypadPinTimeSchedule, FieldMasks.FirstLevelAddressLowBits);
            }
            set 
            {
                setField(FieldIndicies.KeypadPinTimeSchedule, (byte)value, FieldMasks.FirstLevelAddressLowBits);
            }
        }

        /// <summary>
        /// Gets or sets the keypad beeper.
        /// </summary>
        [Category("Keypad"), Description("Beeper"), DisplayName("Beeper")]
        public int KeypadBeeper
        {
            get
            {
                // True for any Model outside the != list, including WiegandMagStripeTrack2; the
                // listed models read 0. The value is the seven bits under mask 127 of byte 17, the
                // byte that also holds the inactivity timeout, PIN digits, the dual-purpose bit
                // and, for TimeconTtc, the address high bits.
                if(!(Model != Configuration.ReaderModelType.Barcode&& 
                    Model != Configuration.ReaderModelType.BinaryKeypad&& 
                    Model != Configuration.ReaderModelType.MagStripeTrack1&& 
                    Model != Configuration.ReaderModelType.MagStripeTrack2&& 
                    Model != Configuration.ReaderModelType.MagStripeTrack3&& 
                    Model != Configuration.ReaderModelType.MatrixKeypad&& 
                    Model != Configuration.ReaderModelType.MercuryMagStripe&& 
                    Model != Configuration.ReaderModelType.MercuryWiegand&& 
                    Model != Configuration.ReaderModelType.Microprox&& 
                    Model != Configuration.ReaderModelType.MoslerMagTrack2&& 
                    Model != Configuration.ReaderModelType.MulticardFormat&& 
                    Model != Configuration.ReaderModelType.Rco&&
                    Model != Configuration.ReaderModelType.Wiegand26Bit&&
                    Model != Configuration.ReaderModelType.Wiegand26BitInsert&&
                    Model != Configuration.ReaderModelType.Wiegand26BitKeypad&&
                    Model != Configuration.ReaderModelType.Wigand26BitKeyReader&&
                    Model != Configuration.ReaderModelType.Wiegand26Keypad&&
                    Model != Configuration.ReaderModelType.Wiegand27Bit)||
                    Model == Configuration.ReaderModelType.WiegandMagStripeTrack2)
                    return (int)getField(FieldIndicies.KeypadInactivityTimeout, FieldMasks.StrikeOutputStrikeTime);
                else return 0;
            }
            set
            {
                // The same model test as the getter, so writes for listed models are dropped.
                // There is no range check; the int is cast to byte for mask 127.
                if(!(Model != Configuration.ReaderModelType.Barcode&& 
                    Model != Configuration.ReaderModelType.BinaryKeypad&& 
                    Model != Configuration.ReaderModelType.MagStripeTrack1&& 
                    Model != Configuration.ReaderModelType.MagStripeTrack2&& 
                    Model != Configuration.ReaderModelType.MagStripeTrack3&& 
                    Model != Configuration.ReaderModelType.MatrixKeypad&& 
                    Model != Configuration.ReaderModelType.MercuryMagStripe&& 
                    Model != Configuration.ReaderModelType.MercuryWiegand&& 
                    Model != Configuration.ReaderModelType.Microprox&& 
                    Model != Configuration.ReaderModelType.MoslerMagTrack2&& 
                    Model != Configuration.ReaderModelType.MulticardFormat&& 
                    Model != Configuration.ReaderModelType.Rco&&
                    Model != Configuration.ReaderModelType.Wiegand26Bit&&
                    Model != Configuration.ReaderModelType.Wiegand26BitInsert&&
                    Model != Configuration.ReaderModelType.Wiegand26BitKeypad&&
                    Model != Configuration.ReaderModelType.Wigand26BitKeyReader&&
                    Model != Configuration.ReaderModelType.Wiegand26Keypad&&
                    Model != Configuration.ReaderModelType.Wiegand27Bit)||
                    Model == Configuration.ReaderModelType.WiegandMagStripeTrack2)
                    setField(FieldIndicies.KeypadInactivityTimeout, (byte)value, FieldMasks.StrikeOutputStrikeTime);
            }
        }

        //
        // Card Profiles
        //
        /// <summary>
        /// Gets or sets the Card Profile Id. (0-15) 0 is No Profile
        /// </summary>
        [Category("Card Profiles"), Description("Card Profile 1"), DisplayName("Card Profile 1")]
        public int CardProfile1
        {
            get
            {
                // High four bits (mask 240) of byte 31, whose low four bits are AreaProfile. There
                // is no offset: 0 means no profile, and 15 is the last profile.
                return getField(FieldIndicies.AreaProfile, FieldMasks.EgressInputDebounceTime);
            }
            set
            {
                // Accepts 0-15; MaxCardProfiles - 1 is 15, which exactly fills the four-bit mask.
                if(value < 0 || value > MaxCardProfiles - 1) throw new ArgumentOutOfRangeException("value");
                setField(FieldIndicies.AreaProfile, (byte)value, FieldMasks.EgressInputDebounceTime);
            }
        }
        /// <summary>
        /// Gets or sets the Card Profile Id. (0-15)
        /// </summary>
        [Category("Card Profiles"), Description("Card Profile 2"), DisplayName("Card Profile 2")]
        public int CardProfile2
        {
            get
            {
                // Byte 40 holds CardProfile2 under mask 15 and CardProfile3 under mask 240; byte
                // 41 does the same for profiles 4 and 5.
                return getField(FieldIndicies.CardProfile2, FieldMasks.DoorInputDebounceTime);
            }
            set
            {
                if(value < 0 || value > MaxCardProfiles - 1) throw new ArgumentOutOfRangeException("value");
                setField(FieldIndicies.CardProfile2, (byte)value, FieldMasks.DoorInputDebounceTime);
            }
        }
        /// <summary>
        /// Gets or sets the Card Profile Id. (0-15)
        /// </summary>
        [Category("Card Profiles"), Description("Card Profile 3"), DisplayName("Card Profile 3")]
        public int CardProfile3
        {
            get
            {
                // High half of byte 40.
                return getField(FieldIndicies.CardProfile2, FieldMasks.EgressInputDebounceTime);
            }
            set
            {
                if(value < 0 || value > MaxCardProfiles - 1) throw new ArgumentOutOfRangeException("value");
                setField(FieldIndicies.CardProfile2, (byte)value, FieldMasks.EgressInputDebounceTime);
            }
        }
        /// <summary>
        /// Gets or sets the Card Profile Id. (0-15)
        /// </summary>
        [Category("Card Profiles"), Description("Card Profile 4"), DisplayName("Card Profile 4")]
        public int CardProfile4
        {
            get
            {
                // Low half of byte 41.
                return getField(FieldIndicies.CardProfile4, FieldMasks.DoorInputDebounceTime);
            }
            set
            {
                if(value < 0 || value > MaxCardProfiles - 1) throw new ArgumentOutOfRangeException("value");
                setField(FieldIndicies.CardProfile4, (byte)value, FieldMasks.DoorInputDebounceTime);
            }
        }
        /// <summary>
        /// Gets or sets the Card Profile Id. (0-15)
        /// </summary>
        [Category("Card Profiles"), Description("Card Profile 5"), DisplayName("Card Profile 5")]
        public int CardProfile5
        {
            get
            {
                // High half of byte 41.
                return getField(FieldIndicies.CardProfile4, FieldMasks.EgressInputDebounceTime);
            }
            set
            {
                if(value < 0 || value > MaxCardProfiles - 1) throw new ArgumentOutOfRangeException("value");
                setField(FieldIndicies.CardProfile4, (byte)value, FieldMasks.EgressInputDebounceTime);
            }
        }

        //
        // Elevator
        //
        /// <summary>
        /// Gets or sets the option to set the reader as an elevator reader.
        /// </summary>
        [Category("Elevator"), Description("Set as Elevator Reader"), DisplayName("Set Elevator Reader")]
        public bool ElevatorSetElevatorReader
        {
            get 
            {
                // Bit 128 of byte 18.
                return getBoolField(FieldIndicies.AlarmInhibitTimeSchedule, FieldMasks.StrikeOutputMagneticLockType);
            }
            set 
            {
                setBoolField(FieldIndicies.AlarmInhibitTimeSchedule, value, FieldMasks.StrikeOutputMagneticLockType);
            }
        }

        /// <summary>
        /// Gets or sets the Floor 1 to 16 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 1 to 16 Controller Address"), DisplayName("Floor 1 to 16 Controller Address")]
        public int ElevatorFloor1To16ControllerAddress
        {
            get
            {
                // Whole byte 32, raw. Bytes 32-39 hold either the eight elevator controller
                // addresses or the 64 interlock reader bits, with nothing choosing between them,
                // so writing one set overwrites the other.
                return (int)getField(FieldIndicies.ElevatorFloor1to16ControllerAddress);
            }
            set
            {
                // No range check: stored as the byte cast of the int.
                setField(FieldIndicies.ElevatorFloor1to16ControllerAddress, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the Floor 17 to 32 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 17 to 32 Controller Address"), DisplayName("Floor 17 to 32 Controller Address")]
        public int ElevatorFloor17To32ControllerAddress
        {
            get
            {
                // Byte 33, shared with InterlockReaders9To16.
                return (int)getField(FieldIndicies.ElevatorFloor17to32ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor17to32ControllerAddress, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the Floor 33 to 48 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 33 to 48 Controller Address"), DisplayName("Floor 33 to 48 Controller Address")]
        public int ElevatorFloor33To48ControllerAddress
        {
            get
            {
                // Byte 34, shared with InterlockReaders17To24.
                return (int)getField(FieldIndicies.ElevatorFloor33to48ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor33to48ControllerAddress, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the Floor 49 to 64 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 49 to 64 Controller Address"), DisplayName("Floor 49 to 64 Controller Address")]
        public int ElevatorFloor49To64ControllerAddress
        {
            get
            {
                // Byte 35, shared with InterlockReaders25To32.
                return (int)getField(FieldIndicies.ElevatorFloor49to64ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor49to64ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets the Floor 65 to 80 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 65 to 80 Controller Address"), DisplayName("Floor 65 to 80 Controller Address")]
        public int ElevatorFloor65To80ControllerAddress
        {
            get
            {
                // Byte 36, shared with InterlockReaders33To40.
                return (int)getField(FieldIndicies.ElevatorFloor65to80ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor65to80ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets the Floor 81 to 96 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 81 to 96 Controller Address"), DisplayName("Floor 81 to 96 Controller Address")]
        public int ElevatorFloor81To96ControllerAddress
        {
            get
            {
                // Byte 37, shared with InterlockReaders41To48.
                return (int)getField(FieldIndicies.ElevatorFloor81to96ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor81to96ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets the Floor 97 to 112 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 97 to 112 Controller Address"), DisplayName("Floor 97 to 112 Controller Address")]
        public int ElevatorFloor97To112ControllerAddress
        {
            get
            {
                // Byte 38, shared with InterlockReaders49To56.
                return (int)getField(FieldIndicies.ElevatorFloor97to112ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor97to112ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets the Floor 113 to 128 Controller Address (0-63, 0=physical address of this reader)
        /// </summary>
        [Category("Elevator"), Description("Floor 113 to 128 Controller Address"), DisplayName("Floor 113 to 128 Controller Address")]
        public int ElevatorFloor113To128ControllerAddress
        {
            get
            {
                // Byte 39, shared with InterlockReaders57To64.
                return (int)getField(FieldIndicies.ElevatorFloor113to128ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor113to128ControllerAddress, (byte)value);
            }
        }

        //
        // Interlock
        //
        /// <summary>
        /// Gets or sets the option enable interlock operation.
        /// </summary>
        [Category("Interlock"), Description("Enable Interlock Operation"), DisplayName("Enable Interlock Operation")]
        public bool InterlockEnableOperation
        {
            get 
            {
                // Bit 1 of byte 42.
                return getBoolField(FieldIndicies.InterlockEnableOperation, FieldMasks.FirstLevelAddressHighBits);
            }
            set 
            {
                setBoolField(FieldIndicies.InterlockEnableOperation, value, FieldMasks.FirstLevelAddressHighBits);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 1 to 8
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 1 to 8"), DisplayName("Interlock Readers 1 to 8")]
        public int InterlockReaders1To8
        {
            get
            {
                // Whole byte 32 as a number. Bit n (value 1 << n) is reader n + 1, the same bit
                // GetInterlockReader(n) reads; for example, readers 1 and 3 selected give 5.
                return (int)getField(FieldIndicies.ElevatorFloor1to16ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor1to16ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 9 to 16
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 9 to 16"), DisplayName("Interlock Readers 9 to 16")]
        public int InterlockReaders9To16
        {
            get
            {
                // Byte 33; bit n is reader 9 + n.
                return (int)getField(FieldIndicies.ElevatorFloor17to32ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor17to32ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 17 to 24
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 17 to 24"), DisplayName("Interlock Readers 17 to 24")]
        public int InterlockReaders17To24
        {
            get
            {
                // Byte 34; bit n is reader 17 + n.
                return (int)getField(FieldIndicies.ElevatorFloor33to48ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor33to48ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 25 to 32
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 25 to 32"), DisplayName("Interlock Readers 25 to 32")]
        public int InterlockReaders25To32
        {
            get
            {
                // Byte 35; bit n is reader 25 + n.
                return (int)getField(FieldIndicies.ElevatorFloor49to64ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor49to64ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 33 to 40
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 33 to 40"), DisplayName("Interlock Readers 33 to 40")]
        public int InterlockReaders33To40
        {
            get
            {
                // Byte 36; bit n is reader 33 + n.
                return (int)getField(FieldIndicies.ElevatorFloor65to80ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor65to80ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 41 to 48
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 41 to 48"), DisplayName("Interlock Readers 41 to 48")]
        public int InterlockReaders41To48
        {
            get
            {
                // Byte 37; bit n is reader 41 + n.
                return (int)getField(FieldIndicies.ElevatorFloor81to96ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor81to96ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 49 to 56
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 49 to 56"), DisplayName("Interlock Readers 49 to 56")]
        public int InterlockReaders49To56
        {
            get
            {
                // Byte 38; bit n is reader 49 + n.
                return (int)getField(FieldIndicies.ElevatorFloor97to112ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor97to112ControllerAddress, (byte)value);
            }
        }
        /// <summary>
        /// Gets or sets Interlock Readers 57 to 64
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers 57 to 64"), DisplayName("Interlock Readers 57 to 64")]
        public int InterlockReaders57To64
        {
            get
            {
                // Byte 39; bit n is reader 57 + n.
                return (int)getField(FieldIndicies.ElevatorFloor113to128ControllerAddress);
            }
            set
            {
                setField(FieldIndicies.ElevatorFloor113to128ControllerAddress, (byte)value);
            }
        }

        /// <summary>
        /// The index is zero-based: index &gt;&gt; 3 picks a byte counted from InterlockReaders1to8
        /// (offset 32), and the remaining low three bits pick the bit. For index 10, that gives 10
        /// &gt;&gt; 3 = 1 and 10 - 8 = 2, so byte 33 under mask 4; index 63 gives byte 39, mask
        /// 128. There is no range check, so callers must keep index within 0-63; 64 would address
        /// byte 40, the card profile byte.
        /// </summary>
        public bool GetInterlockReader(int index)
        {
            int fieldOffset = (index >> 3);
            int index2 = index - (fieldOffset << 3);
            int fieldIndex = fieldOffset + (int)FieldIndicies.InterlockReaders1to8;
            // 1 << index2 ranges from 1 to 128, so the byte cast keeps it intact. Casting it to
            // FieldMasks gives a value the enum may not name, which C# permits.
            byte mask = (byte)(1 << index2);
            return getBoolField((FieldIndicies)fieldIndex, (FieldMasks)mask);
        }

        /// <summary>
        /// Same index arithmetic as GetInterlockReader, writing one bit; for example,
        /// SetInterlockReader(0, true) sets mask 1 of byte 32.
        /// </summary>
        public void SetInterlockReader(int index, bool value)
        {
            int fieldOffset = (index >> 3);
            int index2 = index - (fieldOffset << 3);
            int fieldIndex = fieldOffset + (int)FieldIndicies.InterlockReaders1to8;
            byte mask = (byte)(1 << index2);
            setBoolField((FieldIndicies)fieldIndex, value, (FieldMasks)mask);
        }



        /// <summary>
        /// Gets or set the bit array of readers selected for interlocking
        /// </summary>
        [Category("Interlock"), Description("Interlock Readers"), DisplayName("Interlock Readers")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="Currently used by SKL.")]        
        public System.Collections.BitArray InterlockReaders
        {
            get
            {
                // Always 64 bits, one per reader, where index i is reader i + 1; each bit comes
                // from its own GetInterlockReader call.
                System.Collections.BitArray result = new System.Collections.BitArray(64);
                for(int i = 0; i < 64; i++)
                {
                    result.Set(i, GetInterlockReader(i));
                }
                return result;
            }
            set
            {
                // A null value throws before anything is written.
                if(value == null) throw new ArgumentNullException("value");
                // A BitArray shorter than 64 makes Get throw ArgumentOutOfRangeException at its
                // length, after the lower bits have already been written; bits beyond 63 are never
                // read.
                for(int i = 0; i < 64; i++)
                {
                    SetInterlockReader(i, value.Get(i));
                }
            }
        }













        //
        // Extended Addressing
        //

        /// <summary>
        /// Gets or sets the first level address of the module.
        /// </summary>
        [Category("(Type)"), Description("First Level Address."), DisplayName("First Level Address")]
        public int FirstLevelAddress
        {
            get
            {
                // TimeconTtc only; other interfaces read 0. The address is stored zero-based in
                // six bits across two bytes: the low five in byte 1 (mask 31) and the sixth in
                // byte 17 (mask 1), shifted back up by 5. Raw low 7 and high 1 give (1 << 5) + 7 +
                // 1 = 40.
                if(Interface != InterfaceType.TimeconTtc) return 0;
                int first = 0;
                first = (getField(FieldIndicies.KeypadInactivityTimeout, FieldMasks.FirstLevelAddressHighBits)) << 5;
                first += getField(FieldIndicies.PhysicalAddress, FieldMasks.FirstLevelAddressLowBits);
                return first + 1;
            }
            set
            {
                if(Interface == InterfaceType.TimeconTtc)
                {
                    // 1-64 maps to 0-63. For example, 40 becomes 39, whose low five bits 39 & 31 =
                    // 7 go to byte 1 and whose 39 >> 5 = 1 goes to byte 17.
                    if(value < 1 || value > 64) throw new ArgumentOutOfRangeException("value", value + " is not a valid address.");
                    setField(FieldIndicies.PhysicalAddress, (byte)( (value - 1) & 31), FieldMasks.FirstLevelAddressLowBits);
                    setField(FieldIndicies.KeypadInactivityTimeout, (byte)((value - 1) >> 5), FieldMasks.FirstLevelAddressHighBits);
                }
            }
        }

        /// <summary>
        /// Gets or sets the second level address of the module.
        /// </summary>
        [Category("(Type)"), Description("Second Level Address."), DisplayName("Second Level Address")]
        public int SecondLevelAddress
        {
            get
            {
                // TimeconTtc only, with no offset: three low bits in byte 1 under mask 224 and
                // three high bits in byte 17 under mask 14, rebuilt as high << 3 plus low, giving
                // 0-63.
                if(Interface != InterfaceType.TimeconTtc) return 0;
                int second = 0;
                second = (getField(FieldIndicies.KeypadInactivityTimeout, FieldMasks.SecondLevelAddressHighBits)) << 3;
                second += getField(FieldIndicies.PhysicalAddress, FieldMasks.SecondLevelAddressLowBits);
                return second;
            }
            set
            {
                if(Interface == InterfaceType.TimeconTtc)
                {
                    // For example, 21 splits into 21 & 7 = 5 and 21 >> 3 = 2, which read back as
                    // (2 << 3) + 5 = 21. Masks 31 and 224 together cover all of byte 1, so
                    // PhysicalAddress then reads a mix of both address parts.
                    if(value < 0 || value > 63) throw new ArgumentOutOfRangeException("value", value + " is not a valid address.");
                    setField(FieldIndicies.PhysicalAddress, (byte)(value & 7), FieldMasks.SecondLevelAddressLowBits);
                    setField(FieldIndicies.KeypadInactivityTimeout, (byte)(value >> 3), FieldMasks.SecondLevelAddressHighBits);
                }
            }
        }

        /// <summary>
        /// Gets or sets combined access and attendance reader option.
        /// </summary>
        [Category("(Type)"), Description("Combined Access and Attendance Reader."), DisplayName("Combined Access and Attendance Reader")]
        public bool CombinedAccessAndAttendanceReader
        {
            get
            {
                // TimeconTtc only: bit 16 of byte 43, the bit GreenLedEnableHeartbeat reads and
                // writes without any gate.
                if(Interface != InterfaceType.TimeconTtc) return false;
                return getBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, FieldMasks.AlarmReportExceptionsOnly);
            }
            set
            {
                if(Interface == InterfaceType.TimeconTtc)
                {
                    setBoolField(FieldIndicies.AlarmReportAjarAsDayLocal, value, FieldMasks.AlarmReportExceptionsOnly);
                }
            }
        }



        //
        // Generic Wiegand Bit
        // 

        /// <summary>
        /// Gets or sets the number of bits stored from the Wiegand reader.
        /// </summary>
        public int NumberOfGenericWiegandBits
        {
            get 
            {
                // For models WiegandBitsStored accepts, the whole of byte 17 is the bit count,
                // spanning the bits that the keypad, beeper and address properties use under their
                // masks. Other models read 0.
                if(WiegandBitsStored(Model)) return (int)getField(FieldIndicies.KeypadInactivityTimeout);
                else return 0;
            }
            set 
            {
                // No range check: the int is cast to byte.
                if(WiegandBitsStored(Model)) setField(FieldIndicies.KeypadInactivityTimeout, (byte)value);
            }
        }

        /// <summary>
        /// Verifies if the reader model can store the number of Wiegand bits received.
        /// </summary>
        /// <param name="model">Reader Model Type.</param>
        public static bool WiegandBitsStored(Configuration.ReaderModelType model)
        {
            // Static and independent of any block. The nine models listed return true; any other
            // value, named or not, returns false.
            switch(model)
            {
                case Configuration.ReaderModelType.GenericWiegand:
                case Configuration.ReaderModelType.GenericWiegandInsert:
                case Configuration.ReaderModelType.GenericWiegandInsertRawData:
                case Configuration.ReaderModelType.WiegandKeypad:
                case Configuration.ReaderModelType.WiegandKeypadRawData:
                case Configuration.ReaderModelType.GenericWiegandKeypad:
                case Configuration.ReaderModelType.GenericWiegandParity:
                case Configuration.ReaderModelType.GenericWiegandKeypad26Bit:
                case Configuration.ReaderModelType.GenericWiegandKeypad26BitParity:
                    return true;
            }
            return false;
        }



        /// <summary>
        /// Byte offsets 0-43 into the block. Most offsets carry several names because one byte
        /// packs several settings. Only the numeric value reaches GetField, and properties often
        /// pass a name with the same value rather than their own, such as ReaderCategory for
        /// StrikeInputEnable.
        /// </summary>
        private enum FieldIndicies
        {
            InterfaceType = 0,

            /// <summary>
            /// Byte 1 is either the whole physical address or, for TimeconTtc, the low parts of
            /// both extended addresses.
            /// </summary>
            PhysicalAddress = 1,
            FirstLevelAddressLowBits = 1,
            SecondLevelAddressLowBits = 1,

            ReaderModel = 2,

            AreaLeaving = 3,

            ReaderCategory = 4,
            StrikeOutputDualActivation = 4,
            AlarmReportExceptionsOnly = 4,
            AntiPassbackClearPassbackOnOtherReaders = 4,
            StrikeInputEnable = 4,
            StrikeOutputMagneticLockType = 4,
            
            GreenLedValidCardActivationTime = 5,
            GreenLedValidCardOperation = 5,
            GreenLedUnlockOperation = 5,
            GreenLedEmbarrassmentOperation = 5,
            
            RedLedInvalidCardActivationTime = 6,
            RedLedInvalidCardOperation = 6,
            RedLedLockOperation = 6,
            RedLedEmbarrassmentOperation = 6,
    
            BuzzerValidCardOperation = 7,
            BuzzerInvalidCardOperation = 7,
            BuzzerEmbarrassmentOperation = 7,
            BuzzerInterlockOperation = 7,
    
            RedLedReadErrorActivationTime = 8,
            RedLedReadErrorOperation = 8,
            BuzzerReadErrorOperation = 8,
            
            StrikeOutputStrikeTime = 9,
            StrikeOutputStrikeTimeMinutes = 9,

            StrikeOutputShuntTime = 10,
            StrikeOutputShuntTimeMinutes = 10,
            
            StrikeOutputEmbarrassTime = 11,
            StrikeOutputEmbarrassTimeMinutes = 11,
            
            KeypadInterfaceAddress = 12,
            KeypadPinOperation = 12,
            
            DoorInputDebounceTime = 13,
            EgressInputDebounceTime = 13,
            InputAsDoorContact = 13,

            StrikeInputDebounceTime = 14,
            StrikeOutputInvertOperation = 14,
            DoorInputInvertOperation = 14,
            EgressInputInvertOperation = 14,
            StrikeInputInvertOperation = 14,
            InputAsEgressInput = 14,

            IoDoorWarningOutputId = 15,
            IoRemoteInterfaceAddress = 15,
            IoDoorStrikeOutputId = 15,

            AlarmInhibitAlarmModes = 16,
            
            /// <summary>
            /// Byte 17 is the most shared: keypad timeout, PIN digits, the dual-purpose bit, the
            /// beeper, the extended-address high bits and the Wiegand bit count, each gated by
            /// Model or Interface.
            /// </summary>
            KeypadInactivityTimeout = 17,
            KeypadNoOfPinDigits = 17,
            KeypadDualPurposeBit = 17,
            KeypadBeeper = 17,

            FirstLevelAddressHighBits = 17,
            SecondLevelAddressHighBits = 17,

            NumberOfGenericWiegandBits = 17,


            AlarmInhibitTimeSchedule = 18,
            AlarmEnableAjarAlarms = 18,
            KeypadEnableAlarmUserPinOperation = 18,
            ElevatorSetElevatorReader = 18,            

            LockDoorTimeSchedule = 19,
            SpareOutputActivation = 19,
            LedBuzzerDisableOnEgress = 19,
            SpareInputUseAsTamper = 19,

            UnlockDoorTimeSchedule = 20,
            AntiPassbackEnableGlobal = 20,
            TimeAndAttendanceDisableExitReports = 20,
            TimeAndAttendanceDisableEntryReports = 20,
            IOEnableCountUp = 20,
            IOEnableCountDown = 20,


            KeypadPinTimeSchedule = 21,
            CardProcessValidCardsDuringUnlock = 21,
            TimeAndAttendanceReportsFollowInput = 21,
            EgressInputReportEgressMessages = 21,
            
            CardProcessFacilityCodeOnlyTimeSchedule = 22,
            StrikeOutputNoActivationOnModeExit = 22,
            AlarmNoAccessWhenAlarmSet = 22,
            CardProcessReportAccessRestoreMessages = 22,
            
            /// <summary>
            /// Byte 23 serves AntiPassbackTime or AreaEntering depending on Category.
            /// </summary>
            AntiPassbackTime = 23,
            AntiPassbackTimeMinutes = 23,
            AreaEntering = 23,

            AntiPassbackCount = 24,
            AntiPassbackEnableDailyPassback = 24,
            AreaLeaving2 = 24,

            IOEnableDoorWarning = 25,
            IOEnableExtendedTime = 25,
            IODoorWarningTime = 25,
            IOExtendedTime = 25,

            LockDoorModes = 26,
            UnlockDoorModes = 27,
            KeypadPinModes = 28,

            FireInputEnable = 29,
            FireInputId = 29,

            EgressInputProcessInInterface = 30,
            EgressInputActivateShuntTimerOnly = 30,
            CardProcessDegradedModeOperation = 30,
            EgressInputKeepStrikePickedOnEgress = 30,
            KeypadAllowPinOutsidePinModes = 30,
            AntiPassbackEnableAntiPassbackInterlock = 30,
            AlarmResetInOutStatusOnAlarmSet = 30,
            TimeAndAttendanceEnable = 30,

            AreaProfile = 31,
            CardProfile1 = 31,

            /// <summary>
            /// The elevator and interlock names cover the same offsets, 32-39; GetInterlockReader
            /// computes its byte from InterlockReaders1to8 plus an offset.
            /// </summary>
            ElevatorFloor1to16ControllerAddress = 32,
            ElevatorFloor17to32ControllerAddress = 33,
            ElevatorFloor33to48ControllerAddress = 34,
            ElevatorFloor49to64ControllerAddress = 35,
            ElevatorFloor65to80ControllerAddress = 36,
            ElevatorFloor81to96ControllerAddress = 37,
            ElevatorFloor97to112ControllerAddress = 38,
            ElevatorFloor113to128ControllerAddress = 39,

            InterlockReaders1to8 = 32,
            InterlockReaders9to16 = 33,
            InterlockReaders17to24 = 34,
            InterlockReaders25to32 = 35,
            InterlockReaders33to40 = 36,
            InterlockReaders41to48 = 37,
            InterlockReaders49to56 = 38,
            InterlockReaders57to64 = 39,

            CardProfile2 = 40,
            CardProfile3 = 40,

            CardProfile4 = 41,
            CardProfile5 = 41,

            InterlockEnableOperation = 42,
            AlarmEnableTroubleAlarms = 42,
            AlarmLatchDoorAlarms = 42,
            CardProcessReportTransactionsLocallyOnly = 42,
            CardProcessEnableMultipleBadging = 42,
            AlarmReportDoorAlarmsAsSupervisory = 42,
            EgressInputEnableAutoEgressOnDoorActive = 42,


            AlarmReportAjarAsDayLocal = 43,
            AlarmReportAjarAsNightLocal = 43,
            AlarmReportForcedAsDayLocal = 43,
            AlarmReportForcedAsNightLocal = 43,
            GreenLedEnableHeartbeat = 43,
            StrikeOutputDisableOnGuardTour = 43,
            SpareOutputActivation2 = 43,
            DoorBoltMode = 43,
            CombinedAccessAttendanceAndReader = 43,
        }
        /// <summary>
        /// Bit masks within one byte. Many names share a value, and properties pass whichever name
        /// has the value they need, so a property's bits are known from the number, not the name;
        /// GreenLedValidCardActivationTime, for instance, uses ReaderCategory, which is 7.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// 31 and 224 together cover all eight bits of byte 1 for the two extended-address low
            /// parts.
            /// </summary>
            FirstLevelAddressLowBits = 31,
            SecondLevelAddressLowBits = 224,
            
            ReaderCategory = 7,
            StrikeOutputDualActivation = 8,
            AlarmReportExceptionsOnly = 16,
            AntiPassbackClearPassbackOnOtherReaders = 32,
            StrikeInputEnable = 64,
            StrikeOutputMagneticLockType = 128,
            
            GreenLedValidCardActivationTime = 7,
            GreenLedValidCardOperation = 8,
            GreenLedUnlockOperation = 48,
            GreenLedEmbarrassmentOperation = 192,

            RedLedInvalidCardActivationTime = 7,
            RedLedInvalidCardOperation = 8,
            RedLedLockOperation = 48,
            RedLedEmbarrassmentOperation = 192,

            BuzzerValidCardOperation = 3,
            BuzzerInvalidCardOperation = 12,
            BuzzerEmbarrassmentOperation = 48,
            BuzzerInterlockOperation = 192,

            RedLedReadErrorActivationTime = 7,
            RedLedReadErrorOperation = 8,            
            BuzzerReadErrorOperation = 48,

            /// <summary>
            /// 127 is a seven-bit count and 128 the bit above it: the seconds-or-minutes pattern of
            /// the strike timers and AntiPassbackTime.
            /// </summary>
            StrikeOutputStrikeTime = 127,
            StrikeOutputStrikeTimeMinutes = 128,

            StrikeOutputShuntTime = 127,
            StrikeOutputShuntTimeMinutes = 128,

            StrikeOutputEmbarrassTime = 127,
            StrikeOutputEmbarrassTimeMinutes = 128,

            KeypadInterfaceAddress = 63,
            KeypadPinOperation = 192,

            /// <summary>
            /// 15 and 240 split a byte into halves, as used by the debounce times, the profiles and
            /// the antipassback count.
            /// </summary>
            DoorInputDebounceTime = 15,
            EgressInputDebounceTime = 240,

            StrikeInputDebounceTime = 15,
            StrikeOutputInvertOperation = 16,
            DoorInputInvertOperation = 32,
            EgressInputInvertOperation = 64,
            StrikeInputInvertOperation = 128,

            IoDoorWarningOutputId = 63,
            IoDoorStrikeOutputId = 63,

            KeypadInactivityTimeout = 15,
            KeypadNoOfPinDigits = 112,
            KeypadDualPurposeBit = 128,
            KeypadBeeper = 127,

            /// <summary>
            /// High parts of the extended addresses in byte 17: one bit for the first level and
            /// three (mask 14) for the second.
            /// </summary>
            FirstLevelAddressHighBits = 1,
            SecondLevelAddressHighBits = 14,

            AlarmInhibitTimeSchedule = 31,
            AlarmEnableAjarAlarms = 32,
            KeypadEnableAlarmUserPinOperation = 64,
            ElevatorSetElevatorReader = 128,

            LockDoorTimeSchedule = 31,
            SpareOutputActivation = 32,
            LedBuzzerDisableOnEgress = 64,
            SpareInputUseAsTamper = 128,

            UnlockDoorTimeSchedule = 31,
            AntiPassbackEnableGlobal = 32,
            TimeAndAttendanceDisableExitReports = 64,
            TimeAndAttendanceDisableEntryReports = 128,
            IOEnableCountDown = 64,
            IOEnableCountUp = 128,

            KeypadPinTimeSchedule = 31,
            CardProcessValidCardsDuringUnlock = 32,
            TimeAndAttendanceReportsFollowInput = 64,
            EgressInputReportEgressMessages = 128,

            CardProcessFacilityCodeOnlyTimeSchedule = 31,
            StrikeOutputNoActivationOnModeExit = 32,
            AlarmNoAccessWhenAlarmSet = 64,
            CardProcessReportAccessRestoreMessages = 128,

            AntiPassbackTime = 127,
            AntiPassbackTimeMinutes = 128,

            AntiPassbackCount = 15,
            AntiPassbackEnableDailyPassback = 240,

            AreaLeaving2 = 127,
            IOEnableDoorWarning = 128,
            IOEnableExtendedTime = 128,           
            IODoorWarningTime = 127,
            IOExtendedTime = 127,

            EgressInputProcessInInterface = 1,
            EgressInputActivateShuntTimerOnly = 2,
            CardProcessDegradedModeOperation = 4,
            EgressInputKeepStrikePickedOnEgress = 8,
            KeypadAllowPinOutsidePinModes = 16,
            AntiPassbackEnableAntiPassbackInterlock = 32,
            AlarmResetInOutStatusOnAlarmSet = 64,
            TimeAndAttendanceEnable = 128,

            AreaProfile = 15,
            CardProfile1 = 240,

            CardProfile2 = 15,
            CardProfile3 = 240,

            CardProfile4 = 15,
            CardProfile5 = 240,

            InterlockEnableOperation = 1,
            AlarmEnableTroubleAlarms = 2,
            AlarmLatchDoorAlarms = 4,
            CardProcessReportTransactionsLocallyOnly = 8,
            CardProcessEnableMultipleBadging = 16,
            AlarmReportDoorAlarmsAsSupervisory = 32,
            EgressInputEnableAutoEgressOnDoorActive = 64,

            AlarmReportAjarAsDayLocal = 1,
            AlarmReportAjarAsNightLocal = 2,
            AlarmReportForcedAsDayLocal = 4,
            AlarmReportForcedAsNightLocal = 8,
            GreenLedEnableHeartbeat = 16,
            StrikeOutputDisableOnGuardtour = 32,
            SpareOutputActivation2 = 64,
            DoorBoltMode = 128,
            /// <summary>
            /// Same value, 16, as AlarmReportExceptionsOnly, the mask both GreenLedEnableHeartbeat
            /// and CombinedAccessAndAttendanceReader pass for byte 43.
            /// </summary>
            CombinedAccessAttendanceAndReader = 16,
        }
    }
}
