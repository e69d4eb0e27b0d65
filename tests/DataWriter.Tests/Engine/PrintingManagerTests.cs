using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataWriter.Printing.Manager;
using DataWriterReaderLib;
using Xunit;

namespace DataWriter.Tests
{
    public class PrintingManagerTests
    {
        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }

        [Fact]
        public void TemplateChangesInTheEditorAreReportedForTheLog()
        {
            DataPrinterHelper.LoadPlugins();
            var actions = new List<DataPrinterControl.TemplateActionEventArgs>();
            using (var control = new DataPrinterControl())
            {
                control.TemplateActionTriggered += (s, e) => actions.Add(e);
                string name = "Badge " + System.Guid.NewGuid().ToString("N").Substring(0, 6);
                Descendants(control).OfType<TextBox>().First().Text = name;
                Descendants(control).OfType<Button>().First(b => b.Text == "New").PerformClick();

                Descendants(control).OfType<ListBox>().First().SelectedItem = name;
                Descendants(control).OfType<Button>().First(b => b.Text == "Delete").PerformClick();

                Assert.Equal(new[] { LogCode.CreatePrintingTemplate, LogCode.DeletePrintingTemplate }, actions.Select(a => a.Code).ToArray());
                Assert.EndsWith(" - " + name, actions[0].Message);
                Assert.True(control.LeaveInterface());
            }
        }
    }
}
