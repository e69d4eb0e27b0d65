/*
 * Models a technical warning deviation carrying a warning number and an 82-byte buffer of control
 * unit encoded text. ToString decodes that buffer with the EBL512G3 converter and, when the
 * decoded text starts with a null character, falls back to a resource label followed by the
 * number; Description reuses that result. Equality and hashing use only the warning number, and
 * CreateAcknowledgeMessage hands the instance to a caller-supplied bridge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Diagnostics;
using StringConverter = BRARINIA.ZENRELIA.UnicodeCharacterTable.StringConverter;

namespace BRARINIA.ZENRELIA.Deviation
{
  public class TechnicalWarning: IDeviation, INotifyPropertyChanged
	{
    /// <summary>
    /// Fixed 82-byte buffer; the constructor copies into it, while the Text setter replaces the
    /// array reference itself, so an assigned array is shared with the caller and may have any
    /// length.
    /// </summary>
    private byte[] _Text = new byte[82];
    protected DateTime _TimeStamp;

    public DateTime TimeStamp
    {
      get {return this._TimeStamp;}
    }

    private int _Origin;

    public int Origin
    {
      get {return this._Origin;}
    }

    public string Description
    {
      get {return this.ToString();}
    }

    public byte[] Text
    {
      get {return this._Text;}
      set {_Text = value;}
    }

    private ushort _TechnicalWarningNumber;

    public ushort TechnicalWarningNumber
    {
      get {return this._TechnicalWarningNumber;}
      set {_TechnicalWarningNumber = value;}
    }

    /// <summary>
    /// A default instance keeps the zeroed buffer and warning number 0.
    /// </summary>
    public TechnicalWarning()
    {
      this._TimeStamp = DateTime.Now;
      this._TechnicalWarningNumber = 0;
    }

    public TechnicalWarning(int origin, DateTime dt, ushort technicalwarningnumber, byte[] text)
    {
      _Origin = origin;
      this._TimeStamp = dt;
      this._TechnicalWarningNumber = technicalwarningnumber;
      // CopyTo writes from index 0 and throws if text holds more than 82 bytes or is null; a
      // shorter array leaves the remaining bytes zero.
      text.CopyTo(this._Text, 0);
    }

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies subscribers that a property value has changed.
    /// </summary>
    /// <param name="info">The name of the property that changed.</param>
    protected void NotifyPropertyChanged(string info)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }

    #region IDeviation Members
    /// <summary>
    /// Returns null here; being virtual, a derived class can supply a value.
    /// </summary>
    public virtual string Fault
    {
      get { return (null); }
    }

    public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
    {
      return bridge.CreateAcknowledgeMessage(this);
    }
    #endregion

    public string EBLSystemName
    {
      get;
      set;
    }

    public override string ToString()
    {
      StringConverter converter = new EBL512G3StringConverter("UTF-16 Little Endian");
      if (converter != null)
      {
        string result = string.Empty;
        try
        {
          result = converter.FromControlUnitString((byte[])this._Text);
          // A first decoded character of null is treated as no text, so for warning number 17 the
          // result is the label, a space and 17.
          if(result[0] == '\0')
          {
            result = Resources.CONTROLEXPRESSION_LabelTechnicalWarning + " " + _TechnicalWarningNumber.ToString();
          }
        }
        catch
        {
          // Any failure in the block, including indexing an empty decoded string, is traced and
          // replaced by a fixed message rather than thrown to the caller.
          Trace.WriteLine("exception for " + result);
          result = "string conversion failed";
        }

        return (result);
      }
      else
      {
        return string.Empty;
      }
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      TechnicalWarning tmp = obj as TechnicalWarning;
      if ((Object)tmp == null)
      {
        return false;
      }
      // Only the warning number counts, so two warnings with different texts but the same number
      // are equal and share a hash code.
      return (this._TechnicalWarningNumber == tmp.TechnicalWarningNumber);
    }

    public bool Equals(TechnicalWarning F)
    {
      if ((Object)F == null)
      {
        return false;
      }
      return (TechnicalWarningNumber == F.TechnicalWarningNumber);
    }

    public override int GetHashCode()
    {
      return this._TechnicalWarningNumber.GetHashCode();
    }

    public void Assign(IDeviation newdeviation)
    {
    }
  }
}
