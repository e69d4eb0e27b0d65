using System;
using System.Collections.Generic;
using System.Text;

namespace BRARINIA.ZENRELIA.Data.Report
{
  /// <summary>
  /// A basic element that is combined to create a report.
  /// </summary>
  public class Element
  {
    /// <summary>
    /// Renders the element into the string builder.
    /// </summary>
    /// <param name="sb">The StringBuilder to append to.</param>
    /// <param name="indent">The indent of tags.</param>
    public virtual void Render(StringBuilder sb, string indent) { }
  }

  /// <summary>
  /// An element that contains other elements and has a tag.
  /// </summary>
  public class ContainerElement : Element
  {
    /// <summary>
    /// The element objects batched in this container.
    /// </summary>
    private List<Element> _Elements;

    /// <summary>
    /// The tag name of the container.
    /// </summary>
    private string _Tag;

    /// <summary>
    /// Gets the list of elements.
    /// </summary>
    public List<Element> Elements
    {
      get { return _Elements; }
    }

    /// <summary>
    /// Gets the tag of the container.
    /// </summary>
    public string Tag
    {
      get { return _Tag; }
    }

    /// <summary>
    /// Constructs a new container object with a tag.
    /// </summary>
    /// <param name="tag">The tag name.</param>
    public ContainerElement(string tag)
    {
      _Tag = tag;
      _Elements = new List<Element>();
    }

    /// <summary>
    /// Renders the element into the string builder.
    /// </summary>
    /// <param name="sb">The StringBuilder to append to.</param>
    /// <param name="indent">The indent of tags.</param>
    public override void Render(StringBuilder sb, string indent)
    {
      RenderStartTag(sb, indent);
      // Each level of nesting adds one tab, so children appear one tab deeper than their
      // container's start and end tags.
      foreach(Element e in _Elements)
        e.Render(sb, indent + "\t");
      RenderEndTag(sb, indent);
    }

    /// <summary>
    /// Renders the end tag.
    /// </summary>
    /// <param name="sb">The StringBuilder to append to.</param>
    /// <param name="indent">The indent of tags.</param>
    protected void RenderEndTag(StringBuilder sb, string indent)
    {
      // Tags are written without attributes or escaping, each on its own line.
      sb.AppendLine(string.Format("{0}</{1}>", indent, _Tag));
    }

    /// <summary>
    /// Renders the start tag.
    /// </summary>
    /// <param name="sb">The StringBuilder to append to.</param>
    /// <param name="indent">The indent of tags.</param>
    protected void RenderStartTag(StringBuilder sb, string indent)
    {
      sb.AppendLine(string.Format("{0}<{1}>", indent, _Tag));
    }

    /// <summary>
    /// Adds an element to the container.
    /// </summary>
    /// <param name="e">The element to add.</param>
    public virtual void Add(Element e)
    {
      _Elements.Add(e);
    }
  }

  /// <summary>
  /// An element with an object as data.
  /// </summary>
  public class ObjectElement : Element
  {
    /// <summary>
    /// The object in the element.
    /// </summary>
    private object _Ob;

    /// <summary>
    /// Constructs a new element with an object as data.
    /// </summary>
    /// <param name="ob">The object to contain.</param>
    public ObjectElement(object ob)
    {
      _Ob = ob;
    }

    /// <summary>
    /// Renders the element into the string builder.
    /// </summary>
    /// <param name="sb">The StringBuilder to append to.</param>
    /// <param name="indent">The indent of tags.</param>
    public override void Render(StringBuilder sb, string indent)
    {
      // The base Render writes nothing. The object's text then goes on its own line at the same
      // indent as its parent container's children. A null object throws when ToString is called on
      // it.
      base.Render(sb, indent);
      sb.Append(indent);
      sb.AppendLine(_Ob.ToString());
    }
  }

  /// <summary>
  /// An element of the body.
  /// </summary>
  public class BodyElement : ContainerElement
  {
    /// <summary>
    /// Constructs a new body element.
    /// </summary>
    public BodyElement() : base("BODY") { }
  }

  /// <summary>
  /// An element that makes up a table's header.
  /// </summary>
  public class TableHeaderElement : ContainerElement
  {
    /// <summary>
    /// The name of the header.
    /// </summary>
    private string _HeaderName;

    /// <summary>
    /// Gets the name of the header.
    /// </summary>
    public string HeaderName
    {
      get { return _HeaderName; }
    }

    /// <summary>
    /// Constructs a new table header element.
    /// </summary>
    /// <param name="headername">The name of the header.</param>
    /// <param name="headertext">The text of the header.</param>
    public TableHeaderElement(string headername,string headertext) : base("TH")
    {
      _HeaderName = headername;
      // The header's display text is stored as the child element, while the header name is used
      // only to match data cells to this column.
      Add(new ObjectElement(headertext));
    }
  }

  /// <summary>
  /// An element that makes up a table's data.
  /// </summary>
  public class TableDataElement : ContainerElement
  {
    /// <summary>
    /// The name of the header of the data.
    /// </summary>
    private string _HeaderName;

    /// <summary>
    /// Gets the name of the header of the data.
    /// </summary>
    public string HeaderName
    {
      get { return _HeaderName; }
    }

    /// <summary>
    /// Constructs a new table data element.
    /// </summary>
    /// <param name="headername">The name of the header of the data.</param>
    /// <param name="data">The element containing the data.</param>
    public TableDataElement(string headername, Element data) : base("TD")
    {
      // The data element is rendered as the only child of this TD.
      Add(data);
      _HeaderName = headername;
    }
  }

