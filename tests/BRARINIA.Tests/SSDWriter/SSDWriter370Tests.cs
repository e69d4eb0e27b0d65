using System;
using System.Runtime.InteropServices;
using System.Text;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Xunit;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using V370 = BRARINIA.ZENRELIA.SSD.V3_7_0;

namespace BRARINIA.Tests
{
    // The configuration image of a new document (G3 3.7.0, the version DocumentG3 writes today)
    // as SSDWriterFactory picks its writer: for a G3 document EBL512G_V3_7_0, for an EBL One
    // document EBLOne_V3_7_0. The stored checksum is the CRC16 the code computes, the version stamp
    // is 370 (the one the downloader accepts) and the units sit at their offsets.
    public class SSDWriter370Tests
    {
        public SSDWriter370Tests()
        {
            Convention.Create();
            // The client (108) makes the G3 serializers current at its start; the backup block of
            // the image is the document packed by them.
            new G3SerializerFactory();
        }

        private static DocumentG3 NewDocument(eDocumentType type)
        {
            var doc = new DocumentG3((int)Convention.Conventions[0].Id, Convention.Conventions[0], type);
            doc.FireAlarmSystem.Name = "Harbour site";
            doc.AutoAddFirstControlUnit();
            return doc;
        }

        // As the configuration tool adds a unit (see ProjectDocumentTests): suggested values first, then the
        // user's address, name and alarm text.
        private void AddUnit(DocumentG3 doc, LoopUnit unit, uint id, uint zone, string text)
        {
            Loop loop = doc.ControlUnits[0].Loops[0];
            var parameters = new FormParameters { Parent = loop };
            unit.Parent = loop;
            doc.PrepareFormParameters(parameters, unit);
            doc.SuggestInitialValues(unit, parameters);
            unit.Id = id;
            AlarmPoint[] points = unit.GetAlarmPoints();
            if (points != null)
            {
                points[0].Zone = zone;
                points[0].Address = id;
                points[0].FreeText = text;
            }
            doc.Add(this, unit);
        }

        private static int Offset(Type t, string field)
        {
            return (int)Marshal.OffsetOf(t, field);
        }

        private static byte[] Write(ISSDWriter writer, DocumentG3 doc)
        {
            Assert.True(writer.WriteSSD(doc, doc.ControlUnits[0], true, new EBL512G3StringConverter("UTF-16 Little Endian"), doc.Convention, false));
            byte[] image = writer.SSD.ToBytes();
            ushort crc = Tools.CRC16(image, 0, image.Length - 2);
            Assert.Equal(crc, writer.GetChecksumFromData());
            Assert.Equal(crc, BitConverter.ToUInt16(image, image.Length - 2));
            return image;
        }

        [Fact]
        public void NewG3Document_Gets370WriterAndItsImageHoldsTheUnits()
        {
            DocumentG3 doc = NewDocument(eDocumentType.SystemG3);
            AddUnit(doc, new OPT4301(), 2, 12, "Office 12");
            AddUnit(doc, new MCP3333(), 5, 12, "Main entrance");
            AddUnit(doc, new ASI3377(), 7, 0, null);
            Assert.Equal("G3 3.7.0", doc.Version);

            ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(doc);
            Assert.IsType<BRARINIA.ZENRELIA.SSDWriter.EBL512G_V3_7_0>(writer);
            Assert.IsType<BRARINIA.ZENRELIA.SSDWriter.EBL512G_V3_7_0>(SSDWriterFactory.CreateLatestSSDWriter(doc));
            byte[] image = Write(writer, doc);

            int block1 = Offset(typeof(V370.EBL512G3SSD), "Block1");
            Assert.Equal(370, BitConverter.ToUInt16(image, block1 + Offset(typeof(V370.Block1), "Version")));

            // Loop 0: units 2 (optical 4301, type 9), 5 (call point 3333, type 2) and 7 (siren
            // 3377, the code 097 gives it: 6).
            int loops = block1 + Offset(typeof(V370.Block1), "Loops") + Offset(typeof(V370.Loop), "LoopUnits");
            int unitSize = Marshal.SizeOf(typeof(V370.LoopUnit));
            int type = Offset(typeof(V370.LoopUnit), "Type");
            int address = Offset(typeof(V370.LoopUnit), "Address");
            int union = Offset(typeof(V370.LoopUnit), "LoopUnitUnion");
            int opt = loops + 2 * unitSize, mcp = loops + 5 * unitSize;
            Assert.Equal(9, BitConverter.ToUInt16(image, opt + type));
            Assert.Equal(2u, BitConverter.ToUInt32(image, opt + address));
            Assert.Equal(2, BitConverter.ToUInt16(image, mcp + type));
            Assert.Equal(5u, BitConverter.ToUInt32(image, mcp + address));
            Assert.Equal(6, BitConverter.ToUInt16(image, loops + 7 * unitSize + type));
            Assert.Equal(0, BitConverter.ToUInt16(image, loops + 3 * unitSize + type));

            // Each unit refers to its alarm point record by index; the records are sorted by zone
            // and address, so the optical one (12-2) comes first.
            Assert.Equal(0, BitConverter.ToUInt16(image, opt + union));
            ushort mcpPoint = BitConverter.ToUInt16(image, mcp + union);
            Assert.Equal(1, mcpPoint);
            int points = Offset(typeof(V370.EBL512G3SSD), "Block2") + Offset(typeof(V370.Block2), "AlarmPoints");
            int record = points + mcpPoint * Marshal.SizeOf(typeof(V370.AlarmPoint));
            Assert.Equal(12u, BitConverter.ToUInt32(image, record + Offset(typeof(V370.AlarmPoint), "Zone")));
            Assert.Equal(5u, BitConverter.ToUInt32(image, record + Offset(typeof(V370.AlarmPoint), "Address")));
            Assert.Equal("Main entrance".PadRight(40), Encoding.Unicode.GetString(image, record + Offset(typeof(V370.AlarmPoint), "Text"), 80));
        }

