/*
 * Holds the editable settings of one card reader on a door controller, shown in a property grid
 * whose attributes control display, grouping and mapping to RtuConfigurationBlock entries. Most
 * settings live in a ReaderConfiguration built over a 44-byte buffer; door, port, area, fire
 * input, keypad address, pin mode and anti-passback time values live in this class instead.
 * Setters check ranges and report failures through ErrorMessage and DisplayProvider instead of
 * throwing. ValidateData applies cross-field rules in a fixed order, and GetPropertiesToSave and
 * Equals read every setting through the public getters. Related site, area and reader records are
 * looked up through Controller.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.Emcs.Configuration;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using Solrovia.Exceptions;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;
    using Solrovia.Serialization.Formatters.Asn1;
    using System.Windows.Forms;
    using Solrovia.Core.Attributes;
    using System.ComponentModel.Design;

    /// <summary>
    ///     Represents a legacy reader.
    /// </summary>
    [DefaultProperty("LogicalId"), Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class LegacyReader : AlveVik
    {
        /// <summary>
        ///     The default valid card led activation time.
        /// </summary>
        private const int defaultValidCardActivationTime = 5;

        /// <summary>
        ///     The default invalid card led activation time.
        /// </summary>
        private const int defaultInvalidCardActivationTime = 3;

        /// <summary>
        ///     The default read error activation time.
        /// </summary>
        private const int defaultReadErrorActivationTime = 3;

        /// <summary>
        ///     The maximum green led valid card activation time.
        /// </summary>
        private const int maxGreenLedValidCardActivationTime = 7;

        /// <summary>
        ///     The maximum red led invalid card activation time.
        /// </summary>
        private const int maxRedLedInvalidCardActivationTime = 7;

        /// <summary>
        ///     The maximum red led read error activation time.
        /// </summary>
        private const int maxRedLedReadErrorActivationTime = 7;

        /// <summary>
        ///     The maximum anti passback count.
        /// </summary>
        private const int maxAntiPassbackCount = 15;

        /// <summary>
        ///     The maximum anti passback time.
        /// </summary>
        private const int maxAntiPassbackTime = 7620;

        /// <summary>
        ///     The maximum keypad beeper.
        /// </summary>
        private const int maxKeypadBeeper = 127;

        /// <summary>
        ///     The maximum keypad interface address.
        /// </summary>
        private const int maxKeypadInterfaceAddress = 64;

        /// <summary>
        ///     The door id.
        /// </summary>
        private long doorId;

        /// <summary>
        ///     The reader port.
        /// </summary>
        private ReaderSide readerPort;

        /// <summary>
        ///     The door controller.
        /// </summary>
        private DoorController doorController;

        /// <summary>
        ///     The door.
        /// </summary>
        private Door door;

        /// <summary>
        ///     The area entering.
        /// </summary>
        private long areaEntering = 0;

        /// <summary>
        ///     The area leaving.
        /// </summary>
        private long areaLeaving = 0;

        /// <summary>
        ///     The fire input id.
        /// </summary>
        private long fireInputId;

        /// <summary>
        ///     The keypad interface address.
        /// </summary>
        private int keypadInterfaceAddress;

        /// <summary>
        ///     The anti passback time.
        /// </summary>
        private TimeSpan antiPassbackTime;

        /// <summary>
        /// The reader.
        /// </summary>
        private ReaderConfiguration reader = new ReaderConfiguration(1, new byte[LegacyReader.legacyReaderBinaryBlockLength]);

        /// <summary>
        /// The legacy reader binary block length.
        /// </summary>
        internal const int legacyReaderBinaryBlockLength = 44;

        /// <summary>
        /// The keypad pin mode
        /// </summary>
        private string keypadPinModes = string.Empty;

        /// <summary>
        ///     Initializes a new instance of the <see cref="LegacyReader" /> class.
        /// </summary>
        public LegacyReader()
            : base(OpenAlveVikType.LegacyReader)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyReader"/> class.
        /// </summary>
        /// <param name="doorControllerId">
        /// The door controller id.
        /// </param>
        public LegacyReader(int doorControllerId)
            : base(OpenAlveVikType.LegacyReader)
        {
            // Assigns through base.ParentId, which is a non-virtual call to the base
            // implementation, so this class's ParentId override and its IdentifyRtuType call do
            // not run during construction. The int controller id widens to the long parent id.
            base.ParentId = doorControllerId;
        }

        /// <summary>
        /// Gets or sets the logical id.
        /// </summary>
        [LocDisplayName("AlveVik_Display_LogicalId")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [LocDescription("LegacyReader_Description_LogicalId")]
        [TypeConverter(typeof(LogicalIdTypeConverter))]
        public override int LogicalId
        {
            // LogicalId has no field of its own. It reads the Id inside the reader configuration,
            // so LoadSolroviaDefaults, ValidateData and checkToSetAsSlave all see the value that
            // is held in the configuration object.
            get
            {
                return this.reader.Id;
            }

            set
            {
                // No range check is made here; a logical id of 0 is accepted now and only rejected
                // later by ValidateData, which tests it before any other rule.
                this.reader.Id = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [LocDisplayName("AlveVik_Display_ObjectName")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [LocDescription("LegacyReader_Description_ObjectName")]
        public override string ObjectName
        {
            get
            {
                // The name is held by the reader configuration rather than by base-class state, so
                // it changes together with the other values kept in that object.
                return this.reader.ObjectName;
            }

            set
            {
                this.reader.ObjectName = value;
            }
        }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        [LocDisplayName("AlveVik_Display_Area")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        [LocDescription("AlveVik_Description_Area")]
        [TypeConverter(typeof(ReaderAreaConverter))]
        [RtuConfigurationBlock("RC0", 7, 1, BinaryBlockLength = 44)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
        public override string Areas
        {
            get
            {
                // Areas is stored by the base class; this override only adds the follow-up in the
                // setter.
                return base.Areas;
            }

            set
            {
                // The base value must be stored before setAreaLeaving runs, because that method
                // reads this.Areas to find the area number.
                base.Areas = value;
                // For InOutMaster and InOutSlave readers this re-resolves AreaLeaving to the
                // record of the newly chosen area; for other categories the call changes nothing.
                this.setAreaLeaving();
            }
        }

        /// <summary>
        /// Gets or sets the door id.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_DoorId")]
        [LocCategory("LegacyReader_Category_Interface", 2)]
        [PropertyOrder(1)]
        [MainProperty]
        [TypeConverter(typeof(DoorIdConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_DoorId")]
        [RtuConfigurationBlock("RC0")]
        public long DoorId
        {
            get
            {
                // DoorId is kept in a field of this class, not in the reader configuration, so it
                // is written by GetPropertiesToSave on its own row.
                return this.doorId;
            }

            set
            {
                // No check here; ValidateData rejects only 0, and LoadSolroviaDefaults sets -1
                // through this setter.
                this.doorId = value;
            }
        }

        /// <summary>
        /// Gets or sets the ParentId.
        /// For LegacyReader the parent is a DoorController
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("LegacyReader_Display_DoorControllerId")]
        [LocCategory("LegacyReader_Category_Interface", 2)]
        [PropertyOrder(2)]
        [MainProperty]
        [TypeConverter((typeof(DoorControllerIdConverter)))]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("LegacyReader_Description_DoorControllerId")]
        [RtuConfigurationBlock("RC0")]
        [RtuConfigurationBlock("RA0")]
        public override long ParentId
        {
            get
            {
                // The parent of a LegacyReader is its door controller; the value itself is stored
                // by the base class.
                return base.ParentId;
            }

            set
            {
                // The base must hold the new value before IdentifyRtuType is called, so that call
                // works from the updated parent id.
                base.ParentId = value;
                // LoadSolroviaDefaults assigns ParentId through this property, so setting -1 there
                // also triggers this call, unlike the constructor that takes a controller id.
                this.IdentifyRtuType();
            }
        }

        /// <summary>
        /// Gets or sets the reader port.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_ReaderPort")]
        [LocCategory("LegacyReader_Category_Interface", 2)]
        [PropertyOrder(2)]
        [MainProperty]
        [TypeConverter(typeof(ReaderSideConverter))]
        [DefaultValue(ReaderSide.ReaderA)]
        [LocDescription("LegacyReader_Description_ReaderPort")]
        [RtuConfigurationBlock("RC0")]
        public ReaderSide ReaderPort
        {
            get
            {
                // The reader port is a field of this class; GetPropertiesToSave writes it by enum
                // name, for example ReaderA.
                return this.readerPort;
            }

            set
            {
                this.readerPort = value;
            }
        }

        /// <summary>
        /// Gets or sets the reader model.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_Model")]
        [LocCategory("LegacyReader_Category_Type", 3)]
        [PropertyOrder(3)]
        [MainProperty]
        [TypeConverter(typeof(ReaderModelTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(ReaderModelType.Undefined)]
        [LocDescription("LegacyReader_Description_Model")]
        [RtuConfigurationBlock("RC0", 6, 1, BinaryBlockLength = 44)]
        public ReaderModelType Model
        {
            get
            {
                // Undefined is a legal model. ValidateData accepts it only for four controller
                // interface types, and before its checks it uses Undefined as the signal to reload
                // DoorController from ParentId.
                return this.reader.Model;
            }

            set
            {
                // Any ReaderModelType value is stored unchecked.
                this.reader.Model = value;
            }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_Category")]
        [LocCategory("LegacyReader_Category_Type", 3)]
        [PropertyOrder(4)]
        [MainProperty]
        [TypeConverter(typeof(ReaderCategoryTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(ReaderCategoryType.Stand_Alone)]
        [LocDescription("LegacyReader_Description_Category")]
        [RtuConfigurationBlock("RC0", 8, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true)]
        public ReaderCategoryType Category
        {
            get
            {
                // The category is read from the configuration, and setAreaLeaving tests the same
                // stored value rather than this getter.
                return this.reader.Category;
            }

            set
            {
                // Every category other than InOutSlave is accepted at once; for example
                // InOutMaster is stored and setAreaLeaving then resolves AreaLeaving from Areas.
                if (value != ReaderCategoryType.InOutSlave)
                {
                    // The category is written before setAreaLeaving runs, because that method
                    // checks this.reader.Category and would otherwise see the old one.
                    this.reader.Category = value;
                    // Moving from an InOut category to another one does not clear AreaLeaving,
                    // because setAreaLeaving only acts for InOutMaster and InOutSlave.
                    this.setAreaLeaving();
                }
                else if (this.checkToSetAsSlave())
                {
                    // InOutSlave is stored only when checkToSetAsSlave returns true. When it
                    // returns false the old category stays, and that method has already filled
                    // ErrorMessage and shown the error if a DisplayProvider is attached.
                    this.reader.Category = value;
                    this.setAreaLeaving();
                }
            }
        }

        /// <summary>
        /// Gets or sets the green led valid card operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_GreenLedValidCardOperation")]
        [LocCategory("LegacyReader_Category_GreenLED", 4)]
        [PropertyOrder(1)]
        [MainProperty]
        [TypeConverter(typeof(LimitedLedBuzzerOperationConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(LimitedLedBuzzerOperation.PossiblyLit)]
        [LocDescription("LegacyReader_Description_GreenLedValidCardOperation")]
        [RtuConfigurationBlock("RC0", 9, 1, BinaryBlockLength = 44)]
        public LimitedLedBuzzerOperation GreenLedValidCardOperation
        {
            get
            {
                // A pass-through to the configuration; the related activation time below is a
                // separate value with its own range check.
                return this.reader.GreenLedValidCardOperation;
            }

            set
            {
                this.reader.GreenLedValidCardOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the green led valid card activation time.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_GreenLedValidCardActivationTime")]
        [LocCategory("LegacyReader_Category_GreenLED", 4)]
        [PropertyOrder(2)]
        [MainProperty]
        [TypeConverter(typeof(GreenLedValidDependent))]
        [DefaultValue(defaultValidCardActivationTime)]
        [LocDescription("LegacyReader_Description_GreenLedValidCardActivationTime")]
        [RtuConfigurationBlock("RC0", 9, 1, BinaryBlockLength = 44)]
        public int GreenLedValidCardActivationTime
        {
            get
            {
                // The configuration holds milliseconds while the grid works in whole seconds, so
                // the getter divides by 1000 with integer division: 5000 gives 5, and a stored
                // 5999 would also read back as 5.
                return this.reader.GreenLedValidCardActivationTime / 1000;
            }

            set
            {
                // Accepts 0 to maxGreenLedValidCardActivationTime, which is 7, inclusive; for
                // example 4 is stored as 4000.
                if (value >= 0 && value <= maxGreenLedValidCardActivationTime)
                {
                    // Multiplying by 1000 cannot overflow here, because the value has already been
                    // limited to at most 7, giving at most 7000.
                    this.reader.GreenLedValidCardActivationTime = value * 1000; // time in msecs
                }
                else
                {
                    // Out-of-range input is not stored and no exception is thrown: the previous
                    // value stays and ErrorMessage is replaced with the resource text. Callers
                    // without a DisplayProvider must read ErrorMessage themselves to notice the
                    // rejection.
                    this.ErrorMessage =
                        ResourceManager.GetString("LegacyReader_Error_GreenLedValidCardActivationTime");

                    // The error is shown only when a DisplayProvider is attached; without one the
                    // rejection is recorded only in ErrorMessage.
                    if (this.DisplayProvider != null)
                    {
                        // The SolroviaException only carries the message to DisplayError; it is
                        // created but never thrown, so the setter returns normally.
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the green led unlock operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_GreenLedUnlockOperation")]
        [LocCategory("LegacyReader_Category_GreenLED", 4)]
        [PropertyOrder(3)]
        [MainProperty]
        [TypeConverter(typeof(LockLedBuzzerOperationConverter))]
        [DefaultValue(LockLedBuzzerOperation.Pulse)]
        [LocDescription("LegacyReader_Description_GreenLedUnlockOperation")]
        [RtuConfigurationBlock("RC0", 9, 1, BinaryBlockLength = 44)]
        public LockLedBuzzerOperation GreenLedUnlockOperation
        {
            get
            {
                return this.reader.GreenLedUnlockOperation;
            }

            set
            {
                // Stored unchecked in the configuration; LoadSolroviaDefaults resets it to Pulse
                // directly in the configuration without going through this setter.
                this.reader.GreenLedUnlockOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the green led embarrassment operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_GreenLedEmbarrassmentOperation")]
        [LocCategory("LegacyReader_Category_GreenLED", 4)]
        [PropertyOrder(4)]
        [MainProperty]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("LegacyReader_Enum_LedBuzzerOperation_{0}")]
        [DefaultValue(LedOperation.Off)]
        [LocDescription("LegacyReader_Description_GreenLedEmbarrassmentOperation")]
        [RtuConfigurationBlock("RC0", 9, 1, BinaryBlockLength = 44)]
        public LedOperation GreenLedEmbarrassmentOperation
        {
            get
            {
                return this.reader.GreenLedEmbarrassmentOperation;
            }

            set
            {
                this.reader.GreenLedEmbarrassmentOperation = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether green led enable heartbeat.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_GreenLedEnableHeartbeat")]
        [LocCategory("LegacyReader_Category_GreenLED", 4)]
        [PropertyOrder(5)]
        [MainProperty]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_GreenLedEnableHeartbeat")]
        [RtuConfigurationBlock("RC0", 47, 1, BinaryBlockLength = 44)]
        public bool GreenLedEnableHeartbeat
        {
            get
            {
                return this.reader.GreenLedEnableHeartbeat;
            }

            set
            {
                // Stored unchecked; the heartbeat flag takes no part in any of this class's
                // cross-field checks.
                this.reader.GreenLedEnableHeartbeat = value;
            }
        }

        /// <summary>
        /// Gets or sets the red led invalid card operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_RedLedInvalidCardOperation")]
        [LocCategory("LegacyReader_Category_RedLED", 5)]
        [PropertyOrder(1)]
        [MainProperty]
        [TypeConverter(typeof(LimitedLedBuzzerOperationConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(LimitedLedBuzzerOperation.PossiblyLit)]
        [LocDescription("LegacyReader_Description_RedLedInvalidCardOperation")]
        [RtuConfigurationBlock("RC0", 10, 1, BinaryBlockLength = 44)]
        public LimitedLedBuzzerOperation RedLedInvalidCardOperation
        {
            get
            {
                return this.reader.RedLedInvalidCardOperation;
            }

            set
            {
                this.reader.RedLedInvalidCardOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the red led invalid card activation time.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_RedLedInvalidCardActivationTime")]
        [LocCategory("LegacyReader_Category_RedLED", 5)]
        [PropertyOrder(2)]
        [MainProperty]
        [TypeConverter(typeof(RedLedInvalidDependent))]
        [DefaultValue(defaultInvalidCardActivationTime)]
        [LocDescription("LegacyReader_Description_RedLedInvalidCardActivationTime")]
        [RtuConfigurationBlock("RC0", 10, 1, BinaryBlockLength = 44)]
        public int RedLedInvalidCardActivationTime
        {
            get
            {
                // Same seconds-to-milliseconds scheme as the green LED time: 3 seconds is held as
                // 3000, and the getter reports 3 again.
                return this.reader.RedLedInvalidCardActivationTime / 1000;
            }

            set
            {
                // The range is 0 to maxRedLedInvalidCardActivationTime, which is 7, inclusive; 8
                // or -1 leave the stored value unchanged.
                if (value >= 0 && value <= maxRedLedInvalidCardActivationTime)
                {
                    this.reader.RedLedInvalidCardActivationTime = value * 1000; // time in msecs
                }
                else
                {
                    // Each range-checked setter uses its own resource key, so the message names
                    // the property that was rejected.
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_RedLedInvalidCardActivationTime");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the red led lock operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_RedLedLockOperation")]
        [LocCategory("LegacyReader_Category_RedLED", 5)]
        [PropertyOrder(3)]
        [MainProperty]
        [TypeConverter(typeof(LockLedBuzzerOperationConverter))]
        [DefaultValue(LockLedBuzzerOperation.Pulse)]
        [LocDescription("LegacyReader_Description_RedLedLockOperation")]
        [RtuConfigurationBlock("RC0", 10, 1, BinaryBlockLength = 44)]
        public LockLedBuzzerOperation RedLedLockOperation
        {
            get
            {
                return this.reader.RedLedLockOperation;
            }

            set
            {
                // Stored unchecked; LoadSolroviaDefaults sets Pulse here directly in the
                // configuration.
                this.reader.RedLedLockOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the red led embarrassment operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_RedLedEmbarrassmentOperation")]
        [LocCategory("LegacyReader_Category_RedLED", 5)]
        [PropertyOrder(4)]
        [MainProperty]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("LegacyReader_Enum_LedBuzzerOperation_{0}")]
        [DefaultValue(LedOperation.On)]
        [LocDescription("LegacyReader_Description_RedLedEmbarrassmentOperation")]
        [RtuConfigurationBlock("RC0", 10, 1, BinaryBlockLength = 44)]
        public LedOperation RedLedEmbarrassmentOperation
        {
            get
            {
                return this.reader.RedLedEmbarrassmentOperation;
            }

            set
            {
                // Stored unchecked; LoadSolroviaDefaults sets LedOperation.On directly, matching
                // the DefaultValue on this property.
                this.reader.RedLedEmbarrassmentOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the red led read error activation time.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_RedLedReadErrorActivationTime")]
        [LocCategory("LegacyReader_Category_RedLED", 5)]
        [PropertyOrder(5)]
        [MainProperty]
        [TypeConverter(typeof(RedLedInvalidDependent))]
        [DefaultValue(defaultReadErrorActivationTime)]
        [LocDescription("LegacyReader_Description_RedLedReadErrorActivationTime")]
        [RtuConfigurationBlock("RC0", 12, 1, BinaryBlockLength = 44)]
        public int RedLedReadErrorActivationTime
        {
            get
            {
                // Converted from milliseconds to whole seconds like the other activation times;
                // the default of 3 seconds is held as 3000.
                return this.reader.RedLedReadErrorActivationTime / 1000;
            }

            set
            {
                // Accepts 0 to maxRedLedReadErrorActivationTime, which is 7, inclusive; for
                // example 7 is stored as 7000 and 8 is refused.
                if (value >= 0 && value <= maxRedLedReadErrorActivationTime)
                {
                    this.reader.RedLedReadErrorActivationTime = value * 1000; // time in msecs
                }
                else
                {
                    // The previous read-error time stays when this branch runs; only ErrorMessage
                    // changes.
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_RedLedReadErrorActivationTime");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the red led read error operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_RedLedReadErrorOperation")]
        [LocCategory("LegacyReader_Category_RedLED", 5)]
        [PropertyOrder(6)]
        [MainProperty]
        [TypeConverter(typeof(LimitedLedBuzzerOperationConverter))]
        [DefaultValue(LimitedLedBuzzerOperation.Pulse)]
        [LocDescription("LegacyReader_Description_RedLedReadErrorOperation")]
        [RtuConfigurationBlock("RC0", 12, 1, BinaryBlockLength = 44)]
        public LimitedLedBuzzerOperation RedLedReadErrorOperation
        {
            get
            {
                return this.reader.RedLedReadErrorOperation;
            }

            set
            {
                // Stored unchecked; LoadSolroviaDefaults sets Pulse here, matching the
                // DefaultValue on this property.
                this.reader.RedLedReadErrorOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the buzzer valid card operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_BuzzerValidCardOperation")]
        [LocCategory("LegacyReader_Category_Buzzer", 6)]
        [PropertyOrder(1)]
        [MainProperty]
        [TypeConverter(typeof(LockLedBuzzerOperationConverter))]
        [DefaultValue(LockLedBuzzerOperation.On)]
        [LocDescription("LegacyReader_Description_BuzzerValidCardOperation")]
        [RtuConfigurationBlock("RC0", 11, 1, BinaryBlockLength = 44)]
        public LockLedBuzzerOperation BuzzerValidCardOperation
        {
            get
            {
                return this.reader.BuzzerValidCardOperation;
            }

            set
            {
                // The buzzer values are plain pass-throughs with no range checks; any value of the
                // enum type reaches the configuration as given.
                this.reader.BuzzerValidCardOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the buzzer invalid card operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_BuzzerInvalidCardOperation")]
        [LocCategory("LegacyReader_Category_Buzzer", 6)]
        [PropertyOrder(2)]
        [MainProperty]
        [TypeConverter(typeof(LockLedBuzzerOperationConverter))]
        [DefaultValue(LockLedBuzzerOperation.Pulse)]
        [LocDescription("LegacyReader_Description_BuzzerInvalidCardOperation")]
        [RtuConfigurationBlock("RC0", 11, 1, BinaryBlockLength = 44)]
        public LockLedBuzzerOperation BuzzerInvalidCardOperation
        {
            get
            {
                return this.reader.BuzzerInvalidCardOperation;
            }

            set
            {
                // LoadSolroviaDefaults also writes Pulse here directly, matching the DefaultValue
                // on this property.
                this.reader.BuzzerInvalidCardOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the buzzer embarrassment operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_BuzzerEmbarrassmentOperation")]
        [LocCategory("LegacyReader_Category_Buzzer", 6)]
        [PropertyOrder(3)]
        [MainProperty]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("LegacyReader_Enum_LedBuzzerOperation_{0}")]
        [DefaultValue(BuzzerOperation.Off)]
        [LocDescription("LegacyReader_Description_BuzzerEmbarrassmentOperation")]
        [RtuConfigurationBlock("RC0", 11, 1, BinaryBlockLength = 44)]
        public BuzzerOperation BuzzerEmbarrassmentOperation
        {
            get
            {
                return this.reader.BuzzerEmbarrassmentOperation;
            }

            set
            {
                // Stored unchecked; LoadSolroviaDefaults writes BuzzerOperation.Off here directly.
                this.reader.BuzzerEmbarrassmentOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the buzzer interlock operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_BuzzerInterlockOperation")]
        [LocCategory("LegacyReader_Category_Buzzer", 6)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(LockLedBuzzerOperationConverter))]
        [DefaultValue(LockLedBuzzerOperation.On)]
        [LocDescription("LegacyReader_Description_BuzzerInterlockOperation")]
        [RtuConfigurationBlock("RC0", 11, 1, BinaryBlockLength = 44)]
        public LockLedBuzzerOperation BuzzerInterlockOperation
        {
            get
            {
                return this.reader.BuzzerInterlockOperation;
            }

            set
            {
                this.reader.BuzzerInterlockOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the buzzer read error operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_BuzzerReadErrorOperation")]
        [LocCategory("LegacyReader_Category_Buzzer", 6)]
        [PropertyOrder(5)]
        [MainProperty]
        [TypeConverter(typeof(LockLedBuzzerOperationConverter))]
        [DefaultValue(LockLedBuzzerOperation.On)]
        [LocDescription("LegacyReader_Description_BuzzerReadErrorOperation")]
        [RtuConfigurationBlock("RC0", 12, 1, BinaryBlockLength = 44)]
        public LockLedBuzzerOperation BuzzerReadErrorOperation
        {
            get
            {
                return this.reader.BuzzerReadErrorOperation;
            }

            set
            {
                this.reader.BuzzerReadErrorOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the area leaving.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("LegacyReader_Display_AreaLeaving")]
        [LocCategory("LegacyReader_Category_AreaSettings", 7)]
        [PropertyOrder(1)]
        [MainProperty]
        [TypeConverter(typeof(AreaDependent))]
        [LocDescription("LegacyReader_Description_AreaLeaving")]
        [RtuConfigurationBlock("RC0", 7, 1, BinaryBlockLength = 44)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
        public long AreaLeaving
        {
            get
            {
                // AreaLeaving is a field of this class and holds a record id, not an area number.
                return this.areaLeaving;
            }

            set
            {
                // Besides direct assignment, setAreaLeaving overwrites this with the key looked up
                // for the area in Areas whenever Areas or Category changes on an InOut reader.
                this.areaLeaving = value;
            }
        }

        /// <summary>
        /// Gets or sets the area entering.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AreaEntering")]
        [LocCategory("LegacyReader_Category_AreaSettings", 7)]
        [PropertyOrder(2)]
        [MainProperty]
        [TypeConverter(typeof(AreaDependent))]
        [LocDescription("LegacyReader_Description_AreaEntering")]
        [RtuConfigurationBlock("RC0", 27, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true, IncreaseInterval = 2)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.Area)]
        public long AreaEntering
        {
            get
            {
                // AreaEntering is field-backed and holds a record id like AreaLeaving.
                return this.areaEntering;
            }

            set
            {
                // No check here; ValidateData requires a value above zero whenever Category is
                // InOutMaster or InOutSlave, so 0 and negative ids fail there.
                this.areaEntering = value;
            }
        }

        /// <summary>
        /// Gets or sets the area profile.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AreaProfile")]
        [LocCategory("LegacyReader_Category_AreaSettings", 7)]
        [PropertyOrder(3)]
        [MainProperty(false)]
        [TypeConverter(typeof(AreaProfileIdConverter))]
        [LocDescription("LegacyReader_Description_AreaProfile")]
        [RtuConfigurationBlock("RC0", 35, 1)]
        [RtuConfigurationBlock("RC3")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.AreaProfile)]
        public long AreaProfile { get; set; }

        /// <summary>
        /// Gets or sets the whether anti pass back clears pass back on other
        /// readers.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AntiPassbackClearPassbackOnOtherReaders")]
        [LocCategory("LegacyReader_Category_AntiPassback", 8)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_AntiPassbackClearPassbackOnOtherReaders")]
        [RtuConfigurationBlock("RC0", 8, 1, BinaryBlockLength = 44)]
        public bool AntiPassbackClearPassbackOnOtherReaders
        {
            get
            {
                // The anti-passback flags are pass-throughs to the configuration with no checks
                // and no links to each other in this class.
                return this.reader.AntiPassbackClearPassbackOnOtherReaders;
            }

            set
            {
                this.reader.AntiPassbackClearPassbackOnOtherReaders = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether anti pass back interlock is enabled.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AntiPassbackEnableAntiPassbackInterlock")]
        [LocCategory("LegacyReader_Category_AntiPassback", 8)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_AntiPassbackEnableAntiPassbackInterlock")]
        [RtuConfigurationBlock("RC0", 34, 1, BinaryBlockLength = 44)]
        public bool AntiPassbackEnableAntiPassbackInterlock
        {
            get
            {
                return this.reader.AntiPassbackEnableAntiPassbackInterlock;
            }

            set
            {
                this.reader.AntiPassbackEnableAntiPassbackInterlock = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether anti pass back is enabled global.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AntiPassbackEnableGlobal")]
        [LocCategory("LegacyReader_Category_AntiPassback", 8)]
        [PropertyOrder(3)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_AntiPassbackEnableGlobal")]
        [RtuConfigurationBlock("RC0", 24, 1, BinaryBlockLength = 44)]
        public bool AntiPassbackEnableGlobal
        {
            get
            {
                return this.reader.AntiPassbackEnableGlobal;
            }

            set
            {
                this.reader.AntiPassbackEnableGlobal = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether daily anti pass back is enabled.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("LegacyReader_Display_AntiPassbackEnableDailyPassback")]
        [LocCategory("LegacyReader_Category_AntiPassback", 8)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(AntiPassbackDependent))]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_AntiPassbackEnableDailyPassback")]
        [RtuConfigurationBlock("RC0", 28, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true)]
        public bool AntiPassbackEnableDailyPassback
        {
            get
            {
                return this.reader.AntiPassbackEnableDailyPassback;
            }

            set
            {
                // Stored unchecked even though count and time below depend on it in the grid;
                // ValidateData does not test this flag.
                this.reader.AntiPassbackEnableDailyPassback = value;
            }
        }

        /// <summary>
        /// Gets or sets the anti pass back count.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AntiPassbackCount")]
        [LocCategory("LegacyReader_Category_AntiPassback", 8)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(DailyAntiPassbackDependent))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_AntiPassbackCount")]
        [RtuConfigurationBlock("RC0", 28, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true)]
        public int AntiPassbackCount
        {
            get
            {
                // The count is held in the configuration as a plain number with no unit
                // conversion.
                return this.reader.AntiPassbackCount;
            }

            set
            {
                // Accepts 0 to maxAntiPassbackCount, which is 15, inclusive; 16 or a negative
                // value are refused and the old count stays.
                if (value >= 0 && value <= maxAntiPassbackCount)
                {
                    this.reader.AntiPassbackCount = value;
                }
                else
                {
                    // On refusal only ErrorMessage changes, plus a displayed error when a
                    // DisplayProvider is attached.
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_AntiPassbackCount");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the anti pass back time.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AntiPassbackTime")]
        [LocCategory("LegacyReader_Category_AntiPassback", 8)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(DailyAntiPassbackDependentAndHourMinSecConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_AntiPassbackTime")]
        [RtuConfigurationBlock("RC0", 27, 1, BinaryBlockLength = 44)]
        public TimeSpan AntiPassbackTime
        {
            get
            {
                // Unlike the LED times, the anti-passback span lives in this class as a TimeSpan,
                // not in the reader configuration; GetPropertiesToSave writes it as Ticks.
                return this.antiPassbackTime;
            }

            set
            {
                // Accepts 0 to 7620 total seconds, which is 127 minutes. TotalSeconds includes
                // fractions, so 7620.5 seconds is refused. ValidateData adds that any span above
                // 127 seconds must be a whole number of minutes.
                if (value.TotalSeconds >= 0 && value.TotalSeconds <= maxAntiPassbackTime)
                {
                    // Negative spans fail the first comparison, so a stored span is never
                    // negative.
                    this.antiPassbackTime = value;
                }
                else
                {
                    // A refused span leaves the previous value, such as the 30 seconds set by
                    // LoadSolroviaDefaults.
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_AntiPassbackTime");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the time and attendance is enabled.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_TimeAndAttendanceEnable")]
        [LocCategory("LegacyReader_Category_TimeAndAttendance", 9)]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_TimeAndAttendanceEnable")]
        [RtuConfigurationBlock("RC0", 34, 1, BinaryBlockLength = 44)]
        public bool TimeAndAttendanceEnable
        {
            get
            {
                // The time-and-attendance values are pass-throughs to the configuration; the
                // enable flag has no effect on the other three here.
                return this.reader.TimeAndAttendanceEnable;
            }

            set
            {
                this.reader.TimeAndAttendanceEnable = value;
            }
        }

        /// <summary>
        /// Gets or sets the time and attendance disable entry events.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("LegacyReader_Display_TimeAndAttendanceDisableEntryReports")]
        [LocCategory("LegacyReader_Category_TimeAndAttendance", 9)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TimeAndAttendanceDependent))]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_TimeAndAttendanceDisableEntryReports")]
        [RtuConfigurationBlock("RC0", 24, 1, BinaryBlockLength = 44)]
        public bool TimeAndAttendanceDisableEntryReports
        {
            get
            {
                return this.reader.TimeAndAttendanceDisableEntryReports;
            }

            set
            {
                // Stored unchecked, whatever TimeAndAttendanceEnable holds.
                this.reader.TimeAndAttendanceDisableEntryReports = value;
            }
        }

        /// <summary>
        /// Gets or sets the time and attendance disable exit events.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("LegacyReader_Display_TimeAndAttendanceDisableExitReports")]
        [LocCategory("LegacyReader_Category_TimeAndAttendance", 9)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeAndAttendanceDependent))]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_TimeAndAttendanceDisableExitReports")]
        [RtuConfigurationBlock("RC0", 24, 1, BinaryBlockLength = 44)]
        public bool TimeAndAttendanceDisableExitReports
        {
            get
            {
                return this.reader.TimeAndAttendanceDisableExitReports;
            }

            set
            {
                this.reader.TimeAndAttendanceDisableExitReports = value;
            }
        }

        /// <summary>
        /// Gets or sets the time and attendance reports follow input.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("LegacyReader_Display_TimeAndAttendanceReportsFollowInput")]
        [LocCategory("LegacyReader_Category_TimeAndAttendance", 9)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(TimeAndAttendanceDependent))]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_TimeAndAttendanceReportsFollowInput")]
        [RtuConfigurationBlock("RC0", 25, 1, BinaryBlockLength = 44)]
        public bool TimeAndAttendanceReportsFollowInput
        {
            get
            {
                return this.reader.TimeAndAttendanceReportsFollowInput;
            }

            set
            {
                this.reader.TimeAndAttendanceReportsFollowInput = value;
            }
        }

        /// <summary>
        /// Gets or sets the alarm no access when alarm is set.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_AlarmNoAccessWhenAlarmSet")]
        [LocCategory("LegacyReader_Category_AlarmOperation", 10)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_AlarmNoAccessWhenAlarmSet")]
        [RtuConfigurationBlock("RC0", 26, 1, BinaryBlockLength = 44)]
        public bool AlarmNoAccessWhenAlarmSet
        {
            get
            {
                // Stored in the configuration with no checks.
                return this.reader.AlarmNoAccessWhenAlarmSet;
            }

            set
            {
                this.reader.AlarmNoAccessWhenAlarmSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the card process enable multiple badging.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProcessEnableMultipleBadging")]
        [LocCategory("LegacyReader_Category_CardProcessing", 11)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_CardProcessEnableMultipleBadging")]
        [RtuConfigurationBlock("RC0", 46, 1, BinaryBlockLength = 44)]
        public bool CardProcessEnableMultipleBadging
        {
            get
            {
                return this.reader.CardProcessEnableMultipleBadging;
            }

            set
            {
                // The card-processing flags are plain pass-throughs; the facility-code schedule id
                // between them is an auto-property of this class instead.
                this.reader.CardProcessEnableMultipleBadging = value;
            }
        }

        /// <summary>
        /// Gets or sets the card process degraded mode operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProcessDegradedModeOperation")]
        [LocCategory("LegacyReader_Category_CardProcessing", 11)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_CardProcessDegradedModeOperation")]
        [RtuConfigurationBlock("RC0", 34, 1, BinaryBlockLength = 44)]
        public bool CardProcessDegradedModeOperation
        {
            get
            {
                return this.reader.CardProcessDegradedModeOperation;
            }

            set
            {
                this.reader.CardProcessDegradedModeOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the card process facility code only time schedule.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProcessFacilityCodeOnlyTimeSchedule")]
        [LocCategory("LegacyReader_Category_CardProcessing", 11)]
        [PropertyOrder(3)]
        [DefaultValue(0)]
        [TypeConverter(typeof(TimeScheduleWithNoneConverter))]
        [LocDescription("LegacyReader_Description_CardProcessFacilityCodeOnlyTimeSchedule")]
        [RtuConfigurationBlock("RC0", 26, 1, BinaryBlockLength = 44)]
        [RtuConfigurationBlock("RC12")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule)]
        public long CardProcessFacilityCodeOnlyTimeSchedule { get; set; }

        /// <summary>
        /// Gets or sets the card process report access restore messages.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProcessReportAccessRestoreMessages")]
        [LocCategory("LegacyReader_Category_CardProcessing", 11)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_CardProcessReportAccessRestoreMessages")]
        [RtuConfigurationBlock("RC0", 26, 1, BinaryBlockLength = 44)]
        public bool CardProcessReportAccessRestoreMessages
        {
            get
            {
                return this.reader.CardProcessReportAccessRestoreMessages;
            }

            set
            {
                this.reader.CardProcessReportAccessRestoreMessages = value;
            }
        }

        /// <summary>
        /// Gets or sets the card process report transactions locally only.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProcessReportTransactionsLocallyOnly")]
        [LocCategory("LegacyReader_Category_CardProcessing", 11)]
        [PropertyOrder(5)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_CardProcessReportTransactionsLocallyOnly")]
        [RtuConfigurationBlock("RC0", 46, 1, BinaryBlockLength = 44)]
        public bool CardProcessReportTransactionsLocallyOnly
        {
            get
            {
                return this.reader.CardProcessReportTransactionsLocallyOnly;
            }

            set
            {
                this.reader.CardProcessReportTransactionsLocallyOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the card process display valid card leds during unlock.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProcessValidCardsDuringUnlock")]
        [LocCategory("LegacyReader_Category_CardProcessing", 11)]
        [PropertyOrder(6)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_CardProcessValidCardsDuringUnlock")]
        [RtuConfigurationBlock("RC0", 25, 1, BinaryBlockLength = 44)]
        public bool CardProcessValidCardsDuringUnlock
        {
            get
            {
                return this.reader.CardProcessValidCardsDuringUnlock;
            }

            set
            {
                this.reader.CardProcessValidCardsDuringUnlock = value;
            }
        }

        /// <summary>
        /// Gets or sets the fire input enable.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_FireInputEnable")]
        [LocCategory("LegacyReader_Category_Fire", 12)]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("LegacyReader_Description_FireInputEnable")]
        [RtuConfigurationBlock("RC0", 33, 1, BinaryBlockLength = 44)]
        public bool FireInputEnable
        {
            get
            {
                // The fire flag lives in the configuration, while the input id it governs is a
                // field of this class.
                return this.reader.FireInputEnable;
            }

            set
            {
                // The flag is written first and then read back from the configuration, so the
                // reset below follows the stored state.
                this.reader.FireInputEnable = value;
                // Turning fire input off resets FireInputId to 0, so a disabled reader does not
                // keep a stale input id. Turning it back on does not restore the old id, and
                // ValidateData then requires a new id above zero.
                if (!this.reader.FireInputEnable)
                {
                    // Goes through the FireInputId property, which is a plain field store.
                    this.FireInputId = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the fire input id.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("LegacyReader_Display_FireInputId")]
        [LocCategory("LegacyReader_Category_Fire", 12)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(FireInputEnableDependant))]
        [LocDescription("LegacyReader_Description_FireInputId")]
        [RtuConfigurationBlock("RC0", 33, 1, BinaryBlockLength = 44)]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.AlarmInput)]
        public long FireInputId
        {
            get
            {
                // Field-backed; nothing here ties the id to FireInputEnable except the reset in
                // that setter.
                return this.fireInputId;
            }

            set
            {
                // No check here; ValidateData rejects an enabled fire input whose id is not above
                // zero.
                this.fireInputId = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad allow pin outside pin modes.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadAllowPinOutsidePinModes")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_KeypadAllowPinOutsidePinModes")]
        [RtuConfigurationBlock("RC0", 34, 1, BinaryBlockLength = 44)]
        public bool KeypadAllowPinOutsidePinModes
        {
            get
            {
                return this.reader.KeypadAllowPinOutsidePinModes;
            }

            set
            {
                // Stored unchecked in the configuration.
                this.reader.KeypadAllowPinOutsidePinModes = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad enable key click.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("LegacyReader_Display_KeypadEnableKeyclick")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(KeyClickDependent))]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_KeypadEnableKeyclick")]
        [RtuConfigurationBlock("RC0", 21, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true)]
        public bool KeypadEnableKeyClick
        {
            get
            {
                return this.reader.KeypadEnableKeyClick;
            }

            set
            {
                // Stored unchecked; the key-click and star-key flags are held in the configuration
                // next to the other keypad settings.
                this.reader.KeypadEnableKeyClick = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad enable star key.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("LegacyReader_Display_KeypadEnableStarKey")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(StarKeyDependent))]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_KeypadEnableStarKey")]
        [RtuConfigurationBlock("RC0", 21, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true)]
        public bool KeypadEnableStarKey
        {
            get
            {
                return this.reader.KeypadEnableStarKey;
            }

            set
            {
                this.reader.KeypadEnableStarKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad enable alarm user pin operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadEnableAlarmUserPinOperation")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(4)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_KeypadEnableAlarmUserPinOperation")]
        [RtuConfigurationBlock("RC0", 22, 1, BinaryBlockLength = 44)]
        public bool KeypadEnableAlarmUserPinOperation
        {
            get
            {
                return this.reader.KeypadEnableAlarmUserPinOperation;
            }

            set
            {
                // Stored unchecked in the configuration.
                this.reader.KeypadEnableAlarmUserPinOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad inactivity timeout.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadInactivityTimeout")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(KeypadConfigurableDependent))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_KeypadInactivityTimeout")]
        [RtuConfigurationBlock("RC0", 21, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true)]
        public int KeypadInactivityTimeout
        {
            get
            {
                // The timeout is held in the configuration without unit conversion.
                return this.reader.KeypadInactivityTimeout;
            }

            set
            {
                // Only 1 to 16 inclusive are accepted; 0 and 17 both go to the error branch and
                // leave the current value in place.
                if (value < 1 || value > 16)
                {
                    // The rejection is reported through ErrorMessage and, when present, the
                    // DisplayProvider; nothing is thrown.
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_KeypadInactivityTimeout");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
                else
                {
                    // Stored as given, with no scaling.
                    this.reader.KeypadInactivityTimeout = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the keypad interface address.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadInterfaceAddress")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(6)]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_KeypadInterfaceAddress")]
        [RtuConfigurationBlock("RC0", 16, 1, BinaryBlockLength = 44)]
        public int KeypadInterfaceAddress
        {
            get
            {
                // Lazy fill: when no address has been set and a door controller whose interface
                // type is not Timecon is attached, the address is taken from that controller's
                // hardware settings and cached. It reads the doorController field rather than the
                // DoorController property, so it never creates a controller object.
                if (this.keypadInterfaceAddress == 0 && this.doorController != null
                    && this.doorController.InterfaceType != DoorControllerType.Timecon)
                {
                    // If getDoorControllerAddress also gives 0, the field stays 0 and the lookup
                    // runs again on the next read. GetPropertiesToSave, Equals and ValidateData
                    // all read this getter, so each of them can trigger the fill.
                    this.keypadInterfaceAddress = getDoorControllerAddress(this.doorController);
                }

                // Returns the explicitly set address, the cached hardware address, or 0 when
                // neither is available.
                return this.keypadInterfaceAddress;
            }

            set
            {
                // No range check in the setter; ValidateData enforces 0 to
                // maxKeypadInterfaceAddress, which is 64. Setting 0 lets the getter derive the
                // address from the controller again.
                this.keypadInterfaceAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad no of pin digits.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadNoOfPinDigits")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(7)]
        [MainProperty]
        [TypeConverter(typeof(KeypadConfigurableDependent))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_KeypadNoOfPinDigits")]
        [RtuConfigurationBlock("RC0", 21, 1, BinaryBlockLength = 44)]
        public int KeypadNoOfPinDigits
        {
            get
            {
                // The pin digit count is held in the configuration unchanged.
                return this.reader.KeypadNoOfPinDigits;
            }

            set
            {
                // Accepts 1 to 8 digits inclusive; for example 4 is stored and 9 is refused with
                // the KeypadNoOfPinDigits message.
                if (value >= 1 && value <= 8)
                {
                    this.reader.KeypadNoOfPinDigits = value;
                }
                else
                {
                    // On refusal the previous digit count stays in the configuration.
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_KeypadNoOfPinDigits");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the keypad pin modes.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadPinModes")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(8)]
        [Editor(typeof(ConfigurationAreaModesEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ConfigurationAreaModeStringConverter))]
        [LocDescription("LegacyReader_Description_KeypadPinModes")]
        [RtuConfigurationBlock("RC0", 32, 1, BinaryBlockLength = 44)]
        public string KeypadPinModes
        {
            get
            {
                // The pin modes are a string field of this class that starts as an empty string,
                // so a new reader saves an empty value.
                return this.keypadPinModes;
            }

            set
            {
                // Stored as given with no parsing here; the grid's editor and converter produce
                // the string.
                this.keypadPinModes = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad pin operation.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadPinOperation")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(9)]
        [MainProperty]
        [TypeConverter(typeof(PinOperationConverter))]
        [DefaultValue(PinOperation.Disabled)]
        [LocDescription("LegacyReader_Description_KeypadPinOperation")]
        [RtuConfigurationBlock("RC0", 16, 1, BinaryBlockLength = 44)]
        public PinOperation KeypadPinOperation
        {
            get
            {
                // A pass-through to the configuration; LoadSolroviaDefaults sets Disabled
                // directly.
                return this.reader.KeypadPinOperation;
            }

            set
            {
                this.reader.KeypadPinOperation = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypad pin time schedule.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadPinTimeSchedule")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(10)]
        [TypeConverter(typeof(TimeScheduleWithNoneConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_KeypadPinTimeSchedule")]
        [RtuConfigurationBlock("RC0", 25, 1, BinaryBlockLength = 44)]
        [RtuConfigurationBlock("RC12")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.TimeSchedule)]
        public long KeypadPinTimeSchedule { get; set; }

        /// <summary>
        /// Gets or sets the keypad beeper.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_KeypadBeeper")]
        [LocCategory("LegacyReader_Category_Keypad", 13)]
        [PropertyOrder(11)]
        [TypeConverter(typeof(KeypadBeeperDependent))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_KeypadBeeper")]
        [RtuConfigurationBlock("RC0", 21, 1, BinaryBlockLength = 44, CheckRelevantBytesOnly = true)]
        public int KeypadBeeper
        {
            get
            {
                // The beeper value is held in the configuration unchanged.
                return this.reader.KeypadBeeper;
            }

            set
            {
                // Accepts 0 to maxKeypadBeeper, which is 127, inclusive; 128 or a negative value
                // are refused.
                if (value >= 0 && value <= maxKeypadBeeper)
                {
                    this.reader.KeypadBeeper = value;
                }
                else
                {
                    // The previous beeper value stays when this branch runs.
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_KeypadBeeper");
                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the card profile 1.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProfile1")]
        [LocCategory("LegacyReader_Category_CardProfiles", 14)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(CardProfileConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_CardProfile1")]
        [RtuConfigurationBlock("RC0", 35, 1, BinaryBlockLength = 44)]
        [RtuConfigurationBlock("RC3")]
        [RtuConfigurationBlock("RC9")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.CardProfile)]
        public long CardProfile1 { get; set; }

        /// <summary>
        /// Gets or sets the card profile 2.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProfile2")]
        [LocCategory("LegacyReader_Category_CardProfiles", 14)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(CardProfileConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_CardProfile2")]
        [RtuConfigurationBlock("RC0", 44, 1, BinaryBlockLength = 44)]
        [RtuConfigurationBlock("RC3")]
        [RtuConfigurationBlock("RC9")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.CardProfile)]
        public long CardProfile2 { get; set; }

        /// <summary>
        /// Gets or sets the card profile 3.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProfile3")]
        [LocCategory("LegacyReader_Category_CardProfiles", 14)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(CardProfileConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_CardProfile3")]
        [RtuConfigurationBlock("RC0", 44, 1, BinaryBlockLength = 44)]
        [RtuConfigurationBlock("RC3")]
        [RtuConfigurationBlock("RC9")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.CardProfile)]
        public long CardProfile3 { get; set; }

        /// <summary>
        /// Gets or sets the card profile 4.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProfile4")]
        [LocCategory("LegacyReader_Category_CardProfiles", 14)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(CardProfileConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_CardProfile4")]
        [RtuConfigurationBlock("RC0", 45, 1, BinaryBlockLength = 44)]
        [RtuConfigurationBlock("RC3")]
        [RtuConfigurationBlock("RC9")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.CardProfile)]
        public long CardProfile4 { get; set; }

        /// <summary>
        /// Gets or sets the card profile 5.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_CardProfile5")]
        [LocCategory("LegacyReader_Category_CardProfiles", 14)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(CardProfileConverter))]
        [DefaultValue(0)]
        [LocDescription("LegacyReader_Description_CardProfile5")]
        [RtuConfigurationBlock("RC0", 45, 1, BinaryBlockLength = 44)]
        [RtuConfigurationBlock("RC3")]
        [RtuConfigurationBlock("RC9")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.CardProfile)]
        public long CardProfile5 { get; set; }
 
        /// <summary>
        /// Gets or sets the elevator set elevator reader.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_ElevatorSetElevatorReader")]
        [LocCategory("LegacyReader_Category_Elevator", 15)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [LocDescription("LegacyReader_Description_ElevatorSetElevatorReader")]
        [RtuConfigurationBlock("RC0", 22, 1, BinaryBlockLength = 44)]
        public bool ElevatorSetElevatorReader
        {
            get
            {
                // A pass-through to the configuration with no checks.
                return this.reader.ElevatorSetElevatorReader;
            }

            set
            {
                this.reader.ElevatorSetElevatorReader = value;
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        [LocDisplayName("LegacyReader_Display_Location")]
        [LocCategory("LegacyReader_Category_General", 16)]
        [PropertyOrder(1)]
        [MainProperty]
        [LocDescription("LegacyReader_Description_Location")]
        public string Location
        {
            get
            {
                // The Location property maps onto ObjectLocation in the configuration;
                // GetPropertiesToSave and Equals use the Location name.
                return this.reader.ObjectLocation;
            }

            set
            {
                // Stored unchecked, like ObjectName.
                this.reader.ObjectLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the door controller.
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationRelated]
        public DoorController DoorController
        {
            get
            {
                // Never returns null: a blank DoorController is created and cached on first read.
                // Code that must tell whether a controller was really assigned, such as the
                // KeypadInterfaceAddress getter and the Door getter, reads the doorController
                // field instead.
                if (this.doorController == null)
                {
                    this.doorController = new DoorController();
                }
                // The cached controller is returned, so later reads return the same object until a
                // new one is assigned.
                return this.doorController;
            }
            set
            {
                // Assigning a controller here does not update a door that already exists; the Door
                // getter relinks it on its next read.
                this.doorController = value;
            }
        }

        /// <summary>
        /// Gets or sets the door.
        /// </summary>
        [Browsable(false)]
        [RtuConfigurationRelated]
        public Door Door
        {
            get
            {
                // Creates an empty Door on first access and keeps it.
                if (this.door == null) this.door = new Door();
                // Every read relinks the door, so it reflects the latest doorController field. If
                // no controller has been assigned or read yet, the door's DoorController becomes
                // null.
                this.door.DoorController = this.doorController;
                // The back-reference to this reader is refreshed on each read, so a door assigned
                // through the setter is linked on its next get.
                this.door.LegacyReader = this;
                return this.door;
            }
            set
            {
                // The assigned door is stored as given; its links are set by the getter, not here.
                this.door = value;
            }
        }

        /// <summary>
        /// Gets or sets the PhysicalId.
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
        {
            get
            {
                // Hidden from the grid; the value is held by the base class and this override only
                // delegates to it.
                return base.PhysicalId;
            }
            set
            {
                base.PhysicalId = value;
            }
        } 

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global
        /// defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalCardProfile1 { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global
        /// defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalCardProfile2 { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalCardProfile3 { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalCardProfile4 { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalCardProfile5 { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalCardProcessFacilityCodeOnlyTimeSchedule { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalKeypadPinTimeScheduleTimeSchedule { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalAlarmInhibitTimeScheduleTimeSchedule { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalLockDoorTimeScheduleTimeSchedule { get; set; }

        /// <summary>
        /// Gets or sets the defaults configurator indicating if these properties should be copied from the global defaults.
        /// </summary>
        [Browsable(false)]
        public bool GlobalUnlockDoorTimeScheduleTimeSchedule { get; set; }

        /// <summary>
        /// The load solrovia defaults.
        /// </summary>
        public void LoadSolroviaDefaults()
        {
            // Defaults are written straight into the configuration, bypassing the range-checked
            // setters. Times are in milliseconds, so the 5-second green LED default becomes 5000
            // and reads back as 5 through the getter.
            this.reader.GreenLedValidCardActivationTime = defaultValidCardActivationTime * 1000;
            this.reader.GreenLedUnlockOperation = LockLedBuzzerOperation.Pulse;

            // The 3-second invalid-card default becomes 3000 milliseconds.
            this.reader.RedLedInvalidCardActivationTime = defaultInvalidCardActivationTime * 1000;
            this.reader.RedLedLockOperation = LockLedBuzzerOperation.Pulse;
            this.reader.RedLedEmbarrassmentOperation = LedOperation.On;

            // The read-error default is also 3 seconds, held as 3000.
            this.reader.RedLedReadErrorActivationTime = defaultReadErrorActivationTime * 1000;
            this.reader.RedLedReadErrorOperation = LimitedLedBuzzerOperation.Pulse;

            this.reader.BuzzerInvalidCardOperation = LockLedBuzzerOperation.Pulse;
            this.reader.BuzzerEmbarrassmentOperation = BuzzerOperation.Off;

            // The strike, egress, spare-input and extended-time values set here have no properties
            // in this class, so these defaults are the only place this class sets them.
            this.reader.StrikeInputDebounceTime = 100;

            // Anti-passback defaults to 30 seconds, below 127 seconds, so ValidateData does not
            // require a whole number of minutes for it.
            this.antiPassbackTime = new TimeSpan(0, 0, 30);

            // 60000 and 5000 milliseconds are 60 and 5 seconds.
            this.reader.StrikeOutputShuntTime = 60000;
            this.reader.StrikeOutputStrikeTime = 5000;

            this.reader.SpareInputUseAsTamper = true;

            this.reader.EgressInputDebounceTime = 100;
            // 30000 milliseconds is 30 seconds.
            this.reader.IOExtendedTime = 30000;

            this.reader.KeypadPinOperation = PinOperation.Disabled;

            // Reading DoorController creates a blank controller if none is attached, and it takes
            // this reader's logical id. This line must come before the Door line, because the Door
            // getter copies the doorController field into the door.
            this.DoorController.LogicalId = this.LogicalId;

            // The Door getter creates and links the door, which then gets the same logical id as
            // the reader and its controller.
            this.Door.LogicalId = this.LogicalId;

            // Both ids are set to -1, which ValidateData does not reject, since it tests these ids
            // only against 0.
            this.DoorId = -1;
            // This goes through the ParentId override, so IdentifyRtuType runs after the base
            // stores -1.
            this.ParentId = -1;
        }

        /// <summary>
        /// Gets a <see cref="DataTable"/> filled with the properties in this object.
        /// </summary>
        /// <param name="propertiesToFill">
        /// The properties To fill.
        /// </param>
        /// <param name="addClassProperty">
        /// A value indicating whether to add the class property.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="propertiesToFill"/> is null.
        /// </exception>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // Fails fast on a null table before any row is written.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // The class-name row is written only here, and the base is called with false
                // below, so this call chain adds at most one __ClassName row.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
            }

            // Base properties are written before the rows of this class.
            base.GetPropertiesToSave(propertiesToFill, false);

            AddPropertyValue(propertiesToFill, string.Empty, "DoorId", this.DoorId);
            // Enum values are saved by name through ToString, not as numbers.
            AddPropertyValue(propertiesToFill, string.Empty, "ReaderPort", this.ReaderPort.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "Model", this.Model.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "Category", this.Category.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "GreenLedValidCardOperation", this.GreenLedValidCardOperation.ToString());
            // Activation times are saved in whole seconds through the getters, not as the
            // milliseconds the configuration holds.
            AddPropertyValue(propertiesToFill, string.Empty, "GreenLedValidCardActivationTime", this.GreenLedValidCardActivationTime);
            AddPropertyValue(propertiesToFill, string.Empty, "GreenLedUnlockOperation", this.GreenLedUnlockOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "GreenLedEmbarrassmentOperation", this.GreenLedEmbarrassmentOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "GreenLedEnableHeartbeat", this.GreenLedEnableHeartbeat);
            AddPropertyValue(propertiesToFill, string.Empty, "RedLedInvalidCardOperation", this.RedLedInvalidCardOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "RedLedInvalidCardActivationTime", this.RedLedInvalidCardActivationTime);
            AddPropertyValue(propertiesToFill, string.Empty, "RedLedLockOperation", this.RedLedLockOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "RedLedEmbarrassmentOperation", this.RedLedEmbarrassmentOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "RedLedReadErrorActivationTime", this.RedLedReadErrorActivationTime);
            AddPropertyValue(propertiesToFill, string.Empty, "RedLedReadErrorOperation", this.RedLedReadErrorOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "BuzzerValidCardOperation", this.BuzzerValidCardOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "BuzzerInvalidCardOperation", this.BuzzerInvalidCardOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "BuzzerEmbarrassmentOperation", this.BuzzerEmbarrassmentOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "BuzzerInterlockOperation", this.BuzzerInterlockOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "BuzzerReadErrorOperation", this.BuzzerReadErrorOperation.ToString());
            // Area values are saved as record ids, the same values Equals compares.
            AddPropertyValue(propertiesToFill, string.Empty, "AreaLeaving", this.AreaLeaving);
            AddPropertyValue(propertiesToFill, string.Empty, "AreaEntering", this.AreaEntering);
            AddPropertyValue(propertiesToFill, string.Empty, "AreaProfile", this.AreaProfile);
            AddPropertyValue(propertiesToFill, string.Empty, "AntiPassbackClearPassbackOnOtherReaders", this.AntiPassbackClearPassbackOnOtherReaders);
            AddPropertyValue(propertiesToFill, string.Empty, "AntiPassbackEnableAntiPassbackInterlock", this.AntiPassbackEnableAntiPassbackInterlock);
            AddPropertyValue(propertiesToFill, string.Empty, "AntiPassbackEnableGlobal", this.AntiPassbackEnableGlobal);
            AddPropertyValue(propertiesToFill, string.Empty, "AntiPassbackEnableDailyPassback", this.AntiPassbackEnableDailyPassback);
            AddPropertyValue(propertiesToFill, string.Empty, "AntiPassbackCount", this.AntiPassbackCount);
            // AntiPassbackTime is saved as a Ticks count in 100-nanosecond units; 30 seconds is
            // saved as 300,000,000.
            AddPropertyValue(propertiesToFill, string.Empty, "AntiPassbackTime", this.AntiPassbackTime.Ticks);
            AddPropertyValue(propertiesToFill, string.Empty, "TimeAndAttendanceEnable", this.TimeAndAttendanceEnable);
            AddPropertyValue(propertiesToFill, string.Empty, "TimeAndAttendanceDisableEntryReports", this.TimeAndAttendanceDisableEntryReports);
            AddPropertyValue(propertiesToFill, string.Empty, "TimeAndAttendanceDisableExitReports", this.TimeAndAttendanceDisableExitReports);
            AddPropertyValue(propertiesToFill, string.Empty, "TimeAndAttendanceReportsFollowInput", this.TimeAndAttendanceReportsFollowInput);
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmNoAccessWhenAlarmSet", this.AlarmNoAccessWhenAlarmSet);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProcessEnableMultipleBadging", this.CardProcessEnableMultipleBadging);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProcessDegradedModeOperation", this.CardProcessDegradedModeOperation);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProcessFacilityCodeOnlyTimeSchedule", this.CardProcessFacilityCodeOnlyTimeSchedule);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProcessReportAccessRestoreMessages", this.CardProcessReportAccessRestoreMessages);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProcessReportTransactionsLocallyOnly", this.CardProcessReportTransactionsLocallyOnly);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProcessValidCardsDuringUnlock", this.CardProcessValidCardsDuringUnlock);
            AddPropertyValue(propertiesToFill, string.Empty, "FireInputEnable", this.FireInputEnable);
            AddPropertyValue(propertiesToFill, string.Empty, "FireInputId", this.FireInputId);
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadAllowPinOutsidePinModes", this.KeypadAllowPinOutsidePinModes);
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadEnableKeyClick", this.KeypadEnableKeyClick);
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadEnableStarKey", this.KeypadEnableStarKey);
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadEnableAlarmUserPinOperation", this.KeypadEnableAlarmUserPinOperation);
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadInactivityTimeout", this.KeypadInactivityTimeout);
            // Reading KeypadInterfaceAddress here can fill its cached value from the controller
            // hardware before it is saved.
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadInterfaceAddress", this.KeypadInterfaceAddress);
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadNoOfPinDigits", this.KeypadNoOfPinDigits);
            // ToString on a string returns the same text, so the pin modes are saved as held.
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadPinModes", this.KeypadPinModes.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadPinOperation", this.KeypadPinOperation.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadPinTimeSchedule", this.KeypadPinTimeSchedule);
            AddPropertyValue(propertiesToFill, string.Empty, "KeypadBeeper", this.KeypadBeeper);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProfile1", this.CardProfile1);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProfile2", this.CardProfile2);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProfile3", this.CardProfile3);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProfile4", this.CardProfile4);
            AddPropertyValue(propertiesToFill, string.Empty, "CardProfile5", this.CardProfile5);
            AddPropertyValue(propertiesToFill, string.Empty, "ElevatorSetElevatorReader", this.ElevatorSetElevatorReader);
            // Saved under the name Location, although the value comes from ObjectLocation.
            AddPropertyValue(propertiesToFill, string.Empty, "Location", this.Location);
            // Custom properties are added last, after every fixed row.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Gets the parameters used to save this object.
        /// </summary>
        /// <param name="alveVikId">
        /// The alveVik Id.
        /// </param>
        /// <param name="nodeType">
        /// The node type; always null for a reader.
        /// </param>
        /// <param name="nodeId">
        /// The node id; always null for a reader.
        /// </param>
        /// <param name="name">
        /// The name to display for this object, "Reader".
        /// </param>
        /// <param name="idOfParent">
        /// The id of the parent door controller.
        /// </param>
        /// <param name="id">
        /// The logical id of this reader.
        /// </param>
        /// <param name="regionId">
        /// The region id; always null for a reader.
        /// </param>
        public override void GetAlveVikSaveParameters(
            out long alveVikId, 
            out string nodeType, 
            out long? nodeId, 
            out string name, 
            out long? idOfParent, 
            out int id, 
            out int? regionId)
        {
            // The record id from the base is reported separately from the logical id reported
            // below.
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            // Every reader reports the fixed display name "Reader"; node type, node id and region
            // are always null.
            name = "Reader";
            // The long ParentId converts to the nullable parent id, so a reader always reports a
            // value here, including the -1 set by LoadSolroviaDefaults.
            idOfParent = this.ParentId; 
            // The logical id comes from the reader configuration, like the LogicalId getter.
            id = this.LogicalId;
            regionId = null;
        }
        

        /// <summary>
        /// The validate data.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool ValidateData()
        {
            // The result starts as true and is cleared only by the first failing rule.
            bool returnValue = true;
            // ErrorMessage is cleared first, so a successful run leaves it empty and a failing run
            // holds only the message of the first failed rule.
            this.ErrorMessage = string.Empty;

            // Before the checks, when the model is Undefined and ParentId names a controller other
            // than the one held, the controller is reloaded. Reading DoorController here creates a
            // blank one if none is attached, and its Id then differs from any positive ParentId.
            if (this.Model == ReaderModelType.Undefined && this.ParentId > 0 && this.DoorController.Id != this.ParentId)
            {
                // The model check below reads doorController.InterfaceType, so it needs the
                // controller matching ParentId; for example ParentId 7 with a different controller
                // held triggers a load of record 7.
                this.DoorController = (DoorController)this.Controller.GetAlveVik(this.ParentId);
            }

            // Rules run in a fixed else-if chain and only the first failure is reported; with both
            // LogicalId and SiteId at 0, only the logical id message is set.
            if (this.LogicalId == 0)
            {
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoLogicalId");
                returnValue = false;
            }
            else if (this.SiteId == 0)
            {
                // A missing site id is reported only when the logical id is set.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoSiteId");
                returnValue = false;
            }
            else if (this.DoorId == 0)
            {
                // Only 0 counts as missing here, so the -1 from LoadSolroviaDefaults passes this
                // rule.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoDoorId");
                returnValue = false;
            }
            else if (this.ParentId == 0)
            {
                // ParentId is likewise rejected only when it is exactly 0.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoDoorControllerId");
                returnValue = false;
            }
            else if (this.Model == ReaderModelType.Undefined
                     && (this.doorController.InterfaceType != DoorControllerType.Solrovia8601Cri
                         && this.doorController.InterfaceType != DoorControllerType.Likon
                         && this.doorController.InterfaceType != DoorControllerType.Aperio
                         && this.doorController.InterfaceType != DoorControllerType.AlarmAreas))
            {
                // An Undefined model is accepted only on Solrovia8601Cri, Likon, Aperio and
                // AlarmAreas controllers; any other interface type needs a model.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoReaderModel");
                returnValue = false;
            }
            else if (this.DoorController == null)
            {
                // This message is set when the DoorController property reads as null.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoDoorController");
                returnValue = false;
            }
            else if (!CommonUtilities.CheckAreaSet(this.Areas))
            {
                // Whether Areas counts as set is decided by CommonUtilities.CheckAreaSet; a false
                // result stops validation here.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoAreaSet");
                returnValue = false;
            }
            else if (this.AntiPassbackTime.TotalSeconds > 127.0 && this.AntiPassbackTime.Seconds != 0)
            {
                // Spans above 127 seconds must have a Seconds component of 0. For example 100
                // seconds passes, 180 seconds (3:00) passes, and 150 seconds (2:30) fails.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_AntiPassbackTimeMinOnly");
                returnValue = false;
            }
            else if ((this.Category == ReaderCategoryType.InOutMaster || this.Category == ReaderCategoryType.InOutSlave) && !(this.AreaEntering > 0))
            {
                // An InOutMaster or InOutSlave reader must have AreaEntering above zero; 0 and
                // negative ids both fail.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoAreaEnteringSet");
                returnValue = false;
            }
            else if (this.FireInputEnable && !(this.FireInputId > 0))
            {
                // An enabled fire input needs an input id above zero; the FireInputEnable setter
                // resets the id to 0 when the flag is turned off.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_NoFireInputIdSet");
                returnValue = false;
            }
            else if (this.KeypadInterfaceAddress < 0 || this.KeypadInterfaceAddress > maxKeypadInterfaceAddress)
            {
                // The address is read through the getter, so a value derived from controller
                // hardware is checked against the 0 to 64 range too.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_KeypadInterfaceAddress");
                returnValue = false;
            }

            // True only when every rule in the chain passed.
            return returnValue;
        }

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool Equals(AlveVik other)
        {
            // The result starts false and stays false unless the full comparison below succeeds.
            bool returnValue = false;
            // Null, or any AlveVik that is not a LegacyReader, compares as not equal.
            if (other != null)
            {
                // The as cast gives null for any other AlveVik type, which leaves the result
                // false.
                LegacyReader legacyReader = other as LegacyReader;
                if (legacyReader != null)
                {
                    // Compares base equality first, then every setting through the public getters.
                    // Activation times are compared in whole seconds, so 5000 and 5400
                    // milliseconds count as equal. KeypadPinModes and Location use string value
                    // equality, and reading KeypadInterfaceAddress may fill its cache on either
                    // object. The Global flags, DoorController and Door are not part of the
                    // comparison.
                    returnValue = base.Equals(other) && legacyReader.DoorId == this.DoorId
                                  && legacyReader.ReaderPort == this.ReaderPort && legacyReader.Model == this.Model
                                  && legacyReader.Category == this.Category
                                  && legacyReader.GreenLedValidCardOperation == this.GreenLedValidCardOperation
                                  && legacyReader.GreenLedValidCardActivationTime
                                  == this.GreenLedValidCardActivationTime
                                  && legacyReader.GreenLedUnlockOperation == this.GreenLedUnlockOperation
                                  && legacyReader.GreenLedEmbarrassmentOperation == this.GreenLedEmbarrassmentOperation
                                  && legacyReader.GreenLedEnableHeartbeat == this.GreenLedEnableHeartbeat
                                  && legacyReader.RedLedInvalidCardOperation == this.RedLedInvalidCardOperation
                                  && legacyReader.RedLedInvalidCardActivationTime
                                  == this.RedLedInvalidCardActivationTime && legacyReader.RedLedLockOperation == this.RedLedLockOperation
                                  && legacyReader.RedLedEmbarrassmentOperation == this.RedLedEmbarrassmentOperation
                                  && legacyReader.RedLedReadErrorActivationTime
                                  == this.RedLedReadErrorActivationTime
                                  && legacyReader.RedLedReadErrorOperation == this.RedLedReadErrorOperation
                                  && legacyReader.BuzzerValidCardOperation == this.BuzzerValidCardOperation
                                  && legacyReader.BuzzerInvalidCardOperation == this.BuzzerInvalidCardOperation
                                  && legacyReader.BuzzerEmbarrassmentOperation == this.BuzzerEmbarrassmentOperation
                                  && legacyReader.BuzzerInterlockOperation == this.BuzzerInterlockOperation
                                  && legacyReader.BuzzerReadErrorOperation == this.BuzzerReadErrorOperation
                                  && legacyReader.AreaLeaving == this.AreaLeaving
                                  && legacyReader.AreaEntering == this.AreaEntering
                                  && legacyReader.AreaProfile == this.AreaProfile
                                  && legacyReader.AntiPassbackClearPassbackOnOtherReaders
                                  == this.AntiPassbackClearPassbackOnOtherReaders
                                  && legacyReader.AntiPassbackEnableAntiPassbackInterlock
                                  == this.AntiPassbackEnableAntiPassbackInterlock
                                  && legacyReader.AntiPassbackEnableGlobal == this.AntiPassbackEnableGlobal
                                  && legacyReader.AntiPassbackEnableDailyPassback
                                  == this.AntiPassbackEnableDailyPassback
                                  && legacyReader.AntiPassbackCount == this.AntiPassbackCount
                                  && legacyReader.AntiPassbackTime == this.AntiPassbackTime
                                  && legacyReader.TimeAndAttendanceEnable == this.TimeAndAttendanceEnable
                                  && legacyReader.TimeAndAttendanceDisableEntryReports
                                  == this.TimeAndAttendanceDisableEntryReports
                                  && legacyReader.TimeAndAttendanceDisableExitReports
                                  == this.TimeAndAttendanceDisableExitReports
                                  && legacyReader.TimeAndAttendanceReportsFollowInput
                                  == this.TimeAndAttendanceReportsFollowInput
                                  && legacyReader.AlarmNoAccessWhenAlarmSet == this.AlarmNoAccessWhenAlarmSet
                                  && legacyReader.CardProcessEnableMultipleBadging
                                  == this.CardProcessEnableMultipleBadging
                                  && legacyReader.CardProcessDegradedModeOperation
                                  == this.CardProcessDegradedModeOperation
                                  && legacyReader.CardProcessFacilityCodeOnlyTimeSchedule
                                  == this.CardProcessFacilityCodeOnlyTimeSchedule
                                  && legacyReader.CardProcessReportAccessRestoreMessages
                                  == this.CardProcessReportAccessRestoreMessages
                                  && legacyReader.CardProcessReportTransactionsLocallyOnly
                                  == this.CardProcessReportTransactionsLocallyOnly
                                  && legacyReader.CardProcessValidCardsDuringUnlock
                                  == this.CardProcessValidCardsDuringUnlock
                                  && legacyReader.FireInputEnable == this.FireInputEnable
                                  && legacyReader.FireInputId == this.FireInputId
                                  && legacyReader.KeypadAllowPinOutsidePinModes
                                  == this.KeypadAllowPinOutsidePinModes
                                  && legacyReader.KeypadEnableKeyClick == this.KeypadEnableKeyClick
                                  && legacyReader.KeypadEnableStarKey == this.KeypadEnableStarKey
                                  && legacyReader.KeypadEnableAlarmUserPinOperation
                                  == this.KeypadEnableAlarmUserPinOperation
                                  && legacyReader.KeypadInactivityTimeout == this.KeypadInactivityTimeout
                                  && legacyReader.KeypadInterfaceAddress == this.KeypadInterfaceAddress
                                  && legacyReader.KeypadNoOfPinDigits == this.KeypadNoOfPinDigits
                                  && legacyReader.KeypadPinModes == this.KeypadPinModes
                                  && legacyReader.KeypadPinOperation == this.KeypadPinOperation
                                  && legacyReader.KeypadPinTimeSchedule == this.KeypadPinTimeSchedule
                                  && legacyReader.KeypadBeeper == this.KeypadBeeper
                                  && legacyReader.CardProfile1 == this.CardProfile1
                                  && legacyReader.CardProfile2 == this.CardProfile2
                                  && legacyReader.CardProfile3 == this.CardProfile3
                                  && legacyReader.CardProfile4 == this.CardProfile4
                                  && legacyReader.CardProfile5 == this.CardProfile5
                                  && legacyReader.ElevatorSetElevatorReader == this.ElevatorSetElevatorReader && legacyReader.Location == this.Location;
                }
            }

            // False for null, for other types, and for any difference found above.
            return returnValue;
        }

        /// <summary>
        /// Determines if this reader can be set as slave readers.
        /// </summary>
        /// <returns>A value indicating if this reader can be set as Slave.</returns>
        private bool checkToSetAsSlave()
        {
            // Starts permissive: when LogicalId is not 1 and Controller is null, the reader may
            // become a slave without any lookup.
            bool returnValue = true;

            // Reader 1 has no predecessor, so it is always refused. The same FirstReaderSlave
            // message is used when the predecessor cannot be found.
            if (this.LogicalId == 1)
            {
                returnValue = false;
                // The refusal sets ErrorMessage, and the Category setter then keeps its old value.
                this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_FirstReaderSlave");
                if (this.DisplayProvider != null)
                {
                    this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                }
            }
            else if (this.Controller != null)
            {
                // The site is loaded only to get its SiteNumber for the lookup key.
                Site site = (Site)this.Controller.GetAlveVik(this.SiteId);
                // The key asks for the reader with the next lower logical id on the same site; for
                // reader 5 on site number 2 it asks for Reader 4 of Site 2.
                var args = new object[]
                {
                    "Site", site.SiteNumber, "Reader", this.LogicalId - 1 
                };
                // Controller.GetAlveVikId takes the key as a byte array produced by the binary
                // formatter and returns the record id in the same serialized form.
                var key = this.Controller.GetAlveVikId(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(args));
                // The reply is turned back into a long with the matching binary-formatter helper.
                long previousReaderKey = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<long>(key);

                // -1 is treated as no reader with that logical id on the site.
                if (previousReaderKey == -1)
                {
                    returnValue = false;
                    this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_FirstReaderSlave");

                    if (this.DisplayProvider != null)
                    {
                        this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                    }
                }
                else
                {
                    // The predecessor is loaded and cast to LegacyReader. Only an InOutMaster
                    // predecessor allows this reader to become a slave, so a master and its slave
                    // must be consecutive logical ids, master first.
                    LegacyReader previousReader = (LegacyReader)this.Controller.GetAlveVik(previousReaderKey);
                    if (previousReader.Category != ReaderCategoryType.InOutMaster)
                    {
                        returnValue = false;
                        // A predecessor in any other category, including another InOutSlave, gets
                        // the PreviousReaderNotMaster message.
                        this.ErrorMessage = ResourceManager.GetString("LegacyReader_Error_PreviousReaderNotMaster");
                        if (this.DisplayProvider != null)
                        {
                            this.DisplayProvider.DisplayError(new SolroviaException(this.ErrorMessage));
                        }
                    }
                }
            }

            // True when no rule refused the change.
            return returnValue;
        }

        /// <summary>
        /// Set area leaving based on category and area.
        /// </summary>
        private void setAreaLeaving()
        {
            // Only InOut readers get an AreaLeaving derived from Areas; other categories leave it
            // unchanged.
            if (this.reader.Category == ReaderCategoryType.InOutMaster
                || this.reader.Category == ReaderCategoryType.InOutSlave)
            {
                // Needs a non-empty Areas string and a Controller; otherwise AreaLeaving keeps its
                // current value.
                if (!string.IsNullOrEmpty(this.Areas) && this.Controller != null)
                {
                    // Areas must hold a single integer in invariant format, for example "3";
                    // int.Parse throws FormatException for anything else.
                    int areaNumber = int.Parse(this.Areas, CultureInfo.InvariantCulture);

                    // The site is loaded only to get its SiteNumber for the key.
                    Site site = (Site)this.Controller.GetAlveVik(this.SiteId);
                    // For Areas "3" on site number 12 the key asks for Area 3 of Site 12.
                    var args = new object[]
                    {
                        "Site", site.SiteNumber, "Area", areaNumber 
                    };
                    // The area record id is fetched with the same serialized-key lookup used for
                    // the previous reader.
                    var key = this.Controller.GetAlveVikId(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(args));
                    long areaKey = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<long>(key);

                    // Assigns through the AreaLeaving property, so the looked-up record id, not
                    // the area number, is what is saved and compared.
                    this.AreaLeaving = areaKey;
                }
            }
        }

        /// <summary>
        /// Gets the DoorController address.
        /// </summary>
        /// <param name="doorController">The DoorController.</param>
        /// <returns>The address.</returns>
        private static int getDoorControllerAddress(DoorController doorController)
        {
            // Returns 0 when the interface type has no case below or when DeviceHardware is not
            // the type expected for it.
            int address = 0;

            // Each case casts DeviceHardware with as, so a mismatch gives null and leaves the
            // address at 0 instead of throwing.
            switch (doorController.InterfaceType)
            {
                case DoorControllerType.Solrovia1061:
                    DeviceSolrovia1061 solrovia1061 = doorController.DeviceHardware as DeviceSolrovia1061;
                    if (solrovia1061 != null) address = solrovia1061.Address;
                    break;
                // Both 1062 variants share the DeviceSolrovia1062 hardware type and its address.
                case DoorControllerType.Solrovia1062Cri:
                case DoorControllerType.Solrovia1062Keypad:
                    DeviceSolrovia1062 solrovia1062 = doorController.DeviceHardware as DeviceSolrovia1062;
                    if (solrovia1062 != null) address = solrovia1062.Address;
                    break;
                case DoorControllerType.Solrovia1064Cri:
                    DeviceSolrovia1064Cri solrovia1064Cri = doorController.DeviceHardware as DeviceSolrovia1064Cri;
                    if (solrovia1064Cri != null) address = solrovia1064Cri.Address;
                    break;
                case DoorControllerType.Solrovia1067Cri:
                    DeviceSolrovia1067 solrovia1067 = doorController.DeviceHardware as DeviceSolrovia1067;
                    if (solrovia1067 != null) address = solrovia1067.Address;
                    break;
                case DoorControllerType.Solrovia1076Cri:
                    DeviceSolrovia1076Cri solrovia1076 = doorController.DeviceHardware as DeviceSolrovia1076Cri;
                    if (solrovia1076 != null) address = solrovia1076.Address;
                    break;
                // Some interface types keep their address on settings objects rather than device
                // classes, but are read the same way.
                case DoorControllerType.Wyreless:
                    WyrelessSettings wyrelessSettings = doorController.DeviceHardware as WyrelessSettings;
                    if (wyrelessSettings != null) address = wyrelessSettings.Address;
                    break;
                // Aperio, Solrovia8601Cri, Likon and AlarmAreas also get an address here, although
                // ValidateData lets these types go without a reader model.
                case DoorControllerType.Aperio:
                    DeviceSolroviaAperio aperio = doorController.DeviceHardware as DeviceSolroviaAperio;
                    if (aperio != null) address = aperio.Address;
                    break;
                case DoorControllerType.Solrovia8601Cri:
                    DeviceSolrovia8601Cri solrovia8601Cri = doorController.DeviceHardware as DeviceSolrovia8601Cri;
                    if (solrovia8601Cri != null) address = solrovia8601Cri.Address;
                    break;
                case DoorControllerType.Likon:
                    DeviceSolroviaLikon likon = doorController.DeviceHardware as DeviceSolroviaLikon;
                    if (likon != null) address = likon.Address;
                    break;
                case DoorControllerType.VirtualDoor:
                    VirtualDoorSettings virtualDoor = doorController.DeviceHardware as VirtualDoorSettings;
                    if (virtualDoor != null) address = virtualDoor.Address;
                    break;
                // The caller already excludes Timecon, which has no case here, so it would return
                // 0 anyway.
                case DoorControllerType.AlarmAreas:
                    AlarmAreasSettings alarmAreas = doorController.DeviceHardware as AlarmAreasSettings;
                    if (alarmAreas != null) address = alarmAreas.Address;
                    break;
                case DoorControllerType.EyelockAccess:
                    EyelockAccessSettings eyelockAccess = doorController.DeviceHardware as EyelockAccessSettings;
                    if (eyelockAccess != null) address = eyelockAccess.Address;
                    break;
                case DoorControllerType.Solrovia8501:
                    DeviceSolrovia8501 solrovia8501 = doorController.DeviceHardware as DeviceSolrovia8501;
                    if (solrovia8501 != null) address = solrovia8501.Address;
                    break;
            }

            // A returned 0 leaves the caller's cached address unset, so the lookup is repeated on
            // the next read.
            return address;
        }
    }
}
