/*
 * German convention. It swaps in German input type lists from Application.Instance and restricts
 * the use of internal time channels. It places every non-operator identifier in the
 * control-expression menu and warns about zones that mix manual call points with detectors.
 * Everything else comes from Convention.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Compiling;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Standard;

namespace BRARINIA.ZENRELIA.Data
{
	public class GermanConvention : Convention
	{
		public GermanConvention()
		{
		}

		public GermanConvention(string Name, uint Id, int SSDConstant)
			: base(Name, Id, SSDConstant)
		{
		}

		public override Units.InputType[] GetInputTypes()
		{
			return Application.Instance.GermanInputTypes;
		}

		public override Units.InputType[] GetZoneLineInputTypes()
		{
			return Application.Instance.GermanZoneLineInputTypes;
		}

		public override Units.InputType[] GetInputTypesEBLOne()
		{
			return Application.Instance.GermanInputTypesEBLOne;
		}

		public override Units.InputType[] GetZoneLineInputTypesEBLOne()
		{
			return Application.Instance.GermanZoneLineInputTypesEBLOne;
		}

		/// <summary>
		/// Adds one result for each alarm point whose alert annunciation time channel is one of the
		/// document's internal time channels other than the first; the first channel is always
		/// allowed. A loop unit with two such points is reported twice. Units returning no alarm
		/// points are skipped.
		/// </summary>
		public override void ValidateInternalTimeChannels(IDocument Doc, List<ValidateResult> Result)
		{
			//Controls the use of the the internal time channels
			foreach (Units.ControlUnit CU in Doc.ControlUnits)
			{
				foreach (Units.Loop L in CU.Loops)
				{
					foreach (Units.LoopUnit LT in L.LoopUnits)
					{
						Units.AlarmPoint[] AP = LT.GetAlarmPoints();
						if (AP != null)
						{
							foreach (Units.AlarmPoint Point in AP)
							{
								foreach (Units.EBLObject ITC in Doc.InternalTimeChannels)
								{
									if (Point.AlertAnnunciationTimeChannel != Doc.InternalTimeChannels[0] && Point.AlertAnnunciationTimeChannel == ITC)
									{
										Result.Add(new InternalTimeChannelsUsedForAlertAnnunciation(LT));
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Built the same way as the base menu, except that every identifier outside the first
		/// three groups lands in the other group, German identifiers included.
		/// </summary>
		public override ContextMenuStrip GetControlExpressionMenu(EventHandler OnClick)
		{
			ContextMenuStrip ControlExpressionIdentifier_ContextMenu = null;

			if (ControlExpressionIdentifier_ContextMenu == null)
			{
				ControlExpressionIdentifier_ContextMenu = new ContextMenuStrip();
				ToolStripMenuItem[] MainMenuItems = new ToolStripMenuItem[5];
				List<ToolStripMenuItem> MenuItems = new List<ToolStripMenuItem>();

				//Add enum items
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Alarm });
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Interlocking });
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Disablement });
				MenuItems.Add(new ToolStripMenuItem { Text = Resources.CONTROLEXPRESSION_MENU_TYPE_Other });

				foreach (ToolStripMenuItem item in MenuItems)
				{
					ControlExpressionIdentifier_ContextMenu.Items.Add(item);
				}

				if (Parser.Identifiers != null)
				{
					foreach (Identifier I in Parser.Identifiers)
					{
						//Skip operator.
						if (!I.IsOperator)
						{
							#region Create MenuItem
							ToolStripMenuItem item = new ToolStripMenuItem();
							item.Tag = I;
							item.Text = I.UIString;
							item.Click += new EventHandler(OnClick.Invoke);
							#endregion

							#region SYSTEM

							if (I.IsG3FireAlarmIdentifier())
								MenuItems[0].DropDownItems.Add(item);
							else if (I.IsG3InterlockingIdentifier())
								MenuItems[1].DropDownItems.Add(item);
							else if (I.IsG3DisablementIdentifier())
								MenuItems[2].DropDownItems.Add(item);
							else
								MenuItems[3].DropDownItems.Add(item);

							#endregion
						}
					}
				}
			}

			return ControlExpressionIdentifier_ContextMenu;
		}

		/// <summary>
		/// Marks the zones that have a manual call point and the zones that have a CO, heat or
		/// smoke detector, then warns once for each zone that has both.
		/// </summary>
		public override void ValidateZones(IDocument Doc, List<ValidateResult> L)
		{
			bool[] WithMCP = new bool[Constants.Instance.MaxZone];
			bool[] WithNwm = new bool[Constants.Instance.MaxZone];

			foreach (Units.AlarmPoint AP in Doc.AlarmPoints)
			{
				if (AP.ParentLoopUnit != null)
				{
					if (AP.ParentLoopUnit.IsManualCallPointType == true)
					{
						// Zones are 1-based and stored at index Zone - 1, so a zone of 0 or above
						// MaxZone would throw. Alarm points without a parent loop unit are
						// ignored.
						WithMCP[AP.Zone - 1] = true;
					}
					if (AP.ParentLoopUnit.IsCODetectorType == true ||
						AP.ParentLoopUnit.IsHeatDetectorType == true ||
						AP.ParentLoopUnit.IsSmokeDetectorType == true)
					{
						WithNwm[AP.Zone - 1] = true;
					}
				}
			}

			for (uint I = 1; I <= Constants.Instance.MaxZone; I++)
			{
				// Example: a call point and a smoke detector both in zone 3 set index 2 in both
				// arrays, giving a warning that names zone 3. The result is attached to no object.
				if (WithMCP[I - 1] && WithNwm[I - 1])
					L.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateZoneXHasBothMCPsAndDetectors, I)));
			}
		}
	}
}
