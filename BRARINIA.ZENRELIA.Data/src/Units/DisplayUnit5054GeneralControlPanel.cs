/*
 * Models a display unit that has LAN settings, remote TCP/IP service settings and a collection of
 * sub-panels. The constructor sets the unit type, creates empty service settings and creates a
 * sub-panel collection owned by this unit. The context menu adds inputs, fan controls, evacuation
 * inputs and output group controllers as sub-panels. IsOutputGroupUsed and GetInputs both scan
 * SubPanels in order. ChangeCounter is stepped through IncreaseChangeCounter, which keeps it in
 * the range 0 to 255.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DisplayUnit5054GeneralControlPanel : DisplayUnit
    {
        public Boolean UseDHCP { get; set; } = true;

        public String DeviceName { get; set; } = "DU5054GeneralControlPanel";
        public String IPAddress { get; set; } = "192.168.0.169";
        public String Netmask { get; set; } = "255.255.255.0";
        public String Gateway { get; set; } = "192.168.0.1";

        /// <summary>
        /// The network defaults come from the property initializers. This constructor only sets the
        /// type, the service settings and the sub-panel collection.
        /// </summary>
        public DisplayUnit5054GeneralControlPanel()
        {
            Type = (Int32)ZENRELIA.Types.eDisplayUnit.DU5054GeneralControlPanel;
            EBLServiceSettings = new RemoteTCPIPSettings();
            SubPanels = new DU5054SubPanelCollection(this);
        }

        public String Header { get; set; }

        public DU5054SubPanelCollection SubPanels { get; set; }

        /// <summary>
        /// Wraps back to zero once the counter goes past 255. For example, 255 becomes 256 and is
        /// then reset to 0. A value set above 255 from outside also resets to 0 on the next call.
        /// </summary>
        public void IncreaseChangeCounter()
        {
            ChangeCounter++;

            if (ChangeCounter > 255)
                ChangeCounter = 0;
        }

        public Int32 ChangeCounter { get; set; }

        public override bool SupportRedundancy => true;

        #region EBLObject Overrides

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateDisplayUnit5054GeneralControlPanelPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuEventHandler E)
        {
            var cms = new ContextMenuStrip();
            cms.Add(Resources.MenuStringAddInput, Resources.PNG_22x22_MultiPurposeSwitch, E.AddInputToDisplayUnit5054GeneralControlPanel);
            cms.Add(Resources.MenuStringAddFanControl, Resources.PNG_22x22_FanControl2, E.AddFanControlToDisplayUnit5054GeneralControlPanel);
            cms.Add(Resources.MenuStringAddEvacuateInput, Resources.PNG_22x22_VoiceEvacuation, E.AddEvacuateToDisplayUnit5054GeneralControlPanel);
            cms.Add(Resources.MenuStringAddOutputGroupController, Resources.PNG_22x22_VoiceEvacuation, E.AddOutputGroupControllerToDisplayUnit5054GeneralControlPanel);
            cms.AddSeparator();

            // The SSD download entry is tied to the LoggedOn connection status.
            cms.Add(Resources.MenuStringDownloadSSD, E.DownloadDUSSD, EBLSerialConnectionStatus.LoggedOn);
            cms.AddProperties(E.EditProperties);
            cms.AddDelete(E.DeleteSelectedEBLObject);

            // The create-and-save entry appears only when the user settings have debug mode on.
            if (Application.Instance.UsrSettings.DebugMode == true)
                cms.Add("Create and save SSD ...", E.CreateAndSaveDUSSD, true);

            return cms;
        }

        #endregion EBLObject Overrides

        /// <summary>
        /// Returns true as soon as a sub-panel wraps g, unless g is the same object as
        /// excludefromcheck. If g is excludefromcheck, the result is always false.
        /// </summary>
        public bool IsOutputGroupUsed(OutputGroup g, OutputGroup excludefromcheck = null)
        {
            foreach (DU5054SubPanel subpanel in SubPanels) {
                if (subpanel.SubPanelOutputGroup == g && subpanel.SubPanelOutputGroup != excludefromcheck) {
                    return true; 
                }
            }
            return false;
        }

        public RemoteTCPIPSettings EBLServiceSettings { get; set; }

        /// <summary>
        /// Returns a new list in SubPanels order. An Input-type sub-panel whose object is not an
        /// Input adds a null entry.
        /// </summary>
        public override List<Input> GetInputs()
        {
            List<Input> inputs = new List<Input>();
            foreach (DU5054SubPanel panel in SubPanels)
            {
                if (panel.Type == eSubPanel.Input)
                {
                    inputs.Add(panel.SubPanelInput);
                }
            }
            return inputs;
        }

        public override Int32 TreeViewImageListIndex => (Int32)BRARINIA.ZENRELIA.Resources.EBLObjectTreeViewImages.eIndex.DU5054GeneralControlPanel;
    }
}
