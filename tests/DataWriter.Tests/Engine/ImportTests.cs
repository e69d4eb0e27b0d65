using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using DataWriter.Crypto;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.Database;
using MemoryCardChip;
using Xunit;

namespace DataWriter.Tests
{
    public class ImportTests
    {
        /// <summary>An export as the export screen writes it: an EnvSample through the data contract serializer.</summary>
        private static string Export(EnvSample sample)
        {
            string file = Path.Combine(Path.GetTempPath(), "dw-export-" + System.Guid.NewGuid().ToString("N") + ".xml");
            var serializer = new DataContractSerializer(typeof(EnvSample), null, int.MaxValue, false, true, null, new PluginsDataContractResolver());
            using (XmlWriter writer = XmlWriter.Create(file))
            {
                serializer.WriteObject(writer, sample);
            }
            return file;
        }

        [Fact]
        public void TemplatesAreImportedFromXml()
        {
            DbLayerQueryFactory db = DataWriterDatabase.Start();
            var template = new EncodingTemplate { Name = "Imported template", Type = MemoryCardChipFactory.ChipType, Root = new RootChipAction() };
            template.Root.AddChildren(new WriteZoneAction { Offset = 64, Length = 8, Data = "ACME" });
            EncodingTemplate.ChangeChipObjectOwner(template.Root, template);
            var dataTemplate = new DataTemplate { Name = "Imported data", EncodingTemplate = template };
            var sample = new EnvSample { EncodingTemplate = template };
            sample.DataTemplates.Add(dataTemplate);
            sample.CryptoOperations.Add(new HashOnlyCryptoOperation { Name = "Imported hash", Hash = HashType.sha1 });

            string file = Export(sample);
            // The exported objects were never saved: the import starts from a clean context.
            db.ResetContext();
            ImportHelper.Import(file);

            EncodingTemplate imported = db.CreateEncodingTemplateQueryDb().GetAllTemplates().Single(t => t.Name == "Imported template");
            WriteZoneAction action = imported.Root.Actions.OfType<WriteZoneAction>().Single();
            Assert.Equal(new object[] { 64, 8, "ACME" }, new object[] { action.Offset, action.Length, action.Data });
            Assert.Equal("Imported data", db.CreateDataTemplateQueryDb().GetDataTemplate(imported).Single().Name);
            Assert.Equal(HashType.sha1, db.CreateCryptoOperationQueryDb().GetFromName("Imported hash").Hash);
        }
    }
}
