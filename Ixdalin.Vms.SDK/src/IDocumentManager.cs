namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that find the documents of a running operator client.
  /// </summary>
  public interface IDocumentManager
  {
    /// <summary>
    /// Gets the document with the given id; an unknown id gives an empty handle.
    /// </summary>
    Document GetDocumentById(Guid id);

    /// <summary>
    /// Gets the document with the given name.
    /// </summary>
    Document GetDocumentByName(string name);

    /// <summary>
    /// Lists all documents.
    /// </summary>
    IList<DocumentInfo> GetDocumentInfoList();

    /// <summary>
    /// Lists the HTML documents.
    /// </summary>
    IList<DocumentInfo> GetHtmlDocumentInfoList();

    /// <summary>
    /// Lists the map documents.
    /// </summary>
    IList<DocumentInfo> GetMapDocumentInfoList();

    /// <summary>
    /// Lists the map viewports.
    /// </summary>
    IList<DocumentInfo> GetMapViewportDocumentInfoList();

    /// <summary>
    /// Gets the name of the document.
    /// </summary>
    string GetName(Document document);
  }
}
