/*
 * Holds one user's application preferences as public properties over private fields, from serial
 * download options and label-print layout to the main window's position, size and state. Each
 * property reads and writes its field directly, with no check, conversion or change notification.
 * Any value a caller sets is therefore kept exactly as given, including null strings and
 * out-of-range numbers. The constructor supplies the values a new instance reports until something
 * assigns them.
 */
namespace BRARINIA.ZENRELIA.G3
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class UserSettings : XMLStoredObject
    {
        /// <summary>
        /// Starts true in a new instance, and the setter stores whatever it is given without side
        /// effects.
        /// </summary>
        public bool AskToSetClockInControlUnit
        {
            get => this._AskToSetClockInControlUnit;
            set => this._AskToSetClockInControlUnit = value;
        }

        /// <summary>
        /// Starts true: the sequence numbers of short-circuit isolators on a loop are renumbered
        /// when one is added or removed.
        /// </summary>
        public bool AutoArrangeSequenceNumbers
        {
            get => this._AutoArrangeSequenceNumbers;
            set => this._AutoArrangeSequenceNumbers = value;
        }

        /// <summary>
        /// String settings such as this one start as empty strings rather than null in a new
        /// instance. The setter accepts null without complaint, so readers cannot count on a
        /// non-null value.
        /// </summary>
        public string BootFileName
        {
            get => this._BootFileName;
            set => this._BootFileName = value;
        }

        public string Culture
        {
            get => this._Culture;
            set => this._Culture = value;
        }

        /// <summary>
        /// The constructor gives this no starting value, so it keeps its field's default until
        /// assigned.
        /// </summary>
        public int DefaultConventionId
        {
            get => this._DefaultConventionId;
            set => this._DefaultConventionId = value;
        }

        public string DefaultDocumentPath
        {
            get => this._DefaultDocumentPath;
            set => this._DefaultDocumentPath = value;
        }

        public bool DebugMode
        {
            get => this._DebugMode;
            set => this._DebugMode = value;
        }

        /// <summary>
        /// This starts true along with DownloadTexts and DownloadMMI, while the constructor gives
        /// DownloadFont and DownloadSound no starting value.
        /// </summary>
        public bool DownloadProgram
        {
            get => this._DownloadProgram;
            set => this._DownloadProgram = value;
        }

        public bool DownloadTexts
        {
            get => this._DownloadTexts;
            set => this._DownloadTexts = value;
        }

        public bool DownloadFont
        {
            get => this._DownloadFont;
            set => this._DownloadFont = value;
        }

        public bool DownloadSound
        {
            get => this._DownloadSound;
            set => this._DownloadSound = value;
        }

        public bool DownloadMMI
        {
            get => this._DownloadMMI;
            set => this._DownloadMMI = value;
        }

        /// <summary>
        /// DownloadFBPSoftwarePort starts at 1, but this port gets no starting value in the
        /// constructor. Either int is passed through unchanged.
        /// </summary>
        public int DownloadSoftwarePort
        {
            get => this._DownloadSoftwarePort;
            set => this._DownloadSoftwarePort = value;
        }

        /// <summary>
        /// Starts at 4, and the FBP rate starts at 3. These are kept as the plain ints given, with
        /// no mapping or range check in this class.
        /// </summary>
        public int DownloadSoftwareBaudRate
        {
            get => this._DownloadSoftwareBaudRate;
            set => this._DownloadSoftwareBaudRate = value;
        }

        public string DownloadFBPProgramFileName
        {
            get => this._DownloadFBPProgramFileName;
            set => this._DownloadFBPProgramFileName = value;
        }

        public int DownloadFBPSoftwarePort
        {
            get => this._DownloadFBPSoftwarePort;
            set => this._DownloadFBPSoftwarePort = value;
        }

        public int DownloadFBPSoftwareBaudRate
        {
            get => this._DownloadFBPSoftwareBaudRate;
            set => this._DownloadFBPSoftwareBaudRate = value;
        }

        /// <summary>
        /// Starts true for a new instance, and nothing in this class clears it; only an assignment
        /// through the setter changes it.
        /// </summary>
        public bool FirstRun
        {
            get => this._FirstRun;
            set => this._FirstRun = value;
        }

        public int ControlUnitLanguage
        {
            get => this._ControlUnitLanguage;
            set => this._ControlUnitLanguage = value;
        }

        /// <summary>
        /// The constructor sets only the main form's size, so its location and window state start
        /// at their field defaults.
        /// </summary>
        public Point MainFormLocation
        {
            get => this._MainFormLocation;
            set => this._MainFormLocation = value;
        }

        public Size MainFormSize
        {
            get => this._MainFormSize;
            set => this._MainFormSize = value;
        }

        public FormWindowState MainFormWindowState
        {
            get => this._MainFormWindowState;
            set => this._MainFormWindowState = value;
        }

        public bool OpenMRUAtStartup
        {
            get => this._OpenMRUAtStartup;
            set => this._OpenMRUAtStartup = value;
        }

        public int Port
        {
            get => this._Port;
            set => this._Port = value;
        }

        public string ProgramFileName
        {
            get => this._ProgramFileName;
            set => this._ProgramFileName = value;
        }

        /// <summary>
        /// All seven label-print values are unsigned, so a negative number cannot be stored. They
        /// start at left 85, right 60, top 210, bottom 100, height 120, width 300 and space 30.
        /// </summary>
        public uint PrintLabelLeftMargin
        {
            get => this._PrintLabelLeftMargin;
            set => this._PrintLabelLeftMargin = value;
        }

        public uint PrintLabelRightMargin
        {
            get => this._PrintLabelRightMargin;
            set => this._PrintLabelRightMargin = value;
        }

        public uint PrintLabelTopMargin
        {
            get => this._PrintLabelTopMargin;
            set => this._PrintLabelTopMargin = value;
        }

        public uint PrintLabelBottomMargin
        {
            get => this._PrintLabelBottomMargin;
            set => this._PrintLabelBottomMargin = value;
        }

        public uint PrintLabelHeight
        {
            get => this._PrintLabelHeight;
            set => this._PrintLabelHeight = value;
        }

        public uint PrintLabelWidth
        {
            get => this._PrintLabelWidth;
            set => this._PrintLabelWidth = value;
        }

        public uint PrintLabelSpace
        {
            get => this._PrintLabelSpace;
            set => this._PrintLabelSpace = value;
        }

        public bool ShowTechnicalAddressInTreeView
        {
            get => this._ShowTechnicalAddressInTreeView;
            set => this._ShowTechnicalAddressInTreeView = value;
        }

        public string TextFileName
        {
            get => this._TextFileName;
            set => this._TextFileName = value;
        }

        public string EBLWebProgramFileName
        {
            get => this._EBLWebProgramFileName;
            set => this._EBLWebProgramFileName = value;
        }

        /// <summary>
        /// Sets starting values for most settings. Those it skips, such as DebugMode,
        /// OpenMRUAtStartup or ShowTechnicalAddressInTreeView, keep their field defaults.
        /// </summary>
        public UserSettings()
        {
            this._FirstRun = true;
            // Port and DownloadFBPSoftwarePort are the only ports given a starting value here, and
            // both start at 1.
            this._Port = 1;
            this._AskToSetClockInControlUnit = true;
            this._AutoArrangeSequenceNumbers = true;
            this._BootFileName = "";
            this._ProgramFileName = "";
            this._DownloadProgram = true;
            this._TextFileName = "";
            this._DownloadTexts = true;
            this._DownloadMMI = true;
            this._DownloadSoftwareBaudRate = 4;
            this._DownloadFBPProgramFileName = "";
            this._DownloadFBPSoftwarePort = 1;
            this._DownloadFBPSoftwareBaudRate = 3;
            this._Culture = "";
            // The hex literals give a starting main form size of 584 by 393.
            this._MainFormSize = new Size(0x248, 0x189);
            this._PrintLabelLeftMargin = 0x55;
            this._PrintLabelRightMargin = 60;
            this._PrintLabelTopMargin = 0xd2;
            this._PrintLabelBottomMargin = 100;
            this._PrintLabelHeight = 120;
            this._PrintLabelWidth = 300;
            this._PrintLabelSpace = 30;
            this._DefaultDocumentPath = "";
            // With this assignment, every string property starts as an empty string rather than
            // null.
            this._EBLWebProgramFileName = "";
        }
    }
}
