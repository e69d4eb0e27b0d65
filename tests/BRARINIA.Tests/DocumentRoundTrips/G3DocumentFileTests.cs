using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using Xunit;

namespace BRARINIA.Tests
{
    // The G3 project file (part 099): DocumentG3 saves through the newest versioned serializer and
    // opens a file through the reader G3SerializerFactory picks from its version line.
    public class G3DocumentFileTests
    {
        private readonly DocumentG3 _Doc;
        private readonly ControlUnit _CU;

        public G3DocumentFileTests()
        {
            Convention.Create();
            new G3SerializerFactory();
            _Doc = new DocumentG3();
            Application.Instance.Document = _Doc;
            _Doc.FireAlarmSystem.Name = "Harbour site";
            _Doc.AutoAddFirstControlUnit();
            _CU = _Doc.ControlUnits[0];
            _CU.Name = "Main panel";
            _CU.Inputs[1].Name = "Door contact";
            _CU.RelayOutputs[0].Name = "Routing relay";
            Loop loop = _CU.Loops[0];
            loop.Name = "Ground floor";
            AddUnit(loop, new OPT4301(), 2, "Office detector", 12, "Office 12");
            AddUnit(loop, new MCP3333(), 5, "Entrance call point", 12, "Main entrance");
        }

        private void AddUnit(Loop loop, LoopUnit unit, uint id, string name, uint zone, string text)
        {
            var parameters = new FormParameters { Parent = loop };
            unit.Parent = loop;
            _Doc.PrepareFormParameters(parameters, unit);
            _Doc.SuggestInitialValues(unit, parameters);
            unit.Id = id;
            unit.Name = name;
            AlarmPoint point = unit.GetAlarmPoints()[0];
            point.Zone = zone;
            point.Address = id;
            point.FreeText = text;
            _Doc.Add(this, unit);
        }

        private static byte[] Save(IDocumentSerializer writer, IDocument doc)
        {
            var file = new MemoryStream();
            writer.Write(doc, file);
            return file.ToArray();
        }

        private static DocumentG3 Open(byte[] file)
        {
            var doc = new DocumentG3();
            Application.Instance.Document = doc;
            doc.FromStream(new MemoryStream(file));
            return doc;
        }

        private static string[] Installation(IDocument doc)
        {
            return doc.ControlUnits.SelectMany(cu => new[] { cu.GetType().Name + " " + cu.Id + " " + cu.Name }
                .Concat(cu.Inputs.Select(i => "input " + i.Id + " " + i.Name))
                .Concat(cu.RelayOutputs.Select(o => "relay " + o.Id + " " + o.Name))
                .Concat(cu.Loops.SelectMany(l => new[] { "loop " + l.Id + " " + l.Name }
                    .Concat(l.LoopUnits.Select(u => u.GetType().Name + " " + u.Id + " " + u.Name + " "
                        + string.Join(",", u.GetAlarmPoints().Select(ap => ap.Zone + "/" + ap.Address + " " + ap.FreeText)))))))
                .ToArray();
        }

        [Fact]
        public void SavedWithTheNewestFormat_OpensEqual()
        {
            var file = new MemoryStream();
            _Doc.ToStream(file);

            DocumentG3 opened = Open(file.ToArray());

            Assert.Equal("G3 3.7.0", opened.Version);
            Assert.Equal("Harbour site", opened.FireAlarmSystem.Name);
            Assert.Equal(Installation(_Doc), Installation(opened));
        }

        [Fact]
        public void SavedInThe26Format_IsOpenedByThe26Reader()
        {
            var file = new MemoryStream();
            _Doc.ToStream26(file);

            DocumentG3 opened = Open(file.ToArray());

            Assert.Equal("G3 2.6.0", opened.Version);
            Assert.Equal(Installation(_Doc), Installation(opened));
        }

