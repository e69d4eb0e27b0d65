using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.UIToDataBridge
{
    /// <summary>
    /// Made by the configuration program: the context menus of the installation tree. Each
    /// object of the model asks for its menu (EBLObject.GetContextMenuStrip) and hands itself in;
    /// the menu's commands act on it.
    /// </summary>
    public interface IEBLMenuFactory
    {
        ContextMenuStrip GetAlarmPointContextMenu();
        ContextMenuStrip GetAlarmZoneContextMenu();
        ContextMenuStrip GetControlUnitContextMenu(eControlUnitType theControlUnitType);
        ContextMenuStrip GetEBLOneMainLoopContextMenu(EBLObject theObject);
        ContextMenuStrip GetEBLOneRepeater4585LoopContextMenu(EBLObject theObject);
        ContextMenuStrip GetExpansionBoardCollectionContextMenu(EBLObject theObject);
        ContextMenuStrip GetExpansionBoardContextMenu(EBLObject theObject);
        ContextMenuStrip GetFanControlContextMenu(EBLObject theObject);
        ContextMenuStrip GetGateway5088ContextMenu(EBLObject theObject);
        ContextMenuStrip GetIOMatrixBoardFanControlContextMenu(EBLObject theObject);
        ContextMenuStrip GetIOMatrixBoardGenericContextMenu(EBLObject theObject);
        ContextMenuStrip GetIOMatrixBoardZoneControlContextMenu(EBLObject theObject);
        ContextMenuStrip GetIOMatrixOutputContextMenu(EBLObject theObject);
        ContextMenuStrip GetInputContextMenu(EBLObject theObject);
        ContextMenuStrip GetInterlockingCombinationCollectionMenu(EBLObject theObject);
        ContextMenuStrip GetInterlockingCombinationMenu(EBLObject theObject);
        ContextMenuStrip GetLoopUnitContextMenu(EBLObject theObject);
        ContextMenuStrip GetLoopUnitWithLEDContextMenu(EBLObject theObject);
        ContextMenuStrip GetMainLoopContextMenu(EBLObject theObject);
        ContextMenuStrip GetOutputContextMenu(EBLObject theObject);
        ContextMenuStrip GetRS485LineContextMenu(EBLObject theObject);
        ContextMenuStrip GetRS485UnitContextMenu(EBLObject theObject);
        ContextMenuStrip GetRemovableInputContextMenu(EBLObject theObject);
        ContextMenuStrip GetRepeater4585LoopContextMenu(EBLObject theObject);
        ContextMenuStrip GetSelectiveAlarmPresentationControlUnitCollectionContextMenu();
        ContextMenuStrip GetSensorLoopUnitContextMenu(EBLObject theObject);
        ContextMenuStrip GetSensorLoopUnitWithLEDContextMenu(EBLObject theObject);
        ContextMenuStrip GetSystemContextMenu(EBLObject theObject);
        ContextMenuStrip GetWebserverUnitContextMenu(EBLObject theObject);
    }
}
