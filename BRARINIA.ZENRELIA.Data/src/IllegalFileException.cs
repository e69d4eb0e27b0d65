using System;

namespace BRARINIA.ZENRELIA.Data
{

  /// <summary>
  /// Application exception for the security of opening a generic non-ZENRELIA file.
  /// </summary>
  public class IllegalFileException : ApplicationException
  {
    /// <summary>
    /// Constructs a new IllegalFileException
    /// </summary>
    public IllegalFileException() { }
  }
}
