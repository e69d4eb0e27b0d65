/*
 * Keypad models. Undefined (0) is the default, while None is the separate value 8, so a test for
 * None does not match an unset field.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum KeypadModelType
    {
        Undefined = 0x00,
        Solrovia1028Main = 0x01,
        Solrovia1062Remote = 0x02,
        Solrovia1061Main = 0x03,
        Solrovia1061Remote = 0x04,
        MoslerRsdMain = 0x05,
        Solrovia1062Main = 0x06,
        Solrovia1061Queuing = 0x07,
        // Names the translation configuration (066) uses.
        None = 8,
        Normal = 9,
        Enhanced = 10,
    }
}
