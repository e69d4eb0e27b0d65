// Stand-in for the vendor's CommonLibData. DataWriter imports CommonLibData.DataPrinter (010 DevicesWizardForm) but
// calls none of its members, so it holds only the namespace.
namespace CommonLibData.DataPrinter
{
    public static class DataPrinterData
    {
    }
}
