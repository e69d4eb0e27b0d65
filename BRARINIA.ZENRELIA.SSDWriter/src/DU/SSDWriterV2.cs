/*
 * Fills a DisplayUnitSSD from a DisplayUnit model in a fixed order: size and version, unit type
 * and buzzer flag, selector functions, encoded free texts, and finally a CRC16 checksum. PutTexts
 * picks the packed or plain free-text writer according to the string converter and copies its
 * bytes to the start of TextData. The checksum comes last because it is taken over the serialized
 * bytes after every other field is set.
 */
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
    using Common;
    using Data.Units;
    using SSD.DisplayUnit;
    using UnicodeCharacterTable;

    public class SSDWriterV2
    {
        public SSDWriterV2() { }
        public void PutDisplayUnit(
            DisplayUnitSSD ssd,
            DisplayUnit du,
            StringConverter sc)
        {
            ssd.Size = 14155;
            ssd.Version = 1;
            ssd.TypeOfUnit = (ushort)du.SSDType;
            ssd.BuzzerDisabled = du.BuzzerDisabled;
            PutSelectors(ssd, du);
            PutTexts(ssd, du, sc);
            var b = ssd.ToBytes();
            // The CRC covers every byte except the final two, so any field changed after this line
            // leaves the checksum stale.
            ssd._Checksum = Tools.CRC16(b, 0, b.Length - 2);
        }

        static void PutTexts(
            DisplayUnitSSD ssd,
            DisplayUnit du,
            StringConverter sc)
        {
            IDUSSDFreeTextWriter writer = null;
            // Packed output uses word codes; otherwise the plain writer is chosen.
            if (sc.IsPackedForDisplayUnits)
            {
                writer = new DUSSDPackedFreeTextWriter(sc);
            }
            else
            {
                writer = new DUSSDFreeTextWriter(sc);
            }
            foreach (var t in du.Texts)
            {
                // Empty texts are skipped, and zone texts go through the two-argument overload.
                if (!t.IsEmpty)
                {
                    if (t.IsZoneText)
                    {
                        writer.AddText(t.Text, (int)t.Zone);
                    }
                    else
                    {
                        writer.AddText(t.Text, (int)t.Zone, (int)t.Address);
                    }
                }
            }
            // Array.CopyTo throws if the encoded bytes are longer than TextData, while shorter
            // output leaves the rest of TextData unchanged.
            writer.GetData().CopyTo(ssd.TextData, 0);
        }

        /// <summary>
        /// Maps the i-th presentation interval into Functions[i], setting the selector and only the
        /// zone, address or control-unit fields that selector uses; other fields keep their old
        /// values. A selector value not listed leaves the slot unchanged, but i still advances so
        /// that later intervals keep their positions.
        /// </summary>
        static void PutSelectors(
            DisplayUnitSSD ssd,
            DisplayUnit du)
        {
            int i = 0;
            foreach (var d in du.SelectiveAlarmPresentationIntervals)
            {
                switch (d.SelectorFunction)
                {
                    case DisplayUnitSelectorFunction.Inhibit:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.CU_INHIBIT;
                        break;
                    case DisplayUnitSelectorFunction.CU1:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.CU_1;
                        ssd.Functions[i].ControlUnit = (ushort)d.CU1;
                        break;
                    case DisplayUnitSelectorFunction.CU1_CU2:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.CU_1_2;
                        ssd.Functions[i].FromControlUnit = (ushort)d.CU1;
                        ssd.Functions[i].ToControlUnit = (ushort)d.CU2;
                        break;
                    case DisplayUnitSelectorFunction.Z1:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.Z_1;
                        ssd.Functions[i].Zone = (ushort)d.Z1;
                        break;
                    case DisplayUnitSelectorFunction.Z1_Z2:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.Z_1_2;
                        ssd.Functions[i].FromZone = (ushort)d.Z1;
                        ssd.Functions[i].ToZone = (ushort)d.Z2;
                        break;
                    case DisplayUnitSelectorFunction.Z1_A1:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.Z_1_A_1;
                        ssd.Functions[i].Zone = (ushort)d.Z1;
                        ssd.Functions[i].Address = (ushort)d.A1;
                        break;
                    case DisplayUnitSelectorFunction.Z1_A1_Z2_A2:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.Z_1_A_1_2_A_2;
                        ssd.Functions[i].FromZone = (ushort)d.Z1;
                        ssd.Functions[i].FromAddress = (ushort)d.A1;
                        ssd.Functions[i].ToZone = (ushort)d.Z2;
                        ssd.Functions[i].ToAddress = (ushort)d.A2;
                        break;
                    case DisplayUnitSelectorFunction.All:
                        ssd.Functions[i].Selector = SSD.DisplayUnit.eSelector.All;
                        break;
                }
                i++;
            }
        }
    }
}
