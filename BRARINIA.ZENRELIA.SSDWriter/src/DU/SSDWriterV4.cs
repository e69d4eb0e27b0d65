/*
 * Fills a display unit SSD record whose version field is 2, in one of two ways. The first overload
 * handles a general control panel unit: header, network settings, and sub-panels with fan
 * controller data looked up in the document. The second handles a standard display unit:
 * selectors, free texts, alert times, system name, default image and network settings. Both encode
 * strings with a DisplayUnitStringConverter built from an empty string, and both finish with CRC16
 * checksums over every serialized byte except the last four. The standard overload takes the data
 * checksum before the image may be marked not to download and the transfer checksum after; the
 * control panel overload stores one value in both.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD.DisplayUnit.V3;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
  public class SSDWriterV4
  {
      /// <summary>
      /// This overload writes no selectors, texts, image or system name. The header and sub-panel
      /// texts are written without padding, so bytes past the converted text keep their prior
      /// contents.
      /// </summary>
      public virtual void PutDisplayUnit(IDocument doc, DisplayUnitSSD ssd, DisplayUnit5054GeneralControlPanel du)
        {
            DisplayUnitStringConverter sc = new DisplayUnitStringConverter(string.Empty);
            ssd.Size = (ushort) 24777;
            ssd.Version = (ushort) 2;
            ssd.TypeOfUnit = (ushort) du.SSDType;
            this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.Header, ref ssd.GeneralControlPanel.Header.Text, 40, false);
            ssd.UseDHCP = du.UseDHCP;
            // DeviceName and the service host name are cut to 16 characters here; the other network
            // strings are passed through at full length, and each field holds 16 characters.
            string deviceName = du.DeviceName.Length > 16 ? du.DeviceName.Substring(0, 16) : du.DeviceName;
            // The cut host name is written into the ServerIPAddress field. The port is taken from
            // the service settings as a number, so unlike the other overload nothing is parsed.
            string hostName = du.EBLServiceSettings.HostName.Length > 16 ? du.EBLServiceSettings.HostName.Substring(0, 16) : du.EBLServiceSettings.HostName;
            this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, deviceName, ref ssd.NetworkSetting.DeviceName, 16, true);
            this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.IPAddress, ref ssd.NetworkSetting.IPAddress, 16, true);
            this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.Netmask, ref ssd.NetworkSetting.Netmask, 16, true);
            this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.Gateway, ref ssd.NetworkSetting.Gateway, 16, true);
            this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, hostName, ref ssd.NetworkSetting.ServerIPAddress, 16, true);
            ssd.NetworkSetting.ServerPort = (ushort) du.EBLServiceSettings.Port;
            // Sub-panel i is written to slot i, and the loop runs to du.SubPanels.Count, so the
            // record needs at least that many sub-panel slots.
            for (int index = 0; index < du.SubPanels.Count; ++index)
            {
                ssd.GeneralControlPanel.SubPanels[index].Type = (ushort) du.SubPanels[index].Type;
                this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.SubPanels[index].Header, ref ssd.GeneralControlPanel.SubPanels[index].Header.Text, 20, false);
                this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.SubPanels[index].CustomText, ref ssd.GeneralControlPanel.SubPanels[index].CustomText.Text, 40, false);
                if (du.SubPanels[index].Type == eSubPanel.SubPanelFanControl)
                {
                    // Fan data is copied only for fan control sub-panels whose controller id is
                    // found in the document; when FindFanController returns null, Enhanced and
                    // NormallyRunning keep their prior values.
                    IFanController fanController = doc.FindFanController((int) du.SubPanels[index].SubPanelFanControl.SystemGlobalFanControlId);
                    if (fanController != null)
                    {
                        ssd.GeneralControlPanel.SubPanels[index].Enhanced = fanController.EnhancedFanControl;
                        ssd.GeneralControlPanel.SubPanels[index].NormallyRunning = fanController.Activation;
                    }
                }
            }
            // The byte cast keeps only the low 8 bits in an unchecked context, so a counter of 257
            // is stored as 1.
            ssd.GeneralControlPanel.ChangeCounter = (byte) du.ChangeCounter;
            // Both checksums receive the same CRC, computed after every other field is set, so a
            // field assigned later would not be covered.
            ssd._TransferChecksum = ssd._DataChecksum = Tools.CRC16(ssd.ToBytes(), 0, ssd.ToBytes().Length - 4);
        }

      /// <summary>
      /// fDoNotDownloadImage does not change what is written into the record's fields; it only acts
      /// between the two checksum computations at the end.
      /// </summary>
      public virtual void PutDisplayUnit(IDocument doc, DisplayUnitSSD ssd, DisplayUnit5054_V2_11 du, bool fDoNotDownloadImage)
        {
          DisplayUnitStringConverter sc = new DisplayUnitStringConverter(string.Empty);
          ssd.Size = (ushort) 24777;
          ssd.Version = (ushort) 2;
          ssd.TypeOfUnit = (ushort) du.SSDType;
          ssd.BuzzerDisabled = du.BuzzerDisabled;
          ssd.ActivateBuzzerOnFault = du.ActivateBuzzerOnFault;
          ssd.SupressStandbyList = du.SupressStandbyList;
          PutSelectors(ssd, du);
          PutTexts(ssd, du, sc);
          ssd.System.AlertAcknowledgeTime = (ushort) doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime;
          ssd.System.AlertInvestigationTime = (ushort) doc.FireAlarmSystem.AlertAnnunciationInvestigationTime;
          this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, doc.FireAlarmSystem.Name, ref ssd.SystemName.Text, 40, true);
          // If the image fails validation, an empty array is written, so ImageSize becomes 0 and
          // no image bytes are copied.
          EBLSystem.DUImageData duImage = EBLSystem.ValidateAndGetDUImage(doc.FireAlarmSystem.DisplayUnitDefaultImage);
          if (duImage.Result == EBLSystem.DUImageValidateResult.OK)
            this.PutImageData(ssd, duImage.Image.ToByteArray());
          else
            this.PutImageData(ssd, new byte[0]);
          ssd.UseDHCP = du.UseDHCP;
          // As in the control panel overload, only DeviceName is cut to 16 characters; the other
          // network strings are padded but not cut.
          string deviceName = du.DeviceName.Length > 16 ? du.DeviceName.Substring(0, 16) : du.DeviceName;
          this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, deviceName, ref ssd.NetworkSetting.DeviceName, 16, true);
          this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.IPAddress, ref ssd.NetworkSetting.IPAddress, 16, true);
          this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.Netmask, ref ssd.NetworkSetting.Netmask, 16, true);
          this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.Gateway, ref ssd.NetworkSetting.Gateway, 16, true);
          this.PutString((BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter) sc, du.ServerIPAddress, ref ssd.NetworkSetting.ServerIPAddress, 16, true);
          // ServerPort must parse as an unsigned integer or uint.Parse throws; the ushort cast
          // keeps the low 16 bits in an unchecked context.
          ssd.NetworkSetting.ServerPort = (ushort) uint.Parse(du.ServerPort);
          // The data checksum is taken while the record still holds the image as written above.
          // DoNotDownload then acts on the image part of the record, and the transfer checksum is
          // computed over the record as it stands after that call. The order of these three steps
          // therefore fixes which state each checksum reflects.
          ssd._DataChecksum = Tools.CRC16(ssd.ToBytes(), 0, ssd.ToBytes().Length - 4);
          if (fDoNotDownloadImage)
            ssd.DefaultImage.DoNotDownload();
          ssd._TransferChecksum = Tools.CRC16(ssd.ToBytes(), 0, ssd.ToBytes().Length - 4);
          // Both checksums are logged as eight-digit uppercase hexadecimal.
          Debug.WriteLine(string.Format("Generating SSD, DataChecksum = {0:X8}", (object) ssd._DataChecksum), "Debug", "PutDisplayUnit");
          Debug.WriteLine(string.Format("Generating SSD, TransferChecksum = {0:X8}", (object) ssd._TransferChecksum), "Debug", "PutDisplayUnit");
        }

        /// <summary>
        /// Packed or plain text writer is chosen by the converter's flag; empty records are
        /// skipped, zone texts are keyed by zone alone and the rest by zone and address, and the
        /// output is copied into TextData from offset zero.
        /// </summary>
        private static void PutTexts(DisplayUnitSSD ssd, DisplayUnit5054_V2_11 du, StringConverter sc)
        {
          IDUSSDFreeTextWriter idussdFreeTextWriter = sc.IsPackedForDisplayUnits ? (IDUSSDFreeTextWriter) new DUSSDPackedFreeTextWriter(sc) : (IDUSSDFreeTextWriter) new DUSSDFreeTextWriter(sc);
          foreach (TextRecord text in du.Texts)
          {
            if (!text.IsEmpty)
            {
              if (text.IsZoneText)
                idussdFreeTextWriter.AddText(text.Text, (int) text.Zone);
              else
                idussdFreeTextWriter.AddText(text.Text, (int) text.Zone, (int) text.Address);
            }
          }
          idussdFreeTextWriter.GetData().CopyTo((Array) ssd.TextData, 0);
        }

      /// <summary>
      /// Slot index follows source order and advances even when no case matches; only the fields
      /// used by each selector type are written, the others keep their prior values.
      /// </summary>
      private static void PutSelectors(DisplayUnitSSD ssd, DisplayUnit5054_V2_11 du)
      {
          int index = 0;
          foreach (DisplayUnitSelector presentationInterval in du.SelectiveAlarmPresentationIntervals)
          {
              switch (presentationInterval.SelectorFunction)
              {
                  case DisplayUnitSelectorFunction.NotUsed:
                      ssd.Functions[index].Selector = eSelector.NotUsed;
                      break;
                  case DisplayUnitSelectorFunction.SingleCU:
                      ssd.Functions[index].Selector = eSelector.CU;
                      ssd.Functions[index].ControlUnit = (ushort)presentationInterval.CU1;
                      break;
                  case DisplayUnitSelectorFunction.CURange:
                      ssd.Functions[index].Selector = eSelector.CURange;
                      ssd.Functions[index].FromControlUnit = (ushort)presentationInterval.CU1;
                      ssd.Functions[index].ToControlUnit = (ushort)presentationInterval.CU2;
                      break;
                  case DisplayUnitSelectorFunction.SingleZone:
                      ssd.Functions[index].Selector = eSelector.Zone;
                      ssd.Functions[index].Zone = (ushort)presentationInterval.Z1;
                      break;
                  case DisplayUnitSelectorFunction.ZoneRange:
                      ssd.Functions[index].Selector = eSelector.ZoneRange;
                      ssd.Functions[index].FromZone = (ushort)presentationInterval.Z1;
                      ssd.Functions[index].ToZone = (ushort)presentationInterval.Z2;
                      break;
                  case DisplayUnitSelectorFunction.ZoneAndAddress:
                      ssd.Functions[index].Selector = eSelector.ZoneAndAddress;
                      ssd.Functions[index].Zone = (ushort)presentationInterval.Z1;
                      ssd.Functions[index].Address = (ushort)presentationInterval.A1;
                      break;
                  case DisplayUnitSelectorFunction.ZoneAndAddressRange:
                      ssd.Functions[index].Selector = eSelector.ZoneAndAddressRange;
                      ssd.Functions[index].FromZone = (ushort)presentationInterval.Z1;
                      ssd.Functions[index].FromAddress = (ushort)presentationInterval.A1;
                      ssd.Functions[index].ToZone = (ushort)presentationInterval.Z2;
                      ssd.Functions[index].ToAddress = (ushort)presentationInterval.A2;
                      break;
                  case DisplayUnitSelectorFunction.AnyAlarm:
                      ssd.Functions[index].Selector = eSelector.AnyAlarm;
                      break;
              }
              ++index;
          }
      }

        /// <summary>
        /// Only the first carriage return is removed before padding: "A\r\nB" becomes "A\nB", while
        /// "A\r\rB" keeps one '\r'. Padding and copying then follow the same rules: spaces up to
        /// Max, no cutting, and CopyTo throws if the converted bytes exceed Dest.
        /// </summary>
        protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
        {
          int num = S.IndexOf('\r');
          if (num >= 0)
            S = S.Remove(num, 1);
          if (fPadWithBlanks)
          {
            while (S.Length < Max)
              S += " ";
          }
          SC.ToControlUnitString(S).CopyTo((Array) Dest, 0);
        }

      /// <summary>
      /// A null array leaves the image fields untouched; otherwise ImageSize takes the array length
      /// as a ushort and the bytes are copied from the start of the image buffer.
      /// </summary>
      protected void PutImageData(DisplayUnitSSD ssd, byte[] ImageData)
      {
          if (ImageData == null)
              return;
          ssd.DefaultImage.ImageSize = (ushort)ImageData.Length;
          ImageData.CopyTo((Array)ssd.DefaultImage.Image, 0);
      }
  }
}
