using System;
using System.ComponentModel;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the SV6 classes run one after another.
    [Collection("SV6 forms")]
    public class SiteObjectPropertyTests
    {
        [Fact]
        public void SitePropertiesComeSortedWithTheirLocalizedCategories()
        {
            var site = new Site { SiteNumber = 12, SiteName = "North depot", Street = "1 Quay Road" };

            // The property grid asks the object's converter (PropertySorter) for the browsable properties.
            TypeConverter converter = TypeDescriptor.GetConverter(site);
            Assert.True(converter.GetPropertiesSupported(null));
            PropertyDescriptorCollection properties = converter.GetProperties(null, site, new Attribute[] { BrowsableAttribute.Yes });

            PropertyDescriptor number = properties["SiteNumber"];
            Assert.Equal("Identification", number.Category);
            Assert.Equal("Site Number", number.DisplayName);
            Assert.Equal("Site Name", properties["SiteName"].DisplayName);
            Assert.Equal("Address", properties["Street"].Category);
            Assert.Equal(12L, number.GetValue(site));

            // Sorted by localized category, then by PropertyOrder: Site Number comes just before Site Name.
            var names = properties.Cast<PropertyDescriptor>().Select(p => p.Name).ToList();
            Assert.Equal(names.IndexOf("SiteNumber") + 1, names.IndexOf("SiteName"));
            var categories = properties.Cast<PropertyDescriptor>().Select(p => p.Category).ToList();
            Assert.True(categories.IndexOf("Address") < categories.IndexOf("Identification"));
        }
    }
}
