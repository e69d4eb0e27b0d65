/*
 * Lists the Windows Installer products and components on this machine through Win32API calls and
 * returns them as sortable binding lists of Product records. GetInstalledProducts walks product
 * codes by index until the enumeration call returns nonzero, and fills each record's text fields
 * from product properties. It then fetches the full component list and attaches each component to
 * the product whose code it shares. Component records reuse the Product type with only the two
 * code fields set. IsProductInstalled repeats the product enumeration and stops at the first exact
 * match.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using System.Linq;

namespace BRARINIA.ZENRELIA.Common
{
    // ReSharper disable once InconsistentNaming
    public class Msi
    {
        // ReSharper disable once InconsistentNaming
        private static string GetMsiProductProperty(string pc, string property)
        {
            var len = 256;
            var buffer = new StringBuilder(len);
            // len goes in as the buffer capacity and is passed by reference; any nonzero result,
            // such as a value longer than the buffer, gives the literal text below in place of the
            // property.
            var retval = Win32API.MsiGetProductInfo(pc, property, buffer, ref len);
            return retval == 0
                ? buffer.ToString()
                : "Failed !";
        }

        public static PropertySortedBindingList<Product> GetInstalledProducts()
        {
            var products = new PropertySortedBindingList<Product>();
            var pc = new StringBuilder(256);
            var iProd = 0;
            // iProd++ passes the current index and then advances it, so indexes 0, 1, 2 and so on
            // are queried; pc is overwritten on each pass.
            while (Win32API.MsiEnumProducts(iProd++, pc) == 0)
            {
                var code = pc.ToString();
                try
                {
                    var product = new Product
                    {
                        ProductCode = code,
                        ComponentCode = "",
                        Name = GetMsiProductProperty(code, "ProductName"),
                        Version = GetMsiProductProperty(code, "VersionString"),
                        Manufacturer = GetMsiProductProperty(code, "Publisher"),
                        Path = GetMsiProductProperty(code, "InstallLocation"),
                        InstallDate = GetMsiProductProperty(code, "InstallDate")
                    };
                    products.Add(product);
                }
                catch (Exception ex)
                {
                    // A product whose record fails to build is logged and skipped, so the list can
                    // hold fewer products than were enumerated.
                    Trace.WriteLine($"Failed: {code}, {ex.Message}");
                }
            }
            // Components are enumerated once here, not once per product, and matched by string
            // equality of ProductCode; a product with no match keeps an empty Components list.
            var components = GetInstalledComponents();
            foreach (var product in products)
            {
                // For each component whose owning product code equals this product's code, that
                // component is added to Components.
                foreach (var component in components.Where(c => c.ProductCode == product.ProductCode))
                {
                    var prod = products.FirstOrDefault(pp => component.ProductCode == pp.ProductCode);
                    if (prod != null)
                        product.Components.Add(component);
                }
            }
            return products;
        }

        public static PropertySortedBindingList<Product> GetInstalledComponents()
        {
            var components = new PropertySortedBindingList<Product>();
            var pc  = new StringBuilder(256);
            var iProd = 0;
            while (Win32API.MsiEnumComponents(iProd++, pc) == 0)
            {
                var pc2 = new StringBuilder(256);
                // pc2 receives the owning product code of the component in pc; a component whose
                // lookup returns nonzero is left out.
                if (Win32API.MsiGetProductCode(pc, pc2) == 0)
                {
                    var product = new Product
                    {
                        ComponentCode = pc.ToString(),
                        ProductCode = pc2.ToString(),
                        InstallDate = "",
                        Manufacturer = "",
                        Name = "",
                        Path = "",
                        Version = ""
                    };
                    components.Add(product);
                }
            }
            return components;
        }

        public static bool IsProductInstalled(string code)
        {
            var iProd = 0;
            var pc = new StringBuilder(256);
            while (Win32API.MsiEnumProducts(iProd++, pc) == 0)
            {
                // The comparison is ordinal and case-sensitive, so code must match the enumerated
                // form exactly, braces included.
                if (code == pc.ToString())
                    return true;
            }
            return false;
        }

        public static bool IsMSChartControlInstalled()
        {
            return IsProductInstalled("{41785C66-90F2-40CE-8CB5-1C94BFC97280}");
        }


        public class Product
        {
            public string Name { get; set; }
            public string ComponentCode { get; set; }
            public string ProductCode { get; set; }
            public string Version { get; set; }
            public string Path { get; set; }
            public string Manufacturer { get; set; }
            public string InstallDate { get; set; }

            /// <summary>
            /// Initialized so components can be added without a null check.
            /// </summary>
            public PropertySortedBindingList<Product> Components { get; set; } = new PropertySortedBindingList<Product>();
        }
    }
}
