/*
 * Models one display unit under a parent object, with its kind held as an integer Type code. The
 * constants define those codes, and the static helpers and properties group them: the old panel
 * family, the German and other national panels, and the 5054 family. Those groups decide the
 * resource name, the SSD code, which units may be mixed, and which property form opens. Assign
 * copies the settings of another display unit. ConvertToDisplayUnit5054_V2_11 relies on Assign to
 * carry every setting into a new object of the derived class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Compiling;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DisplayUnit : EBLObject
    {
        /// <summary>
        /// The Type values the document serializers test: 0 is the FBP printer unit, 5 the German
        /// status display.
        /// </summary>
        public static class eDisplayUnitType
        {
            public const int Printer = 0;
            public const int StatusDisplaysGermany = 5;
        }

        /// <summary>
        /// Values 0 to 2 are the older panel family; IsOldLorvolin and IsNonLorvolin test numeric
        /// ranges, so renumbering or inserting a value changes those checks.
        /// </summary>
        public const Int32 FBP = 0;
        public const Int32 AAU = 1;
        public const Int32 EPU = 2;

        public const Int32 GermanControlPanel = 3;

        public const Int32 GermanIndicatingPanel = 4;

        public const Int32 GermanControlAndIndicatingPanel = 5;

        public const Int32 SwissIFAM = 6;

        public const Int32 AustrianFBP = 7;

        public const Int32 FIBSIFAM = 8;

        public const Int32 FBAPlusZT = 9;

        public const Int32 FBP5054 = 10;
        public const Int32 AAU5054 = 11;
        public const Int32 EPU5054 = 12;

        public const Int32 GeneralControlPanel = 13;

        public const float QuiscentConsumptionFBAPlusZT = 25f;

        public const float ActiveConsumptionFBAPlusZT = 40f;

        /// <summary>
        /// True only for codes 0 to 2. The 5054 variants (10 to 12) are a separate family and give
        /// false here.
        /// </summary>
        public Boolean IsOldLorvolin
        {
            get { return Type == FBP || Type == AAU || Type == EPU; }
        }

        /// <summary>
        /// The is5054 flag matters only for codes 0 to 2. Codes 10 to 12 return their 5054 names
        /// whatever the flag is. Example: TypeToString(AAU, true) and TypeToString(AAU5054, false)
        /// give the same resource.
        /// </summary>
        public static string TypeToString(Int32 type, bool is5054)
        {
            switch (type)
            {
                case FBP:
                    return is5054 ? Resources.DefaultNameFBP5054 : Resources.DefaultNameFBP;
                case AAU:
                    return is5054 ? Resources.DefaultNameAAU5054 : Resources.DefaultNameAAU;
                case EPU:
                    return is5054 ? Resources.DefaultNameEPU5054 : Resources.DefaultNameEPU;
                case GermanControlPanel:
                    return Resources.GENERAL_GermanFBP_PanelType_Control;
                case GermanIndicatingPanel:
                    return Resources.GENERAL_GermanFBP_PanelType_Indication;
                case GermanControlAndIndicatingPanel:
                    return Resources.GENERAL_GermanFBP_PanelType_ControlAndIndicating;
                case SwissIFAM:
                    return Resources.SwissFireBrigadePanelIFAM;
                case AustrianFBP:
                    return Resources.AustrianFireBrigadePanelIFAM;
                case FIBSIFAM:
                    return Resources.FIBSIFAM4000;
                case FBAPlusZT:
                    return Resources.FBAPlusZT;
                case GeneralControlPanel:
                    return Resources.DefaultNameDisplayUnit5054GeneralControlPanel;
                case FBP5054:
                    return Resources.DefaultNameFBP5054;
                case AAU5054:
                    return Resources.DefaultNameAAU5054;
                case EPU5054:
                    return Resources.DefaultNameEPU5054;
            }
            // Any code outside 0 to 13 gives an empty string, not an exception.
            return "";
        }

        public bool Is5054 { get; set; }

        /// <summary>
        /// Redundant Displays are not fully supported throughout the entire fa-x100 system implementation, code should check context when using this.
        /// </summary>
        public virtual bool SupportRedundancy
        {
            get { return false; }
        }

        /// <summary>
        /// The base class passes the check straight to the converter. Derived units can override it
        /// to apply their own text rules.
        /// </summary>
        public virtual bool ValidString(StringConverter sc, string text)
        {
            return sc.ValidString(text);
        }

        public virtual List<Input> GetInputs()
        {
            // Each call returns a new, empty list, so callers may change it freely.
            return new List<Input>();
        }

        /// <summary>
        /// Private codes returned by SSDType. They are not in the same order as the unit types they
        /// serve.
        /// </summary>
        const int SSD_TYPE_2_LH5003 = 1;
        const int SSD_TYPE_3_LH5052A3G = 0;
        const int SSD_TYPE_EPC = 2;

        /// <summary>
        /// According to EBL-161
        /// </summary>
        public int SSDType
        {
            get
            {
                // Each old type and its 5054 counterpart share a code. Example: Type 10 (FBP5054)
                // gives SSD_TYPE_2_LH5003, the same as FBP. Any other Type falls to the same code
                // as AAU, including the German panels, GeneralControlPanel and unknown values.
                switch (Type)
                {
                    case FBP:
                    case FBP5054:
                        return SSD_TYPE_2_LH5003;
                    case AAU:
                    case AAU5054:
                        return SSD_TYPE_3_LH5052A3G;
                    case EPU:
                    case EPU5054:
                        return SSD_TYPE_EPC;
                    default:
                        return SSD_TYPE_3_LH5052A3G;
                }
            }
        }

        /// <summary>
        /// A type of display can only be mixed with the same type, so the dependency is S-T. However testing this operation does not require an object of the
        /// specific type, hence the procedural style
        /// </summary>
        public Boolean OkToMix(DisplayUnit d)
        {
            // Compatibility comes from fixed groups. For every listed code, the result is the same
            // whichever unit is this one and which is d. The old family and the 5054 family never
            // mix: FBP with FBP5054 gives false. d must not be null.
            switch (Type)
            {
                case FBP:
                case AAU:
                case EPU:
                    return d.Type == FBP || d.Type == AAU || d.Type == EPU;

                case GermanControlPanel:
                case GermanIndicatingPanel:
                    return d.Type == GermanControlPanel || d.Type == GermanIndicatingPanel;

                case GermanControlAndIndicatingPanel:
                    return d.Type == GermanControlAndIndicatingPanel;

                case SwissIFAM:
                    return d.Type == SwissIFAM;

                case AustrianFBP:
                    return d.Type == AustrianFBP;

                case FIBSIFAM:
                    return d.Type == FIBSIFAM;

                case FBAPlusZT:
                    return d.Type == FBAPlusZT;

                case FBP5054:
                case AAU5054:
                case EPU5054:
                case GeneralControlPanel:
                    return d.Type == FBP5054 || d.Type == AAU5054 || d.Type == EPU5054 || d.Type == GeneralControlPanel;
            }
            // An unknown Type on this unit reaches here and gives false, so it mixes with nothing.
            return default(Boolean);
        }

        public Boolean IsNonLorvolin
        {
            // True for codes 3 to 9 inclusive. Example: 9 (FBAPlusZT) gives true; 10 (FBP5054) and
            // 2 (EPU) give false.
            get { return Type > EPU && Type < FBP5054; }
        }

        public uint Channel
        {
            // Reads the parent's Id, so Parent must be set. The parameterless constructor leaves
            // it null.
            get { return Parent.Id; }
        }

        public override string IdName
        {
            get { return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.IdNameDisplayUnit, Id); }
        }

        public int Type { get; set; }

        public Boolean BuzzerDisabled { get; set; }

        public Boolean ExternalPowerSupply { get; set; }

        public Boolean FBPPrinter { get; set; }

        public uint NoOfGermanFATKY { get; set; }

        public uint NoOfGermanFATS { get; set; }

        /// <summary>
        /// Both lists start empty and are replaced only by Assign. That means they are not null for
        /// a unit that was built with the constructors shown.
        /// </summary>
        public List<DisplayUnitSelector> SelectiveAlarmPresentationIntervals { get; private set; } = new List<DisplayUnitSelector>();

        public TextRecordList Texts { get; private set; } = new TextRecordList();

        /// <summary>
        /// Empty name, id 0, no parent, and Type 0, which is FBP.
        /// </summary>
        public DisplayUnit()
            : base("", 0, null)
        {
        }

        public DisplayUnit(String theName, uint theId, EBLObject theParent, Int32 theType = 0, Boolean fBuzzerDisabled = false)
            : base(theName, theId, theParent)
        {
            Type = theType;
            BuzzerDisabled = fBuzzerDisabled;
        }

        /// <summary>
        /// This setting is static. Changing it alters ToString for every display unit at once.
        /// </summary>
        public static bool ShowIdInToString { get; set; }

        public override String ToString()
        {
            if (ShowIdInToString)
            {
                // The "00" format pads the id to two digits. Example: Id 7 with Name "Hall" gives
                // "07: Hall", while Id 120 prints all three digits.
                return string.Format("{0:00}: {1}", Id, Name);
            }
            return Name;
        }

        public override int TreeViewImageListIndex
        {
            get { return 14; }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            // Codes 3 to 9 open the German fire brigade panel form. Every other code, including
            // the 5054 family and GeneralControlPanel, opens the RS485 unit form.
            if (IsNonLorvolin)
                F.CreateGermanFireBrigadePanelPropertyForm(Document, this, Parameters).ShowDialog();
            else
                F.CreateRS485UnitPropertyForm(Document, this, Parameters).ShowDialog();
        }


        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuEventHandler E)
        {
            var menu = new ContextMenuStrip();
            menu.Add(Resources.ConvertToDisplayUnit5054_V2_11, E.ConvertToDisplayUnit5054_V2_11, true);
            menu.Add(Resources.MenuStringDownloadSSD, E.DownloadDUSSD, EBLSerialConnectionStatus.LoggedOn);
            menu.AddProperties(E.EditProperties);
            menu.AddDelete(E.DeleteSelectedEBLObject);
            // The entry that creates and saves an SSD is added only when the user settings have
            // DebugMode set.
            if (Application.Instance.UsrSettings.DebugMode)
            {
                menu.AddSeparator();
                menu.Add($"Create and save SSD ...", E.CreateAndSaveDUSSD, true);
            }
            return menu;
        }

        public override String EBLAddress
        {
            // Appends "D" and the id to the parent's address. Example: parent address P with Id 3
            // gives "PD3". Parent must not be null.
            get { return Parent.EBLAddress + "D" + Id; }
        }

        public override void Assign(EBLObject O)
        {
            // The type is checked before base.Assign runs. A wrong argument therefore throws
            // before this method has changed anything.
            DisplayUnit d = O as DisplayUnit;
            if (d == null)
                throw new ArgumentException("O is not of DisplayUnit type.", "O");

            base.Assign(O);
            Type = d.Type;
            BuzzerDisabled = d.BuzzerDisabled;
            ExternalPowerSupply = d.ExternalPowerSupply;
            FBPPrinter = d.FBPPrinter;
            NoOfGermanFATKY = d.NoOfGermanFATKY;
            NoOfGermanFATS = d.NoOfGermanFATS;
            // These two lines share the source's list objects; they do not copy them. After
            // Assign, adding a selector or text through either unit changes what both units see.
            SelectiveAlarmPresentationIntervals = d.SelectiveAlarmPresentationIntervals;
            Texts = d.Texts;
        }

        public DisplayUnit ConvertToDisplayUnit5054_V2_11()
        {
            // Creates the derived unit and copies this one into it through Assign. The new object
            // shares this unit's lists and is not placed in any collection here. This unit is left
            // as it is.
            var newdu = new DisplayUnit5054_V2_11();
            newdu.Assign(this);
            return newdu;
        }
    }
}
