using System.IO;
using System.Linq;
using System.Text;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.DotNetResources;
using Xunit;

namespace BRARINIA.Tests
{
    // The project document (DocumentG3, part 099) with a small installation: one G3 control unit
    // and, on its first loop, an optical detector, a manual call point, a short-circuit isolator
    // and an I/O unit.
    public class ProjectDocumentTests
    {
        private readonly DocumentG3 _Doc;
        private readonly ControlUnit _CU;

        public ProjectDocumentTests()
        {
            Convention.Create();
            _Doc = new DocumentG3();
            _Doc.FireAlarmSystem.Name = "Harbour site";
            _Doc.AutoAddFirstControlUnit();
            _CU = _Doc.ControlUnits[0];
            _CU.Name = "Main panel";
            _CU.Inputs[1].Name = "Door contact";
            _CU.RelayOutputs[0].Name = "Routing relay";
            _CU.VoltageOutputs[2].Name = "Sirens";
            Loop loop = _CU.Loops[0];
            loop.Name = "Ground floor";
            AddUnit(loop, new OPT4301(), 2, "Office detector", 12, "Office 12");
            AddUnit(loop, new MCP3333(), 5, "Entrance call point", 12, "Main entrance");
            AddUnit(loop, new SCI4370(), 7, "Isolator A");
            AddUnit(loop, new MIO3361(), 9, "Fan IO");
            ((SCI4370)loop.LoopUnits[2]).SequenceNumber = 3;
        }

        // As the configuration tool adds a unit: the document suggests its initial values (the
        // next alarm point, algorithms, outputs), then the user's address, name and text apply.
        private void AddUnit(Loop loop, LoopUnit unit, uint id, string name, uint zone = 0, string text = null)
        {
            var parameters = new FormParameters { Parent = loop };
            unit.Parent = loop;
            _Doc.PrepareFormParameters(parameters, unit);
            _Doc.SuggestInitialValues(unit, parameters);
            unit.Id = id;
            unit.Name = name;
            if (text != null)
            {
                AlarmPoint point = unit.GetAlarmPoints()[0];
                point.Zone = zone;
                point.Address = id;
                point.FreeText = text;
            }
            _Doc.Add(this, unit);
        }

        // The EBL512 export file, written here as the importer reads it: nested blocks, one
        // keyword a line, names in quotes. The program itself has no writer for this format.
        private static string ExportFile(IDocument doc)
        {
            var w = new StringBuilder();
            w.AppendLine("// EBL512 export");
            w.AppendLine("EBL512SYSTEM");
            w.AppendLine("NAME \"" + doc.FireAlarmSystem.Name + "\"");
            foreach (ControlUnit cu in doc.ControlUnits)
            {
                w.AppendLine("CONTROLUNIT");
                w.AppendLine("\tNAME \"" + cu.Name + "\"");
                w.AppendLine("\tID " + cu.Id);
                Block(w, "INPUT", cu.Inputs);
                Block(w, "RELAYOUTPUT", cu.RelayOutputs);
                Block(w, "VOLTAGEOUTPUT", cu.VoltageOutputs);
                foreach (Loop loop in cu.Loops)
                {
                    w.AppendLine("\tLOOP\n\t\tNAME \"" + loop.Name + "\"\n\t\tID " + loop.Id);
                    foreach (LoopUnit lu in loop.LoopUnits)
                    {
                        w.AppendLine("\t\tLOOPUNIT\n\t\t\tNAME \"" + lu.Name + "\"\n\t\t\tID " + (cu.Id * 1000 + lu.Id));
                        w.AppendLine("\t\t\tTYPE " + (lu is OPT4301 ? "OPT_3304" : lu is MCP3333 ? "MCP_3333" : lu is SCI4370 ? "SCI_2370" : "IO_3361"));
                        if (lu is SCI4370 sci)
                            w.AppendLine("\t\t\tSEQUENCENUMBER " + sci.SequenceNumber);
                        if (lu is OPT4301 || lu is MCP3333)
                        {
                            AlarmPoint ap = lu.GetAlarmPoints()[0];
                            w.AppendLine("\t\t\tALARMPOINT\n\t\t\t\tZONE " + ap.Zone + "\n\t\t\t\tADDRESS " + ap.Address);
                            w.AppendLine("\t\t\t\tTEXT \"" + ap.FreeText + "\"\n\t\t\tENDALARMPOINT");
                        }
                        w.AppendLine("\t\tENDLOOPUNIT");
                    }
                    w.AppendLine("\tENDLOOP");
                }
                w.AppendLine("ENDCONTROLUNIT");
            }
            return w.ToString();
        }

