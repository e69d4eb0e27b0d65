/*
 * Edits a RootChipAction: besides the inherited mandatory flag, it hosts in panelService a view
 * for the action's ChipService, chosen by FactoryHelper from the service's runtime type.
 * SetChipObject rebuilds that hosted view on each call, and SaveToChipObject asks it to copy its
 * values back into the same service object.
 */
using System.Windows.Forms;
using DataWriterLib.Service;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
    [ControlView(typeof(RootChipAction))]
    public partial class RootChipActionControl : ChipActionControl
    {
        /// <summary>
        /// Service view created by the most recent SetChipObject call and read again by
        /// SaveToChipObject.
        /// </summary>
        private ChipServiceControl chipServiceControl;

        public RootChipActionControl()
        {
            this.InitializeComponent();
        }

        public override void SetChipObject(ChipObject chipObject)
        {
            base.SetChipObject(chipObject);
            if (chipObject is RootChipAction)
            {
                RootChipAction rootChipAction = chipObject as RootChipAction;

                // Disposes and removes the view shown for the previous object before a new one is
                // built.
                panelService.Controls.DisposeAndClear();

                if (rootChipAction.ChipService != null)
                {
                    chipServiceControl = FactoryHelper.GetControlViewForType<ChipServiceControl>(rootChipAction.ChipService.GetType());
                    // No view is hosted when the factory finds none for this service type.
                    if (chipServiceControl != null)
                    {
                        chipServiceControl.Dock = DockStyle.Fill;
                        panelService.Controls.Add(chipServiceControl);
                        chipServiceControl.SetPluginConfig(rootChipAction.ChipService);
                    }
                }
            }
        }

        public override void SaveToChipObject(ChipObject chipObject)
        {
            base.SaveToChipObject(chipObject);
            if (chipObject is RootChipAction)
            {
                RootChipAction rootChipAction = chipObject as RootChipAction;

                // Nothing is copied when there is no service view or the action has no service.
                if (chipServiceControl != null && rootChipAction.ChipService != null)
                {
                    chipServiceControl.GetPluginConfig(rootChipAction.ChipService);
                }
            }
        }
    }
}
