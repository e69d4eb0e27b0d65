using System.Drawing;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.G3
{
    public partial class UserSettings
    {
        // Backing fields of the properties in UserSettings.Properties.cs; defaults are set by its constructor.
        private bool _AskToSetClockInControlUnit;
        private bool _AutoArrangeSequenceNumbers;
        private string _BootFileName;
        private string _Culture;
        private int _DefaultConventionId;
        private string _DefaultDocumentPath;
        private bool _DebugMode;
        private bool _DownloadProgram;
        private bool _DownloadTexts;
        private bool _DownloadFont;
        private bool _DownloadSound;
        private bool _DownloadMMI;
        private int _DownloadSoftwarePort;
        private int _DownloadSoftwareBaudRate;
        private string _DownloadFBPProgramFileName;
        private int _DownloadFBPSoftwarePort;
        private int _DownloadFBPSoftwareBaudRate;
        private bool _FirstRun;
        private int _ControlUnitLanguage;
        private Point _MainFormLocation;
        private Size _MainFormSize;
        private FormWindowState _MainFormWindowState;
        private bool _OpenMRUAtStartup;
        private int _Port;
        private string _ProgramFileName;
        private uint _PrintLabelLeftMargin;
        private uint _PrintLabelRightMargin;
        private uint _PrintLabelTopMargin;
        private uint _PrintLabelBottomMargin;
        private uint _PrintLabelHeight;
        private uint _PrintLabelWidth;
        private uint _PrintLabelSpace;
        private bool _ShowTechnicalAddressInTreeView;
        private string _TextFileName;
        private string _EBLWebProgramFileName;
    }
}
