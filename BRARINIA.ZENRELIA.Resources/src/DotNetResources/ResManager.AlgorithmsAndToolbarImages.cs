/*
 * Makes a fixed set of text values and six toolbar images available as read-only static properties
 * of ResManager, so callers read them without touching Resources directly. Every string property
 * forwards to the Resources member of the same name and returns its value unchanged, with no
 * caching, formatting, checking or fallback. The image properties read differently named Resources
 * members, hold each in an object local and cast it to System.Drawing.Image. No field or shared
 * state lives here, so properties can be read in any order and need no setup call. Each read
 * reflects whatever Resources returns at that moment.
 */
using System.Drawing;
using System.Resources;

namespace BRARINIA.ZENRELIA.DotNetResources
{
    public partial class ResManager
    {
        /// <summary>
        /// description: COMMAND_BlockRelayCardOutput
        /// </summary>
        public static string COMMAND_BlockRelayCardOutput
        {
          // Reads Resources.COMMAND_BlockRelayCardOutput on every access instead of storing it, so
          // a change in what Resources returns shows up on the next read. A caller that keeps the
          // returned string keeps the old text, because strings cannot change after creation.
          get { return (Resources.COMMAND_BlockRelayCardOutput); }
        }
        /// <summary>
        /// description: COMMAND_BlockGFBPOutput
        /// </summary>
        public static string COMMAND_BlockGFBPOutput
        {
          // The property name and the Resources member name are identical here and in every string
          // getter of this class. Searching one name finds both ends, but a rename on either side
          // has to be mirrored by hand.
          get { return (Resources.COMMAND_BlockGFBPOutput); }
        }
        /// <summary>
        /// description: COMMAND_BlockLoopUnitOutput
        /// </summary>
        public static string COMMAND_BlockLoopUnitOutput
        {
          // No setter exists, so callers can only read this text. Changing what users see means
          // changing what Resources.COMMAND_BlockLoopUnitOutput returns, not this property.
          get { return (Resources.COMMAND_BlockLoopUnitOutput); }
        }
        /// <summary>
        /// description: COMMAND_UnBlockROutput
        /// </summary>
        public static string COMMAND_UnBlockROutput
        {
          // The UnBlock texts start here. Each reads its own key, and nothing in this class ties
          // an UnBlock text to the Block text for the same output, so editing one leaves its
          // counterpart as it was.
          get { return (Resources.COMMAND_UnBlockROutput); }
        }
        /// <summary>
        /// description: COMMAND_UnBlockSOutput
        /// </summary>
        public static string COMMAND_UnBlockSOutput
        {
          // The key is reached as a member, not looked up by a string. Removing or renaming
          // COMMAND_UnBlockSOutput in Resources therefore breaks the build at this line instead of
          // failing at run time.
          get { return (Resources.COMMAND_UnBlockSOutput); }
        }
        /// <summary>
        /// description: COMMAND_UnBlockRelayCardOutput
        /// </summary>
        public static string COMMAND_UnBlockRelayCardOutput
        {
          get { return (Resources.COMMAND_UnBlockRelayCardOutput); }
        }
        /// <summary>
        /// description: COMMAND_UnBlockGFBPOutput
        /// </summary>
        public static string COMMAND_UnBlockGFBPOutput
        {
          // Same pass-through shape as the Block variant above. The parentheses around the
          // returned expression group nothing and do not change the value.
          get { return (Resources.COMMAND_UnBlockGFBPOutput); }
        }
        /// <summary>
        /// description: COMMAND_UnBlockLoopUnitOutput
        /// </summary>
        public static string COMMAND_UnBlockLoopUnitOutput
        {
          get { return (Resources.COMMAND_UnBlockLoopUnitOutput); }
        }
        /// <summary>
        /// description: COMMAND_BlockATROnCU
        /// </summary>
        public static string COMMAND_BlockATROnCU
        {
          // The CU block and unblock texts for ATR and FTR follow as four separate getters, one
          // per key. Choosing which of them fits a given command is left to the caller.
          get { return (Resources.COMMAND_BlockATROnCU); }
        }
        /// <summary>
        /// description: COMMAND_BlockFTROnCU
        /// </summary>
        public static string COMMAND_BlockFTROnCU
        {
          get { return (Resources.COMMAND_BlockFTROnCU); }
        }
        /// <summary>
        /// description: COMMAND_UnBlockATROnCU
        /// </summary>
        public static string COMMAND_UnBlockATROnCU
        {
          get { return (Resources.COMMAND_UnBlockATROnCU); }
        }
        /// <summary>
        /// description: COMMAND_UnBlockFTROnCU
        /// </summary>
        public static string COMMAND_UnBlockFTROnCU
        {
          get { return (Resources.COMMAND_UnBlockFTROnCU); }
        }
        /// <summary>
        /// description: ERROR_MaxNumberOf4370Is
        /// </summary>
        public static string ERROR_MaxNumberOf4370Is
        {
          // If Resources yields null for this key, null reaches the caller unchanged, because the
          // getter has no null check or default text.
          get { return (Resources.ERROR_MaxNumberOf4370Is); }
        }
        /// <summary>
        /// description: ValidateTooManyActivatedVentilationInputs
        /// </summary>
        public static string ValidateTooManyActivatedVentilationInputs
        {
          // The validation message getters begin here. None takes arguments or calls
          // string.Format, so any counts or names a message needs must be inserted by the caller
          // after reading the text.
          get { return (Resources.ValidateTooManyActivatedVentilationInputs); }
        }
        /// <summary>
        /// description: ValidateSmokeAlgorithmFieldChanged
        /// </summary>
        public static string ValidateSmokeAlgorithmFieldChanged
        {
          // Like its neighbours, this getter only returns text. It does not decide when the
          // message applies; that check happens wherever the property is read.
          get { return (Resources.ValidateSmokeAlgorithmFieldChanged); }
        }
        /// <summary>
        /// description: ValidateTooManyActivatedExtinguishingInputs
        /// </summary>
        public static string ValidateTooManyActivatedExtinguishingInputs
        {
          get { return (Resources.ValidateTooManyActivatedExtinguishingInputs); }
        }
        /// <summary>
        /// description: ValidateAtLeastOneMaster
        /// </summary>
        public static string ValidateAtLeastOneMaster
        {
          // Returned exactly as Resources holds it. An empty string from Resources would be passed
          // on as empty, with no substitution here.
          get { return (Resources.ValidateAtLeastOneMaster); }
        }
        /// <summary>
        /// description: GENERAL_EnterPassword
        /// </summary>
        public static string GENERAL_EnterPassword
        {
          // Returns only the prompt text. Nothing in this getter reads, stores or compares a
          // password.
          get { return (Resources.GENERAL_EnterPassword); }
        }
        /// <summary>
        /// description: GENERAL_Read
        /// </summary>
        public static string GENERAL_Read
        {
          // GENERAL_Read and GENERAL_Write below are separate keys. A label that needs both must
          // read both properties and combine them itself.
          get { return (Resources.GENERAL_Read); }
        }
        /// <summary>
        /// description: GENERAL_Write
        /// </summary>
        public static string GENERAL_Write
        {
          get { return (Resources.GENERAL_Write); }
        }
        /// <summary>
        /// description: SSDDOWNLOAD_TooManyLoopUnits
        /// </summary>
        public static string SSDDOWNLOAD_TooManyLoopUnits
        {
          // The getter adds no limit value or unit count to this text. Any number shown with it
          // has to come from the caller.
          get { return (Resources.SSDDOWNLOAD_TooManyLoopUnits); }
        }
        /// <summary>
        /// description: SSDDOWNLOAD_DownloadCompletedSuccessfully
        /// </summary>
        public static string SSDDOWNLOAD_DownloadCompletedSuccessfully
        {
          get { return (Resources.SSDDOWNLOAD_DownloadCompletedSuccessfully); }
        }
        /// <summary>
        /// description: UPLOAD_Started
        /// </summary>
        public static string UPLOAD_Started
        {
          // The UPLOAD texts for start, success, checksum error, timeout and user abort are
          // independent getters. Mapping an upload outcome to one of them is done by callers,
          // never here.
          get { return (Resources.UPLOAD_Started); }
        }
        /// <summary>
        /// description: UPLOAD_CompletedSuccessfully
        /// </summary>
        public static string UPLOAD_CompletedSuccessfully
        {
          get { return (Resources.UPLOAD_CompletedSuccessfully); }
        }
        /// <summary>
        /// description: UPLOAD_CompletedChecksumError
        /// </summary>
        public static string UPLOAD_CompletedChecksumError
        {
          get { return (Resources.UPLOAD_CompletedChecksumError); }
        }
        /// <summary>
        /// description: UPLOAD_Timeout
        /// </summary>
        public static string UPLOAD_Timeout
        {
          get { return (Resources.UPLOAD_Timeout); }
        }
        /// <summary>
        /// description: UPLOAD_AbortedByUser
        /// </summary>
        public static string UPLOAD_AbortedByUser
        {
          get { return (Resources.UPLOAD_AbortedByUser); }
        }
        /// <summary>
        /// description: FormTitleUploadSSD
        /// </summary>
        public static string FormTitleUploadSSD
        {
          // Form title text for the SSD upload, passed through unchanged on every read.
          get { return (Resources.FormTitleUploadSSD); }
        }
        /// <summary>
        /// description: GENERAL_AllControlUnits
        /// </summary>
        public static string GENERAL_AllControlUnits
        {
          // Plain pass-through of GENERAL_AllControlUnits. The value is read again each time, so
          // repeated reads cost a Resources access each.
          get { return (Resources.GENERAL_AllControlUnits); }
        }
        /// <summary>
        /// description: GENERAL_Opening
        /// </summary>
        public static string GENERAL_Opening
        {
          get { return (Resources.GENERAL_Opening); }
        }
        /// <summary>
        /// description: GENERAL_Showing
        /// </summary>
        public static string GENERAL_Showing
        {
          get { return (Resources.GENERAL_Showing); }
        }
        /// <summary>
        /// description: ValidateInterlockingAreaNotOnControlUnit
        /// </summary>
        public static string ValidateInterlockingAreaNotOnControlUnit
        {
          // The two interlocking-area validation texts are separate keys. Callers pick the area or
          // the point variant; this class makes no choice between them.
          get { return (Resources.ValidateInterlockingAreaNotOnControlUnit); }
        }
        /// <summary>
        /// description: ValidateInterlockingAreaPointNotOnControlUnit
        /// </summary>
        public static string ValidateInterlockingAreaPointNotOnControlUnit
        {
          get { return (Resources.ValidateInterlockingAreaPointNotOnControlUnit); }
        }
        /// <summary>
        /// description: EventPatternPrepareCheckLoopRequest
        /// </summary>
        public static string EventPatternPrepareCheckLoopRequest
        {
          // The name carries "Pattern", but the getter applies no formatting. The caller receives
          // the raw text and must fill in any arguments itself.
          get { return (Resources.EventPatternPrepareCheckLoopRequest); }
        }
        /// <summary>
        /// description: EventPatternCheckLoopRequest
        /// </summary>
        public static string EventPatternCheckLoopRequest
        {
          get { return (Resources.EventPatternCheckLoopRequest); }
        }
        /// <summary>
        /// description: EventPatternCheckLoopReply
        /// </summary>
        public static string EventPatternCheckLoopReply
        {
          // Request and reply patterns are read from different keys, so changing one does not
          // alter the other.
          get { return (Resources.EventPatternCheckLoopReply); }
        }
        /// <summary>
        /// description: CheckLoopReplyOk
        /// </summary>
        public static string CheckLoopReplyOk
        {
          // The CheckLoopReply texts for Ok, WrongType, NoReply, Unexpected and Double each come
          // from their own key. Turning a reply result into one of these strings is not done in
          // this class.
          get { return (Resources.CheckLoopReplyOk); }
        }
        /// <summary>
        /// description: CheckLoopReplyWrongType
        /// </summary>
        public static string CheckLoopReplyWrongType
        {
          get { return (Resources.CheckLoopReplyWrongType); }
        }
        /// <summary>
        /// description: CheckLoopReplyNoReply
        /// </summary>
        public static string CheckLoopReplyNoReply
        {
          get { return (Resources.CheckLoopReplyNoReply); }
        }
        /// <summary>
        /// description: CheckLoopReplyUnexpected
        /// </summary>
        public static string CheckLoopReplyUnexpected
        {
          get { return (Resources.CheckLoopReplyUnexpected); }
        }
        /// <summary>
        /// description: CheckLoopReplyDouble
        /// </summary>
        public static string CheckLoopReplyDouble
        {
          // Returns the text for the Double reply case as is. No counting of replies happens here.
          get { return (Resources.CheckLoopReplyDouble); }
        }
        /// <summary>
        /// description: MenuStringCheckLoop
        /// </summary>
        public static string MenuStringCheckLoop
        {
          // Menu text for the check-loop command. Returning it does not start any operation.
          get { return (Resources.MenuStringCheckLoop); }
        }
        /// <summary>
        /// description: FormCaptionCheckLoops
        /// </summary>
        public static string FormCaptionCheckLoops
        {
          // Caption text for the check-loops form, unchanged from Resources.
          get { return (Resources.FormCaptionCheckLoops); }
        }
        /// <summary>
        /// description: GENERAL_SaveAs
        /// </summary>
        public static string GENERAL_SaveAs
        {
          // Returned exactly as Resources holds it. This getter does not open a dialog or touch
          // any file.
          get { return (Resources.GENERAL_SaveAs); }
        }
        /// <summary>
        /// description: OUTLOOK_ImportAllCalendarEntries
        /// </summary>
        public static string OUTLOOK_ImportAllCalendarEntries
        {
          // The OUTLOOK texts start here. They are plain strings, and nothing in this class reads
          // a calendar or its categories.
          get { return (Resources.OUTLOOK_ImportAllCalendarEntries); }
        }
        /// <summary>
        /// description: OUTLOOK_PressAndHoldCtrlToSelectMultipleCategories
        /// </summary>
        public static string OUTLOOK_PressAndHoldCtrlToSelectMultipleCategories
        {
          get { return (Resources.OUTLOOK_PressAndHoldCtrlToSelectMultipleCategories); }
        }
        /// <summary>
        /// description: OUTLOOK_ImportEmptyCategory
        /// </summary>
        public static string OUTLOOK_ImportEmptyCategory
        {
          get { return (Resources.OUTLOOK_ImportEmptyCategory); }
        }
        /// <summary>
        /// description: OUTLOOK_SelectOutlookCatetoriesToImport
        /// </summary>
        public static string OUTLOOK_SelectOutlookCatetoriesToImport
        {
          // The key name is used exactly as it stands in Resources. Renaming it on only one side
          // would stop the build at this line.
          get { return (Resources.OUTLOOK_SelectOutlookCatetoriesToImport); }
        }
        /// <summary>
        /// description: OUTLOOK_CalendarHasXEntries
        /// </summary>
        public static string OUTLOOK_CalendarHasXEntries
        {
          // The getter inserts no entry count. If the text contains a placeholder, the caller must
          // fill it before showing it.
          get { return (Resources.OUTLOOK_CalendarHasXEntries); }
        }
        /// <summary>
        /// description: ValidateInProgress
        /// </summary>
        public static string ValidateInProgress
        {
          // Status text for a validation in progress. This class does not track whether a
          // validation is actually running.
          get { return (Resources.ValidateInProgress); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_NOT
        /// </summary>
        public static string CONTROLEXPRESSION_NOT
        {
          // CONTROLEXPRESSION_NOT, AND and OR are returned as whatever Resources holds. This class
          // does not parse, compare or combine them, so their exact spelling is set entirely by
          // Resources.
          get { return (Resources.CONTROLEXPRESSION_NOT); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_AND
        /// </summary>
        public static string CONTROLEXPRESSION_AND
        {
          get { return (Resources.CONTROLEXPRESSION_AND); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_OR
        /// </summary>
        public static string CONTROLEXPRESSION_OR
        {
          get { return (Resources.CONTROLEXPRESSION_OR); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelControlUnit
        /// </summary>
        public static string CONTROLEXPRESSION_LabelControlUnit
        {
          // The CONTROLEXPRESSION label getters start here, one key per label. A form that shows
          // them reads each property separately.
          get { return (Resources.CONTROLEXPRESSION_LabelControlUnit); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelZone
        /// </summary>
        public static string CONTROLEXPRESSION_LabelZone
        {
          get { return (Resources.CONTROLEXPRESSION_LabelZone); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelAddress
        /// </summary>
        public static string CONTROLEXPRESSION_LabelAddress
        {
          get { return (Resources.CONTROLEXPRESSION_LabelAddress); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelFromZone
        /// </summary>
        public static string CONTROLEXPRESSION_LabelFromZone
        {
          // The From and To labels for zone, address, area and point are separate keys. Editing a
          // From text leaves its To text as it was.
          get { return (Resources.CONTROLEXPRESSION_LabelFromZone); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelFromAddress
        /// </summary>
        public static string CONTROLEXPRESSION_LabelFromAddress
        {
          get { return (Resources.CONTROLEXPRESSION_LabelFromAddress); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelToZone
        /// </summary>
        public static string CONTROLEXPRESSION_LabelToZone
        {
          get { return (Resources.CONTROLEXPRESSION_LabelToZone); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelToAddress
        /// </summary>
        public static string CONTROLEXPRESSION_LabelToAddress
        {
          get { return (Resources.CONTROLEXPRESSION_LabelToAddress); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelNumberOfConsecutive
        /// </summary>
        public static string CONTROLEXPRESSION_LabelNumberOfConsecutive
        {
          // Label text only. The getter neither checks nor limits any number a user enters next to
          // it.
          get { return (Resources.CONTROLEXPRESSION_LabelNumberOfConsecutive); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelFromArea
        /// </summary>
        public static string CONTROLEXPRESSION_LabelFromArea
        {
          get { return (Resources.CONTROLEXPRESSION_LabelFromArea); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelFromPoint
        /// </summary>
        public static string CONTROLEXPRESSION_LabelFromPoint
        {
          get { return (Resources.CONTROLEXPRESSION_LabelFromPoint); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelToArea
        /// </summary>
        public static string CONTROLEXPRESSION_LabelToArea
        {
          get { return (Resources.CONTROLEXPRESSION_LabelToArea); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelToPoint
        /// </summary>
        public static string CONTROLEXPRESSION_LabelToPoint
        {
          get { return (Resources.CONTROLEXPRESSION_LabelToPoint); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_EnterArgumentsFormCaption
        /// </summary>
        public static string CONTROLEXPRESSION_EnterArgumentsFormCaption
        {
          // Caption for the argument entry form, passed through unchanged.
          get { return (Resources.CONTROLEXPRESSION_EnterArgumentsFormCaption); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelArea
        /// </summary>
        public static string CONTROLEXPRESSION_LabelArea
        {
          get { return (Resources.CONTROLEXPRESSION_LabelArea); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelPoint
        /// </summary>
        public static string CONTROLEXPRESSION_LabelPoint
        {
          get { return (Resources.CONTROLEXPRESSION_LabelPoint); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_LabelTimeChannel
        /// </summary>
        public static string CONTROLEXPRESSION_LabelTimeChannel
        {
          // Label for the time channel field, read fresh from Resources each time.
          get { return (Resources.CONTROLEXPRESSION_LabelTimeChannel); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_SyntaxGood
        /// </summary>
        public static string CONTROLEXPRESSION_SyntaxGood
        {
          // Result text shown after a syntax check. The check itself is not performed here.
          get { return (Resources.CONTROLEXPRESSION_SyntaxGood); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_EnterArgumentsInDialogCheckbox
        /// </summary>
        public static string CONTROLEXPRESSION_EnterArgumentsInDialogCheckbox
        {
          // Checkbox text only. The checkbox state is held by whatever control displays it, not by
          // this class.
          get { return (Resources.CONTROLEXPRESSION_EnterArgumentsInDialogCheckbox); }
        }
        /// <summary>
        /// description: CONTROLEXPRESSION_ButtonCheck
        /// </summary>
        public static string CONTROLEXPRESSION_ButtonCheck
        {
          // Button caption for the check action, returned unchanged.
          get { return (Resources.CONTROLEXPRESSION_ButtonCheck); }
        }
        /// <summary>
        /// description: OUTPUT_SignalPeriod
        /// </summary>
        public static string OUTPUT_SignalPeriod
        {
          // The OUTPUT texts start here. Each getter maps one property to one Resources key with
          // no shared logic.
          get { return (Resources.OUTPUT_SignalPeriod); }
        }
        /// <summary>
        /// description: OUTPUT_NormallyClosed
        /// </summary>
        public static string OUTPUT_NormallyClosed
        {
          // NormallyClosed and NormallyOpen are distinct keys. No relation between the two is
          // enforced here.
          get { return (Resources.OUTPUT_NormallyClosed); }
        }
        /// <summary>
        /// description: OUTPUT_NormallyOpen
        /// </summary>
        public static string OUTPUT_NormallyOpen
        {
          get { return (Resources.OUTPUT_NormallyOpen); }
        }
        /// <summary>
        /// description: OUTPUTTYPE_Control
        /// </summary>
        public static string OUTPUTTYPE_Control
        {
          // The OUTPUTTYPE names follow, one key per type. Callers that list them decide the order
          // themselves, since this class keeps no list.
          get { return (Resources.OUTPUTTYPE_Control); }
        }
        /// <summary>
        /// description: OUTPUTTYPE_FireVentilation
        /// </summary>
        public static string OUTPUTTYPE_FireVentilation
        {
          get { return (Resources.OUTPUTTYPE_FireVentilation); }
        }
        /// <summary>
        /// description: OUTPUTTYPE_Extinguishing
        /// </summary>
        public static string OUTPUTTYPE_Extinguishing
        {
          get { return (Resources.OUTPUTTYPE_Extinguishing); }
        }
        /// <summary>
        /// description: OUTPUTTYPE_AlarmDevices
        /// </summary>
        public static string OUTPUTTYPE_AlarmDevices
        {
          get { return (Resources.OUTPUTTYPE_AlarmDevices); }
        }
        /// <summary>
        /// description: OUTPUTTYPE_RoutingEquipment
        /// </summary>
        public static string OUTPUTTYPE_RoutingEquipment
        {
          get { return (Resources.OUTPUTTYPE_RoutingEquipment); }
        }
        /// <summary>
        /// description: OUTPUTTYPE_ControlNeutral
        /// </summary>
        public static string OUTPUTTYPE_ControlNeutral
        {
          // Returned unchanged. An empty or missing translation would surface as whatever
          // Resources yields.
          get { return (Resources.OUTPUTTYPE_ControlNeutral); }
        }
        /// <summary>
        /// description: OUTPUTTYPE_Interlocking
        /// </summary>
        public static string OUTPUTTYPE_Interlocking
        {
          get { return (Resources.OUTPUTTYPE_Interlocking); }
        }
        /// <summary>
        /// description: OUTPUT_CheckboxSupervised
        /// </summary>
        public static string OUTPUT_CheckboxSupervised
        {
          // OUTPUT_CheckboxSupervised and INPUT_CheckboxSupervised further down are separate keys,
          // so output and input checkboxes can carry different text.
          get { return (Resources.OUTPUT_CheckboxSupervised); }
        }
        /// <summary>
        /// description: OUTPUT_RadioButtonNormallyHigh
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyHigh
        {
          // The normally-high and normally-low radio button texts come from separate keys, so each
          // label can be edited on its own.
          get { return (Resources.OUTPUT_RadioButtonNormallyHigh); }
        }
        /// <summary>
        /// description: OUTPUT_RadioButtonNormallyLow
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyLow
        {
          get { return (Resources.OUTPUT_RadioButtonNormallyLow); }
        }
        /// <summary>
        /// description: DETLINE_TYPE_Conventional
        /// </summary>
        public static string DETLINE_TYPE_Conventional
        {
          // The DETLINE_TYPE names start here, each its own key. Which of them applies to a line
          // is decided outside this class.
          get { return (Resources.DETLINE_TYPE_Conventional); }
        }
        /// <summary>
        /// description: DETLINE_TYPE_Ex
        /// </summary>
        public static string DETLINE_TYPE_Ex
        {
          get { return (Resources.DETLINE_TYPE_Ex); }
        }
        /// <summary>
        /// description: DETLINE_TYPE_NotUsed
        /// </summary>
        public static string DETLINE_TYPE_NotUsed
        {
          get { return (Resources.DETLINE_TYPE_NotUsed); }
        }
        /// <summary>
        /// description: DETLINE_TYPE_Resistor
        /// </summary>
        public static string DETLINE_TYPE_Resistor
        {
          get { return (Resources.DETLINE_TYPE_Resistor); }
        }
        /// <summary>
        /// description: DETLINE_TYPE_AlarmAtShortCircuit
        /// </summary>
        public static string DETLINE_TYPE_AlarmAtShortCircuit
        {
          get { return (Resources.DETLINE_TYPE_AlarmAtShortCircuit); }
        }
        /// <summary>
        /// description: DETLINE_TypeOfLine
        /// </summary>
        public static string DETLINE_TypeOfLine
        {
          // Label for the line type selector, returned unchanged.
          get { return (Resources.DETLINE_TypeOfLine); }
        }
        /// <summary>
        /// description: INPUT_CheckboxSupervised
        /// </summary>
        public static string INPUT_CheckboxSupervised
        {
          get { return (Resources.INPUT_CheckboxSupervised); }
        }
        /// <summary>
        /// description: DocumentFileExtension128
        /// </summary>
        public static string DocumentFileExtension128
        {
          // DocumentFileExtension128 and DocumentFilter128 are returned as stored. No check of
          // their content or syntax happens here.
          get { return (Resources.DocumentFileExtension128); }
        }
        /// <summary>
        /// description: DocumentFilter128
        /// </summary>
        public static string DocumentFilter128
        {
          get { return (Resources.DocumentFilter128); }
        }
        /// <summary>
        /// description: DefaultName4583
        /// </summary>
        public static string DefaultName4583
        {
          // DefaultName4583 and MenuString4583 are separate keys, so the default name and the menu
          // text can differ.
          get { return (Resources.DefaultName4583); }
        }
        /// <summary>
        /// description: MenuString4583
        /// </summary>
        public static string MenuString4583
        {
          get { return (Resources.MenuString4583); }
        }
        /// <summary>
        /// description: MenuStringAddIOMatrixBoard
        /// </summary>
        public static string MenuStringAddIOMatrixBoard
        {
          // The IO matrix board menu texts for a plain add and an add from template use different
          // keys.
          get { return (Resources.MenuStringAddIOMatrixBoard); }
        }
        /// <summary>
        /// description: MenuStringAddIOMatrixBoardFromTemplate
        /// </summary>
        public static string MenuStringAddIOMatrixBoardFromTemplate
        {
          get { return (Resources.MenuStringAddIOMatrixBoardFromTemplate); }
        }
        /// <summary>
        /// description: FormTitleIOMatrixBoard
        /// </summary>
        public static string FormTitleIOMatrixBoard
        {
          get { return (Resources.FormTitleIOMatrixBoard); }
        }
        /// <summary>
        /// description: IOMATRIX_CollectionName
        /// </summary>
        public static string IOMATRIX_CollectionName
        {
          // Collection name text for IO matrix boards, passed through unchanged.
          get { return (Resources.IOMATRIX_CollectionName); }
        }
        /// <summary>
        /// description: DefaultName3361FC
        /// </summary>
        public static string DefaultName3361FC
        {
          // DefaultName3361FC and MenuString3361FC follow the same name-and-menu pairing as the
          // 4583 texts above.
          get { return (Resources.DefaultName3361FC); }
        }
        /// <summary>
        /// description: MenuString3361FC
        /// </summary>
        public static string MenuString3361FC
        {
          get { return (Resources.MenuString3361FC); }
        }
        /// <summary>
        /// description: OUTPUT_CheckboxLatched
        /// </summary>
        public static string OUTPUT_CheckboxLatched
        {
          // OUTPUT_CheckboxLatched is independent of the supervised checkbox text and has its own
          // key.
          get { return (Resources.OUTPUT_CheckboxLatched); }
        }
        /// <summary>
        /// description: OUTPUT_RadioButtonNormallyStopped
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyStopped
        {
          // The normally-stopped and normally-running radio texts are separate keys, like the high
          // and low pair above.
          get { return (Resources.OUTPUT_RadioButtonNormallyStopped); }
        }
        /// <summary>
        /// description: OUTPUT_RadioButtonNormallyRunning
        /// </summary>
        public static string OUTPUT_RadioButtonNormallyRunning
        {
          get { return (Resources.OUTPUT_RadioButtonNormallyRunning); }
        }
        /// <summary>
        /// description: FanControl_Number
        /// </summary>
        public static string FanControl_Number
        {
          // The FanControl texts start here. Number, Information and FanNumber are three different
          // keys, even though their names overlap.
          get { return (Resources.FanControl_Number); }
        }
        /// <summary>
        /// description: FanControl_Information
        /// </summary>
        public static string FanControl_Information
        {
          get { return (Resources.FanControl_Information); }
        }
        /// <summary>
        /// description: FanControl_FanNumber
        /// </summary>
        public static string FanControl_FanNumber
        {
          get { return (Resources.FanControl_FanNumber); }
        }
        /// <summary>
        /// description: DefaultNamePatternFanControl
        /// </summary>
        public static string DefaultNamePatternFanControl
        {
          // Despite "Pattern" in its name, the text is returned raw with no formatting. The caller
          // supplies any values it expects.
          get { return (Resources.DefaultNamePatternFanControl); }
        }
        /// <summary>
        /// description: GENERAL_ErrorSameZoneAddress
        /// </summary>
        public static string GENERAL_ErrorSameZoneAddress
        {
          // Error text only. Detecting a repeated zone and address is not done here.
          get { return (Resources.GENERAL_ErrorSameZoneAddress); }
        }
        /// <summary>
        /// description: GENERAL_ConfirmRemove4583
        /// </summary>
        public static string GENERAL_ConfirmRemove4583
        {
          // Confirmation text for removing a 4583 entry, separate from the general
          // GENERAL_ConfirmRemovePattern text below.
          get { return (Resources.GENERAL_ConfirmRemove4583); }
        }
        /// <summary>
        /// description: IdExistsIOMatrixBoardPattern
        /// </summary>
        public static string IdExistsIOMatrixBoardPattern
        {
          // Returned unformatted. Any id that belongs in the message has to be inserted by the
          // caller.
          get { return (Resources.IdExistsIOMatrixBoardPattern); }
        }
        /// <summary>
        /// description: DefaultNamePatternIOMatrixBoard
        /// </summary>
        public static string DefaultNamePatternIOMatrixBoard
        {
          get { return (Resources.DefaultNamePatternIOMatrixBoard); }
        }
        /// <summary>
        /// description: GENERAL_ConfirmRemovePattern
        /// </summary>
        public static string GENERAL_ConfirmRemovePattern
        {
          // Another "Pattern" text that is passed through untouched. Formatting it is the caller's
          // job.
          get { return (Resources.GENERAL_ConfirmRemovePattern); }
        }
        /// <summary>
        /// description: DefaultNameInputPattern
        /// </summary>
        public static string DefaultNameInputPattern
        {
          get { return (Resources.DefaultNameInputPattern); }
        }
        /// <summary>
        /// description: DefaultNameRS485GermanFBP
        /// </summary>
        public static string DefaultNameRS485GermanFBP
        {
          // DefaultNameRS485GermanFBP and MenuStringRS485GermanFBP form a name-and-menu pair with
          // separate keys.
          get { return (Resources.DefaultNameRS485GermanFBP); }
        }
        /// <summary>
        /// description: MenuStringRS485GermanFBP
        /// </summary>
        public static string MenuStringRS485GermanFBP
        {
          get { return (Resources.MenuStringRS485GermanFBP); }
        }
        /// <summary>
        /// description: GENERAL_GermanFBP_PanelType
        /// </summary>
        public static string GENERAL_GermanFBP_PanelType
        {
          // The panel type label and its Control and Indication choices are three separate keys,
          // so each can be reworded alone.
          get { return (Resources.GENERAL_GermanFBP_PanelType); }
        }
        /// <summary>
        /// description: GENERAL_GermanFBP_PanelType_Control
        /// </summary>
        public static string GENERAL_GermanFBP_PanelType_Control
        {
          get { return (Resources.GENERAL_GermanFBP_PanelType_Control); }
        }
        /// <summary>
        /// description: GENERAL_GermanFBP_PanelType_Indication
        /// </summary>
        public static string GENERAL_GermanFBP_PanelType_Indication
        {
          get { return (Resources.GENERAL_GermanFBP_PanelType_Indication); }
        }
        /// <summary>
        /// description: GENERAL_MixFault_FBPAAUEPU_with_GermanFBP
        /// </summary>
        public static string GENERAL_MixFault_FBPAAUEPU_with_GermanFBP
        {
          // Error text for the mix case named in the key. The condition itself is checked
          // elsewhere.
          get { return (Resources.GENERAL_MixFault_FBPAAUEPU_with_GermanFBP); }
        }
        /// <summary>
        /// description: IdExistsFanControl
        /// </summary>
        public static string IdExistsFanControl
        {
          // Text for an existing fan control id. This class does not look up ids.
          get { return (Resources.IdExistsFanControl); }
        }
        /// <summary>
        /// description: DefaultNameAAFC
        /// </summary>
        public static string DefaultNameAAFC
        {
          // The AAFC texts start here: a default name, a menu string, then information, zone
          // address and zone labels, each its own key.
          get { return (Resources.DefaultNameAAFC); }
        }
        /// <summary>
        /// description: MenuStringAAFC
        /// </summary>
        public static string MenuStringAAFC
        {
          get { return (Resources.MenuStringAAFC); }
        }
        /// <summary>
        /// description: GENERAL_AAFC_Information
        /// </summary>
        public static string GENERAL_AAFC_Information
        {
          get { return (Resources.GENERAL_AAFC_Information); }
        }
        /// <summary>
        /// description: GENERAL_AAFC_ZoneAddresses
        /// </summary>
        public static string GENERAL_AAFC_ZoneAddresses
        {
          get { return (Resources.GENERAL_AAFC_ZoneAddresses); }
        }
        /// <summary>
        /// description: GENERAL_AAFC_AAFZone
        /// </summary>
        public static string GENERAL_AAFC_AAFZone
        {
          get { return (Resources.GENERAL_AAFC_AAFZone); }
        }
        /// <summary>
        /// description: MenuStringControlUnitResetAlarmCounter
        /// </summary>
        public static string MenuStringControlUnitResetAlarmCounter
        {
          // Menu text for resetting the alarm counter. Reading it resets nothing.
          get { return (Resources.MenuStringControlUnitResetAlarmCounter); }
        }
        /// <summary>
        /// description: WARNING_ResetAlarmCounter
        /// </summary>
        public static string WARNING_ResetAlarmCounter
        {
          // Warning text shown around an alarm counter reset, separate from the menu text and from
          // ResetAlarmCounter further down.
          get { return (Resources.WARNING_ResetAlarmCounter); }
        }
        /// <summary>
        /// description: EventPatternResetAlarmCounterRequest
        /// </summary>
        public static string EventPatternResetAlarmCounterRequest
        {
          // Returned raw despite "Pattern" in the name. No request data is inserted here.
          get { return (Resources.EventPatternResetAlarmCounterRequest); }
        }
        /// <summary>
        /// description: DefaultNameWirelessBaseStation
        /// </summary>
        public static string DefaultNameWirelessBaseStation
        {
          // Default names for the wireless base station and smoke detector come from separate
          // keys.
          get { return (Resources.DefaultNameWirelessBaseStation); }
        }
        /// <summary>
        /// description: DefaultNameWirelessSmokeDetector
        /// </summary>
        public static string DefaultNameWirelessSmokeDetector
        {
          get { return (Resources.DefaultNameWirelessSmokeDetector); }
        }
        /// <summary>
        /// description: FAULTLISTVIEW_Fault
        /// </summary>
        public static string FAULTLISTVIEW_Fault
        {
          // The FAULTLISTVIEW column texts for Fault, Time and State are three keys. Column order
          // is set by the list view code, not here.
          get { return (Resources.FAULTLISTVIEW_Fault); }
        }
        /// <summary>
        /// description: FAULTLISTVIEW_Time
        /// </summary>
        public static string FAULTLISTVIEW_Time
        {
          get { return (Resources.FAULTLISTVIEW_Time); }
        }
        /// <summary>
        /// description: FAULTLISTVIEW_State
        /// </summary>
        public static string FAULTLISTVIEW_State
        {
          get { return (Resources.FAULTLISTVIEW_State); }
        }
        /// <summary>
        /// description: RestartControlUnit
        /// </summary>
        public static string RestartControlUnit
        {
          // Text only. This getter sends nothing to any control unit.
          get { return (Resources.RestartControlUnit); }
        }
        /// <summary>
        /// description: UserWarningPrompt
        /// </summary>
        public static string UserWarningPrompt
        {
          // The prompt texts for user warning, user error and program error are distinct keys, so
          // each category can be worded on its own.
          get { return (Resources.UserWarningPrompt); }
        }
        /// <summary>
        /// description: CheckLoopOperationInprogressDUWToAbortAndClose
        /// </summary>
        public static string CheckLoopOperationInprogressDUWToAbortAndClose
        {
          // Text for the abort-and-close question during a check loop. It does not stop the
          // operation.
          get { return (Resources.CheckLoopOperationInprogressDUWToAbortAndClose); }
        }
        /// <summary>
        /// description: UserErrorPrompt
        /// </summary>
        public static string UserErrorPrompt
        {
          get { return (Resources.UserErrorPrompt); }
        }
        /// <summary>
        /// description: ProgramErrorPrompt
        /// </summary>
        public static string ProgramErrorPrompt
        {
          get { return (Resources.ProgramErrorPrompt); }
        }
        /// <summary>
        /// description: Win128Error
        /// </summary>
        public static string Win128Error
        {
          // Win128Error is used as it stands and returned unchanged.
          get { return (Resources.Win128Error); }
        }
        /// <summary>
        /// description: SystemExceptionText
        /// </summary>
        public static string SystemExceptionText
        {
          // The system, application and unhandled exception texts are plain strings. Reading them
          // involves no exception handling.
          get { return (Resources.SystemExceptionText); }
        }
        /// <summary>
        /// description: ApplicationExceptionText
        /// </summary>
        public static string ApplicationExceptionText
        {
          get { return (Resources.ApplicationExceptionText); }
        }
        /// <summary>
        /// description: UnhandledExceptionText
        /// </summary>
        public static string UnhandledExceptionText
        {
          get { return (Resources.UnhandledExceptionText); }
        }
        /// <summary>
        /// description: DocumentHasBeenChangedDoYouWantToSave
        /// </summary>
        public static string DocumentHasBeenChangedDoYouWantToSave
        {
          // Text for the unsaved-changes question. This class does not track whether a document
          // changed.
          get { return (Resources.DocumentHasBeenChangedDoYouWantToSave); }
        }
        /// <summary>
        /// description: Completed
        /// </summary>
        public static string Completed
        {
          // Single-word status text, returned unchanged.
          get { return (Resources.Completed); }
        }
        /// <summary>
        /// description: Tag
        /// </summary>
        public static string Tag
        {
          // Tag, Unit, TechAddress, Line, Building, Floor, Region and Number are short keys.
          // Inside ResManager these simple names resolve to the properties before any type of the
          // same name.
          get { return (Resources.Tag); }
        }
        /// <summary>
        /// description: Unit
        /// </summary>
        public static string Unit
        {
          get { return (Resources.Unit); }
        }
        /// <summary>
        /// description: TechAddress
        /// </summary>
        public static string TechAddress
        {
          get { return (Resources.TechAddress); }
        }
        /// <summary>
        /// description: Line
        /// </summary>
        public static string Line
        {
          get { return (Resources.Line); }
        }
        /// <summary>
        /// description: Building
        /// </summary>
        public static string Building
        {
          get { return (Resources.Building); }
        }
        /// <summary>
        /// description: Floor
        /// </summary>
        public static string Floor
        {
          get { return (Resources.Floor); }
        }
        /// <summary>
        /// description: Region
        /// </summary>
        public static string Region
        {
          // Because this property is named Region, the simple name Region inside ResManager means
          // this string property. The System.Drawing.Region type, brought in by the using at the
          // top, must be written fully qualified here.
          get { return (Resources.Region); }
        }
        /// <summary>
        /// description: Number
        /// </summary>
        public static string Number
        {
          get { return (Resources.Number); }
        }
        /// <summary>
        /// description: PBSM
        /// </summary>
        public static string PBSM
        {
          // PBSM is used as it stands. The getter returns whatever text Resources holds for it.
          get { return (Resources.PBSM); }
        }
        /// <summary>
        /// description: IllegalValueForPulseLength
        /// </summary>
        public static string IllegalValueForPulseLength
        {
          // The IllegalValue texts for pulse length and fault detection time are separate. No
          // range check is performed in this class.
          get { return (Resources.IllegalValueForPulseLength); }
        }
        /// <summary>
        /// description: IllegalValueForFaultDetectionTime
        /// </summary>
        public static string IllegalValueForFaultDetectionTime
        {
          get { return (Resources.IllegalValueForFaultDetectionTime); }
        }
        /// <summary>
        /// description: GENERAL_SoftwareFile
        /// </summary>
        public static string GENERAL_SoftwareFile
        {
          // The software file, download option, communication setting, baudrate and software
          // labels follow, one key each.
          get { return (Resources.GENERAL_SoftwareFile); }
        }
        /// <summary>
        /// description: GENERAL_DownloadOption
        /// </summary>
        public static string GENERAL_DownloadOption
        {
          get { return (Resources.GENERAL_DownloadOption); }
        }
        /// <summary>
        /// description: GENERAL_CommunicationSetting
        /// </summary>
        public static string GENERAL_CommunicationSetting
        {
          get { return (Resources.GENERAL_CommunicationSetting); }
        }
        /// <summary>
        /// description: GENERAL_Baudrate
        /// </summary>
        public static string GENERAL_Baudrate
        {
          // Label text only. No baudrate value is read or validated here.
          get { return (Resources.GENERAL_Baudrate); }
        }
        /// <summary>
        /// description: GENERAL_Software
        /// </summary>
        public static string GENERAL_Software
        {
          get { return (Resources.GENERAL_Software); }
        }
        /// <summary>
        /// description: GENERAL_NoMMIBoard
        /// </summary>
        public static string GENERAL_NoMMIBoard
        {
          // Text for the no-MMI-board case, passed through unchanged.
          get { return (Resources.GENERAL_NoMMIBoard); }
        }
        /// <summary>
        /// description: IOMatrix_TypeOfBoard
        /// </summary>
        public static string IOMatrix_TypeOfBoard
        {
          // The board type label and its Generic, FanControl and ZoneControl choices are four
          // separate keys.
          get { return (Resources.IOMatrix_TypeOfBoard); }
        }
        /// <summary>
        /// description: IOMatrix_TypeGeneric
        /// </summary>
        public static string IOMatrix_TypeGeneric
        {
          get { return (Resources.IOMatrix_TypeGeneric); }
        }
        /// <summary>
        /// description: IOMatrix_TypeFanControl
        /// </summary>
        public static string IOMatrix_TypeFanControl
        {
          get { return (Resources.IOMatrix_TypeFanControl); }
        }
        /// <summary>
        /// description: IOMatrix_TypeZoneControl
        /// </summary>
        public static string IOMatrix_TypeZoneControl
        {
          get { return (Resources.IOMatrix_TypeZoneControl); }
        }
        /// <summary>
        /// description: IOMatrix_LEDTestOnInput
        /// </summary>
        public static string IOMatrix_LEDTestOnInput
        {
          // Text for the LED test on input option, returned unchanged.
          get { return (Resources.IOMatrix_LEDTestOnInput); }
        }
        /// <summary>
        /// description: StatisticNoOfControlUnits
        /// </summary>
        public static string StatisticNoOfControlUnits
        {
          // The Statistic labels for control units, expansion boards, IO matrix boards, loop
          // units, alarm points and zones follow. They carry no counts, which callers append.
          get { return (Resources.StatisticNoOfControlUnits); }
        }
        /// <summary>
        /// description: StatisticNoOfExpansionBoards
        /// </summary>
        public static string StatisticNoOfExpansionBoards
        {
          get { return (Resources.StatisticNoOfExpansionBoards); }
        }
        /// <summary>
        /// description: StatisticNoOfIOMatrixBoards
        /// </summary>
        public static string StatisticNoOfIOMatrixBoards
        {
          get { return (Resources.StatisticNoOfIOMatrixBoards); }
        }
        /// <summary>
        /// description: StatisticNoOfLoopUnits
        /// </summary>
        public static string StatisticNoOfLoopUnits
        {
          get { return (Resources.StatisticNoOfLoopUnits); }
        }
        /// <summary>
        /// description: StatisticNoOfAlarmPoints
        /// </summary>
        public static string StatisticNoOfAlarmPoints
        {
          get { return (Resources.StatisticNoOfAlarmPoints); }
        }
        /// <summary>
        /// description: StatisticNoOfZones
        /// </summary>
        public static string StatisticNoOfZones
        {
          get { return (Resources.StatisticNoOfZones); }
        }
        /// <summary>
        /// description: ToolTipNewFile
        /// </summary>
        public static string ToolTipNewFile
        {
          // The ToolTip texts follow. Pairing each with its toolbar button, such as the images at
          // the end, is done by the caller.
          get { return (Resources.ToolTipNewFile); }
        }
        /// <summary>
        /// description: ToolTipOpenFile
        /// </summary>
        public static string ToolTipOpenFile
        {
          get { return (Resources.ToolTipOpenFile); }
        }
        /// <summary>
        /// description: ToolTipSaveFile
        /// </summary>
        public static string ToolTipSaveFile
        {
          get { return (Resources.ToolTipSaveFile); }
        }
        /// <summary>
        /// description: ToolTipHelp
        /// </summary>
        public static string ToolTipHelp
        {
          get { return (Resources.ToolTipHelp); }
        }
        /// <summary>
        /// description: ToolTipSynchronize
        /// </summary>
        public static string ToolTipSynchronize
        {
          get { return (Resources.ToolTipSynchronize); }
        }
        /// <summary>
        /// description: ToolTipAcknowledgeAllFaults
        /// </summary>
        public static string ToolTipAcknowledgeAllFaults
        {
          // Acknowledge-all and acknowledge-selected tooltips use separate keys. Acknowledging
          // itself happens elsewhere.
          get { return (Resources.ToolTipAcknowledgeAllFaults); }
        }
        /// <summary>
        /// description: ToolTipAcknowledgeSelectedFaults
        /// </summary>
        public static string ToolTipAcknowledgeSelectedFaults
        {
          get { return (Resources.ToolTipAcknowledgeSelectedFaults); }
        }
        /// <summary>
        /// description: FormTitle_TwoZoneDependancy
        /// </summary>
        public static string FormTitle_TwoZoneDependancy
        {
          // The key name is used exactly as it stands, here and in the member it reads.
          get { return (Resources.FormTitle_TwoZoneDependancy); }
        }
        /// <summary>
        /// description: EstimatedProgressTime
        /// </summary>
        public static string EstimatedProgressTime
        {
          // Text only. The getter calculates no time; any estimate shown with it comes from the
          // caller.
          get { return (Resources.EstimatedProgressTime); }
        }
        /// <summary>
        /// description: FormTitleOutputSignalPeriods
        /// </summary>
        public static string FormTitleOutputSignalPeriods
        {
          // Form titles for output signal periods and loop unit output selection come from
          // separate keys.
          get { return (Resources.FormTitleOutputSignalPeriods); }
        }
        /// <summary>
        /// description: FormTitleSelectLoopUnitOutput
        /// </summary>
        public static string FormTitleSelectLoopUnitOutput
        {
          get { return (Resources.FormTitleSelectLoopUnitOutput); }
        }
        /// <summary>
        /// description: GENERAL_Zone
        /// </summary>
        public static string GENERAL_Zone
        {
          // GENERAL_Zone, GENERAL_Address and GENERAL_Id are single labels, each read afresh from
          // Resources.
          get { return (Resources.GENERAL_Zone); }
        }
        /// <summary>
        /// description: GENERAL_Address
        /// </summary>
        public static string GENERAL_Address
        {
          get { return (Resources.GENERAL_Address); }
        }
        /// <summary>
        /// description: GENERAL_Id
        /// </summary>
        public static string GENERAL_Id
        {
          get { return (Resources.GENERAL_Id); }
        }
        /// <summary>
        /// description: GENERAL_DependentTC
        /// </summary>
        public static string GENERAL_DependentTC
        {
          // GENERAL_DependentTC is used as it stands and passed through unchanged.
          get { return (Resources.GENERAL_DependentTC); }
        }
        /// <summary>
        /// description: GENERAL_QuietAlarm
        /// </summary>
        public static string GENERAL_QuietAlarm
        {
          // The quiet alarm and delayed labels are separate keys. Their combination rules appear
          // only as message text further down.
          get { return (Resources.GENERAL_QuietAlarm); }
        }
        /// <summary>
        /// description: GENERAL_Delayed
        /// </summary>
        public static string GENERAL_Delayed
        {
          get { return (Resources.GENERAL_Delayed); }
        }
        /// <summary>
        /// description: GENERAL_Algorithm
        /// </summary>
        public static string GENERAL_Algorithm
        {
          // The algorithm, alternative algorithm and alternative algorithm time channel labels are
          // three separate keys.
          get { return (Resources.GENERAL_Algorithm); }
        }
        /// <summary>
        /// description: GENERAL_AlternativeAlgorithm
        /// </summary>
        public static string GENERAL_AlternativeAlgorithm
        {
          get { return (Resources.GENERAL_AlternativeAlgorithm); }
        }
        /// <summary>
        /// description: GENERAL_AlternativeAlgorithmTimeChannel
        /// </summary>
        public static string GENERAL_AlternativeAlgorithmTimeChannel
        {
          get { return (Resources.GENERAL_AlternativeAlgorithmTimeChannel); }
        }
        /// <summary>
        /// description: GENERAL_SCISequenceNo
        /// </summary>
        public static string GENERAL_SCISequenceNo
        {
          // GENERAL_SCISequenceNo is returned unchanged. No sequence number is produced here.
          get { return (Resources.GENERAL_SCISequenceNo); }
        }
        /// <summary>
        /// description: FormTitleGermanFireBrigadePanel
        /// </summary>
        public static string FormTitleGermanFireBrigadePanel
        {
          // Form title text for the German fire brigade panel, separate from the RS485 GermanFBP
          // menu and default name texts.
          get { return (Resources.FormTitleGermanFireBrigadePanel); }
        }
        /// <summary>
        /// description: Warning
        /// </summary>
        public static string Warning
        {
          // A general Warning caption, separate from the specific WARNING_ResetAlarmCounter text.
          get { return (Resources.Warning); }
        }
        /// <summary>
        /// description: ResetAlarmCounter
        /// </summary>
        public static string ResetAlarmCounter
        {
          // Distinct from the menu text MenuStringControlUnitResetAlarmCounter; each has its own
          // key.
          get { return (Resources.ResetAlarmCounter); }
        }
        /// <summary>
        /// description: ControlUnitInformation
        /// </summary>
        public static string ControlUnitInformation
        {
          get { return (Resources.ControlUnitInformation); }
        }
        /// <summary>
        /// description: SoftwareVersion
        /// </summary>
        public static string SoftwareVersion
        {
          // Returns a label from Resources, not a version number read from any assembly or device.
          get { return (Resources.SoftwareVersion); }
        }
        /// <summary>
        /// description: LabelNumberOfAlarmPoints
        /// </summary>
        public static string LabelNumberOfAlarmPoints
        {
          // Label only. The number of alarm points is supplied by whoever shows it.
          get { return (Resources.LabelNumberOfAlarmPoints); }
        }
        /// <summary>
        /// description: ErrorMessageQuietAlarmWithDelayedOrTwoUnitOrAlertAnnunciation
        /// </summary>
        public static string ErrorMessageQuietAlarmWithDelayedOrTwoUnitOrAlertAnnunciation
        {
          // Message text for the quiet alarm combinations named in the key. The rule is enforced
          // elsewhere, and this getter only supplies the wording.
          get { return (Resources.ErrorMessageQuietAlarmWithDelayedOrTwoUnitOrAlertAnnunciation); }
        }
        /// <summary>
        /// description: ValidateTooManyProgrammedOutputsOnCU
        /// </summary>
        public static string ValidateTooManyProgrammedOutputsOnCU
        {
          // Validation text only. No outputs are counted here.
          get { return (Resources.ValidateTooManyProgrammedOutputsOnCU); }
        }
        /// <summary>
        /// description: ALGORITHM_Detector
        /// </summary>
        public static string ALGORITHM_Detector
        {
          // The ALGORITHM texts start here, each one key. They name parameters shown to users and
          // hold no numeric settings.
          get { return (Resources.ALGORITHM_Detector); }
        }
        /// <summary>
        /// description: ALGORITHM_Abbreviation
        /// </summary>
        public static string ALGORITHM_Abbreviation
        {
          get { return (Resources.ALGORITHM_Abbreviation); }
        }
        /// <summary>
        /// description: ALGORITHM_Parameters
        /// </summary>
        public static string ALGORITHM_Parameters
        {
          get { return (Resources.ALGORITHM_Parameters); }
        }
        /// <summary>
        /// description: ALGORITHM_RiseTime
        /// </summary>
        public static string ALGORITHM_RiseTime
        {
          // The rise time, step down, level and offset labels are separate keys. A form lists them
          // in whatever order it chooses.
          get { return (Resources.ALGORITHM_RiseTime); }
        }
        /// <summary>
        /// description: ALGORITHM_StepDown
        /// </summary>
        public static string ALGORITHM_StepDown
        {
          get { return (Resources.ALGORITHM_StepDown); }
        }
        /// <summary>
        /// description: ALGORITHM_LevelAlarm
        /// </summary>
        public static string ALGORITHM_LevelAlarm
        {
          get { return (Resources.ALGORITHM_LevelAlarm); }
        }
        /// <summary>
        /// description: ALGORITHM_LevelPrewarning
        /// </summary>
        public static string ALGORITHM_LevelPrewarning
        {
          get { return (Resources.ALGORITHM_LevelPrewarning); }
        }
        /// <summary>
        /// description: ALGORITHM_LevelHeavyAlarm
        /// </summary>
        public static string ALGORITHM_LevelHeavyAlarm
        {
          get { return (Resources.ALGORITHM_LevelHeavyAlarm); }
        }
        /// <summary>
        /// description: ALGORITHM_OffsetAlarm
        /// </summary>
        public static string ALGORITHM_OffsetAlarm
        {
          get { return (Resources.ALGORITHM_OffsetAlarm); }
        }
        /// <summary>
        /// description: ALGORITHM_OffsetPrewarning
        /// </summary>
        public static string ALGORITHM_OffsetPrewarning
        {
          get { return (Resources.ALGORITHM_OffsetPrewarning); }
        }
        /// <summary>
        /// description: ALGORITHM_CombinedDecisionAlgorithm
        /// </summary>
        public static string ALGORITHM_CombinedDecisionAlgorithm
        {
          // Label for the combined decision algorithm, returned unchanged.
          get { return (Resources.ALGORITHM_CombinedDecisionAlgorithm); }
        }
        /// <summary>
        /// description: ALGORITHM_OffsetSmoldering
        /// </summary>
        public static string ALGORITHM_OffsetSmoldering
        {
          get { return (Resources.ALGORITHM_OffsetSmoldering); }
        }
        /// <summary>
        /// description: ALGORITHM_LevelHeavySmoke
        /// </summary>
        public static string ALGORITHM_LevelHeavySmoke
        {
          get { return (Resources.ALGORITHM_LevelHeavySmoke); }
        }
        /// <summary>
        /// description: ALGORITHM_SmokeAlgorithm
        /// </summary>
        public static string ALGORITHM_SmokeAlgorithm
        {
          // The smoke, diff fixed and fixed algorithm names come from three different keys.
          get { return (Resources.ALGORITHM_SmokeAlgorithm); }
        }
        /// <summary>
        /// description: ALGORITHM_DiffFixedAlgorithm
        /// </summary>
        public static string ALGORITHM_DiffFixedAlgorithm
        {
          get { return (Resources.ALGORITHM_DiffFixedAlgorithm); }
        }
        /// <summary>
        /// description: ALGORITHM_FixedAlgorithm
        /// </summary>
        public static string ALGORITHM_FixedAlgorithm
        {
          get { return (Resources.ALGORITHM_FixedAlgorithm); }
        }
        /// <summary>
        /// description: ALGORITHM_OffsetAlarmMulti
        /// </summary>
        public static string ALGORITHM_OffsetAlarmMulti
        {
          // The Multi variants of the offset and level texts have keys apart from the single
          // versions above, so both sets can be worded differently.
          get { return (Resources.ALGORITHM_OffsetAlarmMulti); }
        }
        /// <summary>
        /// description: ALGORITHM_OffsetPrewarningMulti
        /// </summary>
        public static string ALGORITHM_OffsetPrewarningMulti
        {
          get { return (Resources.ALGORITHM_OffsetPrewarningMulti); }
        }
        /// <summary>
        /// description: ALGORITHM_LevelAlarmMulti
        /// </summary>
        public static string ALGORITHM_LevelAlarmMulti
        {
          get { return (Resources.ALGORITHM_LevelAlarmMulti); }
        }
        /// <summary>
        /// description: ALGORITHM_LevelPrewarningMulti
        /// </summary>
        public static string ALGORITHM_LevelPrewarningMulti
        {
          get { return (Resources.ALGORITHM_LevelPrewarningMulti); }
        }
        /// <summary>
        /// description: ALGORITHM_StepValue
        /// </summary>
        public static string ALGORITHM_StepValue
        {
          // Step value label, passed through unchanged.
          get { return (Resources.ALGORITHM_StepValue); }
        }
        /// <summary>
        /// description: DefaultName2340_2341
        /// </summary>
        public static string DefaultName2340_2341
        {
          // The 2340_2341 texts form a set of four: default name, form title, short type name and
          // menu string, each with its own key.
          get { return (Resources.DefaultName2340_2341); }
        }
        /// <summary>
        /// description: FormTitle2340_2341
        /// </summary>
        public static string FormTitle2340_2341
        {
          get { return (Resources.FormTitle2340_2341); }
        }
        /// <summary>
        /// description: LoopUnitTypeNameShort2340_2341
        /// </summary>
        public static string LoopUnitTypeNameShort2340_2341
        {
          get { return (Resources.LoopUnitTypeNameShort2340_2341); }
        }
        /// <summary>
        /// description: MenuString2340_2341
        /// </summary>
        public static string MenuString2340_2341
        {
          get { return (Resources.MenuString2340_2341); }
        }
        /// <summary>
        /// description: DefaultName2300
        /// </summary>
        public static string DefaultName2300
        {
          // The 2300 texts repeat the same four-key set: default name, form title, short type name
          // and menu string.
          get { return (Resources.DefaultName2300); }
        }
        /// <summary>
        /// description: FormTitle2300
        /// </summary>
        public static string FormTitle2300
        {
          get { return (Resources.FormTitle2300); }
        }
        /// <summary>
        /// description: LoopUnitTypeNameShort2300
        /// </summary>
        public static string LoopUnitTypeNameShort2300
        {
          get { return (Resources.LoopUnitTypeNameShort2300); }
        }
        /// <summary>
        /// description: MenuString2300
        /// </summary>
        public static string MenuString2300
        {
          get { return (Resources.MenuString2300); }
        }
        /// <summary>
        /// description: DefaultName2304
        /// </summary>
        public static string DefaultName2304
        {
          // The same four-key set again, for 2304.
          get { return (Resources.DefaultName2304); }
        }
        /// <summary>
        /// description: FormTitle2304
        /// </summary>
        public static string FormTitle2304
        {
          get { return (Resources.FormTitle2304); }
        }
        /// <summary>
        /// description: LoopUnitTypeNameShort2304
        /// </summary>
        public static string LoopUnitTypeNameShort2304
        {
          get { return (Resources.LoopUnitTypeNameShort2304); }
        }
        /// <summary>
        /// description: MenuString2304
        /// </summary>
        public static string MenuString2304
        {
          get { return (Resources.MenuString2304); }
        }
        /// <summary>
        /// description: DefaultName4433
        /// </summary>
        public static string DefaultName4433
        {
          // The same four-key set for 4433. Adding another unit in this style means adding four
          // properties and four matching Resources members.
          get { return (Resources.DefaultName4433); }
        }
        /// <summary>
        /// description: FormTitle4433
        /// </summary>
        public static string FormTitle4433
        {
          get { return (Resources.FormTitle4433); }
        }
        /// <summary>
        /// description: LoopUnitTypeNameShort4433
        /// </summary>
        public static string LoopUnitTypeNameShort4433
        {
          get { return (Resources.LoopUnitTypeNameShort4433); }
        }
        /// <summary>
        /// description: MenuString4433
        /// </summary>
        public static string MenuString4433
        {
          get { return (Resources.MenuString4433); }
        }
        /// <summary>
        /// description: DefaultNameAlgorithmClassic
        /// </summary>
        public static string DefaultNameAlgorithmClassic
        {
          // Classic algorithm default names come in a full and a short form from separate keys.
          get { return (Resources.DefaultNameAlgorithmClassic); }
        }
        /// <summary>
        /// description: DefaultNameAlgorithmClassicShort
        /// </summary>
        public static string DefaultNameAlgorithmClassicShort
        {
          get { return (Resources.DefaultNameAlgorithmClassicShort); }
        }
        /// <summary>
        /// description: ALGORITHM_ClassicAlgorithms
        /// </summary>
        public static string ALGORITHM_ClassicAlgorithms
        {
          // Plural and singular classic algorithm labels are separate keys, so neither is derived
          // from the other.
          get { return (Resources.ALGORITHM_ClassicAlgorithms); }
        }
        /// <summary>
        /// description: ALGORITHM_ClassicAlgorithm
        /// </summary>
        public static string ALGORITHM_ClassicAlgorithm
        {
          get { return (Resources.ALGORITHM_ClassicAlgorithm); }
        }
        /// <summary>
        /// NewToolStripButton
        /// (Icon)
        /// </summary>
        public static Image ToolsStripButtonNew
        {
            // Unlike the string getters, the property name here (ToolsStripButtonNew) differs from
            // the Resources member it reads (newToolStripButton). Renaming either side needs the
            // mapping in this body updated.
            get
            {
                // The resource is first held as object. The property therefore returns
                // System.Drawing.Image no matter how Resources declares newToolStripButton.
                object obj = Resources.newToolStripButton;
                // The explicit cast turns null into null. A value that is not an Image throws
                // InvalidCastException here, on every read, since nothing is cached.
                return ((Image)(obj));
            }
        }
        /// <summary>
        /// OpenToolStripButton
        /// (Icon)
        /// </summary>
        public static Image ToolsStripButtonOpen
        {
            // Maps ToolsStripButtonOpen to Resources.openToolStripButton, following the same
            // read-then-cast steps as the New button.
            get
            {
                object obj = Resources.openToolStripButton;
                // Same cast as above. The result is typed Image, although the summary mentions an
                // icon.
                return ((Image)(obj));
            }
        }
        /// <summary>
        /// SaveToolStripButton
        /// (Icon)
        /// </summary>
        public static Image ToolsStripButtonSave
        {
            // ToolsStripButtonSave reads Resources.saveToolStripButton; the names differ in case
            // and word order, so a search for one will not find the other.
            get
            {
                object obj = Resources.saveToolStripButton;
                // A null resource comes back as null, and a non-Image value fails at this cast.
                return ((Image)(obj));
            }
        }
        /// <summary>
        /// CutToolStripButton
        /// (Icon)
        /// </summary>
        public static Image ToolsStripButtonCut
        {
            get
            {
                // Reads Resources.cutToolStripButton into an object local before the cast.
                object obj = Resources.cutToolStripButton;
                return ((Image)(obj));
            }
        }
        /// <summary>
        /// CopyToolStripButton
        /// (Icon)
        /// </summary>
        public static Image ToolsStripButtonCopy
        {
            get
            {
                // Reads Resources.copyToolStripButton, again under a different name from the
                // property.
                object obj = Resources.copyToolStripButton;
                return ((Image)(obj));
            }
        }
        /// <summary>
        /// HelpToolStripButton
        /// (Icon)
        /// </summary>
        public static Image ToolsStripButtonHelp
        {
            get
            {
                // Reads Resources.helpToolStripButton. Its text counterpart is ToolTipHelp above,
                // which has to be paired with this image by the caller.
                object obj = Resources.helpToolStripButton;
                // Last of the six image casts, behaving the same way: null passes through, and a
                // non-Image object throws.
                return ((Image)(obj));
            }
        }
    }
}