        private static void Block(StringBuilder w, string tag, EBLObject[] objects)
        {
            foreach (EBLObject o in objects)
                w.AppendLine("\t" + tag + "\n\t\tNAME \"" + o.Name + "\"\n\t\tID " + o.Id + "\n\tEND" + tag);
        }

        private static string[] NamesAndIds(EBLObject[] objects)
        {
            return objects.Select(o => o.GetType().Name + " " + o.Id + " " + o.Name).ToArray();
        }

        private static string[] Points(LoopUnit lu)
        {
            return lu.GetAlarmPoints().Select(ap => ap.Zone + "/" + ap.Address + " " + ap.FreeText).ToArray();
        }

        [Fact]
        public void SmallInstallation_SavedAsEBL512ExportFile_ImportsBackEqual()
        {
            // The configuration tool makes the document it opens the application's document.
            var imported = new DocumentG3();
            Application.Instance.Document = imported;
            new Win512ExportFileSerializer().Read(imported, new MemoryStream(Encoding.ASCII.GetBytes(ExportFile(_Doc))));

            Assert.Equal("Harbour site", imported.FireAlarmSystem.Name);
            ControlUnit cu = Assert.Single(imported.ControlUnits);
            Assert.Same(imported.FireAlarmSystem, cu.Parent);
            Assert.Equal(NamesAndIds(new EBLObject[] { _CU }), NamesAndIds(new EBLObject[] { cu }));
            Assert.Equal(NamesAndIds(_CU.Inputs), NamesAndIds(cu.Inputs));
            Assert.Equal(NamesAndIds(_CU.RelayOutputs), NamesAndIds(cu.RelayOutputs));
            Assert.Equal(NamesAndIds(_CU.VoltageOutputs), NamesAndIds(cu.VoltageOutputs));
            Assert.Equal(NamesAndIds(_CU.Loops.ToArray()), NamesAndIds(cu.Loops.ToArray()));
            LoopUnit[] expected = _CU.Loops[0].LoopUnits.ToArray(), units = cu.Loops[0].LoopUnits.ToArray();
            Assert.Equal(NamesAndIds(expected), NamesAndIds(units));
            Assert.All(units, u => Assert.Same(cu.Loops[0], u.Parent));
            Assert.Equal(Points(expected[0]), Points(units[0]));
            Assert.Equal(Points(expected[1]), Points(units[1]));
            Assert.Equal(3u, ((SCI4370)units[2]).SequenceNumber);
        }

        [Fact]
        public void ExportFileImport_KeepsTheLastThreeDigitsOfAUnitId_SkipsUnitsItCannotImport()
        {
            var imported = new DocumentG3();
            Application.Instance.Document = imported;
            string file = "EBL512SYSTEM\nNAME \"Site\"\nCONTROLUNIT\nID 1\nLOOP\nLOOPUNIT\nNAME \"Display\"\nID 1004\nTYPE DU_2235\nENDLOOPUNIT\n"
                + "LOOPUNIT\nNAME \"Hall\"\nID 1012\nTYPE AHD_3308\n// comment row\nALARMPOINT\nZONE 3\nADDRESS 12\nTEXT \"Hall\"\nENDALARMPOINT\nENDLOOPUNIT\nENDLOOP\nENDCONTROLUNIT\n";
            new Win512ExportFileSerializer().Read(imported, new MemoryStream(Encoding.ASCII.GetBytes(file)));

            LoopUnit unit = Assert.Single(Assert.Single(imported.ControlUnits).Loops[0].LoopUnits.ToArray());
            Assert.IsType<AHD3308>(unit);
            Assert.Equal("12 Hall", unit.Id + " " + unit.Name);
            Assert.Equal(new[] { "3/12 Hall" }, Points(unit));
        }