  /// <summary>
  /// An element that makes up the header of a table.
  /// </summary>
  public class TableHeaderRowElement : ContainerElement
  {
    /// <summary>
    /// Contructs a new table header row element.
    /// </summary>
    public TableHeaderRowElement() : base("TR") { }
  }

  /// <summary>
  /// An element that makes up the data row of a table.
  /// </summary>
  public class TableDataRowElement : ContainerElement
  {
    /// <summary>
    /// Constructs a new table data row element.
    /// </summary>
    public TableDataRowElement() : base("TR") { }

    /// <summary>
    /// Adds an element to the element.
    /// </summary>
    /// <param name="e">The element to add.</param>
    public override void Add(Element e)
    {
      // Rows only accept cells, because rendering looks each cell up by its HeaderName.
      if(!(e is TableDataElement))
        throw new Exception("Table data row elements must table data elements.");
      base.Add(e);
    }

    /// <summary>
    /// Finds the table data element associated with the header.
    /// </summary>
    /// <param name="header">The header to find.</param>
    /// <returns>null if not found</returns>
    private TableDataElement Find(string header)
    {
      // This cast is safe because Add only accepts TableDataElement instances. It would fail if
      // elements were added through the public Elements list directly, since that bypasses the
      // check.
      foreach(TableDataElement e in Elements)
        if(e.HeaderName == header)
          return e;
      return null;
    }

    /// <summary>
    /// Renders the element into the string builder,
    /// following the header. It helps allow sparse 
    /// methods of building a table, such as Table.xxx[0] = data
    /// and Table.xxx[1] = data.
    /// </summary>
    /// <param name="sb">The StringBuilder to append to.</param>
    /// <param name="indent">The indent of tags.</param>
    /// <param name="header">The header row the cells follow.</param>
    public void Render(StringBuilder sb, string indent, TableHeaderRowElement header) 
    {
      // Only cells whose header name matches a column in the header row are rendered. Cells added
      // under other names never appear, and the order of Add calls doesn't matter because cell
      // order follows the header columns. If two cells share a header name, Find returns the first
      // one added.
      RenderStartTag(sb, indent);
      string s = "";
      // A single blank cell is reused for every column this row has no data for. For example, with
      // headers A, B and C and cells only for A and C, the output is A's cell, then an empty TD,
      // then C's cell.
      TableDataElement e = new TableDataElement(s, new ObjectElement(s));
      TableDataElement n;
      foreach(TableHeaderElement h in header.Elements)
      {
        n = Find(h.HeaderName);
        if(n != null)
          n.Render(sb, indent + "\t");
        else
          e.Render(sb, indent + "\t");
      }
      RenderEndTag(sb, indent);
    }
  }

  /// <summary>
  /// An element that contains a table.
  /// </summary>
  public class TableElement : ContainerElement
  {
    /// <summary>
    /// Number of columns.
    /// </summary>
    private int _Count;
    /// <summary>
    /// The header row of the table
    /// </summary>
    private TableHeaderRowElement _HeaderRow;

    /// <summary>
    /// The column headers of the table, this is a
    /// dictionary, where the key is the name,
    /// the value is an index to the column.
    /// </summary>
    private System.Collections.Hashtable _Columns;

    /// <summary>
    /// Gets or sets the header of the row.
    /// </summary>
    public TableHeaderRowElement HeaderRow
    {
      get { return _HeaderRow; }
      // Setting the header row goes through SetHeaderRow, so the type check on its elements always
      // runs.
      set { SetHeaderRow(value); }
    }

    /// <summary>
    /// Constructs a new Table element.
    /// </summary>
    public TableElement() : base("TABLE")
    {
      _HeaderRow = null;
      _Count = 0;
    }

    /// <summary>
    /// Sets the header of the table
    /// </summary>
    /// <param name="r">The header row to set.</param>
    protected void SetHeaderRow(TableHeaderRowElement r)
    {
      // Every element is checked before the row is stored. If any element is invalid, the
      // exception is thrown and the previous header row is kept unchanged. A null row throws
      // before any of this check runs.
      foreach(Element e in r.Elements)
        if(!(e is TableHeaderElement))
          throw new Exception("Header row must contain only table header elements.");
      _HeaderRow = r;
    }

    /// <summary>
    /// Add an element to the table.
    /// </summary>
    /// <param name="e">The element to add.</param>
    /// <remarks>Element must be a table data row.</remarks>
    public override void Add(Element e)
    {
      // Only data rows are allowed as table children. The header row is kept separately and
      // rendered first.
      if(!(e is TableDataRowElement))
        throw new Exception("Table elements must table data row elements.");
      base.Add(e);
    }

    /// <summary>
    /// Renders the element into the string builder.
    /// </summary>
    /// <param name="sb">The StringBuilder to append to.</param>
    /// <param name="indent">The indent of tags.</param>
    public override void Render(StringBuilder sb, string indent)
    {
      RenderStartTag(sb, indent);
      // A header row must be set before rendering, because rows are laid out against it. With no
      // header row, this line throws, and data rows would have no columns to follow.
      _HeaderRow.Render(sb, indent + "\t");
      // This cast relies on Add only accepting data rows. Each row is rendered through the
      // three-argument overload so its cells line up with the header columns.
      foreach(TableDataRowElement e in Elements)
        e.Render(sb, indent + "\t", _HeaderRow);
      RenderEndTag(sb, indent);
    }
  }
}
