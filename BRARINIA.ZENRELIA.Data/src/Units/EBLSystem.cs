/*
 * Holds the system-wide settings of a configuration document: timing values, door-switch and LED
 * behaviour, the two-zone dependency slots, zone and output groups, and the user list. The
 * constructor stores the document and calls SetDefault, which builds the collections first and
 * then sets each scalar default, so a new instance is fully populated. Assign copies one subset of
 * settings from another system, and Clone copies the rest itself, giving the copy fresh collection
 * instances. ValidateAndGetDUImage checks a display-unit image file and re-encodes it as JPEG
 * until it fits the size limit, reporting the outcome in a DUImageData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BRARINIA.ZENRELIA.Types;
using System.IO;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.DotNetResources;
using ISSDUploader = BRARINIA.ZENRELIA.ISSDUploader;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class EBLSystem : EBLObject
    {
        /// <summary>
        /// Set once by the constructor. The Document override exposes it, and Clone passes it to
        /// the copy so both belong to the same document.
        /// </summary>
        protected IDocument _Document;
        public override IDocument Document => _Document;
        /// <summary>
        /// SetDefault, which every constructor runs, replaces this initializer value with the
        /// current time.
        /// </summary>
        public DateTime DoorClosingTime { get; set; } = new DateTime(2009, 02, 23, 02, 48, 00);
        public string DisplayUnitDefaultImage { get; set; } = string.Empty;
        public string NetworkRingOrder { get; set; } = string.Empty;
        public string UserDefinableText { get; set; } = string.Empty;
        /// <summary>
        /// Encoded JPEG size limit in bytes, compared with a strict less-than, so an accepted
        /// encoding is at most 19,999 bytes.
        /// </summary>
        public const int MaxDUImageSize = 20_000;
        /// <summary>
        /// Width and height limits are tested with greater-than, so an image of exactly 1000 by 290
        /// pixels is accepted.
        /// </summary>
        public const int MaxDUImageWidht = 1000;
        public const int MaxDUImageHeight = 290;

        public enum DUImageValidateResult
        {
            Ok,             // File OK
            OkDefaultImage, // No image - no image set
            ImageFileNotFound,
            ImageTooWideOrTooHigh,
            ImageTooLarge,
            Exception // Exception during conversion. See the exception in the returned structure
        }
        /// <summary>
        /// Result of ValidateAndGetDUImage. Image is set for Ok and ImageTooLarge, Exception only
        /// for the Exception result, and Path only for ImageFileNotFound; other fields stay null.
        /// </summary>
        public class DUImageData
        {
            public DUImageValidateResult Result { get; set; }
            public ImageMagick.MagickImage Image { get; set; }
            public Exception Exception { get; set; }
            public string Path { get; set; }
        }

        /// <summary>
        /// The document is dereferenced for its Convention right after being stored, so doc must
        /// not be null. The object starts with Id 0 and no parent.
        /// </summary>
        public EBLSystem(IDocument doc, string name) : base(name, 0, null)
        {
            _Document = doc;
            SetDefault(_Document.Convention);
        }

        public EBLSystem(IDocument doc) : this(doc, "")
        {
        }

        /// <summary>
        /// Restores default settings: the three collection setups run first, then scalar values,
        /// then a fresh user list; the convention only decides LatchFaults. Calling it on a live
        /// object discards existing zone groups, output groups, dependencies and users.
        /// </summary>
        public void SetDefault(Convention convention)
        {
            SetupTwoZoneDependency();
            SetupZoneGroups();
            SetupOutputGroups();

            DoorClosingTime = DateTime.Now;
            MultipleAlertAnnunciationAlarmsInSameZoneAllowed = false;
            // This replaces whatever name the constructor received, so a new system always starts
            // with the resource default name.
            Name = Resources.DefaultNameSystem;
            UserDefinableText = string.Empty;
            AlarmPointDelayTime = 30;
            // MainPowerLossFaultDelayTime is assigned again further down, and that later value of
            // 30 is the one that remains.
            MainPowerLossFaultDelayTime = 0;
            AAFAcknowledgeTime = 60;
            AAFInvestigationTime = 3;
            AlertAnnunciationAcknowledgementTime = 30;
            AlertAnnunciationInvestigationTime = 3;
            NumberOfAlertAnnunciationZones = 1;
            DisableRoutingEquipmentByDoorSwitch = eRoutingEquipmentDoorBehaviour.NoConnection;
            AlarmResetMethod = eAlarmResetMethod.ResetAtAlarmZone;
            LatchFaults = convention.FaultLatchingDefaultValue;
            GlobalResetOfFanControlOutputs = true;
            UseDayLightSaving = true;
            UsePreWarning = true;
            SilenceSwitchDisablesAlarmDevices = false;
            SilenceBuzzerWithDoorSwitch = false;
            FlashLEDOn3333 = true;
            GreenPollingLED = eGreenPollingLED.StaticOff;
            RedundantTLON = true;
            UseEnhancedDisablement = true;
            MainPowerLossFaultDelayTime = 30;
            UseEN54_2MenuDuringFireAlarm = true;
            WindowsPassword = 999_999;
            SetupUserData();
            DisplayUnitDefaultImage = "";
            Network = NetworkType.NetworkOf32Units;
            DisableZoneDoNotDisableMCP = false;
            LatchATRDuringTest = true;
            ActivateKeyCabinetDuringATRTest = false;
            NetworkRingOrder = string.Empty;
            // FirstOrDefault yields null when no wireless languages are registered, leaving both
            // language settings null.
            Wireless4621Language = Application.Instance.Wireless4621Languages.FirstOrDefault();
            Wireless2nd4621Language = Application.Instance.Wireless4621Languages.FirstOrDefault();
        }

        /// <summary>
        /// True only when at least one control unit exists and the first one is not an
        /// EBLOneControlUnit. With no control units it is false without touching index 0.
        /// </summary>
        public bool SupportsNetwork => Document.ControlUnits.Length > 0 && !(Document.ControlUnits[0] is EBLOneControlUnit);
        public EBLObject Wireless4621Language { get; set; }
        public EBLObject Wireless2nd4621Language { get; set; }

        /// <summary>
        /// Ten empty-string slots are created so that indexed access to positions 0 to 9 works
        /// before any dependency is entered.
        /// </summary>
        public void SetupTwoZoneDependency()
        {
            TwoZoneDependencies = new List<string>();
            for (int i = 0; i < 10; i++)
            {
                TwoZoneDependencies.Add(string.Empty);
            }
        }

        /// <summary>
        /// Groups get Ids 0 to 63 while the display name uses i + 1, so the group with Id 0 is
        /// named from the pattern with 1.
        /// </summary>
        public void SetupZoneGroups()
        {
            ZoneGroups = new BindingList<ZoneGroup>();
            for (int i = 0; i < 64; i++)
            {
                ZoneGroup zg = new ZoneGroup { Id = (uint)i, Name = string.Format(Resources.ZoneGroupX, i + 1) };
                ZoneGroups.Add(zg);
            }
        }

        /// <summary>
        /// Output groups start empty, unlike zone groups, which are pre-created.
        /// </summary>
        public void SetupOutputGroups()
        {
            OutputGroups = new BindingList<OutputGroup>();
        }

        /// <summary>
        /// Builds up to two initials from the first letters of the first two whitespace-separated
        /// words, upper-cased. Example: "Building Officer" gives "BO", a single word "Service"
        /// gives "S" after the trailing blank is trimmed, and an empty name gives an empty string.
        /// </summary>
        private string GetUserDataInitialsFromName(string theUserName)
        {
            // Split() with no arguments splits on whitespace and keeps empty entries for leading
            // or repeated spaces, which is why each word's length is checked before its first
            // character is taken.
            string[] splittedUserName = theUserName.ToUpper().Split();
            char firstChar = ' ';
            char secondChar = ' ';
            if (splittedUserName != null)
            {
                if (splittedUserName.Length > 0
                    && splittedUserName[0].Length > 0)
                {
                    firstChar = splittedUserName[0].ToCharArray()[0];
                }
                if (splittedUserName.Length > 1
                    && splittedUserName[1].Length > 0)
                {
                    secondChar = splittedUserName[1].ToCharArray()[0];
                }
            }

            return $"{firstChar}{secondChar}".Trim();
        }

        /// <summary>
        /// Creates ten default UserData entries and fills in only the first three, one each for the
        /// InformationOnly, BuildingOfficer and ServicePersonnel levels; web access is enabled for
        /// the information-only user alone. Slots 3 to 9 keep UserData defaults.
        /// </summary>
        public void SetupUserData()
        {
            UserDataList = new List<UserData>();
            for (int i = 0; i < 10; i++)
            {
                UserDataList.Add(new UserData());
            }

            UserDataList[0].UserName = Resources.DefaultNameInformationOnly;
            UserDataList[0].UserInitials = GetUserDataInitialsFromName(Resources.DefaultNameInformationOnly);
            UserDataList[0].Password = "000000";
            UserDataList[0].AccessEBL = true;
            UserDataList[0].AccessWEB = true;
            UserDataList[0].AccessLevel = UserData.AccessType.InformationOnly;

            UserDataList[1].UserName = Resources.DefaultNameBuildingOfficer;
            UserDataList[1].UserInitials = GetUserDataInitialsFromName(Resources.DefaultNameBuildingOfficer);
            UserDataList[1].Password = "111111";
            UserDataList[1].AccessEBL = true;
            UserDataList[1].AccessWEB = false;
            UserDataList[1].AccessLevel = UserData.AccessType.BuildingOfficer;

            UserDataList[2].UserName = Resources.DefaultNameServicePersonnel;
            UserDataList[2].UserInitials = GetUserDataInitialsFromName(Resources.DefaultNameServicePersonnel);
            UserDataList[2].Password = "222222";
            UserDataList[2].AccessEBL = true;
            UserDataList[2].AccessWEB = false;
            UserDataList[2].AccessLevel = UserData.AccessType.ServicePersonnel;
        }

        /// <summary>
        /// The system node is never deletable by the user.
        /// </summary>
        public override bool OKToDeleteByUser()
        {
            return false;
        }

        /// <summary>
        /// Indicates whether using door switch for a connected dis-play will silence the folders connected to the dis-play.
        /// </summary>
        public bool SilenceBuzzerWithDoorSwitch { get; set; }

        /// <summary>
        /// Indicates whether using the LED  will flash if system is in disabled by door switch
        /// </summary>
        public bool FlashLEDOn3333 { get; set; }

        public eRoutingEquipmentDoorBehaviour DisableRoutingEquipmentByDoorSwitch { get; set; }
        public eAlarmResetMethod AlarmResetMethod { get; set; }
        public NetworkType Network { get; set; }

        public bool RedundantTLON { get; set; }
        public bool UsePreWarning { get; set; }
        public bool LatchFaults { get; set; }
        public bool GlobalResetOfFanControlOutputs { get; set; }
        public bool SilenceSwitchDisablesAlarmDevices { get; set; }
        public ushort AAFAcknowledgeTime { get; set; }
        public ushort AAFInvestigationTime { get; set; }
        public ushort MainPowerLossFaultDelayTime { get; set; }
        public uint AlertAnnunciationAcknowledgementTime { get; set; }
        public uint AlertAnnunciationInvestigationTime { get; set; }
        public uint NumberOfAlertAnnunciationZones { get; set; }
        public bool MultipleAlertAnnunciationAlarmsInSameZoneAllowed { get; set; }
        public bool UseDayLightSaving { get; set; }
        public bool DoorClosingByTimeActive { get; set; }
        public ushort AlarmPointDelayTime { get; set; }
        public bool FulfillsEN54_2 { get; set; }
        public bool UseEN54_2MenuDuringFireAlarm { get; set; }

        [Obsolete]
        public bool ResetAllAlarms { get; set; }
        public bool UseAutomaticDisablement { get; set; }
        public bool UseEnhancedDisablement { get; set; }
        public bool TABBremen { get; set; }

        /// <summary>
        /// If a protection zone is disabled with door switch or disablement in MCP, a connected call point, smoke detector 
        /// or carbon monoxide detector will not be disabled.
        /// </summary>
        public bool DisableZoneDoNotDisableMCP { get; set; }

        /// <summary>
        /// Indicates whether to use only alarm point presentation on the graphic unit. 
        /// </summary>
        public bool UseOnlyPointAlarmPresentation { get; set; }

        /// <summary>
        /// Indicates whether to describe the LED on remote unit 9908 with text on the backside.
        /// </summary>
        public bool LEDIndicationTextFor9908 { get; set; }

        /// <summary>
        /// Indicates whether to allow for multiple alarms within same alarm zone.
        /// </summary>
        public bool MultipleAlarmsAllowedWithinSameZone { get; set; }

        /// <summary>
        /// Indicates whether to retain test indication after a test is ended.
        /// </summary>
        public bool LatchATRDuringTest { get; set; }

        /// <summary>
        /// Indicates whether to activate key switches of MCP-1 and MCP-2 during an ATR test.
        /// </summary>
        public bool ActivateKeyCabinetDuringATRTest { get; set; }

        public eGreenPollingLED GreenPollingLED { get; set; }

        /// <summary>
        /// Sets the delay time for all zone line inputs (0,5s or 1,5s).
        /// </summary>
        public eZoneLineDelayTime ZoneLineInputDelayTime { get; set; }
        public List<string> TwoZoneDependencies { get; set; }
        public BindingList<ZoneGroup> ZoneGroups { get; set; }
        public BindingList<OutputGroup> OutputGroups { get; set; }
        public List<UserData> UserDataList { get; set; }
        public override string IdName => ResManager.IdNameSystem;
        /// <summary>
        /// The address is the prefix S followed by Id, so a system built by these constructors
        /// starts as S0.
        /// </summary>
        public override string EBLAddress => "S" + Id;
        public uint WindowsPassword { get; set; }
        /// <summary>
        /// Copies base fields through base.Assign and then a fixed subset of system settings.
        /// Timing values such as AlarmPointDelayTime, several flags and all collections are not
        /// copied here, which is why Clone assigns them separately. A non-null argument of another
        /// type raises ArgumentException.
        /// </summary>
        public override void Assign(EBLObject O)
        {
            var sys = O as EBLSystem;
            if (sys != null)
            {
                base.Assign(sys);
                TABBremen = sys.TABBremen;
                LatchATRDuringTest = sys.LatchATRDuringTest;
                ActivateKeyCabinetDuringATRTest = sys.ActivateKeyCabinetDuringATRTest;
                NetworkRingOrder = sys.NetworkRingOrder;
                Network = sys.Network;
                AlertAnnunciationAcknowledgementTime = sys.AlertAnnunciationAcknowledgementTime;
                AlertAnnunciationInvestigationTime = sys.AlertAnnunciationInvestigationTime;
                DisableRoutingEquipmentByDoorSwitch = sys.DisableRoutingEquipmentByDoorSwitch;
                DoorClosingByTimeActive = sys.DoorClosingByTimeActive;
                DoorClosingTime = sys.DoorClosingTime;
                FlashLEDOn3333 = sys.FlashLEDOn3333;
                FulfillsEN54_2 = sys.FulfillsEN54_2;
                MainPowerLossFaultDelayTime = sys.MainPowerLossFaultDelayTime;
                MultipleAlertAnnunciationAlarmsInSameZoneAllowed = sys.MultipleAlertAnnunciationAlarmsInSameZoneAllowed;
                ResetAllAlarms = sys.ResetAllAlarms;
                SilenceBuzzerWithDoorSwitch = sys.SilenceBuzzerWithDoorSwitch;
                UseAutomaticDisablement = sys.UseAutomaticDisablement;
                UseEN54_2MenuDuringFireAlarm = sys.UseEN54_2MenuDuringFireAlarm;
                UseOnlyPointAlarmPresentation = sys.UseOnlyPointAlarmPresentation;
                ZoneLineInputDelayTime = sys.ZoneLineInputDelayTime;
                GreenPollingLED = sys.GreenPollingLED;
                DisplayUnitDefaultImage = sys.DisplayUnitDefaultImage;
            }
            else
            {
                throw new System.ArgumentException("Wrong type in argument, EBLSystem was expected but got " + O.GetType().ToString(), "O");
            }
        }

        /// <summary>
        /// The copy shares the same document and the same wireless language objects as this system.
        /// </summary>
        public override EBLObject Clone()
        {
            // The constructor resets all defaults, and Assign then overwrites only the subset it
            // copies. Fields that Assign skips are copied below from this object.
            var newSys = new EBLSystem(_Document, string.Empty);
            newSys.Assign(this);
            newSys.UserDefinableText = UserDefinableText;
            newSys.AlarmPointDelayTime = AlarmPointDelayTime;
            newSys.AAFAcknowledgeTime = AAFAcknowledgeTime;
            newSys.AAFInvestigationTime = AAFInvestigationTime;
            newSys.NumberOfAlertAnnunciationZones = NumberOfAlertAnnunciationZones;
            newSys.AlarmResetMethod = AlarmResetMethod;
            newSys.LatchFaults = LatchFaults;
            newSys.GlobalResetOfFanControlOutputs = GlobalResetOfFanControlOutputs;
            newSys.UseDayLightSaving = UseDayLightSaving;
            newSys.UsePreWarning = UsePreWarning;
            newSys.SilenceSwitchDisablesAlarmDevices = SilenceSwitchDisablesAlarmDevices;
            newSys.RedundantTLON = RedundantTLON;
            newSys.UseEnhancedDisablement = UseEnhancedDisablement;
            newSys.WindowsPassword = WindowsPassword;
            newSys.DisableZoneDoNotDisableMCP = DisableZoneDoNotDisableMCP;
            newSys.LEDIndicationTextFor9908 = LEDIndicationTextFor9908;
            newSys.MultipleAlarmsAllowedWithinSameZone = MultipleAlarmsAllowedWithinSameZone;
            newSys.Wireless4621Language = Wireless4621Language;
            newSys.Wireless2nd4621Language = Wireless2nd4621Language;
            // Each collection is copied into a new list, so adding or removing entries on the
            // clone leaves the source's collections unchanged; a null collection stays null.
            newSys.TwoZoneDependencies = TwoZoneDependencies?.ToList();
            newSys.ZoneGroups = ZoneGroups == null ? null : new BindingList<ZoneGroup>(ZoneGroups.ToList());
            newSys.OutputGroups = OutputGroups == null ? null : new BindingList<OutputGroup>(OutputGroups.ToList());
            newSys.UserDataList = UserDataList?.ToList();
            return newSys;
        }

        public override int TreeViewImageListIndex
            => 28;
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSystemContextMenu(this);
        }

        public override void Trace(string Indent)
        {
            base.Trace(Indent);
        }
        public override string HierarchicalName => Name;
        public override string HierarchicalIdName => IdName;

        public override void EditProperties(
            IDocument Document,
            IFormFactory F,
            FormParameters Parameters)
        {
            F.CreateSystemPropertiesForm(Document).ShowDialog();
        }

        /// <summary>
        /// The system is the root of the hierarchy, so each of these parent lookups returns null.
        /// </summary>
        public override ControlUnit ParentControlUnit => null;

        public override LoopUnit ParentLoopUnit => null;

        public override ILoop ParentLoop => null;

        public override Input ParentInput => null;

        public override ExpansionBoard ParentExpansionBoard => null;

        /// <summary>
        /// Being static, it checks any path without touching DisplayUnitDefaultImage. A blank or
        /// whitespace-only path counts as valid with no image, and a missing file gives
        /// ImageFileNotFound. Otherwise the file is loaded, converted to JPEG if needed, checked
        /// against the pixel limits and then shrunk by quality until it fits. An exception from
        /// loading or encoding is returned in the result rather than thrown.
        /// </summary>
        public static DUImageData ValidateAndGetDUImage(string path)
        {
            // Empty - no image - valid
            if (path.Trim() == string.Empty)
            {
                return new DUImageData
                {
                    Image = null,
                    Result = DUImageValidateResult.OkDefaultImage
                };
            }

            // Test of file exists
            if (File.Exists(path))
            {
                // First test - is there data to use
                try
                {
                    // Loading happens inside the try, so unreadable or unsupported files end up as
                    // the Exception result.
                    ImageMagick.MagickImage image = new ImageMagick.MagickImage(path);
                    Debug.WriteLine($"GetDUDefaultImageData detected image format: {image.Format}", "EBLSystem", "ValidateAndGetDUImage");
                    // Setting Format only changes how ToByteArray encodes the image; the pixel
                    // data is untouched.
                    if (image.Format != ImageMagick.MagickFormat.Jpg)
                    {
                        // No JPG - try convert
                        image.Format = ImageMagick.MagickFormat.Jpg;
                        Debug.WriteLine($"GetDUDefaultImageData converted to {image.Format}", "EBLSystem", "ValidateAndGetDUImage");
                    }

                    // Oversized dimensions are rejected outright, without attempting compression.
                    // Example: 1200 by 200 fails on width, while 800 by 290 passes.
                    if (image.Width > MaxDUImageWidht || image.Height > MaxDUImageHeight)
                    {
                        return new DUImageData
                        {
                            Image = null,
                            Result = DUImageValidateResult.ImageTooWideOrTooHigh
                        };
                    }
                    // The first encoding uses whatever quality the image already has. Only when
                    // that is too big does the loop below set the quality explicitly.
                    byte[] bytes = image.ToByteArray();
                    if (bytes.Length < EBLSystem.MaxDUImageSize)
                    {
                        Debug.WriteLine($"GetDUDefaultImageData returning {bytes.Length} bytes", "EBLSystem", "ValidateAndGetDUImage");
                        return new DUImageData
                        {
                            Image = image,
                            Result = DUImageValidateResult.Ok
                        };
                    }

                    // Tries quality 100 down to 1 and returns at the first encoding under the
                    // limit, so the result keeps the highest quality that fits. If even quality 1
                    // is too large, ImageTooLarge is returned, still carrying the image, now set
                    // to quality 1.
                    for (int i = 100; i > 0; i--)
                    {
                        Debug.WriteLine($"Trying JPG Quality {i}", "EBLSystem", "ValidateAndGetDUImage");
                        image.Quality = (uint)i;
                        bytes = image.ToByteArray();
                        if (bytes.Length < EBLSystem.MaxDUImageSize)
                        {
                            Debug.WriteLine($"GetDUDefaultImageData returning {bytes.Length} bytes", "EBLSystem", "ValidateAndGetDUImage");
                            return new DUImageData
                            {
                                Image = image,
                                Result = DUImageValidateResult.Ok
                            };
                        }
                    }

                    // Still to large
                    return new DUImageData
                    {
                        Image = image,
                        Result = DUImageValidateResult.ImageTooLarge
                    };
                }
                catch (Exception ex)
                {
                    // The caught exception travels back in the result, so the caller can report
                    // it.
                    return new DUImageData
                    {
                        Image = null,
                        Result = DUImageValidateResult.Exception,
                        Exception = ex
                    };
                }
            }

            // Path is filled only here, to name the file that was not found.
            return new DUImageData
            {
                Image = null,
                Result = DUImageValidateResult.ImageFileNotFound,
                Path = path
            };
        }

        /// <summary>
        /// Works on the stored DisplayUnitDefaultImage and returns the JPEG bytes directly. It uses
        /// the same quality loop, but with no pixel-size check and no attempt at the starting
        /// quality. It returns an empty array when no image is set, when even quality 1 exceeds the
        /// limit, or when loading fails, after logging the exception's message, stack trace lines
        /// and source.
        /// </summary>
        public byte[] OldGetDUDefaultImageData()
        {
            if (DisplayUnitDefaultImage != string.Empty)
            {
                try
                {
                    ImageMagick.MagickImage image = new ImageMagick.MagickImage(DisplayUnitDefaultImage);
                    Debug.WriteLine($"GetDUDefaultImageData detected image format: {image.Format}", "EBLSystem", "OldGetDUDefaultImageData");
                    if (image.Format != ImageMagick.MagickFormat.Jpg)
                    {
                        // No JPG - try convert
                        image.Format = ImageMagick.MagickFormat.Jpg;
                        Debug.WriteLine($"GetDUDefaultImageData converted to {image.Format}", "EBLSystem", "OldGetDUDefaultImageData");
                    }
                    for (int i = 100; i > 0; i--)
                    {
                        Debug.WriteLine($"Trying JPG Quality {i}", "EBLSystem", "OldGetDUDefaultImageData");
                        image.Quality = (uint)i;
                        byte[] bytes = image.ToByteArray();
                        if (bytes.Length < EBLSystem.MaxDUImageSize)
                        {
                            Debug.WriteLine($"GetDUDefaultImageData returning {bytes.Length} bytes", "EBLSystem", "OldGetDUDefaultImageData");
                            return bytes;
                        }
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message, "Exception", "OldGetDUDefaultImageData");
                    string[] sa = e.StackTrace.Split('\n');
                    foreach (string s in sa)
                    {
                        Debug.WriteLine(s, "Exception", "OldGetDUDefaultImageData");
                    }

                    Debug.WriteLine(e.Source, "Exception", "OldGetDUDefaultImageData");
                    return new byte[] { };
                }
            }
            return new byte[] { };
        }

        /// <summary>
        /// Returns the stored file's raw bytes unchanged, with no format conversion, when the path
        /// is set and the file is under 20,000 bytes. In every other case, including a missing
        /// file, it returns an empty array.
        /// </summary>
        public byte[] OldOldGetDUDefaultImageData()
        {
            bool validFile = true;
            if (DisplayUnitDefaultImage != string.Empty)
            {
                try
                {
                    FileInfo fi = new FileInfo(DisplayUnitDefaultImage);
                    // FileInfo.Length throws for a file that does not exist, and the catch below
                    // turns that into an invalid file.
                    if (fi.Length >= 20_000)
                    {
                        validFile = false;
                    }
                }
                catch
                {
                    validFile = false;
                }
            }
            else
            {
                validFile = false;
            }

            if (validFile)
            {
                return File.ReadAllBytes(DisplayUnitDefaultImage);
            }

            return new byte[] { }.ToArray();
        }
    }
}
