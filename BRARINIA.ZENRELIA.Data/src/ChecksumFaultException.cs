/*
 * An exception that only carries a message and can be caught as any SharpZipBaseException.
 */
using ICSharpCode.SharpZipLib;

namespace BRARINIA.ZENRELIA.Data
{

  public class ChecksumFaultException : SharpZipBaseException
  {
    /// <summary>
    /// The message is passed unchanged to the base exception.
    /// </summary>
    public ChecksumFaultException(string message)
      : base(message) { }

  }
}
