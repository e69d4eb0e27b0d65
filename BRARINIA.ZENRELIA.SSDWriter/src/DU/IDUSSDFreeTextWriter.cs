/*
 * Queues zone or zone-and-address texts, then returns them encoded as bytes.
 */
namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
    public interface IDUSSDFreeTextWriter
    {
        void AddText(string text, int zone);
        void AddText(string text, int zone, int address);
        byte[] GetData();
    }
}
