namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Commands for the logbook of the VMS.
  /// </summary>
  public interface ILogbook
  {
    /// <summary>
    /// Writes a message to the logbook.
    /// </summary>
    void Write(string message);

    /// <summary>
    /// Exports the logbook entries that match the search to a CSV file.
    /// </summary>
    void ExportLogbookEntriesToCsvFile(LogbookSearchParameters searchParams, string fileName);
  }
}
