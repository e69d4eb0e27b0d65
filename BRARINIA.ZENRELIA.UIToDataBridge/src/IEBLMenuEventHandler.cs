using System;

namespace BRARINIA.ZENRELIA.UIToDataBridge
{
    /// <summary>
    /// Made by the configuration program: the commands of the menus that objects build themselves
    /// (EBLObject.GetContextMenuStrip(IEBLMenuEventHandler)), each acting on the selected object.
    /// </summary>
    public interface IEBLMenuEventHandler
    {
        void EditProperties(object sender, EventArgs e);

        void DeleteSelectedEBLObject(object sender, EventArgs e);

        void DownloadDUSSD(object sender, EventArgs e);

        void CreateAndSaveDUSSD(object sender, EventArgs e);

        void ConvertToDisplayUnit5054_V2_11(object sender, EventArgs e);

        void AddInputToDisplayUnit5054GeneralControlPanel(object sender, EventArgs e);

        void AddFanControlToDisplayUnit5054GeneralControlPanel(object sender, EventArgs e);

        void AddEvacuateToDisplayUnit5054GeneralControlPanel(object sender, EventArgs e);

        void AddOutputGroupControllerToDisplayUnit5054GeneralControlPanel(object sender, EventArgs e);
    }
}
