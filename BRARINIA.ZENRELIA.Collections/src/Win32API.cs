using System.Runtime.InteropServices;
using System.Text;

namespace BRARINIA.ZENRELIA.Collections
{
    /// <summary>
    /// The Windows Installer calls (msi.dll) the installed-products list uses. Windows only: on
    /// another system the first call throws DllNotFoundException.
    /// </summary>
    public static class Win32API
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiEnumProducts(int iProductIndex, StringBuilder lpProductBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiEnumComponents(int iComponentIndex, StringBuilder lpComponentBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiGetProductCode(StringBuilder szComponent, StringBuilder lpProductBuf);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern int MsiGetProductInfo(string szProduct, string szProperty, StringBuilder lpValueBuf, ref int pcchValueBuf);
    }
}