        [Fact]
        public void EBLOneDocument_GetsItsWriterAndItsImageHoldsTheUnit()
        {
            DocumentG3 doc = NewDocument(eDocumentType.EBLOne);
            AddUnit(doc, new MCP3333(), 3, 4, "Stairs");

            ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(doc);
            Assert.IsType<BRARINIA.ZENRELIA.SSDWriter.EBLOne_V3_7_0>(writer);
            Assert.IsType<BRARINIA.ZENRELIA.SSDWriter.EBLOne_V3_7_0>(SSDWriterFactory.CreateLatestSSDWriter(doc));
            byte[] image = Write(writer, doc);

            Assert.Equal(370, BitConverter.ToUInt16(image, Offset(typeof(V370.EBLOneSSD), "Version")));
            int units = Offset(typeof(V370.EBLOneSSD), "Loops") + Offset(typeof(V370.LoopEBLOne), "LoopUnits");
            int mcp = units + 3 * Marshal.SizeOf(typeof(V370.LoopUnitEBLOne));
            Assert.Equal(2, BitConverter.ToUInt16(image, mcp + Offset(typeof(V370.LoopUnitEBLOne), "Type")));
            Assert.Equal(3u, BitConverter.ToUInt32(image, mcp + Offset(typeof(V370.LoopUnitEBLOne), "Address")));
            int record = Offset(typeof(V370.EBLOneSSD), "AlarmPoints");
            Assert.Equal(4u, BitConverter.ToUInt32(image, record + Offset(typeof(V370.AlarmPoint), "Zone")));
            Assert.Equal(3u, BitConverter.ToUInt32(image, record + Offset(typeof(V370.AlarmPoint), "Address")));
        }

        // A grouped output writes no control expression, so it must not use up an
        // expression number; the output after it refers to the first (and only) written one.
        [Theory]
        [InlineData(typeof(BRARINIA.ZENRELIA.SSDWriter.EBLOne.SSDWriterV3_0_0), typeof(BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_0_0.SSD), typeof(BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_1_0.ProgOutput))]
        [InlineData(typeof(BRARINIA.ZENRELIA.SSDWriter.EBLOne.SSDWriterV3_2_0), typeof(BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_2_0.SSD), typeof(BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_2_0.ProgOutput))]
        [InlineData(typeof(BRARINIA.ZENRELIA.SSDWriter.EBLOne.SSDWriterV3_3_0), typeof(BRARINIA.ZENRELIA.SSD.EBLOneSSDV3_3_0.SSD), typeof(BRARINIA.ZENRELIA.SSD.Common.EBLOneV3_3_0.ProgOutput))]
        [InlineData(typeof(BRARINIA.ZENRELIA.SSDWriter.EBLOne_V3_4_0), typeof(BRARINIA.ZENRELIA.SSD.V3_4_0.EBLOneSSD), typeof(BRARINIA.ZENRELIA.SSD.V3_4_0.ProgOutputEBLOne))]
        [InlineData(typeof(BRARINIA.ZENRELIA.SSDWriter.EBLOne_V3_5_0), typeof(BRARINIA.ZENRELIA.SSD.V3_5_0.EBLOneSSD), typeof(BRARINIA.ZENRELIA.SSD.V3_5_0.ProgOutputEBLOne))]
        [InlineData(typeof(BRARINIA.ZENRELIA.SSDWriter.EBLOne_V3_6_0), typeof(BRARINIA.ZENRELIA.SSD.V3_6_0.EBLOneSSD), typeof(BRARINIA.ZENRELIA.SSD.V3_6_0.ProgOutputEBLOne))]
        [InlineData(typeof(BRARINIA.ZENRELIA.SSDWriter.EBLOne_V3_7_0), typeof(V370.EBLOneSSD), typeof(V370.ProgOutputEBLOne))]
        public void EBLOneWriters_GroupedOutputTakesNoControlExpressionNumber(Type writerType, Type ssd, Type output)
        {
            DocumentG3 doc = NewDocument(eDocumentType.EBLOne);
            var grouped = new ASI3377();
            var driven = new ASI3377();
            AddUnit(doc, grouped, 2, 0, null);
            AddUnit(doc, driven, 5, 0, null);
            string zone = BRARINIA.ZENRELIA.Compiling.Parser.EBLOneIdentifiers[0].UIString;
            OutputGroup group = doc.CreateOutputGroup();
            group.ControlExpression = zone + "(1)";
            doc.OutputGroups.Add(group);
            grouped.Outputs[0].Group = group;
            driven.Outputs[0].ControlExpression = zone + "(2)";

            byte[] image = Write((ISSDWriter)Activator.CreateInstance(writerType), doc);
            int outputs = Offset(ssd, "Outputs"), size = Marshal.SizeOf(output);
            int expression = Offset(output, "ControlExpression"), controlGroup = Offset(output, "ControlGroup");
            Assert.Equal(0u, BitConverter.ToUInt32(image, outputs + expression));
            Assert.Equal(group.Id, BitConverter.ToUInt16(image, outputs + controlGroup));
            Assert.Equal(1u, BitConverter.ToUInt32(image, outputs + size + expression));
        }
    }
}
