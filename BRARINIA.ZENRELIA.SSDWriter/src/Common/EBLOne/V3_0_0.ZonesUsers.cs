/*
 * Fills the fixed-layout SSD structures for one control unit from the document model: display
 * units, interlocking combinations, zones, zone groups, two-zone dependency groups and users, plus
 * the version, convention, backup and checksum fields. WriteSSD must run first. It stores the
 * document and control unit, collects that unit's inputs, outputs, alarm and pre-alarm points into
 * the writer's shared lists, sorts them and assigns SSD indexes that later Put calls read, such as
 * an input sub-panel's number. The zone parsers accept comma-separated zone numbers and inclusive
 * "from-to" ranges. GetSSD returns null unless overridden, and WriteToFile, GetChecksumFromData
 * and SSD all depend on it.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;
using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;

namespace BRARINIA.ZENRELIA.SSDWriter.Common.EBLOne
{
	public partial class V3_0_0 : ISSDWriter
	{
		/// <summary>
		/// Orders inputs by EBLAddress, so the SSD indexes assigned later follow address order.
		/// </summary>
		public class InputComparer : IComparer<Input>
		{
			#region IComparer<Input> Members

			int IComparer<Input>.Compare(Input x, Input y)
			{
				return x.EBLAddress.CompareTo(y.EBLAddress);
			}

			#endregion IComparer<Input> Members
		}

		public class OutputComparer : IComparer<Output>
		{
			#region IComparer<Output> Members

			int IComparer<Output>.Compare(Output x, Output y)
			{
				return x.EBLAddress.CompareTo(y.EBLAddress);
			}

			#endregion IComparer<Output> Members
		}

		/// <summary>
		/// Each display unit goes into the slot at its Id rather than the next free one, so ssd
		/// needs at least highest Id + 1 entries.
		/// </summary>
		public void PutDisplayUnits(DisplayUnitCollection Units, ref SSD.Common.EBLOneV3_1_0.DUUnitSSD[] ssd)
		{
			foreach (DisplayUnit du in Units)
			{
				// The stored type is one higher than the model value, for example type 0 is
				// written as 1.
				ssd[du.Id].Type = (byte)(du.Type + 1);
				PutString(UTF8, du.Name, ref ssd[du.Id].Text, 40, true);

				if (du is DisplayUnit5054GeneralControlPanel disp5054)
				{
					ssd[du.Id].ChangeCounter = (byte)disp5054.ChangeCounter;
					// Sub-panels fill Panel from index 0 in collection order, whatever their type.
					int i = 0;
					foreach (DU5054SubPanel subPanel in disp5054.SubPanels)
					{
						ssd[du.Id].Panel[i].Type = (ushort)subPanel.Type;

						// Input and voice evacuation sub-panels store the input's SSDIndex, so
						// ArrangeInputsAndOutputs must already have run. Any other type leaves
						// Number as it was.
						switch (subPanel.Type)
						{
							case eSubPanel.Input:
							case eSubPanel.VoiceEvacuation:
								ssd[du.Id].Panel[i].Number = (ushort)subPanel.SubPanelInput.SSDIndex;
								break;

							case eSubPanel.FanControl:
								ssd[du.Id].Panel[i].Number = subPanel.SubPanelFanControl.SystemGlobalFanControlId;
								break;

							case eSubPanel.OutputGroup:
								ssd[du.Id].Panel[i].Number = (ushort)subPanel.SubPanelOutputGroup.Id;
								break;

							default:
								break;
						}
						++i;
					}
				}
			}
		}

		/// <summary>
		/// A null Text is written as an empty string, which PutString then pads to 40 blanks.
		/// </summary>
		protected void PutInterlockingCombination(InterlockingCombination IC, StringConverter theStringConverter, ref SSD.Common.EBLOneV3_1_0.Interlocking ssd)
		{
			ssd.Area = (uint)IC.Area;
			ssd.Point = (uint)IC.Point;
			ssd.ActivateBuzzer = IC.ActivateBuzzer;
			ssd.Fault = IC.Fault;
			ssd.FaultDetectionTime = (uint)IC.FaultDetectionTime;
			ssd.LatchingOutput = IC.LatchingOutput;
			if (IC.Text == null)
			{
				PutString(theStringConverter, string.Empty, ref ssd.Text, 40, true);
			}
			else
			{
				PutString(theStringConverter, IC.Text, ref ssd.Text, 40, true);
			}
		}

		/// <summary>
		/// ssd[i] receives Interlockings[i], so the array must be at least as long as the list.
		/// </summary>
		public void PutInterlockingCombinations(List<InterlockingCombination> Interlockings, StringConverter theStringConverter, ref SSD.Common.EBLOneV3_1_0.Interlocking[] ssd)
		{
			for (int i = 0; i < Interlockings.Count; ++i)
			{
				PutInterlockingCombination(Interlockings[i], theStringConverter, ref ssd[i]);
			}
		}

		public void PutVersion(ushort V, ref ushort ssd)
		{
			ssd = V;
		}

		public void PutConvention(ushort C, ref ushort ssd)
		{
			ssd = C;
		}

		/// <summary>
		/// CopyTo throws if ssd is shorter than Buffer. Bytes in ssd beyond Buffer's length are
		/// kept.
		/// </summary>
		public void PutBackupData(byte[] Buffer, ref byte[] ssd)
		{
			Buffer.CopyTo(ssd, 0);
		}

		/// <summary>
		/// Path and FileName are joined with no separator, so Path must end with one.
		/// FileMode.Create replaces any existing file.
		/// </summary>
		protected void WriteToFile(string Path, string FileName)
		{
			try
			{
				// Any failure while building or writing the image is passed on to the caller, and
				// the file may be left missing or partly written.
				byte[] _mem = GetSSD().ToBytes();
				using (FileStream fs = new FileStream(Path + FileName, FileMode.Create))
				{
					fs.Write(_mem, 0, _mem.Length);
					fs.Close();
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void SetChecksum(ushort theChecksum, ref ushort ssd)
		{
			ssd = theChecksum;
		}

		/// <summary>
		/// Builds the image again through GetSSD on every call and returns its Checksum field.
		/// </summary>
		public ushort GetChecksumFromData()
		{
			ISSD res = GetSSD();

			return res.Checksum;
		}

		/// <summary>
		/// Order matters here. Inputs and outputs are arranged before interlocking combinations, so
		/// output InterlockingIndex values are reset first when renumbering. Items are appended to
		/// the writer's lists without clearing them. The method returns true whenever it finishes,
		/// and failures surface only as exceptions.
		/// </summary>
		public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
		{
			_Document = Doc;
			_ControlUnit = CU;

			// Add Algorithms and time channels
			Algorithms.AddRange(_Document.Algorithms.ToArray());
			InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
			OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

			ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
			ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
			ArrangeFanPhaseFaults(_Document, CU);
			ArrangeOutputGroups(_Document);
			ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
			ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());

			//Populate alarm point, external faults, time channels
			_AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
			_AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());

			_AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
			_AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());

			InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
			InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
			InitMLAR(_Document);

			AlarmPoints.Sort();

			AlarmPointIndex = 0;
			// AlarmPointIndex starts at zero for the writing pass that follows.
			_AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();

			UpdateConsumption();

			return true;
		}

		/// <summary>
		/// Refreshes consumption records for every control unit in the document, not only the one
		/// being written. This covers each of their loops and each Repeater4585 on those loops.
		/// </summary>
		private void UpdateConsumption()
		{
			foreach (var cu in _Document.ControlUnits)
			{
				cu.Consumption.GetRecords(cu);
				foreach (var lp in cu.Loops)
				{
					lp.Consumption.GetRecords(lp);
					foreach (LoopUnit lu in lp.LoopUnits)
					{
						if (lu is Repeater4585 r)
						{
							r.Consumption.GetRecords(r);
						}
					}
				}
			}
		}

		/// <summary>
		/// An empty string gives serial number 0. Any other text must be decimal digits within uint
		/// range, or uint.Parse throws.
		/// </summary>
		protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
		{
			if (p == string.Empty)
			{
				ssd.HWLockSerialNumber = 0;
			}
			else
			{
				ssd.HWLockSerialNumber = uint.Parse(p);
			}
		}

		/// <summary>
		/// Each listed zone's byte in ssd is set to Group. For example, Group 2 with "1,4-6" sets
		/// ssd[1], ssd[4], ssd[5] and ssd[6] to 2. Empty items such as those in "1,,3" are skipped.
		/// A reversed range like "6-4" writes nothing. A zone past the array end throws. Group is
		/// truncated to a byte.
		/// </summary>
		public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
		{
			string[] Z = Zones.Split(',');
			foreach (string s in Z)
			{
				if (s != string.Empty)
				{
					// With more than one hyphen, as in "1-3-5", only the first two parts are used.
					string[] Range = s.Split('-');
					if (Range.Length > 1)
					{
						int from = int.Parse(Range[0]);
						int to = int.Parse(Range[1]);
						for (; from <= to; ++from)
						{
							ssd[from] = (byte)Group;
						}
					}
					else if (Range.Length > 0)
					{
						int zone = int.Parse(Range[0]);
						ssd[zone] = (byte)Group;
					}
				}
			}
		}

		/// <summary>
		/// Group numbers start at 1, so L[0] becomes group 1. If a zone appears in several groups,
		/// the later group's number overwrites the earlier one.
		/// </summary>
		protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
		{
			for (int i = 0; i < L.Count; ++i)
			{
				PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
			}
		}

		/// <summary>
		/// Zones are written consecutively from ssd[0] in collection order, not at their zone
		/// numbers.
		/// </summary>
		public void PutZones(ZoneCollection zones, ref ZoneSSD[] ssd)
		{
			int i = 0;
			foreach (AlarmZone z in zones)
			{
				PutZone(z, ref ssd[i++]);
			}
		}

		private void PutZone(AlarmZone z, ref ZoneSSD ssd)
		{
			ssd.Zone = (ushort)z.Zone;
			PutString(UTF8, z.Name, ref ssd.Text, 40, true);
		}

		/// <summary>
		/// Parses zones the same way as PutTwoZoneDependencyGroup, but a null or whitespace-only
		/// Zones string writes nothing. int.Parse accepts items with surrounding spaces such as "
		/// 3".
		/// </summary>
		public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
		{
			if (zg.Zones != null)
			{
				if (zg.Zones.Trim() != string.Empty)
				{
					string[] Z = zg.Zones.Split(',');
					foreach (string s in Z)
					{
						if (s != string.Empty)
						{
							string[] Range = s.Split('-');
							if (Range.Length > 1)
							{
								int from = int.Parse(Range[0]);
								int to = int.Parse(Range[1]);
								for (; from <= to; ++from)
								{
									ssd[from] = (byte)Group;
								}
							}
							else if (Range.Length > 0)
							{
								int zone = int.Parse(Range[0]);
								ssd[zone] = (byte)Group;
							}
						}
					}
				}
			}
		}

		protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
		{
			for (int i = 0; i < L.Count; ++i)
			{
				PutZoneGroup(i + 1, L[i], ref ssd);
			}
		}

		/// <summary>
		/// ssdusers[i] receives users[i], so the array must be at least as long as the list.
		/// </summary>
		protected void PutUserData(StringConverter theStringConverter, List<UserData> users, ref SSD.Common.EBLOneV3_1_0.User[] ssdusers)
		{
			for (int i = 0; i < users.Count; i++)
			{
				PutUser(theStringConverter, users[i], ref ssdusers[i]);
			}
		}

		/// <summary>
		/// Name and initials are not blank-padded. The password is parsed only for users with EBL
		/// access. Otherwise a fixed number is stored.
		/// </summary>
		protected void PutUser(StringConverter theStringConverter, UserData user, ref SSD.Common.EBLOneV3_1_0.User ssduser)
		{
			PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
			PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
			if (user.AccessEBL)
			{
				// The password text must be decimal digits within uint range, or uint.Parse
				// throws.
				ssduser.Password = uint.Parse(user.Password);
			}
			else
				ssduser.Password = 87654321;

			// Each access level takes three consecutive codes: InformationOnly uses 0-2,
			// BuildingOfficer 3-5 and ServicePersonnel 6-8. Any other level leaves Access1-3
			// unchanged.
			switch (user.AccessLevel)
			{
				case UserData.AccessType.InformationOnly:
					{
						ssduser.Access1 = _AccessCodes[0];
						ssduser.Access2 = _AccessCodes[1];
						ssduser.Access3 = _AccessCodes[2];
						break;
					}
				case UserData.AccessType.BuildingOfficer:
					{
						ssduser.Access1 = _AccessCodes[3];
						ssduser.Access2 = _AccessCodes[4];
						ssduser.Access3 = _AccessCodes[5];
						break;
					}
				case UserData.AccessType.ServicePersonnel:
					{
						ssduser.Access1 = _AccessCodes[6];
						ssduser.Access2 = _AccessCodes[7];
						ssduser.Access3 = _AccessCodes[8];
						break;
					}
			}

			// Convert.ToByte stores true as 1 and false as 0.
			ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
			ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
		}

		/// <summary>
		/// Points are matched to the control unit by reference.
		/// </summary>
		private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
		{
			foreach (AlarmPoint a in Doc.AlarmPoints)
			{
				if (a.ParentControlUnit == CU)
				{
					AlarmPoints.Add(a);
				}
			}
			foreach (AlarmPoint a in Doc.PreAlarmPoints)
			{
				if (a.ParentControlUnit == CU)
				{
					PreAlarmPoints.Add(a);
				}
			}
			AlarmPoints.Sort();
			PreAlarmPoints.Sort();
		}

		/// <summary>
		/// Create arrangement of data
		/// </summary>
		private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
		{
			// Only items whose ParentControlUnit is this control unit, compared by reference, are
			// kept. They are then sorted by EBLAddress before numbering.
			foreach (Input i in Doc.Inputs)
			{
				if (i.ParentControlUnit == CU)
				{
					Inputs.Add(i);
				}
			}
			foreach (Output o in Doc.Outputs)
			{
				if (o.ParentControlUnit == CU)
				{
					Outputs.Add(o);
				}
			}
			Inputs.Sort(new InputComparer());
			Outputs.Sort(new OutputComparer());
			int inputIndex = 0, outputIndex = 0;
			foreach (Input i in Inputs)
			{
				// Inputs are numbered 0, 1, 2 and so on, whether or not they are used.
				i.SSDIndex = inputIndex++;
			}
			// Unused outputs get -1 and do not consume an index. For example, used, unused, used
			// gives 0, -1, 1.
			foreach (Output o in Outputs)
			{
				if (fRenumberInterlockingId)
					o.InterlockingIndex = 0x3ff;
				if (o.IsUsed)
				{
					o.SSDIndex = outputIndex++;
				}
				else
				{
					o.SSDIndex = -1;
				}
			}
		}

		protected virtual ISSD GetSSD()
		{
			return null;
		}

		/// <summary>
		/// Each read calls GetSSD again.
		/// </summary>
		public ISSD SSD => GetSSD();
	}
}
