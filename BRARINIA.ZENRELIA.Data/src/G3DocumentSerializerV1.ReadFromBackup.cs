using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    // The 1.0, 1.0.1 and 1.0.2 readers restore a single-unit backup file as the 1.1 reader does:
    // their files hold the same sections, read by each version's own section readers.

    public partial class G3DocumentSerializerV1
    {
        /// <summary>
        /// Restores one control unit from a single-unit file. Document-wide sections are applied
        /// only when fFirstControlUnit is set; otherwise they are skipped so the existing document
        /// settings stay intact.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit) 
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] D = null;
                SR.ReadLine();
                string x = SR.ReadLine();
                if (x.StartsWith("START"))
                {
                    D = x.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(x);
                    D = NextLine();
                }

                for (; D != null && D.Length > 1; D = NextLine())
                {

                    if (D[0] == "START")
                    {
                        if (D[1] == "DOCUMENTHISTORY")
                        {
                            // Each skipped section must be consumed up to its END line, or its
                            // inner START lines would be handled by this loop as top-level
                            // sections.
                            if(fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (D[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (D[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (D[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (D[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (D[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (D[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new Units.G3ControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();
                            Trace.WriteLine($"Adding CU {_CurrentControlUnit.ToString()}, Id {_CurrentControlUnit.Id}");
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (var I in _CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                            }
                        }
                        else if (D[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if (D[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (D[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (D[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (D[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }
                }
            }
            // Unlike Read, a restored backup leaves the document marked as unmodified.
            _Doc.Modified = false;
        }
    }

    public partial class G3DocumentSerializerV1_0_1
    {
        /// <summary>
        /// Restores one control unit from a single-unit file. Document-wide sections are applied
        /// only when fFirstControlUnit is set; otherwise they are skipped so the existing document
        /// settings stay intact.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit) 
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] D = null;
                SR.ReadLine();
                string x = SR.ReadLine();
                if (x.StartsWith("START"))
                {
                    D = x.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(x);
                    D = NextLine();
                }

                for (; D != null && D.Length > 1; D = NextLine())
                {

                    if (D[0] == "START")
                    {
                        if (D[1] == "DOCUMENTHISTORY")
                        {
                            // Each skipped section must be consumed up to its END line, or its
                            // inner START lines would be handled by this loop as top-level
                            // sections.
                            if(fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (D[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (D[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (D[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (D[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (D[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (D[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new Units.G3ControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();
                            Trace.WriteLine($"Adding CU {_CurrentControlUnit.ToString()}, Id {_CurrentControlUnit.Id}");
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (var I in _CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                            }
                        }
                        else if (D[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if (D[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (D[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (D[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (D[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }
                }
            }
            // Unlike Read, a restored backup leaves the document marked as unmodified.
            _Doc.Modified = false;
        }
    }

    public partial class G3DocumentSerializerV1_0_2
    {
        /// <summary>
        /// Restores one control unit from a single-unit file. Document-wide sections are applied
        /// only when fFirstControlUnit is set; otherwise they are skipped so the existing document
        /// settings stay intact.
        /// </summary>
        public void ReadFromBackup(IDocument doc, Stream S, bool fFirstControlUnit) 
        {
            _Doc = doc;
            _System = _Doc.FireAlarmSystem;

            using (StreamReader R = _SR = new StreamReader(S, Encoding.Unicode))
            {
                string[] D = null;
                SR.ReadLine();
                string x = SR.ReadLine();
                if (x.StartsWith("START"))
                {
                    D = x.Split(new char[] { ' ', '\t' }, 2);
                }
                else
                {
                    doc.SiteIdentifier = new Guid(x);
                    D = NextLine();
                }

                for (; D != null && D.Length > 1; D = NextLine())
                {

                    if (D[0] == "START")
                    {
                        if (D[1] == "DOCUMENTHISTORY")
                        {
                            // Each skipped section must be consumed up to its END line, or its
                            // inner START lines would be handled by this loop as top-level
                            // sections.
                            if(fFirstControlUnit)
                                ReadDocumentHistory();
                            else
                                SkipToEND("DOCUMENTHISTORY");
                        }
                        else if (D[1] == "CUID")
                        {
                            if (fFirstControlUnit)
                                ReadCUId();
                            else
                                SkipToEND("CUID");
                        }
                        else if (D[1] == "CONVENTION")
                        {
                            if (fFirstControlUnit)
                                ReadConvention();
                            else
                                SkipToEND("CONVENTION");
                        }
                        else if (D[1] == "ALGORITHMS")
                        {
                            if (fFirstControlUnit)
                                ReadAlgorithms();
                            else
                                SkipToEND("ALGORITHMS");
                        }
                        else if (D[1] == "OUTPUTSIGNALPERIODS")
                        {
                            if (fFirstControlUnit)
                                ReadOutputSignalPeriods();
                            else
                                SkipToEND("OUTPUTSIGNALPERIODS");
                        }
                        else if (D[1] == "SYSTEM")
                        {
                            if (fFirstControlUnit)
                                ReadSystem();
                            else
                                SkipToEND("SYSTEM");
                        }
                        else if (D[1] == "EBLG3CONTROLUNIT")
                        {
                            _CurrentControlUnit = new Units.G3ControlUnit(string.Empty, 0, _System);
                            ReadControlUnit();
                            Trace.WriteLine($"Adding CU {_CurrentControlUnit.ToString()}, Id {_CurrentControlUnit.Id}");
                            _Doc.AddSerializing(this, _CurrentControlUnit);

                            foreach (var I in _CurrentControlUnit.InterlockingCombinations)
                            {
                                I.SelectedInput = _Doc.FindInputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                                I.SelectedOutput = _Doc.FindOutputWithInterlockingIndex(_CurrentControlUnit, (int)I.Id);
                            }
                        }
                        else if (D[1] == "TEXTS")
                        {
                            if (fFirstControlUnit)
                            {
                                _Doc.Texts.Records.Clear();
                                ReadTexts(_Doc.Texts);
                            }
                            else
                                SkipToEND("TEXTS");
                        }
                        else if (D[1] == "TIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadTimeChannels();
                            else
                                SkipToEND("TIMECHANNELS");
                        }
                        else if (D[1] == "NATIONALHOLIDAYS")
                        {
                            if (fFirstControlUnit)
                                ReadNationalHolidays();
                            else
                                SkipToEND("NATIONALHOLIDAYS");
                        }
                        else if (D[1] == "EXTERNALFAULTS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalFaults();
                            else
                                SkipToEND("EXTERNALFAULTS");
                        }
                        else if (D[1] == "EXTERNALTIMECHANNELS")
                        {
                            if (fFirstControlUnit)
                                ReadExternalTimeChannels();
                            else
                                SkipToEND("EXTERNALTIMECHANNELS");
                        }
                    }
                }
            }
            // Unlike Read, a restored backup leaves the document marked as unmodified.
            _Doc.Modified = false;
        }
    }
}
