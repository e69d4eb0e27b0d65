using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.Database;
using DataWriterUILib;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using MemoryCardChip;
using Xunit;

namespace DataWriter.Tests
{
    public class ExportScreenTests
    {
        [Fact]
        public void ExportWizardOfTheDesignerWritesAFileThatImportsBack()
        {
            DataWriterDatabase.Start();
            string name = "Admin exported template " + Guid.NewGuid().ToString("N");
            var template = new EncodingTemplate { Name = name, Type = MemoryCardChipFactory.ChipType, Root = new RootChipAction() };
            template.Root.AddChildren(new WriteZoneAction { Offset = 16, Length = 4, Data = "ADM" });
            EncodingTemplate.ChangeChipObjectOwner(template.Root, template);
            template.DbLayer.SaveToDB();
            new DataTemplate { Name = "Admin exported data", EncodingTemplate = template }.DbLayer.SaveToDB();
            Screens.SignInAdministrator();
            string file = Path.Combine(Path.GetTempPath(), "dw-export-" + Guid.NewGuid().ToString("N") + ".dwt");

            var screen = new EncodingTemplateDesignor();
            using (Screens.Show(screen))
            {
                screen.SetEncodingTemplate(template);
                Screens.WhenShown<ExportForm>(form =>
                {
                    Screens.Part<ListView>(form, "lvTemplates").Items.Cast<ListViewItem>().Single(i => ((EncodingTemplate)i.Tag).Identifier == template.Identifier).Selected = true;
                    Screens.Part<CheckEdit>(form, "chkDataTemplates").Checked = true;
                    Screens.Part<TextEdit>(form, "tbxFile").Text = file;
                    Screens.DismissMessage();
                    var wizard = Screens.Part<WizardControl>(form, "wizardControl");
                    for (int page = 0; page < 5 && form.Visible; page++) wizard.GoNext();
                });
                Screens.Handle(screen, "barButtonExport_ItemClick", null);
            }

            // The program's import reads the file back as a second template of that name.
            DbLayerQueryFactory db = DataWriterDatabase.Start();
            db.ResetContext();
            ImportHelper.Import(file);
            EncodingTemplate imported = db.CreateEncodingTemplateQueryDb().GetAllTemplates().Single(t => t.Name == name && t.Identifier != template.Identifier);
            Assert.Equal("ADM", imported.Root.Actions.OfType<WriteZoneAction>().Single().Data);
            Assert.Equal("Admin exported data", db.CreateDataTemplateQueryDb().GetDataTemplate(imported).Single().Name);
        }

        // A value with angle brackets that is not XML is listed on the flag page as plain text.
        [Fact]
        public void ExportWizardListsAValueWithAngleBracketsThatIsNoXml()
        {
            DataWriterDatabase.Start();
            string name = "Admin bracket template " + Guid.NewGuid().ToString("N");
            var template = new EncodingTemplate { Name = name, Type = MemoryCardChipFactory.ChipType, Root = new RootChipAction() };
            template.Root.AddChildren(new WriteZoneAction { Offset = 16, Length = 4, Data = "ADM" });
            EncodingTemplate.ChangeChipObjectOwner(template.Root, template);
            template.DbLayer.SaveToDB();
            new DataTemplate { Name = "Admin data <staff>", EncodingTemplate = template }.DbLayer.SaveToDB();
            Screens.SignInAdministrator();
            string file = Path.Combine(Path.GetTempPath(), "dw-export-" + Guid.NewGuid().ToString("N") + ".dwt");

            var screen = new EncodingTemplateDesignor();
            using (Screens.Show(screen))
            {
                screen.SetEncodingTemplate(template);
                Screens.WhenShown<ExportForm>(form =>
                {
                    Screens.Part<ListView>(form, "lvTemplates").Items.Cast<ListViewItem>().Single(i => ((EncodingTemplate)i.Tag).Identifier == template.Identifier).Selected = true;
                    Screens.Part<CheckEdit>(form, "chkDataTemplates").Checked = true;
                    Screens.Part<TextEdit>(form, "tbxFile").Text = file;
                    Screens.DismissMessage();
                    var wizard = Screens.Part<WizardControl>(form, "wizardControl");
                    for (int page = 0; page < 5 && form.Visible; page++) wizard.GoNext();
                });
                Screens.Handle(screen, "barButtonExport_ItemClick", null);
            }

            Assert.Contains("Admin data &lt;staff&gt;", File.ReadAllText(file));
        }
    }
}
