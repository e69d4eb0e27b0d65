namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Result of a logbook search.
  /// </summary>
  [Serializable]
  public enum LogbookSearchResultCode
  {
    /// <summary>
    /// Search succeeded.
    /// </summary>
    Success,

    /// <summary>
    /// Search timed out.
    /// </summary>
    Timeout,

    /// <summary>
    /// Search was cancelled.
    /// </summary>
    Cancelled,

    /// <summary>
    /// The logbook database could not be opened.
    /// </summary>
    ErrorOpeningDatabase,

    /// <summary>
    /// Communication with the logbook failed.
    /// </summary>
    ErrorCommunication,

    /// <summary>
    /// Unknown SQL error.
    /// </summary>
    ErrorSqlUnknown,

    /// <summary>
    /// Unknown error.
    /// </summary>
    ErrorUnknown,

    /// <summary>
    /// Writing the result file failed.
    /// </summary>
    InputOutputError,
  }
}
