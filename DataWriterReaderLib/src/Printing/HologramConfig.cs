/*
 * Serializable printer setting that records whether the card printer has a hologram, true unless
 * changed, plus a HologramPrinter string that stays null until set.
 */
using System;
using System.Drawing.Printing;
using System.Reflection;
using libprintingmanager;

namespace DataWriterReaderLib.Printing
{
    [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class HologramConfig
    {
        public HologramConfig()
        {
            CardPrinterHasHologram = true;
        }

        public bool CardPrinterHasHologram { get; set; }

        public string HologramPrinter { get; set; }
    }
}
