/*
 * Wraps a single EBLObject and forwards its context menu, tree icon and display text to the
 * wrapped object, so the wrapper looks like that object in the tree.
 */
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
  public class EBLObjectContainer<T> : EBLObject where T : EBLObject
  {
    private T _ContainedEBLObject;

    #region Konstruktoren
    public EBLObjectContainer(T containedEBLObject)
    {
      // Nothing checks for null; with a null object, every forwarding member throws
      // NullReferenceException.
      this._ContainedEBLObject = containedEBLObject;
    }
    #endregion

    #region Eigenschaften
    public T ContainedEBLObject
    {
      get { return _ContainedEBLObject; }
      // Replacing the object changes what all the forwarding members show from then on.
      set { _ContainedEBLObject = value; }
    }
    #endregion

    #region Methoden

    public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
    {
      return _ContainedEBLObject.GetContextMenuStrip(F);
    }

    public override int TreeViewImageListIndex
    {
      get
      {
        return _ContainedEBLObject.TreeViewImageListIndex;
      }
    }

    public override string ToString()
    {
      return _ContainedEBLObject.ToString();
    }
    #endregion
  }
}
