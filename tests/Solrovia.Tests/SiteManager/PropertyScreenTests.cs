using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Attributes;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the classes of this collection run one after another.
    [Collection("Site object forms")]
    public class PropertyScreenTests
    {
        /// <summary>
        /// The site manager's property screen, as far as the site objects need it: a window with the
        /// (SmartPropertyGrid) property grid that shows the selected object and reports its errors.
        /// The site manager program itself is not in the repository.
        /// </summary>
        private sealed class PropertyScreen : Form, IDisplayError, IPropertyGridParentForm
        {
            public readonly VisualHint.SmartPropertyGrid.PropertyGrid Grid = new VisualHint.SmartPropertyGrid.PropertyGrid { Dock = DockStyle.Fill };
            public readonly List<string> Errors = new List<string>();

            public PropertyScreen()
            {
                Width = 600;
                Height = 700;
                Controls.Add(Grid);
            }

            public void Show(IPropertyObject item)
            {
                item.DisplayProvider = this;
                Grid.SelectedObject = item;
            }

            public void DisplayError(Exception exception) { Errors.Add(exception.Message); }
            public void DisplayInfo(string message, string caption) { }
            public DialogResult DisplayWarning(string message, string caption) { return DialogResult.OK; }
            public void DisplayGeneratedInfo(string message, string caption) { }
            public DialogResult DisplayGeneratedWarning(string message, string caption) { return DialogResult.OK; }
            public void Refresh(params object[] tag) { Grid.Refresh(); }
        }

        private static GridItem root(PropertyGrid grid)
        {
            // The grid fills its items as the window handles its messages.
            DateTime until = DateTime.UtcNow.AddSeconds(5);
            while (grid.SelectedGridItem == null && DateTime.UtcNow < until)
            {
                Application.DoEvents();
            }
            GridItem item = grid.SelectedGridItem;
            Assert.NotNull(item);
            while (item.Parent != null)
            {
                item = item.Parent;
            }
            return item;
        }

        [Fact]
        public void PropertyScreenOpensWithASiteAndShowsItsCategories()
        {
            var site = new Site { SiteNumber = 12, SiteName = "North depot" };
            using (var screen = new PropertyScreen())
            {
                screen.Show();
                screen.Show(site);
                Application.DoEvents();

                Assert.Same(site, screen.Grid.SelectedObject);
                List<GridItem> categories = root(screen.Grid).GridItems.Cast<GridItem>().ToList();
                Assert.Contains("Identification", categories.Select(c => c.Label));
                Assert.Contains("Address", categories.Select(c => c.Label));

                GridItem number = categories.Single(c => c.Label == "Identification").GridItems.Cast<GridItem>().Single(i => i.Label == "Site Number");
                Assert.Equal(12L, number.Value);
                Assert.Empty(screen.Errors);
                screen.Close();
            }
        }
    }
}
