// Stand-in for the vendor's DataPrinter (card template designer and its template database): templates are XML
// files in a folder, reached through the repository API DataWriter calls; the "DataPrinter" personalization
// software is registered with libprintingmanager, and the designer screens are plain lists. Only the members
// DataWriter calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DataPrinter.Core.Objects
{
    public class Field
    {
        public string Name { get; set; }
        public string TypeName { get; set; }
        public string Value { get; set; }
    }

    public class CardSide
    {
        public CardSide() { Fields = new List<Field>(); }
        public string Name { get; set; }
        public List<Field> Fields { get; private set; }
    }

    /// <summary>&lt;Template Name Category&gt;&lt;CardSide Name&gt;&lt;Field Name TypeName&gt;value&lt;/Field&gt;...</summary>
    public class Template
    {
        public Template() { CardSides = new List<CardSide>(); }

        public long Identifier { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public List<CardSide> CardSides { get; private set; }

        public static Template Import(Stream stream)
        {
            XElement root = XDocument.Load(stream).Root;
            var t = new Template { Name = (string)root.Attribute("Name"), Category = (string)root.Attribute("Category") };
            foreach (XElement s in root.Elements("CardSide"))
            {
                var side = new CardSide { Name = (string)s.Attribute("Name") };
                foreach (XElement f in s.Elements("Field"))
                    side.Fields.Add(new Field { Name = (string)f.Attribute("Name"), TypeName = (string)f.Attribute("TypeName") ?? "Text", Value = f.Value });
                t.CardSides.Add(side);
            }
            return t;
        }

        public void Export(Stream stream)
        {
            new XElement("Template", new XAttribute("Name", Name ?? string.Empty), new XAttribute("Category", Category ?? string.Empty),
                CardSides.Select(s => new XElement("CardSide", new XAttribute("Name", s.Name ?? string.Empty),
                    s.Fields.Select(f => new XElement("Field", new XAttribute("Name", f.Name ?? string.Empty), new XAttribute("TypeName", f.TypeName ?? "Text"), f.Value)))))
                .Save(stream);
        }
    }
}

namespace DataPrinter.Core
{
    public class DataPrinterDbConfig
    {
        /// <summary>The template store; the stand-in's is a folder of XML files.</summary>
        public object DbLayerFactory { get; set; }
    }

    public class DataPrinterConfiguration
    {
        private static DataPrinterConfiguration instance;

        public DataPrinterDbConfig DbConfig { get; set; }

        /// <summary>Templates are kept in DataPrinter/Templates under the common application data folder.</summary>
        public static DataPrinterConfiguration GetSingletonInstance()
        {
            if (instance == null)
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DataPrinter", "Templates");
                instance = new DataPrinterConfiguration { DbConfig = new DataPrinterDbConfig { DbLayerFactory = new DataPrinter.Db.Data.TemplateFolder(folder) } };
            }
            return instance;
        }
    }
}

namespace DataPrinter.Db.Data
{
    using DataPrinter.Core.Objects;
    using DataPrinter.Db.Data.Repositories;

    /// <summary>Folder holding one XML file per template.</summary>
    public class TemplateFolder
    {
        public TemplateFolder(string path) { Path = path; }
        public string Path { get; private set; }
    }

    public interface IDataPrinterDbLayerRepositoriesFactory
    {
        ITemplateRepository CreateTemplateRepository(object context);
    }

    public static class DataPrinterDbLayerFactory
    {
        public static IDataPrinterDbLayerRepositoriesFactory GetDataPrinterDbLayerRepositoriesFactory(object dbLayerFactory)
        {
            return new FolderRepositoriesFactory((TemplateFolder)dbLayerFactory);
        }

        private class FolderRepositoriesFactory : IDataPrinterDbLayerRepositoriesFactory
        {
            private readonly TemplateFolder folder;

            public FolderRepositoriesFactory(TemplateFolder folder) { this.folder = folder; }

            public ITemplateRepository CreateTemplateRepository(object context) { return new FolderTemplateRepository(folder.Path); }
        }
    }

    internal class FolderTemplateRepository : ITemplateRepository, IUnitOfWork
    {
        private readonly string folder;
        private readonly List<Template> templates = new List<Template>();
        private readonly List<Template> added = new List<Template>();
        private readonly List<Template> deleted = new List<Template>();

        public FolderTemplateRepository(string folder)
        {
            this.folder = folder;
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, "*.xml").OrderBy(f => f))
            {
                using (var s = File.OpenRead(file))
                {
                    Template t = Template.Import(s);
                    t.Identifier = templates.Count + 1;
                    templates.Add(t);
                }
            }
        }

        public IUnitOfWork UnitOfWork { get { return this; } }

        public IEnumerable<Template> FindAll() { return templates.ToList(); }

        public Template FindOne(Expression<Func<Template, bool>> predicate) { return templates.FirstOrDefault(predicate.Compile()); }

        public void Add(Template template)
        {
            template.Identifier = templates.Count == 0 ? 1 : templates.Max(t => t.Identifier) + 1;
            templates.Add(template);
            added.Add(template);
        }

        public void Delete(Template template)
        {
            templates.Remove(template);
            deleted.Add(template);
        }

        public void SaveChanges()
        {
            Directory.CreateDirectory(folder);
            foreach (Template t in deleted) File.Delete(FileOf(t));
            foreach (Template t in added) using (var s = File.Create(FileOf(t))) t.Export(s);
            deleted.Clear();
            added.Clear();
        }

        private string FileOf(Template t)
        {
            string name = string.Concat(t.Name.Select(c => System.IO.Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            return System.IO.Path.Combine(folder, name + ".xml");
        }

        public void Dispose() { }
    }
}

