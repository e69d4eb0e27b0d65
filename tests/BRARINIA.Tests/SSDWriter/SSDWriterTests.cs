using System;
using System.Runtime.InteropServices;
using System.Text;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Moq;
using Xunit;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using V6 = BRARINIA.ZENRELIA.SSD.G3.V6;

namespace BRARINIA.Tests
{
    // The configuration image (SSD) of a small installation written for a G3 control unit by the
    // writer SSDWriterFactory picks for the document's version (G3 2.2: SSDWriter.G3.SSDWriterV6):
    // the stored checksum is the CRC16 of the image the code computes, and the units sit at their
    // offsets. DocumentG3 always carries the latest version, so a stand-in document of the wanted
    // version is shown to the factory.
    public class SSDWriterTests
    {
        private readonly DocumentG3 _Doc;
        private readonly ControlUnit _CU;

        public SSDWriterTests()
        {
            Convention.Create();
            // The client (108) makes the G3 serializers current at its start; the backup block of
            // the image is the document packed by them.
            new G3SerializerFactory();
            _Doc = new DocumentG3();
            _Doc.FireAlarmSystem.Name = "Harbour site";
            _Doc.AutoAddFirstControlUnit();
            _CU = _Doc.ControlUnits[0];
            _CU.Name = "Main panel";
            Loop loop = _CU.Loops[0];
            AddUnit(loop, new OPT4301(), 2, "Office detector", 12, "Office 12");
            AddUnit(loop, new MCP3333(), 5, "Entrance call point", 12, "Main entrance");
            // The panel keeps six characters of an algorithm's abbreviation.
            foreach (Algorithm a in _Doc.Algorithms)
                a.Abbreviation = "A" + a.Id;
        }

        // As the configuration tool adds a unit (see ProjectDocumentTests): suggested values first, then the
        // user's address, name and alarm text.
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

        private void AddTo(EBLObject parent, LoopUnit unit, uint id)
        {
            var parameters = new FormParameters { Parent = parent };
            unit.Parent = parent;
            _Doc.PrepareFormParameters(parameters, unit);
            _Doc.SuggestInitialValues(unit, parameters);
            unit.Id = id;
            _Doc.Add(this, unit);
        }

        private static ISSDWriter WriterFor(string version, eDocumentType type = eDocumentType.SystemG3)
        {
            var doc = new Mock<IDocument>();
            doc.Setup(d => d.Version).Returns(version);
            doc.Setup(d => d.DocumentType).Returns(type);
            return SSDWriterFactory.CreateSSDWriter(doc.Object);
        }

        private static int Offset(Type t, string field)
        {
            return (int)Marshal.OffsetOf(t, field);
        }

        [Fact]
        public void G3Image_HasTheComputedChecksumAndTheUnitsAtTheirOffsets()
        {
            ISSDWriter writer = WriterFor("G3 2.2");
            Assert.IsType<BRARINIA.ZENRELIA.SSDWriter.G3.SSDWriterV6>(writer);
            var sc = new EBL512G3StringConverter("UTF-16 Little Endian");
            writer.WriteSSD(_Doc, _CU, true, sc, _Doc.Convention, false);
            byte[] image = writer.SSD.ToBytes();

            ushort crc = Tools.CRC16(image, 0, image.Length - 2);
            Assert.Equal(crc, writer.GetChecksumFromData());
            Assert.Equal(crc, BitConverter.ToUInt16(image, image.Length - 2));
            Assert.Equal(crc, writer.ComputeChecksum(image, 0, image.Length - 2));

            int block1 = Offset(typeof(V6.SSD), "Block1");
            Assert.Equal(220, BitConverter.ToUInt16(image, block1 + Offset(typeof(V6.Block1), "Version")));

            // Loop 0, units 2 (optical 4301, type 9) and 5 (call point 3333, type 2).
            int loops = block1 + Offset(typeof(V6.Block1), "Loops") + Offset(typeof(V6.Loop), "LoopUnits");
            int unitSize = Marshal.SizeOf(typeof(V6.LoopUnit));
            int type = Offset(typeof(V6.LoopUnit), "Type");
            int address = Offset(typeof(V6.LoopUnit), "Address");
            int union = Offset(typeof(V6.LoopUnit), "LoopUnitUnion");
            int opt = loops + 2 * unitSize, mcp = loops + 5 * unitSize;
            Assert.Equal(9, BitConverter.ToUInt16(image, opt + type));
            Assert.Equal(2, BitConverter.ToUInt16(image, opt + address));
            Assert.Equal(2, BitConverter.ToUInt16(image, mcp + type));
            Assert.Equal(5, BitConverter.ToUInt16(image, mcp + address));
            Assert.Equal(0, BitConverter.ToUInt16(image, loops + 3 * unitSize + type));

            // Each unit refers to its alarm point record by index; the records are sorted by
            // zone and address, so the optical one (12-2) comes first.
            uint optPoint = BitConverter.ToUInt32(image, opt + union);
            ushort mcpPoint = BitConverter.ToUInt16(image, mcp + union);
            Assert.Equal(0u, optPoint);
            Assert.Equal(1, mcpPoint);
            int points = Offset(typeof(V6.SSD), "Block2") + Offset(typeof(V6.Block2), "AlarmPoints");
            int pointSize = Marshal.SizeOf(typeof(V6.AlarmPoint));
            int mcpRecord = points + mcpPoint * pointSize;
            Assert.Equal(12u, BitConverter.ToUInt32(image, mcpRecord + Offset(typeof(V6.AlarmPoint), "Zone")));
            Assert.Equal(5u, BitConverter.ToUInt32(image, mcpRecord + Offset(typeof(V6.AlarmPoint), "Address")));
            string text = Encoding.Unicode.GetString(image, mcpRecord + Offset(typeof(V6.AlarmPoint), "Text"), 80);
            Assert.Equal("Main entrance".PadRight(40), text);
        }

