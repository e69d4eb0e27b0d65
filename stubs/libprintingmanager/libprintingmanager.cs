// Stand-in for the vendor's card printing manager (libprintingmanager): printer drivers looked up by name,
// personalization softwares that hold card templates, and cards whose sides are drawn as images. The only printer
// driver is "Generic", which prints through a plain PrintDocument. Only the members DataWriter calls are here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace libprintingmanager
{
    /// <summary>Printer settings kept in DataWriter's shared configuration.</summary>
    [Serializable]
    public class PrintingConfiguration
    {
        public PrintingConfiguration() { PrinterProxyName = "Generic"; CardPrinterName = string.Empty; PrintContext = new PrintContext(); }

        public string CardPrinterName { get; set; }
        public string PrinterProxyName { get; set; }
        public string PrinterProxyConfig { get; set; }
        public PrintContext PrintContext { get; set; }
    }

    [Serializable]
    public class PrintContext
    {
        public bool Duplex { get; set; }
    }

    public interface IPrinter
    {
        void SetConfiguration(string config);
        void Initialize(string printerName);
        void MoveCardForEncoding(string cardType);
        void MoveCardForPrinting();
        void Eject();
        void Print(PrintDocument document, PrintContext context, Card card);
        void Print(PrintDocument document, PrintContext context, Image front, Image back);
    }

    /// <summary>Printer without a card path: it only prints the sides through the print document.</summary>
    public class GenericPrinter : IPrinter
    {
        public void SetConfiguration(string config) { }
        public void Initialize(string printerName) { }
        public void MoveCardForEncoding(string cardType) { }
        public void MoveCardForPrinting() { }
        public void Eject() { }

        public void Print(PrintDocument document, PrintContext context, Card card)
        {
            Print(document, context, card.GetFront(), card.GetBack());
        }

        public void Print(PrintDocument document, PrintContext context, Image front, Image back)
        {
            var sides = new Queue<Image>(new[] { front, back }.Where(i => i != null));
            document.PrintPage += (s, e) =>
            {
                if (sides.Count > 0) e.Graphics.DrawImage(sides.Dequeue(), e.MarginBounds);
                e.HasMorePages = sides.Count > 0;
            };
            document.Print();
        }
    }

    public static class PrinterHelper
    {
        public static IPrinter GetPrinterByName(string name)
        {
            return string.IsNullOrEmpty(name) || name == "Generic" ? new GenericPrinter() : null;
        }
    }

    /// <summary>A card template: named fields placed on the front and back of a card.</summary>
    public class Template
    {
        public Template(string name, string category, IEnumerable<string> frontFields, IEnumerable<string> backFields)
        {
            Name = name;
            Category = category;
            FrontFields = frontFields.ToList();
            BackFields = backFields.ToList();
        }

        public string Name { get; private set; }
        public string Category { get; private set; }
        public List<string> FrontFields { get; private set; }
        public List<string> BackFields { get; private set; }

        public Card CreateCard(IDictionary<string, object> fields, object context)
        {
            var card = new Card(this);
            if (fields != null) card.SetFields(fields);
            return card;
        }
    }

    /// <summary>A card made from a template; its sides show the field values as text on a blank ID-1 card.</summary>
    public class Card
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Card(Template template) { Template = template; }

        public Template Template { get; private set; }

        public void SetFields(IDictionary<string, object> fields)
        {
            foreach (var f in fields)
                if (Template.FrontFields.Contains(f.Key) || Template.BackFields.Contains(f.Key)) values[f.Key] = f.Value;
        }

        public object GetField(string name)
        {
            object v;
            return values.TryGetValue(name, out v) ? v : null;
        }

        public Image GetFront() { return Draw(Template.FrontFields); }

        public Image GetBack() { return Template.BackFields.Count == 0 ? null : Draw(Template.BackFields); }

        private Image Draw(List<string> fields)
        {
            var bmp = new Bitmap(1012, 638);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 28))
            {
                g.Clear(Color.White);
                float y = 20;
                foreach (string f in fields)
                {
                    object v = GetField(f);
                    if (v is byte[] bytes && bytes.Length > 0)
                    {
                        using (var img = Image.FromStream(new System.IO.MemoryStream(bytes))) g.DrawImage(img, 20, y, 200, 250);
                        y += 260;
                    }
                    else
                    {
                        g.DrawString(Convert.ToString(v), font, Brushes.Black, 20, y);
                        y += font.Height + 10;
                    }
                }
            }
            return bmp;
        }
    }

    /// <summary>A program that designs and keeps card templates.</summary>
    public interface IPersonalizationSoftware
    {
        string Name { get; }
        void Initialize();
        Template Load(string templateName);
        IList<Template> GetTemplates();
    }

    public static class PersonalizationSoftwareHelper
    {
        private static readonly List<IPersonalizationSoftware> softwares = new List<IPersonalizationSoftware>();

        /// <summary>Makes a personalization software known; a later one of the same name replaces it.</summary>
        public static void Register(IPersonalizationSoftware software)
        {
            lock (softwares)
            {
                softwares.RemoveAll(s => s.Name == software.Name);
                softwares.Add(software);
            }
        }

        public static IList<IPersonalizationSoftware> GetAllPersonalizationSoftwares()
        {
            lock (softwares) return softwares.ToList();
        }
    }
}

namespace libprintingmanager.UI
{
    /// <summary>Edits the printer part of a PrintingConfiguration: printer name, driver and its settings.</summary>
    public class PrintJobConfigurationControl : UserControl
    {
        private readonly ComboBox cbPrinter = new ComboBox { Dock = DockStyle.Top };
        private readonly TextBox tbxProxy = new TextBox { Dock = DockStyle.Top, Text = "Generic" };
        private readonly TextBox tbxProxyConfig = new TextBox { Dock = DockStyle.Top };

        public PrintJobConfigurationControl()
        {
            Controls.AddRange(new Control[] { tbxProxyConfig, tbxProxy, cbPrinter });
            try
            {
                foreach (string p in PrinterSettings.InstalledPrinters) cbPrinter.Items.Add(p);
            }
            catch (Exception)
            {
                // No print system on this machine: the name is typed in.
            }
        }

        public void SetConfiguration(PrintingConfiguration config)
        {
            cbPrinter.Text = config.CardPrinterName;
            tbxProxy.Text = config.PrinterProxyName;
            tbxProxyConfig.Text = config.PrinterProxyConfig;
        }

        public void GetConfiguration(PrintingConfiguration config)
        {
            config.CardPrinterName = cbPrinter.Text;
            config.PrinterProxyName = tbxProxy.Text;
            config.PrinterProxyConfig = tbxProxyConfig.Text;
        }
    }
}
