using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Xunit;
using SSDConstants = BRARINIA.ZENRELIA.G3.SSDConstants;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.Tests
{
    // The configuration image (SSD) of a small installation for the G3 2.6.0 - 3.3.0 and EBL One
    // 3.1.0 - 3.3.0 control units: the document is saved in the version's own file format, opened
    // again through the reader its version line picks (099), and SSDWriterFactory gives the writer
    // of that version. The image ends in the checksum the code computes, carries the version stamp
    // of 097 G3.SSDConstants, and the units sit at their offsets.
    public class SSDWriterNewerG3Tests
    {
        public SSDWriterNewerG3Tests()
        {
            Convention.Create();
            new G3SerializerFactory();
        }

        private static DocumentG3 Installation(eDocumentType type)
        {
            var doc = new DocumentG3((int)Convention.Conventions[0].Id, Convention.Conventions[0], type);
            Application.Instance.Document = doc;
            doc.FireAlarmSystem.Name = "Harbour site";
            doc.AutoAddFirstControlUnit();
            doc.ControlUnits[0].Name = "Main panel";
            Loop loop = doc.ControlUnits[0].Loops[0];
            AddUnit(doc, loop, new OPT4301(), 2, "Office detector", 12, "Office 12");
            AddUnit(doc, loop, new MCP3333(), 5, "Entrance call point", 12, "Main entrance");
            // The panel keeps six characters of an algorithm's abbreviation.
            foreach (Algorithm a in doc.Algorithms)
                a.Abbreviation = "A" + a.Id;
            return doc;
        }

        private static void AddUnit(DocumentG3 doc, Loop loop, LoopUnit unit, uint id, string name, uint zone, string text)
        {
            var parameters = new FormParameters { Parent = loop };
            unit.Parent = loop;
            doc.PrepareFormParameters(parameters, unit);
            doc.SuggestInitialValues(unit, parameters);
            unit.Id = id;
            unit.Name = name;
            AlarmPoint point = unit.GetAlarmPoints()[0];
            point.Zone = zone;
            point.Address = id;
            point.FreeText = text;
            doc.Add(doc, unit);
        }

        private static DocumentG3 SaveAndOpen(DocumentG3 doc, Action<DocumentG3, Stream> save)
        {
            var file = new MemoryStream();
            save(doc, file);
            var opened = new DocumentG3();
            Application.Instance.Document = opened;
            // As DocumentG3.Open and the client do: the new document's own lists go first.
            opened.Clear();
            opened.FromStream(new MemoryStream(file.ToArray()));
            return opened;
        }

        private static int Offset(Type t, string field)
        {
            return (int)Marshal.OffsetOf(t, field);
        }

        // Writes the image of the opened document's first control unit and checks what every
        // family shares; returns the image.
        private static byte[] Write(DocumentG3 doc, ISSDWriter writer)
        {
            writer.WriteSSD(doc, doc.ControlUnits[0], true, new EBL512G3StringConverter("UTF-16 Little Endian"), doc.Convention, false);
            byte[] image = writer.SSD.ToBytes();
            ushort crc = Tools.CRC16(image, 0, image.Length - 2);
            Assert.Equal(crc, writer.GetChecksumFromData());
            Assert.Equal(crc, BitConverter.ToUInt16(image, image.Length - 2));
            Assert.Equal(crc, writer.SSD.Checksum);
            return image;
        }

        // Units 2 (optical 4301, type 9) and 5 (call point 3333, type 2) of the loop at 'units',
        // each pointing at its alarm point record; the records are sorted by zone and address.
        private static void CheckUnits(byte[] image, int units, Type loopUnit, int points, Type alarmPoint)
        {
            int size = Marshal.SizeOf(loopUnit);
            int type = Offset(loopUnit, "Type"), address = Offset(loopUnit, "Address"), union = Offset(loopUnit, "LoopUnitUnion");
            int opt = units + 2 * size, mcp = units + 5 * size;
            Assert.Equal(9, BitConverter.ToUInt16(image, opt + type));
            Assert.Equal(2, BitConverter.ToUInt16(image, opt + address));
            Assert.Equal(2, BitConverter.ToUInt16(image, mcp + type));
            Assert.Equal(5, BitConverter.ToUInt16(image, mcp + address));
            Assert.Equal(0, BitConverter.ToUInt16(image, units + 3 * size + type));
            Assert.Equal(0, BitConverter.ToUInt16(image, opt + union));
            Assert.Equal(1, BitConverter.ToUInt16(image, mcp + union));

            int record = points + Marshal.SizeOf(alarmPoint);
            Assert.Equal(12u, BitConverter.ToUInt32(image, record + Offset(alarmPoint, "Zone")));
            Assert.Equal(5u, BitConverter.ToUInt32(image, record + Offset(alarmPoint, "Address")));
            Assert.Equal("Main entrance".PadRight(40), Encoding.Unicode.GetString(image, record + Offset(alarmPoint, "Text"), 80));
        }

        // G3 images of 2.6.0 to 3.3.0 have the five blocks of the older G3 images: version,
        // loops in block 1, alarm points from block 2 on, backup and checksum in block 5.
        private static void CheckG3Image(byte[] image, Type ssd, ushort stamp)
        {
            Type block1 = ssd.Assembly.GetType(ssd.Namespace + ".Block1");
            Type block2 = ssd.Assembly.GetType(ssd.Namespace + ".Block2");
            Type loop = ssd.Assembly.GetType(ssd.Namespace + ".Loop");
            Assert.Equal(Marshal.SizeOf(ssd), image.Length);
            int b1 = Offset(ssd, "Block1");
            Assert.Equal(stamp, BitConverter.ToUInt16(image, b1 + Offset(block1, "Version")));
            CheckUnits(image, b1 + Offset(block1, "Loops") + Offset(loop, "LoopUnits"), ssd.Assembly.GetType(ssd.Namespace + ".LoopUnit"),
                Offset(ssd, "Block2") + Offset(block2, "AlarmPoints"), ssd.Assembly.GetType(ssd.Namespace + ".AlarmPoint"));
        }

        [Fact]
        public void G3_2x_ADocumentOf260_GetsTheV10WriterAndItsImage()
        {
            DocumentG3 doc = SaveAndOpen(Installation(eDocumentType.SystemG3), (d, s) => d.ToStream26(s));
            Assert.Equal("G3 2.6.0", doc.Version);

            ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(doc);

            Assert.IsType<ZENRELIA.SSDWriter.G3.SSDWriterV10>(writer);
            CheckG3Image(Write(doc, writer), typeof(ZENRELIA.SSD.V10.SSD), SSDConstants.VersionV10);
        }

        [Fact]
        public void G3_3x_ADocumentOf330_GetsTheV3_3_0WriterAndItsImage()
        {
            DocumentG3 doc = SaveAndOpen(Installation(eDocumentType.SystemG3),
                (d, s) => SerializerFactory.Instance.CreateSerializer("G3 3.3.0").Write(d, s));
            Assert.Equal("G3 3.3.0", doc.Version);

            ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(doc);

            Assert.IsType<ZENRELIA.SSDWriter.G3.SSDWriterV3_3_0>(writer);
            CheckG3Image(Write(doc, writer), typeof(ZENRELIA.SSD.V3_3_0.SSD), SSDConstants.VersionV3_3_0);
        }

        // The EBL One image is one flat record with a single loop.
        [Fact]
        public void EBLOne_ADocumentOf330_GetsTheEBLOneV3_3_0WriterAndItsImage()
        {
            DocumentG3 doc = SaveAndOpen(Installation(eDocumentType.EBLOne),
                (d, s) => SerializerFactory.Instance.CreateSerializer("G3 3.3.0").Write(d, s));
            Assert.Equal("G3 3.3.0", doc.Version);
            Assert.Equal(eDocumentType.EBLOne, doc.DocumentType);

            ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(doc);

            Assert.IsType<ZENRELIA.SSDWriter.EBLOne.SSDWriterV3_3_0>(writer);
            byte[] image = Write(doc, writer);
            Type ssd = typeof(ZENRELIA.SSD.EBLOneSSDV3_3_0.SSD);
            Type loop = typeof(ZENRELIA.SSD.Common.EBLOneV3_3_0.Loop);
            Assert.Equal(Marshal.SizeOf(ssd), image.Length);
            Assert.Equal(SSDConstants.VersionEBLOne_V3_3_0, BitConverter.ToUInt16(image, Offset(ssd, "Version")));
            CheckUnits(image, Offset(ssd, "Loops") + Offset(loop, "LoopUnits"), typeof(ZENRELIA.SSD.Common.EBLOneV3_3_0.LoopUnit),
                Offset(ssd, "AlarmPoints"), typeof(ZENRELIA.SSD.Common.EBLOneV3_3_0.AlarmPoint));
        }

        // An eight-in/eight-out I/O unit (code 101) at address 1 holds its outputs at address 2;
        // the multisensor's second address is the next free one after them.
        [Fact]
        public void EBLOne_MultisensorSecondAddressSkipsTheOutputSlotOfAnIOUnit()
        {
            var doc = new DocumentG3((int)Convention.Conventions[0].Id, Convention.Conventions[0], eDocumentType.EBLOne);
            Application.Instance.Document = doc;
            doc.AutoAddFirstControlUnit();
            Loop loop = doc.ControlUnits[0].Loops[0];
            foreach (LoopUnit unit in new LoopUnit[] { new BRARINIA.ZENRELIA.Data.Units.Dalrinor.IOUnitBase(101), new AMD4300() })
            {
                var parameters = new FormParameters { Parent = loop };
                unit.Parent = loop;
                doc.PrepareFormParameters(parameters, unit);
                doc.SuggestInitialValues(unit, parameters);
                unit.Id = unit is AMD4300 ? 3u : 1u;
                doc.Add(doc, unit);
            }

            byte[] image = Write(doc, new ZENRELIA.SSDWriter.EBLOne.SSDWriterV3_0_0());
            Type loopUnit = typeof(ZENRELIA.SSD.Common.EBLOneV3_1_0.LoopUnit);
            int amd = Offset(typeof(ZENRELIA.SSD.EBLOneSSDV3_0_0.SSD), "Loops") + Offset(typeof(ZENRELIA.SSD.Common.EBLOneV3_1_0.Loop), "LoopUnits")
                + 3 * Marshal.SizeOf(loopUnit) + Offset(loopUnit, "LoopUnitUnion")
                + Offset(typeof(ZENRELIA.SSD.Common.EBLOneV3_1_0.Multisensor4300), "SecondNMASTAddress");
            Assert.Equal(4, BitConverter.ToUInt16(image, amd));
        }

        // A loop unit flagged MLAR that is no short-circuit isolator gets no MLAR id, and the
        // EBL512 G3 3.4.0 - 3.7.0 and G3 3.3.0 writers still write the image.
        [Fact]
        public void EBL512G3_AnMLARFlagOnAUnitWithoutIsolatorDoesNotStopTheImage()
        {
            foreach (Func<ISSDWriter> writer in new Func<ISSDWriter>[] { () => new ZENRELIA.SSDWriter.EBL512G_V3_4_0(),
                () => new ZENRELIA.SSDWriter.EBL512G_V3_5_0(), () => new ZENRELIA.SSDWriter.EBL512G_V3_6_0(), () => new ZENRELIA.SSDWriter.EBL512G_V3_7_0(),
                () => new ZENRELIA.SSDWriter.G3.SSDWriterV3_3_0() })
            {
                DocumentG3 doc = Installation(eDocumentType.SystemG3);
                LoopUnit opt = doc.ControlUnits[0].Loops[0].LoopUnits.Items.Find(u => u is OPT4301);
                opt.MLAR = true;

                Write(doc, writer());

                Assert.Equal(0, opt.MLARId);
            }
        }
    }
}
