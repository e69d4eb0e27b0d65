/*
 * Fills the SSD structure for one control unit from a document and seals it with a checksum.
 * WriteSSD first copies the document's algorithms, internal time channels and output signal
 * periods into member lists. The Arrange and Init steps then pick the inputs, outputs, alarm
 * points and other items that belong to the given control unit, sort them and assign SSD indexes.
 * The Put methods copy those lists and document-wide settings into fields of _SSD passed by ref.
 * Last, an optional zipped document backup is stored and a checksum over the serialised bytes is
 * written.
 */
namespace BRARINIA.ZENRELIA.SSDWriter
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;

	using BRARINIA;
	using BRARINIA.ZENRELIA;
    using BRARINIA.ZENRELIA.Data;
    using Debug = BRARINIA.ZENRELIA.Debug;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Compiling;
    using BRARINIA.ZENRELIA.SSD.V3_4_0;
	using BRARINIA.ZENRELIA.UnicodeCharacterTable;

	using SSD_V3_4_0 = BRARINIA.ZENRELIA.SSD.V3_4_0;
	using AlarmPoint = BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
	using ControlUnit = BRARINIA.ZENRELIA.Data.Units.ControlUnit;
	using Loop = BRARINIA.ZENRELIA.Data.Units.Loop;
	using LoopUnit = BRARINIA.ZENRELIA.Data.Units.LoopUnit;
	using NationalHoliday = BRARINIA.ZENRELIA.Data.Units.NationalHoliday;
	using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;

	public partial class EBLOne_V3_4_0 : ISSDWriter
	{
		/// <summary>
		/// Orders inputs by EBLAddress, read through an EBLObject cast, so that input SSD indexes
		/// follow address order.
		/// </summary>
		public class InputComparer : IComparer<Input>
		{
			int IComparer<Input>.Compare(Input x, Input y)
			{
				return ((EBLObject)x).EBLAddress.CompareTo(((EBLObject)y).EBLAddress);
			}
		}
		/// <summary>
		/// Orders outputs by EBLAddress in the same way as InputComparer, so that output SSD
		/// indexes follow address order.
		/// </summary>
		public class OutputComparer : IComparer<Output>
		{
			int IComparer<Output>.Compare(Output x, Output y)
			{
				return ((EBLObject)x).EBLAddress.CompareTo(((EBLObject)y).EBLAddress);
			}
		}

		/// <summary>
		/// Returns false only when the zipped backup does not fit the backup area; every other step
		/// still runs and the checksum is still written.
		/// </summary>
		public virtual bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
		{
			bool result = true;

			_Document = Doc;
			_ControlUnit = CU;

			Algorithms.AddRange(_Document.Algorithms.ToArray());
			InternalTimeChannels.AddRange(_Document.InternalTimeChannels.Items);
			OutputSignalPeriods.AddRange(_Document.OutputSignalPeriods.Items);

            // Inputs and outputs must be arranged first, because with fRenumberInterlockingId each
            // output's InterlockingIndex is reset to 1023 there, before the interlocking
            // combinations are arranged.
            ArrangeInputsAndOutputs(_Document, _ControlUnit, fRenumberInterlockingId);
            ArrangeInterlockingCombinations(_Document, _ControlUnit.InterlockingCombinations, fRenumberInterlockingId);
			ArrangeFanPhaseFaults(_Document, CU);
            ArrangeOutputGroups(_Document);
			ArrangeAlarmAndPreWarningPoints(_Document, _ControlUnit);
			ArrangeExternalTimeChannels(_Document.ExternalTimeChannels.ToArray());    
			
			// Internal and external time channels, external faults and technical warnings are
			// pooled so that PutOutputGroups and PutOutputs can resolve references to any of them.
			_AllTimeChannels.AddRange(_Document.InternalTimeChannels.ToArray());
            _AllTimeChannels.AddRange(_Document.ExternalTimeChannels.ToArray());
            _AllExternalFaults.AddRange(_Document.ExternalFaults.ToArray());
            _AllTechnicalWarnings.AddRange(_Document.TechnicalWarnings.ToArray());
    
    		InitExternalFaults(_Document, _ControlUnit, ExternalFaults);
			InitTechnicalWarnings(_Document, _ControlUnit, TechnicalWarnings);
			InitMLAR(_Document);

            AlarmPoints.Sort();
            // The alarm point cursor is reset before PutAlarmPoints runs.
            AlarmPointIndex = 0;

			_AlarmFromCUInputs = Doc.GetAlarmFromCUInputs();
            
            // Consumption records are refreshed before any Put step writes data.
            UpdateConsumption();
            
            PutAlgorithms(Algorithms, ref _SSD.System.Algorithms, theStringConverter);
            PutAlarmPoints(theStringConverter, ref _SSD.AlarmPoints);
            UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);
			PutExternalFaults(ExternalFaults, theStringConverter, ref _SSD.ExternalFaults);
			PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref _SSD.TechnicalWarnings);
			PutInputs(Inputs, ref _SSD.Inputs);
			PutOutputSignalPeriods(OutputSignalPeriods, ref _SSD.OutputSignalPeriods);
			PutOutputGroups(ref _SSD.ControlGroups, ref _SSD.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings);
			PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref _SSD.Outputs, ref _SSD.ControlExpressions);
			PutHaspId(_ControlUnit.HaspId, ref _SSD.DownloadInformation);
            
            // Loops are copied by position, so both CU.Loops and _SSD.Loops need at least
            // NumberOfLoopsPerControlUnit entries.
            for (int c = 0; c < _Document.Constants.NumberOfLoopsPerControlUnit; c++)
			{
				PutLoop(_ControlUnit.Loops[c], ref _SSD.Loops[c]);
			}
			
            // Every possible control unit slot is first marked 0, and the loop below then marks
            // each unit present in the document as 1; reversing the two loops would erase the
            // marks. Each Id must therefore be below MaxNumberOfControlUnits.
            for (uint c = 0; c < _Document.Constants.MaxNumberOfControlUnits; c++)
			{
				SetControlUnitType(c, ref _SSD.System.ControlUnits, 0);
			}
			
            foreach (ControlUnit controlUnit in _Document.ControlUnits)
			{
				SetControlUnitType(controlUnit.Id, ref _SSD.System.ControlUnits, 1);
			}
			
            // The four flags tell whether the document has any inputs of type codes 8, 15, 18 and
            // 17.
            PutSystem(ref _SSD.System, ref _SSD.LCDBottomRow.Text, _Document.FireAlarmSystem,
				_Document.GetNumberOfInputs(8) != 0,
				_Document.GetNumberOfInputs(15) != 0,
				_Document.GetNumberOfInputs(18) != 0,
				_Document.GetNumberOfInputs(17) != 0, theStringConverter);
			
            PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref _SSD.System.ZoneDependency);
			PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref _SSD.System.ZoneGroups);
			PutZones(_Document.Zones, ref _SSD.Zones);
			PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.System.Users);
			PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref _SSD.H5A4String.Text, ref _SSD.DownloadInformation);
			PutEBLWinData(_Document, _ControlUnit, ref _SSD.EBLWinData);
			PutControlUnit(_ControlUnit, theStringConverter, ref _SSD.ControlUnit);
			PutTimeChannels(InternalTimeChannels, ref _SSD.System.TimeChannels);
			// Only holidays that are current relative to now are kept, capped at
			// MaxNumberOfNationalHolidays.
			NationalHoliday[] NationalHolidayArray = _Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now);
			PutNationalHolidays(NationalHolidayArray, ref _SSD.System.NationalHolidays);
			PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref _SSD.Interlockings);
			PutIOMatrixBoards(theStringConverter, _ControlUnit, ref _SSD.ExpansionBoards);
			PutDisplayUnits(_ControlUnit.DisplayUnits, ref _SSD.DisplayUnits.Units);
            // The second display unit list is written only for a G3ControlUnitWithMB5012 without
            // display unit redundancy.
            if (!_ControlUnit.DisplayUnitRedundancy && _ControlUnit is G3ControlUnitWithMB5012)
            {
                PutDisplayUnits(_ControlUnit.DisplayUnits2, ref _SSD.DisplayUnits.Units2);
            }
			// 340 matches the 3.4.0 format this class writes.
			PutVersion(340, ref _SSD.Version);
			PutConvention((ushort)theConvention.SSDConstant, ref _SSD.Convention);
			PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit,
				ref _SSD.ZoneAddressTechNoTable.ZAtoTN,
				ref _SSD.ZoneAddressTechNoTable.ZoneAddressSize,
				ref _SSD.ZoneAddressTechNoTable.TNtoZA,
				ref _SSD.ZoneAddressTechNoTable.TechnicalNumberSize);
           
			// With backup enabled, the zipped document is stored only if it fits SizeOfBackupArea;
			// if it does not fit, result becomes false and Data is not touched. With backup
			// disabled, Data is zeroed.
			if (DownloadSSDBackup)
			{
				byte[] bufferBRARINIA_ZENRELIA_Document = _Document.Zip(_ControlUnit);
				if (bufferBRARINIA_ZENRELIA_Document.Length <= Constants.Instance.SizeOfBackupArea)
				{
					PutBackupData(bufferBRARINIA_ZENRELIA_Document, ref _SSD.Data);
				}
				else
				{
					result = false;
				}
			}
			else
			{
				Array.Clear(_SSD.Data, 0, _SSD.Data.Length);
			}
			// The checksum covers every serialised byte except the final two.
			byte[] b = SSD.ToBytes();
			ushort checksum = ComputeChecksum(b, 0, b.Length - 2);
			SetChecksum(checksum, ref _SSD.checksum);
			return result;
		}

        /// <summary>
        /// Refreshes consumption records for every control unit in the document, not only the one
        /// being written, and for each of their loops. Among loop units only Repeater4585 repeaters
        /// are refreshed, and other unit types are skipped.
        /// </summary>
        private void UpdateConsumption()
        {
            foreach (ControlUnit CU in _Document.ControlUnits)
            {
                CU.Consumption.GetRecords(CU);

                foreach (Loop loop in CU.Loops)
                {
                    loop.Consumption.GetRecords(loop);

                    foreach (LoopUnit unit in loop.LoopUnits)
                    {
                        Repeater4585 repeater = unit as Repeater4585;

                        if (repeater != null)
                        {
                            repeater.Consumption.GetRecords(repeater);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// An empty string gives 0. Any other value goes through uint.Parse, which throws on null,
		/// on non-digit text or on values above uint.MaxValue.
		/// </summary>
		protected void PutHaspId(string p, ref DownloadInformationSSD ssd)
		{
			if (p == string.Empty)
			{
				ssd.HWLockSerialNumber = 0x00;
			}
			else
			{
				ssd.HWLockSerialNumber = uint.Parse(p);
			}
		}

		/// <summary>
		/// Zones is a comma list of single zones and inclusive ranges, each zone number used
		/// directly as an array index. Example: Group 2 with "3,5-7" sets ssd[3], ssd[5], ssd[6]
		/// and ssd[7] to 2. Empty entries are skipped, a range whose start exceeds its end sets
		/// nothing, and a zone listed under a later group overwrites the earlier one.
		/// </summary>
		public void PutTwoZoneDependencyGroup(int Group, string Zones, ref byte[] ssd)
		{
			string[] sections = Zones.Split(',');
			foreach (string s in sections)
			{
				if (s != string.Empty)
				{
					string[] tmpZones = s.Split ('-');
					if (tmpZones.Length > 1)
					{
						int start = int.Parse(tmpZones[0]);
						int end = int.Parse(tmpZones[1]);
					
						for (int c = start; c <= end; c++)
						{
							ssd[c] = (byte)Group;
						}
					}
					else if(tmpZones.Length > 0)
					{
						int z = int.Parse(tmpZones[0]);
						ssd[z] = (byte)Group;
					}
				}
			}
        }

		/// <summary>
		/// Group numbers are list positions plus one, so the first entry is group 1, and entries
		/// never named keep their value.
		/// </summary>
		protected void PutTwoZoneDependency(List<string> L, ref byte[] ssd)
		{
			for (int i = 0; i < L.Count; i++)
			{
				PutTwoZoneDependencyGroup(i + 1, L[i], ref ssd);
			}
		}

		/// <summary>
		/// Zones fill consecutive slots in collection order rather than slots picked by zone
		/// number.
		/// </summary>
		public void PutZones(ZoneCollection zones, ref ZoneSSD[] ssd)
		{
			int index = 0;
			foreach (AlarmZone z in zones)
			{
				PutZone(z, ref ssd[index++]);
			}
		}

		private void PutZone(AlarmZone z, ref ZoneSSD ssd)
		{
			ssd.Zone = (ushort)z.Zone;
			// The name is written with the UTF8 converter, not the caller's converter, into a
			// 40-character field.
			PutString(UTF8, z.Name, ref ssd.Text, 40, true);
		}

		/// <summary>
		/// Uses the same list and range format as PutTwoZoneDependencyGroup, but a null or blank
		/// Zones string leaves ssd unchanged.
		/// </summary>
		public void PutZoneGroup(int Group, ZoneGroup zg, ref byte[] ssd)
		{
			if ((zg.Zones != null) && (zg.Zones.Trim() != string.Empty)) 
			{
				string[] sections = zg.Zones.Split (',');

				foreach (string s in sections)
				{
					if (s != string.Empty)
					{
						string[] tmpZones = s.Split('-');
						if (tmpZones.Length > 1)
						{
							int start = int.Parse(tmpZones[0]);
							int end = int.Parse(tmpZones[1]);

							for (int c = start; c <= end; c++)
							{
								ssd[c] = (byte)Group;
							}
						}
						else if(tmpZones.Length > 0)
						{
							int z = int.Parse(tmpZones[0]);
							ssd[z] = (byte)Group;
						}
					}
				}
			}
		}

		protected void PutZoneGroups(BindingList<ZoneGroup> L, ref byte[] ssd)
		{
			for (int i = 0; i < L.Count; i++)
			{
				PutZoneGroup(i + 1, L[i], ref ssd);
			}
		}

		/// <summary>
		/// Users are copied by position, so ssdusers must hold at least users.Count entries.
		/// </summary>
		protected void PutUserData(StringConverter theStringConverter, List<UserData> users, ref User[] ssdusers)
		{
			for (int i = 0; i < users.Count; i++)
			{
				PutUser(theStringConverter, users[i], ref ssdusers[i]);
			}
		}

		protected void PutUser(StringConverter theStringConverter, UserData user, ref User ssduser)
		{
			PutString(theStringConverter, user.UserName, ref ssduser.UserName, 40, false);
			PutString(theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false);
			// The stored password is parsed as a number only for users with EBL access; all others
			// get the fixed value 87654321.
			if (user.AccessEBL)
			{
				ssduser.Password = uint.Parse(user.Password);
			}
			else
			{
				ssduser.Password = 87654321;
			}
			// _AccessCodes holds three consecutive codes per level: entries 0 to 2 for
			// InformationOnly, 3 to 5 for BuildingOfficer and 6 to 8 for ServicePersonnel. Any
			// other level leaves the three access fields as they were.
			switch (user.AccessLevel)
			{
				case BRARINIA.ZENRELIA.Data.UserData.AccessType.InformationOnly:
					ssduser.Access1 = _AccessCodes[0];
					ssduser.Access2 = _AccessCodes[1];
					ssduser.Access3 = _AccessCodes[2];
					break;
				case BRARINIA.ZENRELIA.Data.UserData.AccessType.BuildingOfficer:
					ssduser.Access1 = _AccessCodes[3];
					ssduser.Access2 = _AccessCodes[4];
					ssduser.Access3 = _AccessCodes[5];
					break;
				case BRARINIA.ZENRELIA.Data.UserData.AccessType.ServicePersonnel:
					ssduser.Access1 = _AccessCodes[6];
					ssduser.Access2 = _AccessCodes[7];
					ssduser.Access3 = _AccessCodes[8];
					break;
				default:
					break;
			}
			// Convert.ToByte turns true into 1 and false into 0.
			ssduser.AccessToEBL = Convert.ToByte(user.AccessEBL);
			ssduser.AccessToWEB = Convert.ToByte(user.AccessWEB);
		}

		/// <summary>
		/// Keeps only points whose ParentControlUnit equals CU and sorts both lists with their
		/// default ordering.
		/// </summary>
		private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
		{
			// Build a list of AlarmPoints and PreAlarmPoints belonging to the control unit
			foreach (AlarmPoint ap in Doc.AlarmPoints)
			{
				if (ap.ParentControlUnit == CU)
				{
					AlarmPoints.Add(ap);
				}
			}
			foreach (AlarmPoint ap in Doc.PreAlarmPoints)
			{
				if (ap.ParentControlUnit == CU)
				{
					PreAlarmPoints.Add(ap);
				}
			}
			AlarmPoints.Sort();
			PreAlarmPoints.Sort();
		}

		/// <summary>
		/// After address sorting, inputs are numbered 0, 1, 2 and so on. Outputs are numbered the
		/// same way, but only when used; an unused output gets -1 and takes no number. Example:
		/// outputs at rising addresses A, B, C with B unused get 0, -1 and 1.
		/// </summary>
		private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
		{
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

			int ssdIndex = 0;
			
            foreach (Input i in Inputs)
			{
				i.SSDIndex = ssdIndex++;
			}
			
            ssdIndex = 0;
			
            foreach (Output o in Outputs)
			{
                if (fRenumberInterlockingId)
                {
                    o.InterlockingIndex = 1023;
                }

				if (o.IsUsed)
				{
					o.SSDIndex = ssdIndex++;
				}
				else
				{
					o.SSDIndex = -1;
				}
			}
		}

        /// <summary>
        /// Each read calls GetSSD, and WriteSSD serialises through this property before setting the
        /// checksum.
        /// </summary>
        public BRARINIA.ZENRELIA.SSD.ISSD SSD => GetSSD();
    }
}
