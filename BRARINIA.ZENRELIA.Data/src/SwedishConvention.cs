/*
 * Swedish convention. It tightens the acknowledgement time check and enables heat-point
 * annunciation validation through the shared helper. It also supplies Swedish defaults for the LCD
 * text, prewarning, sounder types, supervision and detection line types. Its wireless check adds a
 * note for wired units addressed close after a base station.
 */
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data.Standard;
using BRARINIA.ZENRELIA.Data.Units;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public class SwedishConvention : Convention
	{
		public SwedishConvention()
		{
		}

		public SwedishConvention(string Name, uint Id, int SSDConstant)
			: base(Name, Id, SSDConstant)
		{
		}

		public override void ValidateAlertAnnunciationAcknowledgeTime(IDocument Doc, List<ValidateResult> Result)
		{
			// A time above 60 fails; 60 itself passes.
			if (Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime > 60)
				Result.Add(new AlertAnnunciationAcknowledgeTimeTooLong(Doc.FireAlarmSystem));
		}

		public override void ValidateAlertAnnunciationOnHeatAlarmPoints(IDocument Doc, List<ValidateResult> Result)
		{
			ValidateAlertAnnunciationOnHeatAlarmPointsHelper(Doc, Result);
		}

		public override string LCDBottomRowDefaultValue
		{
			// The text is padded with spaces on both sides.
			get { return "              Normal drift              "; }
		}

		public override bool GetDefaultUsePrewarning()
		{
			return true;
		}

		public override BRARINIA.ZENRELIA.Types.eSoundType GetDefaultSoundType3377HighPriority()
		{
			return eSoundType.Sounder_B;
		}

		public override BRARINIA.ZENRELIA.Types.eSoundType GetDefaultSoundType3378HighPriority()
		{
			return eSoundType.Sounder_B;
		}

		public override BRARINIA.ZENRELIA.Types.eSoundType GetDefaultSoundType3379HighPriority()
		{
			return eSoundType.Sounder_B;
		}

		public override BRARINIA.ZENRELIA.Types.eSoundType GetDefaultSoundType4477HighPriority()
		{
			return eSoundType.Sounder_B;
		}

		public override BRARINIA.ZENRELIA.Types.eSoundType GetDefaultSoundType4479HighPriority()
		{
			return eSoundType.Sounder_B;
		}

		public override BRARINIA.ZENRELIA.Types.eSoundType GetDefaultSoundType4487HighPriority()
		{
			return eSoundType.Sounder_B;
		}

		public override BRARINIA.ZENRELIA.Types.eSoundType GetDefaultSoundType4482HighPriority()
		{
			return eSoundType.Sounder_B;
		}

		public override eSupervisionMode S0S3SupervisionMode
		{
			get { return eSupervisionMode.Short_Circuit; }
		}

		public override bool UseDETLineTypeEOLResistor()
		{
			return true;
		}

		public override object[] GetComboBoxDETLineTypeItems()
		{
			// A new array is built on each call, offering only Not used, Conventional, Ex and
			// Resistor.
			var items = new InputType[] {
				new InputType(Resources.DETLINE_TYPE_NotUsed,    0, -1),
				new InputType(Resources.DETLINE_TYPE_Conventional,   1,  0),
				new InputType(Resources.DETLINE_TYPE_Ex,         2, -1),
				new InputType(Resources.DETLINE_TYPE_Resistor,       3, -1)
			};
			return items;
		}

		/// <summary>
		/// Runs the base wireless checks first, then walks each loop in AllLoopUnits order,
		/// remembering the latest 4610 base station seen. Units before any station are ignored.
		/// </summary>
		public override void ValidateWireless(IDocument Doc, List<ValidateResult> Result)
		{
			#region Validate Wireless

			base.ValidateWireless(Doc, Result);

			foreach (ControlUnit CU in Doc.ControlUnits)
			{
				foreach (Loop L in CU.Loops)
				{
					LoopUnit bsu = null;

					foreach (LoopUnit Unit in L.AllLoopUnits)
					{
						//Find BaseStationUnit
						if (Unit is AddressableBaseStationForWirelessUnits4610)
						{
							bsu = Unit;
                            // Tag acts as a reported flag on the station. It is reset here each
                            // time the station is met and set to true after the first report, so
                            // each station produces at most one note.
                            bsu.Tag = false;
						}
						else
						{
							if (bsu != null && (bool)bsu.Tag == false)
							{
								// The distance is the unit Id minus the station Id. Example: a
								// station at 10 and a wired unit at 20 give 10, which is within
								// 16, so the unit is noted; a unit at 30 gives 20 and is not.
								if (Unit.IsWireless == false && Unit.Id - bsu.Id <= 16)
								{
									Result.Add(new ValidateResult(Unit, Standards.None, ValidateResult.eResult.Information, string.Format(Resources.ValidateNonWirelessLoopUnitInWirelessRange, bsu, bsu)));
									bsu.Tag = true;
								}
							}
						}
					}
				}
			}
			#endregion
		}
	}
}