        [Fact]
        public void ExportFileImport_ReadsAFanControlIOUnitWithItsFanNumber()
        {
            var imported = new DocumentG3();
            Application.Instance.Document = imported;
            string file = "EBL512SYSTEM\nCONTROLUNIT\nID 1\nLOOP\nLOOPUNIT\nNAME \"Fan\"\nID 1006\nTYPE IO_3361_FAN\nFANNUMBER 4\nENDLOOPUNIT\nENDLOOP\nENDCONTROLUNIT\n";
            new Win512ExportFileSerializer().Read(imported, new MemoryStream(Encoding.ASCII.GetBytes(file)));

            LoopUnit unit = Assert.Single(Assert.Single(imported.ControlUnits).Loops[0].LoopUnits.ToArray());
            Assert.IsType<MIO3361ForFanControl>(unit);
            Assert.Equal("6 Fan 4", unit.Id + " " + unit.Name + " " + unit.Tag);
        }

        [Fact]
        public void InstallationReport_ListsTheUnitsOfEachLoop()
        {
            var html = new MemoryStream();
            new G3HTMLSerializer().Write(_Doc, html);
            string report = Encoding.UTF8.GetString(html.ToArray());

            Assert.Contains("<TD>Harbour site</TD>", report);
            Assert.Contains("<H2>Main panel</H2>", report);
            Assert.Contains("<H4>Ground floor</H4>", report);
            foreach (LoopUnit lu in _CU.Loops[0].LoopUnits)
                Assert.Contains("<TR><TD>" + lu.Id + "</TD><TD>" + LoopUnit.LoopUnitTypeToLoopUnitString(lu.Type) + "</TD><TD>" + lu.Name + "</TD></TR>", report);
            Assert.Contains("<TR><TD>2</TD><td>012-02</td>", report);
            Assert.Contains("<TR><TD>7</TD><TD>3</TD></TR>", report);
            Assert.EndsWith("</HTML>", report.TrimEnd());
        }

        [Fact]
        public void InstallationDocument_PutsAZoneLineInputsTimeChannelsUnderTheirHeaders()
        {
            Input input = ((MIO3361)_CU.Loops[0].LoopUnits[3]).Inputs[0];
            input.Type = Application.Instance.GetInputType(Input.TypeZoneLineInput);
            input.Trigger = new ZoneLineAlarmPoint(4, new EBLObject("Alert", 0, null), new EBLObject("Disable", 1, null), true, new EBLObject("TwoUnit", 2, null), "Hall");
            string path = Path.GetTempFileName();
            new HTMLInstallationDocumentReportGenerator().CreateReport(_Doc, path);
            string report = File.ReadAllText(path);
            File.Delete(path);

            Assert.Contains("<TH>" + ResManager.INSTDOC_AlertAnnunciationTimeChannel + "</TH><TH>" + ResManager.INSTDOC_TwoUnitDependent + "</TH><TH>" + ResManager.INSTDOC_DisableTimeChannel + "</TH>", report);
            Assert.Contains("<TD>Hall</TD><TD>Alert</TD><TD>TwoUnit</TD><TD>Disable</TD>", report);
        }

        [Fact]
        public void HistoryRecordsAreAddedAndListed_NewestLast_TenKept()
        {
            HistoryList history = _Doc.History;
            history.Opened();
            history.Saved();
            Assert.Equal(2, history.Count);
            Assert.Same(history[1], _Doc.NewestHistoryEntry);
            Assert.Equal("Saved by " + _Doc.Title, history[1].Comment);
            Assert.Equal(_Doc.FilePath, history[1].Path);

            for (int i = 0; i < 10; i++)
                history.Saved();
            Assert.Equal(10, history.Count);
            Assert.Same(history[9], _Doc.NewestHistoryEntry);
        }
    }
}