namespace DataPrinter.Db.Data.Repositories
{
    using DataPrinter.Core.Objects;

    public interface IUnitOfWork
    {
        void SaveChanges();
    }

    public interface ITemplateRepository : IDisposable
    {
        IUnitOfWork UnitOfWork { get; }
        IEnumerable<Template> FindAll();
        Template FindOne(Expression<Func<Template, bool>> predicate);
        void Add(Template template);
        void Delete(Template template);
    }
}

namespace DataPrinter.UI
{
    using DataPrinter.Core;
    using DataPrinter.Core.Objects;
    using DataPrinter.Db.Data;
    using DataPrinter.Db.Data.Repositories;

    public static class InitializationHelper
    {
        /// <summary>Registers the "DataPrinter" personalization software with the printing manager.</summary>
        public static bool Init(bool showGUI)
        {
            libprintingmanager.PersonalizationSoftwareHelper.Register(new DataPrinterSoftware());
            return true;
        }
    }

    internal class DataPrinterSoftware : libprintingmanager.IPersonalizationSoftware
    {
        public string Name { get { return "DataPrinter"; } }

        public void Initialize() { }

        private static ITemplateRepository Open()
        {
            DataPrinterConfiguration config = DataPrinterConfiguration.GetSingletonInstance();
            return DataPrinterDbLayerFactory.GetDataPrinterDbLayerRepositoriesFactory(config.DbConfig.DbLayerFactory).CreateTemplateRepository(null);
        }

        private static libprintingmanager.Template Convert(Template t)
        {
            Func<int, IEnumerable<string>> side = i => t.CardSides.Count > i ? t.CardSides[i].Fields.Select(f => f.Name) : new string[0];
            return new libprintingmanager.Template(t.Name, t.Category, side(0), side(1));
        }

        public libprintingmanager.Template Load(string templateName)
        {
            using (ITemplateRepository r = Open())
            {
                Template t = r.FindOne(x => x.Name == templateName);
                return t == null ? null : Convert(t);
            }
        }

        public IList<libprintingmanager.Template> GetTemplates()
        {
            using (ITemplateRepository r = Open()) return r.FindAll().Select(Convert).ToList();
        }
    }

    public class TemplateEventArgs : EventArgs
    {
        public TemplateEventArgs(Template template) { Template = template; }
        public Template Template { get; private set; }
    }

    /// <summary>Template designer stand-in: lists the stored templates, creates an empty one or deletes one.</summary>
    public class TemplateEditionControl : UserControl
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox tbxName = new TextBox { Dock = DockStyle.Top };

        public TemplateEditionControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            var btnNew = new Button { Text = "New" };
            var btnDelete = new Button { Text = "Delete" };
            btnNew.Click += (s, e) => CreateTemplate(tbxName.Text);
            btnDelete.Click += (s, e) => DeleteTemplate(list.SelectedItem as string);
            buttons.Controls.AddRange(new Control[] { btnNew, btnDelete });
            Controls.AddRange(new Control[] { list, tbxName, buttons });
            Load += (s, e) => RefreshList();
        }

        public bool CanOpenTemplates { get; set; }
        public Dictionary<string, string[]> FieldsRepositories { get; set; }
        public bool IsDemo { get; set; }
        public bool IsSDK { get; set; }
        public bool IsSettingsDisabled { get; set; }

        public event EventHandler<TemplateEventArgs> TemplateCreated;
        public event EventHandler<TemplateEventArgs> TemplateDeleted;
        public event EventHandler<TemplateEventArgs> TemplateSaved;

        private static ITemplateRepository Open()
        {
            return DataPrinterDbLayerFactory.GetDataPrinterDbLayerRepositoriesFactory(DataPrinterConfiguration.GetSingletonInstance().DbConfig.DbLayerFactory).CreateTemplateRepository(null);
        }

        private void RefreshList()
        {
            list.Items.Clear();
            using (ITemplateRepository r = Open()) foreach (Template t in r.FindAll()) list.Items.Add(t.Name);
        }

        private void CreateTemplate(string name)
        {
            if (string.IsNullOrEmpty(name)) return;
            var t = new Template { Name = name };
            t.CardSides.Add(new CardSide { Name = "Front" });
            using (ITemplateRepository r = Open())
            {
                r.Add(t);
                r.UnitOfWork.SaveChanges();
            }
            RefreshList();
            TemplateCreated?.Invoke(this, new TemplateEventArgs(t));
        }

        private void DeleteTemplate(string name)
        {
            using (ITemplateRepository r = Open())
            {
                Template t = r.FindOne(x => x.Name == name);
                if (t == null) return;
                r.Delete(t);
                r.UnitOfWork.SaveChanges();
                TemplateDeleted?.Invoke(this, new TemplateEventArgs(t));
            }
            RefreshList();
        }

        /// <summary>Templates are saved as soon as they change, so nothing is left to ask about.</summary>
        public DialogResult SaveBeforeExit() { return DialogResult.No; }

        public void CloseTemplate() { list.ClearSelected(); }
    }

    /// <summary>Settings stand-in: shows the template folder.</summary>
    public class SettingsControl : UserControl
    {
        private readonly TextBox tbxFolder = new TextBox { Dock = DockStyle.Top, ReadOnly = true };

        public SettingsControl()
        {
            Controls.Add(tbxFolder);
            tbxFolder.Text = ((TemplateFolder)DataPrinterConfiguration.GetSingletonInstance().DbConfig.DbLayerFactory).Path;
        }

        public bool ShowSaveOptions { get; set; }

        public void SaveConfig() { }
    }
}
