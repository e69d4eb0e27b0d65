using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterUILib;
using DevExpress.XtraEditors;
using MemoryCardChip;
using Xunit;

namespace DataWriter.Tests
{
    public class DataTemplatesScreenTests
    {
        private static void AnswerActionField(string name, WriteZoneAction action)
        {
            Screens.WhenShown<AddActionFieldForm>(form =>
            {
                Screens.Part<TextEdit>(form, "tbxName").Text = name;
                Screens.Part<ComboBoxEdit>(form, "cbAction").SelectedItem = action;
                form.AcceptButton.PerformClick();
            });
        }

        [Fact]
        public void ActionFieldIsBoundToThePickedActionAndANameIsTakenOnlyOnce()
        {
            DataWriterDatabase.Start();
            var template = new EncodingTemplate { Name = "Admin fields template", Type = MemoryCardChipFactory.ChipType, Root = new RootChipAction() };
            var write = new WriteZoneAction();
            template.Root.AddChildren(write);
            var dataTemplate = new DataTemplate { Name = "Admin fields", EncodingTemplate = template };
            var screen = new DataTemplateConfigurationControl();
            using (Screens.Show(screen))
            {
                screen.InitTemplateList(new[] { template });
                screen.SetDataTemplate(dataTemplate);

                AnswerActionField("Holder", write);
                screen.AddActionField();
                AnswerActionField("Holder", write);
                Screens.DismissMessage();
                screen.AddActionField();

                var field = (DataTemplateActionField)Assert.Single(dataTemplate.DataTemplateFields, f => f.GetDefaultFieldName() == "Holder");
                Assert.Equal("Data", field.ActionField);
                Assert.Same(write, field.Action);
                Assert.Same(dataTemplate, field.DataTemplate);
                Assert.Single(Screens.Part<ListView>(screen, "lvActionFields").Items.Cast<ListViewItem>(), i => i.Tag == field);
            }
        }
    }
}
