namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Delegate used for the validate disable function
    /// </summary>
    /// <param name="Source"></param>
    public delegate void ValidateSuspendedResumedDelegate(object Source);

    /// <summary>
    /// Delegate used for the refresh loop unit data grid view
    /// </summary>
    public delegate void RefreshLoopUnitDataGridViewDelegeate();

    /// <summary>
    /// Delegate for when an object has been replaced or converted into a new one
    /// </summary>
    /// <param name="Source">The source sending the event</param>
    /// <param name="OldOb">The old object</param>
    /// <param name="NewOb">The new object</param>
    public delegate void ReplacedOrConvertedDelegate(object Source, Units.EBLObject OldOb, Units.EBLObject NewOb);

    /// <summary>
    /// Describes in what to document data should be stored
    /// </summary>
    public enum eDocumentType
    {
        /// <summary>
        /// The document data should be stored in the old format used for G3
        /// </summary>
        SystemG3 = 0,
        /// <summary>
        /// The document data should be stored in the old format used for 128
        /// </summary>
        System128 = 1,
        /// <summary>
        /// The document data should be stored in the old format used for Obvavex 4100
        /// </summary>
        Obvavex4100 = 2,
        /// <summary>
        /// The document data should be stored in the EBL One format
        /// </summary>
        EBLOne = 3,
        /// <summary>
        /// A test installation on the bench (the EN54-2 checks ask for redundant TLON on it)
        /// </summary>
        Breadboard = 4,
        /// <summary>
        /// A solution document (New Zealand and Australia count sounders per loop differently)
        /// </summary>
        Solution = 5
    }

    /// <summary>
    /// Delegate used for the Initialized event
    /// </summary>
    /// <param name="Source">The sender of the event</param>
    public delegate void InitializedDelegate(object Source);
}

namespace BRARINIA.ZENRELIA.Data.Units
{
    using System.ComponentModel;

    /// <summary>
    /// Interface to be able to edit from the interface
    /// </summary>
    internal interface IEditableEBLObject : IEditableObject
    {
        /// <summary>
        /// IEditableObject supplies BeginEdit, EndEdit and CancelEdit. This adds a check of the
        /// pending edit against the given document.
        /// </summary>
        void ValidateEdit(IDocument doc);
    }

    /// <summary>
    /// Delegate for the timeout event of the auto addressed build
    /// </summary>
    public delegate void AutoAddressTimeout();

    /// <summary>
    /// Describes what a display unit is displaying for the function
    /// </summary>
    public enum DisplayUnitSelectorFunction
    {
        /// <summary>
        /// The display unit not defined
        /// </summary>
        None,
        /// <summary>
        /// The display unit arrow is displaying a control unit
        /// </summary>
        ControlUnit,
        /// <summary>
        /// The display unit arrow is displaying a range of control unit
        /// </summary>
        ConsecutiveControlUnits,
        /// <summary>
        /// The display unit arrow is displaying a zone
        /// </summary>
        Zone,
        /// <summary>
        /// The display unit arrow is displaying a range of zones
        /// </summary>
        ConsecutiveZones,
        /// <summary>
        /// The display unit arrow is displaying a zone address
        /// </summary>
        ZoneAddress,
        /// <summary>
        /// The display unit arrow is displaying a range of zone addresses
        /// </summary>
        ConsecutiveZoneAddress,
        /// <summary>
        /// The display unit arrow is displaying a key cabinet
        /// </summary>
        KeyCabinet
    }

    /// <summary>
    /// Describes in which sub panel the input/output is located
    /// </summary>
    public enum eSubPanel
    {
        /// <summary>
        /// The in/out is not used
        /// </summary>
        NotUsed,
        /// <summary>
        /// The in/out is located in the fan control sub panel
        /// </summary>
        FanControl,
        /// <summary>
        /// The in/out is located in the input sub panel
        /// </summary>
        Input,
        /// <summary>
        /// The in/out is located in the voice evacuation sub panel
        /// </summary>
        VoiceEvacuation,
        /// <summary>
        /// The in/out is located in the voice alarm sub panel
        /// </summary>
        VoiceAlarm,
        /// <summary>
        /// The in/out is located in the output group sub panel.
        /// </summary>
        OutputGroup,
        // Sub-panels that carry no object of their own (the EBL One writers name them).
        PowerFaultAlarmCondition,
        SystemSilence,
        SystemReset,
        OutputGroupControl,
        ExtinguishingWater
    }

    /// <summary>
    /// Describes the input/output type
    /// </summary>
    public enum eInputOutputType
    {
        /// <summary>
        /// The in/out is a general input
        /// </summary>
        Input,
        /// <summary>
        /// The in/out is a supervised input
        /// </summary>
        SupervisedInput,
        /// <summary>
        /// The in/out is a relay output
        /// </summary>
        RelayOutput,
        /// <summary>
        /// The in/out is a output with the type "voltage"
        /// </summary>
        VoltageOutput,
        /// <summary>
        /// The in/out is a supervised output with the type "voltage"
        /// </summary>
        SupervisedVoltageOutput
    }
}
