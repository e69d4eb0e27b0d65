using System;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;

namespace BRARINIA.ZENRELIA.SSDWriter.EBLOne
{
    /// <summary>
    /// Writes the configuration image of EBL One G3 3.1.0 documents into SSD.EBLOneSSDV3_0_0.SSD: the EBL One V3_0_0
    /// writer it derives from arranges the document's lists, this class puts them into the image and
    /// stamps the version (VersionEBLOne_V3_1_0 of 097 G3.SSDConstants) and the checksum in the last two bytes.
    /// </summary>
    public class SSDWriterV3_0_0 : Common.EBLOne.V3_0_0, ISSDWriter
    {
        private BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_0_0.SSD _SSD = new BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_0_0.SSD(0);

        protected override ISSD GetSSD()
        {
            return _SSD;
        }

        /// <summary>
        /// Returns false when the backup of the document did not fit its area; the image is written either way.
        /// </summary>
        public override bool WriteSSD(IDocument Doc, ControlUnit CU, bool fordownload, StringConverter theStringConverter, Convention theConvention, bool fRenumberInterlockingId)
        {
            bool backupFits = base.WriteSSD(Doc, CU, fordownload, theStringConverter, theConvention, fRenumberInterlockingId);

            PutAlgorithms(Algorithms, ref _SSD.System.Algorithms, theStringConverter);
            PutAlarmPoints(theStringConverter, ref _SSD.AlarmPoints);
            // After PutAlarmPoints: pre-alarm points take the SSD index of their alarm point.
            UpdatePreAlarmPointSSDIndexes(PreAlarmPoints);
            PutExternalFaults(ExternalFaults, theStringConverter, ref _SSD.ExternalFaults);
            PutTechnicalWarnings(TechnicalWarnings, theStringConverter, ref _SSD.TechnicalWarnings);
            PutInputs(Inputs, ref _SSD.Inputs);
            PutOutputSignalPeriods(OutputSignalPeriods, ref _SSD.OutputSignalPeriods);
            PutOutputGroups(ref _SSD.ControlGroups, _SSD.ControlGroupExpressions, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings);
            PutOutputs(Outputs, _AllTimeChannels, _AllExternalFaults, _AllTechnicalWarnings, ref _SSD.Outputs, ref _SSD.ControlExpressions);
            PutHaspId(_ControlUnit.HaspId, ref _SSD.DownloadInformation);

            for (int l = 0; l < _Document.Constants.NumberOfLoopsPerControlUnit; l++)
            {
                PutLoop(_ControlUnit.Loops[l], ref _SSD.Loops[l]);
            }
            // Every control unit slot is cleared first, then the units of the document are marked.
            for (uint i = 0; i < _Document.Constants.MaxNumberOfControlUnits; i++)
            {
                SetControlUnitType(i, ref _SSD.System.ControlUnits, 0);
            }
            foreach (ControlUnit controlUnit in _Document.ControlUnits)
            {
                SetControlUnitType(controlUnit.Id, ref _SSD.System.ControlUnits, 1);
            }
            PutSystem(ref _SSD.System, ref _SSD.LCDBottomRow.Text, _Document.FireAlarmSystem,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedAlarmTransmitterInput) != 0,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedFaultTransmitterInput) != 0,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedExtinguishingInput) != 0,
                _Document.GetNumberOfInputs((int)Input.TypeActivatedVentilationInput) != 0,
                theStringConverter);
            PutTwoZoneDependency(_Document.FireAlarmSystem.TwoZoneDependencies, ref _SSD.System.ZoneDependency);
            PutZoneGroups(_Document.FireAlarmSystem.ZoneGroups, ref _SSD.System.ZoneGroups);
            PutZones(_Document.Zones, ref _SSD.Zones);
            PutUserData(theStringConverter, _Document.FireAlarmSystem.UserDataList, ref _SSD.System.Users);
            PutDownloadInformation(_Document, _ControlUnit, theStringConverter, ref _SSD.H5A4String.Text, ref _SSD.DownloadInformation);
            PutEBLWinData(_Document, _ControlUnit, ref _SSD.EBLWinData);
            PutControlUnit(_ControlUnit, theStringConverter, ref _SSD.ControlUnit);
            PutTimeChannels(InternalTimeChannels, ref _SSD.System.TimeChannels);
            // Holidays already past on the day of writing are left out, so the image can change from
            // one day to the next.
            PutNationalHolidays(_Document.GetUpToDateList(_Document.Constants.MaxNumberOfNationalHolidays, DateTime.Now), ref _SSD.System.NationalHolidays);
            PutInterlockingCombinations(InterlockingCombinations, theStringConverter, ref _SSD.Interlockings);
            PutExpansionBoards(_ControlUnit.ExpansionBoards, ref _SSD.ExpansionBoards);
            PutIOMatrixBoards(_ControlUnit, ref _SSD.ExpansionBoards);
            PutDisplayUnits(_ControlUnit.DisplayUnits, ref _SSD.DisplayUnits.Units);
            PutVersion(global::BRARINIA.ZENRELIA.G3.SSDConstants.VersionEBLOne_V3_1_0, ref _SSD.Version);
            PutConvention((ushort)theConvention.SSDConstant, ref _SSD.Convention);
            PutZoneAddressTechnicalNumberTables(AlarmPoints, _ControlUnit, ref _SSD.ZoneAddressTechNoTable.ZAtoTN, ref _SSD.ZoneAddressTechNoTable.ZoneAddressSize, ref _SSD.ZoneAddressTechNoTable.TNtoZA, ref _SSD.ZoneAddressTechNoTable.TechnicalNumberSize);
            if (DownloadSSDBackup)
            {
                // A backup larger than the backup area is left out; the caller learns it from the
                // result, and the rest of the image is still written and checksummed.
                byte[] backup = _Document.Zip(_ControlUnit);
                if (backup.Length <= _SSD.Data.Length)
                    PutBackupData(backup, ref _SSD.Data);
                else
                    backupFits = false;
            }

            // The checksum covers every byte but the last two, the checksum field itself, so it is
            // the last thing written.
            byte[] data = _SSD.ToBytes();
            SetChecksum(ComputeChecksum(data, 0, data.Length - 2), ref _SSD.checksum);
            return backupFits;
        }
    }
}