        // Each older format, written by its own writer, is read back by the reader its version
        // line selects.
        [Theory]
        [InlineData("G3 1.0")] [InlineData("G3 1.0.1")] [InlineData("G3 1.0.2")] [InlineData("G3 1.1")]
        [InlineData("G3 2.0")] [InlineData("G3 2.0.1")] [InlineData("G3 2.1.0")] [InlineData("G3 2.1.5")]
        [InlineData("G3 2.2")] [InlineData("G3 2.3")] [InlineData("G3 2.4")] [InlineData("G3 2.5")]
        [InlineData("G3 2.8.0")] [InlineData("G3 2.9.0")] [InlineData("G3 2.10.0")] [InlineData("G3 2.10.2")]
        [InlineData("G3 2.11.0")] [InlineData("G3 3.0.0")] [InlineData("G3 3.1.0")] [InlineData("G3 3.2.0")]
        [InlineData("G3 3.3.0")] [InlineData("G3 3.4.0")] [InlineData("G3 3.5.0")] [InlineData("G3 3.6.0")]
        public void AnOlderFormat_IsReadByItsOwnSerializer(string version)
        {
            byte[] file = Save(SerializerFactory.Instance.CreateSerializer(version), _Doc);

            DocumentG3 opened = Open(file);

            Assert.Equal(version, opened.Version);
            Assert.Equal(Installation(_Doc), Installation(opened));
        }

        // A control unit's configuration as the tool stores it in the unit (zipped, newest
        // format) is restored into a document through the backup reader.
        [Fact]
        public void AControlUnitBackup_IsRestored()
        {
            _Doc.ToStream(new MemoryStream());
            byte[] backup = _Doc.Zip(_CU);

            var restored = new DocumentG3();
            Application.Instance.Document = restored;
            restored.Unzip(backup, true);

            Assert.Equal(Installation(_Doc), Installation(restored));
        }

        // Algorithms may have no abbreviation; the key is then written alone on its line.
        [Theory]
        [InlineData("G3 1.0")] [InlineData("G3 1.0.1")] [InlineData("G3 1.0.2")] [InlineData("G3 1.1")] [InlineData("G3 2.0")] [InlineData("G3 3.7.0")]
        public void AnAlgorithmWithoutAbbreviation_IsReadBack(string version)
        {
            foreach (Algorithm a in _Doc.Algorithms.Items)
                a.Abbreviation = "";

            DocumentG3 opened = Open(Save(SerializerFactory.Instance.CreateSerializer(version), _Doc));

            Assert.Equal(Installation(_Doc), Installation(opened));
            Assert.Contains(opened.Algorithms.Items, a => a.Abbreviation == "");
        }

        [Theory]
        [InlineData("G3 1.0")] [InlineData("G3 1.0.2")] [InlineData("G3 1.1")]
        public void AnASB3378_IsReadBackAsThatModel(string version)
        {
            Loop loop = _CU.Loops[0];
            var sounder = new ASB3378 { Parent = loop };
            var parameters = new FormParameters { Parent = loop };
            _Doc.PrepareFormParameters(parameters, sounder);
            _Doc.SuggestInitialValues(sounder, parameters);
            sounder.Id = 7;
            sounder.Name = "Hall sounder";
            _Doc.Add(this, sounder);

            DocumentG3 opened = Open(Save(SerializerFactory.Instance.CreateSerializer(version), _Doc));

            Assert.IsType<ASB3378>(opened.ControlUnits[0].Loops[0].FindLoopUnitWithId(7));
        }