        // The 2.1.0 writer the client picks for such documents has the 2.1.5 layout with its own
        // version stamp; its checksum must be the one of the stamped image.
        [Fact]
        public void G3V4Image_IsStamped210AndItsChecksumCoversTheStamp()
        {
            ISSDWriter writer = WriterFor("G3 2.1.0");
            writer.WriteSSD(_Doc, _CU, true, new EBL512G3StringConverter("UTF-16 Little Endian"), _Doc.Convention, false);
            byte[] image = writer.SSD.ToBytes();

            int version = Offset(typeof(V6.SSD), "Block1") + Offset(typeof(V6.Block1), "Version");
            Assert.Equal(210, BitConverter.ToUInt16(image, version));
            Assert.Equal(Tools.CRC16(image, 0, image.Length - 2), writer.GetChecksumFromData());
        }

        // The same version gets the 128 line's writer for a System 128 document; an unlisted
        // version gets none.
        [Fact]
        public void Factory_PicksTheTableByDocumentType()
        {
            Assert.IsType<BRARINIA.ZENRELIA.SSDWriter.System128.SSDWriterV6>(WriterFor("G3 2.2", eDocumentType.System128));
            Assert.IsType<BRARINIA.ZENRELIA.SSDWriter.G3.SSDWriterV6>(WriterFor("G3 2.2"));
            Assert.Null(WriterFor("G3 2.2.0"));
        }

        // Units behind a repeater are counted on the repeater, not on its loop, so a loop can hold
        // more multisensors than it has free addresses for their second address. The writers hand
        // out the free ones, then 255, the last address of the loop, to the rest: the 2.11 writer
        // (G3 2.11.0) and the one of G3 2.2.
        [Fact]
        public void G3Image_MultisensorSecondAddressesStayWithinTheLoop()
        {
            Loop loop = _CU.Loops[1];
            var repeater = new Repeater4585();
            AddTo(loop, repeater, 1);
            for (uint id = 2; id <= 128; id++)
                AddTo(repeater, new AMD4300(), id);
            AddTo(loop, new OPT4301(), 129);
            AddTo(loop, new OPT4301(), 130);

            var sc = new EBL512G3StringConverter("UTF-16 Little Endian");
            var writer = new BRARINIA.ZENRELIA.SSDWriter.G3.SSDWriterV_2_11();
            writer.WriteSSD(_Doc, _CU, false, sc, _Doc.Convention, false);
            var units = ((BRARINIA.ZENRELIA.SSD.V_2_11.SSD)writer.SSD).Block1.Loops[1].LoopUnits;

            // Addresses 131 to 254 are free and go to the first 124 multisensors.
            Assert.Equal(131, units[2].LoopUnitUnion.Multisensor4300.SecondNMASTAddress);
            Assert.Equal(254, units[125].LoopUnitUnion.Multisensor4300.SecondNMASTAddress);
            for (int id = 126; id <= 128; id++)
                Assert.Equal(255, units[id].LoopUnitUnion.Multisensor4300.SecondNMASTAddress);

            ISSDWriter g3 = WriterFor("G3 2.2");
            g3.WriteSSD(_Doc, _CU, false, sc, _Doc.Convention, false);
            var g3Units = ((V6.SSD)g3.SSD).Block1.Loops[1].LoopUnits;
            Assert.Equal(254, g3Units[125].LoopUnitUnion.Multisensor4300.SecondNMASTAddress);
            Assert.Equal(255, g3Units[128].LoopUnitUnion.Multisensor4300.SecondNMASTAddress);
        }

        // The loop tester's production image keeps the repair dates it is given, in order, like
        // the production date, and its checksum covers them.
        [Fact]
        public void ProductionImage_StoresTheGivenRepairDates()
        {
            var ssd = new BRARINIA.ZENRELIA.SSD.ProductionSSD(0);
            var repairs = new System.Collections.Generic.List<DateTime> { new DateTime(2023, 5, 6, 7, 8, 9), new DateTime(2024, 11, 12, 13, 14, 15) };
            new BRARINIA.ZENRELIA.SSDWriter.LoopTesterProductionSSDWriter().WriteSSD(ref ssd, "1234", 1, 250,
                BRARINIA.ZENRELIA.SSD.ProductionSSD.MainBoardType.MainBoardType7, new DateTime(2022, 1, 2, 3, 4, 5), repairs);

            var first = ssd.RepairDates[0];
            Assert.Equal(new byte[] { 23, 5, 6, 7, 8, 9 }, new[] { first.Year, first.Month, first.Date, first.Hour, first.Minute, first.Second });
            Assert.Equal(24, ssd.RepairDates[1].Year);
            Assert.Equal(11, ssd.RepairDates[1].Month);
            Assert.Equal(0, ssd.RepairDates[2].Year);
            byte[] image = BRARINIA.ZENRELIA.SSD.SSDImage.ToBytes(ssd);
            Assert.Equal(Tools.CRC16(image, 0, image.Length - 2), ssd.Checksum);
        }
    }
}
