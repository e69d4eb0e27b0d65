// Stand-in for the vendor's d3lwinformstools: a text box that completes from a list of entries, and a culture
// picker that keeps the chosen UI culture in a settings file beside the program.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace d3lwinformstools
{
    public class AutoCompleteEntry
    {
        public AutoCompleteEntry(string name, string prefix) { Name = name; Prefix = prefix; }

        public string Name { get; private set; }
        public string Prefix { get; private set; }

        public override string ToString() { return Name; }
    }

    /// <summary>Text box whose completion list is made of its Items.</summary>
    public class AutoCompleteTextBox : TextBox
    {
        public AutoCompleteTextBox()
        {
            Items = new List<AutoCompleteEntry>();
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        public List<AutoCompleteEntry> Items { get; private set; }
        public int CaretRevertCount { get; set; }
        public BorderStyle PopupBorderStyle { get; set; }
        public Point PopupOffset { get; set; }
        public Color PopupSelectionBackColor { get; set; }
        public Color PopupSelectionForeColor { get; set; }
        public int PopupWidth { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            var source = new AutoCompleteStringCollection();
            source.AddRange(Items.Select(i => i.Name).ToArray());
            AutoCompleteCustomSource = source;
        }
    }

    /// <summary>Drop-down of UI cultures; the choice is kept in "culture.txt" beside the program.</summary>
    public class CultureSetter : ComboBox
    {
        private static string SettingsFile
        {
            get { return Path.Combine(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location), "culture.txt"); }
        }

        /// <summary>Applies the saved culture to the current thread; with setDefault, also to new threads.</summary>
        public static void LoadCultureInfoFromConfiguration(bool setDefault)
        {
            if (!File.Exists(SettingsFile)) return;
            string name = File.ReadAllText(SettingsFile).Trim();
            if (name.Length == 0) return;
            var culture = new CultureInfo(name);
            Thread.CurrentThread.CurrentUICulture = culture;
            if (setDefault) CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        public void InitializeCulturesWithDefault()
        {
            Items.Clear();
            Items.Add(CultureInfo.InvariantCulture);
            foreach (string n in new[] { "en", "fr", "de", "es", "it" }) Items.Add(new CultureInfo(n));
            SelectedIndex = 0;
        }

        public void LoadConfiguration(bool apply)
        {
            string name = File.Exists(SettingsFile) ? File.ReadAllText(SettingsFile).Trim() : string.Empty;
            foreach (CultureInfo c in Items) if (c.Name == name) SelectedItem = c;
            if (apply) LoadCultureInfoFromConfiguration(false);
        }

        public void SaveConfiguration()
        {
            var c = SelectedItem as CultureInfo;
            File.WriteAllText(SettingsFile, c == null ? string.Empty : c.Name);
        }
    }
}
