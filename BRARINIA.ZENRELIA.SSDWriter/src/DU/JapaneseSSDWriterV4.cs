/*
 * Fills display-unit SSD structures for two kinds of display unit. Sub-panel texts and free texts
 * are converted with the Japanese display-unit converter. Header, network and system name fields
 * use the default display-unit converter. Each PutDisplayUnit sets the fixed size and version,
 * writes the fields and only then computes a CRC16 over the serialized image, leaving out the last
 * four bytes. For the V2_11 unit, the data checksum is taken before the image may be marked not to
 * download, and the transfer checksum after, so the two values can differ.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Collections.Generic;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
    public class JapaneseSSDWriterV4 : SSDWriterV4
    {
        public JapaneseSSDWriterV4()
        {
        }

        /// <summary>
        /// Sub-panels are written by position. A fan control sub-panel also copies the enhanced and
        /// activation flags from the document's fan controller. If no controller is found, those
        /// fields are left as they were.
        /// </summary>
        public override void PutDisplayUnit(IDocument doc, SSD.DisplayUnit.V3.DisplayUnitSSD ssd, DisplayUnit5054GeneralControlPanel du)
        {
            DisplayUnitStringConverter defCnv = new DisplayUnitStringConverter("");
            JapaneseDisplayUnitStringConverter japCnv = new JapaneseDisplayUnitStringConverter("");

            ssd.Size = 0x60C9;
            ssd.Version = 2;
            ssd.TypeOfUnit = (ushort)du.SSDType;

            PutString(defCnv, du.Header, ref ssd.GeneralControlPanel.Header.Text, 40, false);

            ssd.UseDHCP = du.UseDHCP;
            // The device name and the service host name are cut to 16 characters before padding,
            // so their 16-byte fields are not overrun.
            string theDeviceName = (du.DeviceName.Length>16)? du.DeviceName.Substring(0,16):du.DeviceName;
            PutString(defCnv, theDeviceName, ref ssd.NetworkSetting.DeviceName, 16, true);
            PutString(defCnv, du.IPAddress, ref ssd.NetworkSetting.IPAddress, 16, true);
            PutString(defCnv, du.Netmask, ref ssd.NetworkSetting.Netmask, 16, true);
            PutString(defCnv, du.Gateway, ref ssd.NetworkSetting.Gateway, 16, true);
            string theHostName = (du.EBLServiceSettings.HostName.Length>16)? du.EBLServiceSettings.HostName.Substring(0,16):du.EBLServiceSettings.HostName;
            PutString(defCnv, theHostName, ref ssd.NetworkSetting.ServerIPAddress, 16, true);
            ssd.NetworkSetting.ServerPort = (ushort)du.EBLServiceSettings.Port;

            for (int i = 0; i < du.SubPanels.Count; ++i)
            {
                ssd.GeneralControlPanel.SubPanels[i].Type = (ushort)du.SubPanels[i].Type;
                PutString(japCnv, du.SubPanels[i].Header, ref ssd.GeneralControlPanel.SubPanels[i].Header.Text, 20, false);
                PutString(japCnv, du.SubPanels[i].CustomText, ref ssd.GeneralControlPanel.SubPanels[i].CustomText.Text, 40, false);
                if (du.SubPanels[i].Type == eSubPanel.FanControl)
                {
                    IFanController fanController = doc.FindFanController((int)du.SubPanels[i].SubPanelFanControl.SystemGlobalFanControlId);
                    if (fanController != null)
                    {
                        ssd.GeneralControlPanel.SubPanels[i].Enhanced = (fanController.EnhancedFanControl);
                        ssd.GeneralControlPanel.SubPanels[i].NormallyRunning = (fanController.Activation);
                    }
                }
            }

            ssd.GeneralControlPanel.ChangeCounter = (byte)du.ChangeCounter;
            byte[] b = ssd.ToBytes();
            // The checksum is computed last so it covers every field written above. The same value
            // goes into both checksum fields.
            ssd._TransferChecksum = ssd._DataChecksum = Tools.CRC16(b, 0, b.Length - 4);
        }

        /// <summary>
        /// Selectors, texts, system times, the system name, the default image and network settings
        /// are written before either checksum is computed.
        /// </summary>
        public override void PutDisplayUnit(IDocument doc, SSD.DisplayUnit.V3.DisplayUnitSSD ssd, DisplayUnit5054_V2_11 du, bool fDoNotDownloadImage)
        {
            DisplayUnitStringConverter defCnv = new DisplayUnitStringConverter("");
            JapaneseDisplayUnitStringConverter japCnv = new JapaneseDisplayUnitStringConverter("");

            ssd.Size = 0x60C9;
            ssd.Version = 2;
            ssd.TypeOfUnit = (ushort)du.SSDType;
            ssd.BuzzerDisabled = du.BuzzerDisabled;

            PutSelectors(ssd, du);
            PutTexts(ssd, du, japCnv);

            ssd.System.AlertAcknowledgeTime = (ushort)doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime;
            ssd.System.AlertInvestigationTime = (ushort)doc.FireAlarmSystem.AlertAnnunciationInvestigationTime;
            PutString(defCnv, doc.FireAlarmSystem.Name, ref ssd.SystemName.Text, 40, true);

            // Any validation result other than OK writes an empty image, so ImageSize becomes 0.
            EBLSystem.DUImageData img = EBLSystem.ValidateAndGetDUImage(doc.FireAlarmSystem.DisplayUnitDefaultImage);
            if (img.Result == EBLSystem.DUImageValidateResult.OK)
                PutImageData(ssd, img.Image.ToByteArray());
            else
                PutImageData(ssd, new byte[0]);

            ssd.UseDHCP = du.UseDHCP;
            string theDeviceName = (du.DeviceName.Length>16)? du.DeviceName.Substring(0,16):du.DeviceName;
            PutString(defCnv, theDeviceName, ref ssd.NetworkSetting.DeviceName, 16, true);
            PutString(defCnv, du.IPAddress, ref ssd.NetworkSetting.IPAddress, 16, true);
            PutString(defCnv, du.Netmask, ref ssd.NetworkSetting.Netmask, 16, true);
            PutString(defCnv, du.Gateway, ref ssd.NetworkSetting.Gateway, 16, true);
            PutString(defCnv, du.ServerIPAddress, ref ssd.NetworkSetting.ServerIPAddress, 16, true);
            // The port text is parsed as uint and then truncated, so "70000" is stored as 4464.
            ssd.NetworkSetting.ServerPort = (ushort)uint.Parse(du.ServerPort);
            byte[] b = ssd.ToBytes();
            // The data checksum is taken before DoNotDownload, so it covers the image as written.
            ssd._DataChecksum = Tools.CRC16(b, 0, b.Length - 4);

            if (fDoNotDownloadImage)
                ssd.DefaultImage.DoNotDownload();

            // Serializes again so the transfer checksum reflects any change made by DoNotDownload.
            b = ssd.ToBytes();
            ssd._TransferChecksum = Tools.CRC16(b, 0, b.Length - 4);

            Debug.Debug.WriteLine(String.Format("Generating SSD, DataChecksum = {0:X8}",
                                                ssd._DataChecksum), "PutDisplayUnit");
            Debug.Debug.WriteLine(String.Format("Generating SSD, TransferChecksum = {0:X8}",
                                                ssd._TransferChecksum), "PutDisplayUnit");
        }

        /// <summary>
        /// Save all displayed SA texts to SSD DU so the data will appear properly formatted in the DU
        /// </summary>
        static void PutTexts(SSD.DisplayUnit.V3.DisplayUnitSSD ssd, DisplayUnit5054_V2_11 du, StringConverter sc)
        {
            // A packed writer is used when the converter reports IsPackedForDisplayUnits.
            // Otherwise the plain writer is used.
            IDUSSDFreeTextWriter writer = null;
            if (sc.IsPackedForDisplayUnits)
            {
                writer = new DUSSDPackedFreeTextWriter(sc);
            }
            else
            {
                writer = new DUSSDFreeTextWriter(sc);
            }

            foreach (TextRecord tr in du.Texts)
            {
                // Empty records are skipped. Zone texts are keyed by zone alone, and other texts
                // by zone and address.
                if (!tr.IsEmpty)
                {
                    if (tr.IsZoneText)
                        writer.AddText(tr.Text, (int)tr.Zone);
                    else
                        writer.AddText(tr.Text, (int)tr.Zone, (int)tr.Address);
                }
            }

            // CopyTo throws if the collected data is longer than TextData.
            writer.GetData().CopyTo(ssd.TextData, 0);
        }

        /// <summary>
        /// Selectors fill Functions by position. An unrecognised function leaves its slot unchanged
        /// but still advances the index. Zone, address and control unit numbers are truncated to
        /// ushort.
        /// </summary>
        static void PutSelectors(SSD.DisplayUnit.V3.DisplayUnitSSD ssd, DisplayUnit5054_V2_11 du)
        {
            int i = 0;
            foreach (DisplayUnitSelector s in du.SelectiveAlarmPresentationIntervals)
            {
                switch (s.SelectorFunction)
                {
                    case DisplayUnitSelectorFunction.kNone:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.None;
                        break;
                    case DisplayUnitSelectorFunction.kCU:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.CU;
                        ssd.Functions[i].ControlUnit = (ushort)s.CU1;
                        break;
                    case DisplayUnitSelectorFunction.kCURange:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.CURange;
                        ssd.Functions[i].FromControlUnit = (ushort)s.CU1;
                        ssd.Functions[i].ToControlUnit = (ushort)s.CU2;
                        break;
                    case DisplayUnitSelectorFunction.kZone:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.Zone;
                        ssd.Functions[i].Zone = (ushort)s.Z1;
                        break;
                    case DisplayUnitSelectorFunction.kZoneRange:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.ZoneRange;
                        ssd.Functions[i].FromZone = (ushort)s.Z1;
                        ssd.Functions[i].ToZone = (ushort)s.Z2;
                        break;
                    case DisplayUnitSelectorFunction.kAddress:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.ZoneAddress;
                        ssd.Functions[i].Zone = (ushort)s.Z1;
                        ssd.Functions[i].Address = (ushort)s.A1;
                        break;
                    case DisplayUnitSelectorFunction.kAddressRange:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.ZoneAddressRange;
                        ssd.Functions[i].FromZone = (ushort)s.Z1;
                        ssd.Functions[i].FromAddress = (ushort)s.A1;
                        ssd.Functions[i].ToZone = (ushort)s.Z2;
                        ssd.Functions[i].ToAddress = (ushort)s.A2;
                        break;
                    case DisplayUnitSelectorFunction.kAnyError:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.V3.eSelector.AnyError;
                        break;
                    default:
                        break;
                }
                ++i;
            }
        }


        /// <summary>
        /// Only the first carriage return is removed. With padding, spaces are added until the
        /// length reaches Max, so "AB" with Max 4 becomes "AB  ". Longer text is not cut here, and
        /// CopyTo throws if the converted bytes exceed Dest.
        /// </summary>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
            int i = S.IndexOf('\r');
            if (i >= 0)
                S = S.Remove(i, 1);

            if (fPadWithBlanks)
                for (; S.Length < Max; S += " ")
                    ;
            SC.ToControlUnitString(S).CopyTo(Dest, 0);
        }

        /// <summary>
        /// A null array leaves the image fields untouched. The length is stored truncated to
        /// ushort.
        /// </summary>
        protected void PutImageData(SSD.DisplayUnit.V3.DisplayUnitSSD ssd, byte[] ImageData)
        {
            if (ImageData != null)
            {
                ssd.DefaultImage.ImageSize = (ushort)ImageData.Length;
                ImageData.CopyTo(ssd.DefaultImage.Image, 0);
            }
        }

    }
}
