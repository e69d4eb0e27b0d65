/*
 * Keeps a table of quiescent and active consumption figures for each unit type, starting from
 * built-in defaults and persisting them as XML in the application's local data folder. The
 * constructor creates an empty ConsumptionValueData and fills every entry from defaults. LoadXML
 * replaces that data with the file's contents, then fills in only the entries the file left null.
 * If anything in the load throws, it keeps the current data, fills gaps and writes the file back.
 * SaveXML serializes whatever Data currently holds, and ConsumptionUnit is the per-entry record
 * that is written, read and compared.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.IO;
using System.Xml.Serialization;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Holds one ConsumptionValueData object behind Data; call LoadXML after construction to pick
    /// up saved figures, since the constructor alone only yields defaults.
    /// </summary>
    public class ConsumptionValues
    {
        /// <summary>
        /// Default quiescent/active pairs per unit type. Being const, these values are compiled
        /// into any code that references them, so changing one needs that code rebuilt too.
        /// </summary>
        public const float QuiescentConsumptionEBL128 = 109;
        public const float ActiveConsumptionEBL128 = 125;

        public const float QuiescentConsumptionEBLOne = 110;
        public const float ActiveConsumptionEBLOne = 240;

        public const float QuiescentConsumptionEBLG3MB = 179;
        public const float ActiveConsumptionEBLG3MB = 214;
        public const float QuiescentConsumptionEBLG3MMI = 51;
        public const float ActiveConsumptionEBLG3MMI = 76;
        public const float QuiescentConsumptionEBLG3Printer = 23;
        public const float ActiveConsumptionEBLG3Printer = 22;

        public const float QuiescentConsumptionTLON = 5;
        public const float ActiveConsumptionTLON = 5;

        public const float QuiescentConsumptionWebserver = 60;
        public const float ActiveConsumptionWebserver = 65;

        public const float QuiescentConsumptionGateway5088 = 75;
        public const float ActiveConsumptionGateway5088 = 75;

        public const float QuiescentConsumptionDET4580 = 15;
        public const float ActiveConsumptionDET4580 = 15;

        public const float QuiescentConsumptionDETLineR = 3;
        public const float ActiveConsumptionDETLineR = 30;

        /// <summary>
        /// This is the only fractional default; the f suffix is needed because a bare .5 is a
        /// double and will not convert implicitly to a float const.
        /// </summary>
        public const float QuiescentConsumptionDETLineC = .5f;
        public const float ActiveConsumptionDETLineC = 30;

        public const float QuiescentConsumptionRE4581 = 15;
        public const float ActiveConsumptionRE4581 = 15;

        public const float QuiescentConsumptionGFBP4583 = 15;
        public const float ActiveConsumptionGFPB4583 = 15;

        public const float QuiescentConsumptionAAU = 37;
        public const float ActiveConsumptionAAU = 60;

        public const float QuiescentConsumptionEPU = 37;
        public const float ActiveConsumptionEPU = 68;

        public const float QuiescentConsumptionFBP = 37;
        public const float ActiveConsumptionFBP = 68;

        public const float QuiescentConsumptionFBPPrinter = 5;
        public const float ActiveConsumptionFBPPrinter = 5;

        public const float QuiescentConsumptionGermanControlPanel = 25;
        public const float ActiveConsumptionGermanControlPanel = 60;

        public const float QuiescentConsumptionGermanIndicatingPanel = 35;
        public const float ActiveConsumptionnGermanIndicatingPanel = 100;

        public const float QuiescentConsumptionnGermanControlAndIndicatingPanel = 76;
        public const float ActiveConsumptionGermanControlAndIndicatingPanel = 76;

        public const float QuiescentConsumptionnGermanControlAndIndicatingPanelFATKY = 85;
        public const float ActiveConsumptionGermanControlAndIndicatingPanelFATKY = 199;

        public const float QuiescentConsumptionnGermanControlAndIndicatingPanelFATS = 50;
        public const float ActiveConsumptionGermanControlAndIndicatingPanelFATS = 93;

        public const float QuiescentConsumptionSwissIFAM = 25;
        public const float ActiveConsumptionSwissIFAM = 40;

        public const float QuiescentConsumptionAustrianFBP = 40;
        public const float ActiveConsumptionAustrianFBP = 100;

        public const float QuiescentConsumptionDU5050 = 50;
        public const float ActiveConsumptionDU5050 = 350;

        public const float QuiescentConsumptionEBLG3_5012MB = 130;
        public const float ActiveConsumptionEBLG3_5012MB = 150;
        public const float QuiescentConsumptionEBLG3_5012MMI = 40;
        public const float ActiveConsumptionEBLG3_5012MMI = 100;
        public const float QuiescentConsumptionEBLG3_5012Printer = 25;
        public const float ActiveConsumptionEBLG3_5012Printer = 25;

        /// <summary>
        /// Replaced wholesale by a successful LoadXML, so anything read from Data before loading
        /// refers to the data as it was then.
        /// </summary>
        private ConsumptionValueData _theData;

        public ConsumptionValueData Data
        {
            get { return _theData; }
        }

        /// <summary>
        /// Defaults are filled here so Data is complete even if LoadXML is never called or fails
        /// before deserializing.
        /// </summary>
        public ConsumptionValues()
        {
            _theData = new ConsumptionValueData();
            SetDefaultValues();
        }

        /// <summary>
        /// Fills only entries that are still null, so figures already present, from the file or
        /// earlier, are never overwritten. For example, a loaded EBL128 with QuiescentValue 100
        /// keeps 100, while a missing DU5050 gets 50 and 350. Alternative values are not set here
        /// and stay 0 for every default entry.
        /// </summary>
        private void SetDefaultValues()
        {
            if (_theData.EBL128 == null)
            {
                _theData.EBL128 = new ConsumptionUnit() { Name = "EBL128", QuiescentValue = QuiescentConsumptionEBL128, ActiveValue = ActiveConsumptionEBL128 };
            }

            if (_theData.EBLOne_BASE == null)
            {
                _theData.EBLOne_BASE = new ConsumptionUnit() { Name = "EBLOne_BASE", QuiescentValue = QuiescentConsumptionEBLOne, ActiveValue = ActiveConsumptionEBLOne };
            }

            if (_theData.EBL512G3_BASE == null)
            {
                _theData.EBL512G3_BASE = new ConsumptionUnit() { Name = "EBL512G3_BASE", QuiescentValue = QuiescentConsumptionEBLG3MB, ActiveValue = ActiveConsumptionEBLG3MB };
            }

            if (_theData.EBL512G3_MMI == null)
            {
                _theData.EBL512G3_MMI = new ConsumptionUnit() { Name = "EBL512G3_MMI", QuiescentValue = QuiescentConsumptionEBLG3MMI, ActiveValue = 76 };
            }

            if (_theData.EBL512G3_PRINTER == null)
            {
                _theData.EBL512G3_PRINTER = new ConsumptionUnit() { Name = "EBL512G3_PRINTER", QuiescentValue = QuiescentConsumptionEBLG3Printer, ActiveValue = ActiveConsumptionEBLG3Printer };
            }

            if (_theData.TLON5090 == null)
            {
                _theData.TLON5090 = new ConsumptionUnit() { Name = "TLON5090", QuiescentValue = QuiescentConsumptionTLON, ActiveValue = ActiveConsumptionTLON };
            }

            if (_theData.Webserver == null)
            {
                _theData.Webserver = new ConsumptionUnit() { Name = "Webserver", QuiescentValue = 60, ActiveValue = ActiveConsumptionWebserver };
            }

            if (_theData.Gateway5088 == null)
            {
                _theData.Gateway5088 = new ConsumptionUnit() { Name = "Gateway", QuiescentValue = 75, ActiveValue = 75 };
            }

            if (_theData.DET4580 == null)
            {
                _theData.DET4580 = new ConsumptionUnit() { Name = "DET4580", QuiescentValue = 15, ActiveValue = 15 };
            }

            if (_theData.DETLINE_R == null)
            {
                _theData.DETLINE_R = new ConsumptionUnit() { Name = "DETLINE_R", QuiescentValue = 3, ActiveValue = 30 };
            }

            if (_theData.DETLINE_C == null)
            {
                _theData.DETLINE_C = new ConsumptionUnit() { Name = "DETLINE_C", QuiescentValue = .5f, ActiveValue = 30 };
            }

            if (_theData.RE4581 == null)
            {
                _theData.RE4581 = new ConsumptionUnit() { Name = "RE4581", QuiescentValue = 15, ActiveValue = 15 };
            }

            if (_theData.GFBP4583 == null)
            {
                _theData.GFBP4583 = new ConsumptionUnit() { Name = "GFBP4583", QuiescentValue = 15, ActiveValue = 15 };
            }

            if (_theData.DU5050 == null)
            {
                _theData.DU5050 = new ConsumptionUnit() { Name = "DU5050", QuiescentValue = 50, ActiveValue = ActiveConsumptionDU5050 };
            }

            if (_theData.AAU == null)
            {
                _theData.AAU = new ConsumptionUnit() { Name = "AAU", QuiescentValue = 37, ActiveValue = 60 };
            }

            if (_theData.EPU == null)
            {
                _theData.EPU = new ConsumptionUnit() { Name = "EPU", QuiescentValue = 37, ActiveValue = 68 };
            }

            if (_theData.FBP == null)
            {
                _theData.FBP = new ConsumptionUnit() { Name = "FBP", QuiescentValue = 37, ActiveValue = 68 };
            }

            if (_theData.FBP_Printer == null)
            {
                _theData.FBP_Printer = new ConsumptionUnit() { Name = "FBP_Printer", QuiescentValue = 5, ActiveValue = 5 };
            }

            if (_theData.GermanControlPanel == null)
            {
                _theData.GermanControlPanel = new ConsumptionUnit() { Name = "GermanControlPanel", QuiescentValue = 25, ActiveValue = 60 };
            }

            if (_theData.GermanIndicatingPanel == null)
            {
                _theData.GermanIndicatingPanel = new ConsumptionUnit() { Name = "GermanIndicatingPanel", QuiescentValue = QuiescentConsumptionGermanIndicatingPanel, ActiveValue = 100 };
            }

            if (_theData.GermanControlAndIndicatingPanel == null)
            {
                _theData.GermanControlAndIndicatingPanel = new ConsumptionUnit() { Name = "GermanControlAndIndicatingPanel", QuiescentValue = 76, ActiveValue = 76 };
            }

            if (_theData.GermanControlAndIndicatingPanelFATKY == null)
            {
                _theData.GermanControlAndIndicatingPanelFATKY = new ConsumptionUnit() { Name = "GermanControlAndIndicatingPanelFATKY", QuiescentValue = QuiescentConsumptionnGermanControlAndIndicatingPanelFATKY, ActiveValue = ActiveConsumptionGermanControlAndIndicatingPanelFATKY };
            }

            if (_theData.GermanControlAndIndicatingPanelFATS == null)
            {
                _theData.GermanControlAndIndicatingPanelFATS = new ConsumptionUnit() { Name = "GermanControlAndIndicatingPanelFATS", QuiescentValue = 50, ActiveValue = ActiveConsumptionGermanControlAndIndicatingPanelFATS };
            }

            if (_theData.SwissIFAM == null)
            {
                _theData.SwissIFAM = new ConsumptionUnit() { Name = "SwissIFAM", QuiescentValue = 25, ActiveValue = 40 };
            }

            if (_theData.AustrianFBP == null)
            {
                _theData.AustrianFBP = new ConsumptionUnit() { Name = "AustrianFBP", QuiescentValue = 40, ActiveValue = 100 };
            }

            if (_theData.EBL512G3_5012_BASE == null)
            {
                _theData.EBL512G3_5012_BASE = new ConsumptionUnit() { Name = "EBL512G3_5012_BASE", QuiescentValue = QuiescentConsumptionEBLG3_5012MB, ActiveValue = ActiveConsumptionEBLG3_5012MB };
            }
            if (_theData.EBL512G3_5015_MMI == null)
            {
                _theData.EBL512G3_5015_MMI = new ConsumptionUnit() { Name = "EBL512G3_5012_MMI", QuiescentValue = QuiescentConsumptionEBLG3_5012MMI, ActiveValue = ActiveConsumptionEBLG3_5012MMI };
            }
            if (_theData.EBL512G3_5012_PRINTER == null)
            {
                _theData.EBL512G3_5012_PRINTER = new ConsumptionUnit() { Name = "EBL512G3_5012_PRINTER", QuiescentValue = QuiescentConsumptionEBLG3_5012Printer, ActiveValue = ActiveConsumptionEBLG3_5012Printer };
            }
        }

        /// <summary>
        /// Qualified as System.IO.Path because this private property is itself named Path and would
        /// otherwise hide the class.
        /// </summary>
        private string Path
        {
            get { return System.IO.Path.Combine(Application.Instance.LocalAppDataFolder, "consumptiondata.xml"); }
        }

        /// <summary>
        /// Either ends with Data read from the file plus defaults for missing entries, or, on any
        /// exception in reading, with the previous data plus defaults, written back to the file.
        /// </summary>
        public void LoadXML()
        {
            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(ConsumptionValueData));
                // The reader is disposed when this block exits, including when Deserialize throws,
                // so the file is not left open for the SaveXML in the catch.
                using (TextReader stream = new StreamReader(Path))
                {
                    // The assignment happens only after Deserialize returns, so a malformed file
                    // leaves the existing data untouched.
                    _theData = (ConsumptionValueData)deserializer.Deserialize(stream);
                    // Needed because a file without an element for some entry deserializes with
                    // that entry null, and later code reading Data would then see no value.
                    SetDefaultValues();
                }
            }
            catch (Exception)
            {
                // A missing, unreadable or malformed file ends up here; the constructor's defaults
                // are still in place, so this only adds entries that might be null.
                SetDefaultValues();
                // Overwrites the file with the current data, so an unreadable file is replaced. If
                // this save throws, the exception leaves LoadXML uncaught.
                SaveXML();
            }
        }

        /// <summary>
        /// Writes the whole current data set; unlike LoadXML, any exception here, such as a missing
        /// folder or denied access, goes straight to the caller.
        /// </summary>
        public void SaveXML()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ConsumptionValueData));
            // StreamWriter with a path creates the file or truncates an existing one before
            // anything is written.
            TextWriter stream = new StreamWriter(Path);
            serializer.Serialize(stream, _theData);
            // Close flushes the buffered XML to disk; without it the file can be left empty or cut
            // short.
            stream.Close();
        }
    }

    /// <summary>
    /// One named unit's figures. The XmlRoot and XmlElement names define the on-disk format, so
    /// renaming any of them makes existing files load that value as 0 or null.
    /// </summary>
    [Serializable]
    [XmlRoot("consumptionunit")]
    public class ConsumptionUnit
    {
        private string _Name;
        private float _QuiescentValue;
        private float _ActiveValue;
        private float _AlternativeQuiescentValue;
        private float _AlternativeActiveValue;

        /// <summary>
        /// Display name stored with the figures. Comparisons in EBLEquals use it, so two entries
        /// with equal numbers but different names do not match.
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlElement("quiescentvalue")]
        public float QuiescentValue
        {
            get { return _QuiescentValue; }
            set { _QuiescentValue = value; }
        }

        [XmlElement("activevalue")]
        public float ActiveValue
        {
            get { return _ActiveValue; }
            set { _ActiveValue = value; }
        }

        /// <summary>
        /// Second pair of figures alongside the main ones; nothing in SetDefaultValues assigns
        /// them, so they hold 0 unless the XML supplies a value.
        /// </summary>
        [XmlElement("alternativequiescentvalue")]
        public float AlternativeQuiescentValue
        {
            get { return _AlternativeQuiescentValue; }
            set { _AlternativeQuiescentValue = value; }
        }

        [XmlElement("alternativeactivevalue")]
        public float AlternativeActiveValue
        {
            get { return _AlternativeActiveValue; }
            set { _AlternativeActiveValue = value; }
        }

        /// <summary>
        /// Field-by-field equality over all five values; u must not be null, since its members are
        /// read without a check.
        /// </summary>
        public bool EBLEquals(ConsumptionUnit u)
        {
            // Name uses ordinal, case-sensitive string equality and the floats use exact ==, so
            // 0.5 and a computed 0.49999 count as different.
            return Name == u.Name &&
              QuiescentValue == u.QuiescentValue &&
              ActiveValue == u.ActiveValue &&
              AlternativeQuiescentValue == u.AlternativeQuiescentValue &&
              AlternativeActiveValue == u.AlternativeActiveValue;
        }
    }
}