        // The reader parses the holiday date with the invariant culture, whatever the user's
        // culture was when the file was saved.
        [Theory]
        [InlineData("G3 2.0")] [InlineData("G3 3.7.0")]
        public void AHolidaySavedUnderAThaiCalendar_KeepsItsDate(string version)
        {
            _Doc.NationalHolidays.Add(new NationalHoliday(_Doc.FireAlarmSystem) { Date = new DateTime(2026, 12, 24), Comment = "Eve" });
            byte[] file;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            var thai = new CultureInfo("th-TH");
            thai.DateTimeFormat.Calendar = new ThaiBuddhistCalendar();
            Thread.CurrentThread.CurrentCulture = thai;
            try { file = Save(SerializerFactory.Instance.CreateSerializer(version), _Doc); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            DocumentG3 opened = Open(file);

            Assert.Equal(new DateTime(2026, 12, 24), opened.NationalHolidays.Items.Single().Date);
        }

        // The backup bytes are the zip archive itself, ending with its end-of-central-directory
        // record.
        [Fact]
        public void AControlUnitBackup_EndsWithItsZipDirectory()
        {
            _Doc.ToStream(new MemoryStream());
            byte[] backup = _Doc.Zip(_CU);

            Assert.Equal(new byte[] { 0x50, 0x4B, 0x05, 0x06 }, backup.Skip(backup.Length - 22).Take(4).ToArray());
        }

        // A loop is replaced in place: the loop in the tree stays in the document's object list.
        [Fact]
        public void ReplacingALoop_KeepsItInTheObjectList()
        {
            Loop loop = _CU.Loops[0];
            var edited = new Loop("Basement", loop.Id, null);

            Assert.True(_Doc.Replace(this, loop, edited));

            Assert.Equal("Basement", loop.Name);
            Assert.Contains(_Doc.AllObjects, o => o == loop);
            Assert.DoesNotContain(_Doc.AllObjects, o => o == edited);
        }

        [Fact]
        public void AFileCutOffInItsVersionLine_IsRefused()
        {
            var file = new MemoryStream();
            _Doc.ToStream(file);
            byte[] cut = file.ToArray().Take(12).ToArray();   // byte order mark and "G3 3."

            Assert.Throws<FileVersionException>(() => Open(cut));
            Assert.Throws<FileVersionException>(() => Open(new byte[0]));
        }

        [Fact]
        public void ATechnicalWarningWithoutText_KeepsItsFlags()
        {
            _Doc.TechnicalWarnings.Add(new TechnicalWarning("", 0, _Doc.FireAlarmSystem) { Latched = true, Buzzer = true });

            TechnicalWarning read = Open(Save(SerializerFactory.Instance.CreateSerializer("G3 2.10.2"), _Doc)).TechnicalWarnings.Single();

            Assert.True(read.Latched);
            Assert.True(read.Buzzer);
        }

        // A name may be empty: the NAME line then holds only its key.
        [Theory]
        [InlineData("G3 1.0")] [InlineData("G3 1.0.1")] [InlineData("G3 1.0.2")] [InlineData("G3 1.1")]
        [InlineData("G3 2.0")] [InlineData("G3 2.0.1")] [InlineData("G3 2.1.0")] [InlineData("G3 2.1.5")]
        [InlineData("G3 2.2")] [InlineData("G3 2.3")] [InlineData("G3 2.4")] [InlineData("G3 2.5")] [InlineData("G3 2.6.0")]
        [InlineData("G3 2.8.0")] [InlineData("G3 2.9.0")] [InlineData("G3 2.10.0")] [InlineData("G3 2.10.2")]
        [InlineData("G3 2.11.0")] [InlineData("G3 3.0.0")] [InlineData("G3 3.1.0")] [InlineData("G3 3.2.0")] [InlineData("G3 3.3.0")]
        [InlineData("G3 3.4.0")] [InlineData("G3 3.6.0")] [InlineData("G3 3.7.0")]
        public void AControlUnitAndTimeChannelWithoutName_AreReadBack(string version)
        {
            _CU.Name = "";
            var channel = new InternalTimeChannel("", (uint)_Doc.InternalTimeChannels.Count, _Doc.FireAlarmSystem);
            channel.MondayIntervals.Add(new Interval(10, 20));
            _Doc.AddSerializing(this, channel);

            DocumentG3 opened = Open(Save(SerializerFactory.Instance.CreateSerializer(version), _Doc));

            Assert.Equal(Installation(_Doc), Installation(opened));
            Assert.Equal(10, opened.InternalTimeChannels.Items.Last().MondayIntervals.Single().F);
        }

        // An EBLOne control unit's block ends with END EBLG3CONTROLUNIT_EBLONE; the unit after it
        // is read as its own.
        [Theory]
        [InlineData("G3 3.0.0")] [InlineData("G3 3.1.0")] [InlineData("G3 3.2.0")] [InlineData("G3 3.3.0")] [InlineData("G3 3.4.0")]
        [InlineData("G3 3.5.0")] [InlineData("G3 3.6.0")] [InlineData("G3 3.7.0")]
        public void AnEBLOneControlUnit_IsFollowedByTheNextUnit(string version)
        {
            var doc = new DocumentG3();
            Application.Instance.Document = doc;
            doc.Add(this, doc.CreateControlUnitEBLOne(0));
            doc.Add(this, doc.CreateControlUnit(1));

            DocumentG3 opened = Open(Save(SerializerFactory.Instance.CreateSerializer(version), doc));

            Assert.Equal(new[] { "EBLOneControlUnit", "G3ControlUnit" }, opened.ControlUnits.Select(cu => cu.GetType().Name).ToArray());
        }

        // A zone whose name was cleared is written as its number alone.
        [Theory]
        [InlineData("G3 2.11.0")] [InlineData("G3 3.1.0")] [InlineData("G3 3.2.0")] [InlineData("G3 3.3.0")]
        [InlineData("G3 3.4.0")] [InlineData("G3 3.5.0")] [InlineData("G3 3.6.0")] [InlineData("G3 3.7.0")]
        public void AZoneWithoutName_IsReadBack(string version)
        {
            _Doc.Zones.AddAlarmZone(new AlarmZone { Zone = 40, Name = "" });

            DocumentG3 opened = Open(Save(SerializerFactory.Instance.CreateSerializer(version), _Doc));

            Assert.Equal("", opened.Zones.Find(40).Name);
        }

        // A file cut off inside its zone group list: loading ends instead of reading on for ever.
        [Fact]
        public void AFileCutInsideItsZoneGroups_EndsLoading()
        {
            string text = Encoding.Unicode.GetString(Save(SerializerFactory.Instance.CreateSerializer("G3 3.2.0"), _Doc));
            byte[] cut = Encoding.Unicode.GetBytes(text.Substring(0, text.IndexOf("END ZONEGROUPS")));

            Task load = Task.Run(() => { try { Open(cut); } catch (Exception) { } });

            Assert.True(load.Wait(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void AFanPhaseFaultInputWithoutTrigger_IsSaved()
        {
            _CU.Inputs[0].Type = Application.Instance.GetInputType(Input.TypeFanPhaseFault_2_6);
            _CU.Inputs[0].Trigger = null;

            DocumentG3 opened = Open(Save(SerializerFactory.Instance.CreateSerializer("G3 2.11.0"), _Doc));

            Assert.Equal(Input.TypeFanPhaseFault_2_6, opened.ControlUnits[0].Inputs[0].Type.Id);
        }

        // A general control panel's fan control sub-panel is saved with its fan control.
        [Fact]
        public void AFanControlSubPanel_KeepsItsFanControl()
        {
            var panel = new DisplayUnit5054GeneralControlPanel { Name = "Fan panel", Parent = _CU.DisplayUnits };
            var subPanel = new DU5054SubPanel { Type = eSubPanel.FanControl, Parent = panel };
            subPanel.SubPanelObject = new FanControl("Car park fan", 1, subPanel) { SystemGlobalFanControlId = 3 };
            panel.SubPanels.Add(subPanel);
            _CU.DisplayUnits.Add(panel);

            DocumentG3 opened = Open(Save(SerializerFactory.Instance.CreateSerializer("G3 2.11.0"), _Doc));

            var read = (DisplayUnit5054GeneralControlPanel)opened.ControlUnits[0].DisplayUnits.Single();
            Assert.Equal("Car park fan", read.SubPanels.Items.Single().SubPanelFanControl?.Name);
        }
    }
}
