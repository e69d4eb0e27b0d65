/*
 * Plain data holders for loop check results, each built fully by its constructor and changeable
 * later through setters. The first record pairs a loop unit in the document with a unit found on
 * the loop, plus an Id and a result text. The second record holds an isolator's address and Id.
 * The third record holds a loop unit, its Id, its result and a sequence number.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
  public class CheckLoopRecord
  {
    private EBLObject _LoopUnitOnLoop;
    private EBLObject _LoopUnitInDocument;
    private int _Id;
    private string _Result;

    public EBLObject LoopUnitOnLoop
    {
      get { return _LoopUnitOnLoop; }
      set { _LoopUnitOnLoop = value; }
    }
    public EBLObject LoopUnitInDocument
    {
      get { return _LoopUnitInDocument; }
      set { _LoopUnitInDocument = value; }
    }
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    public string Result
    {
      get { return _Result; }
      set { _Result = value; }
    }

    /// <summary>
    /// The document unit comes first in the argument list, before the unit on the loop, so swapping
    /// them silently pairs the wrong objects.
    /// </summary>
    public CheckLoopRecord(EBLObject theLoopUnitInDocument, EBLObject theLoopUnitOnLoop, int theId, string theResult)
    {
      _LoopUnitInDocument    = theLoopUnitInDocument;
      _LoopUnitOnLoop        = theLoopUnitOnLoop;
      _Result             = theResult;
      _Id                    = theId;
    }
  }

  public class CheckLoopIsolatorRecord
  {
    private int _Address;
    private int _Id;

    public int Address
    {
      get { return _Address; }
      set { _Address = value; }
    }
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    /// <summary>
    /// Both values are stored exactly as they are given, with no range check on the address.
    /// </summary>
    public CheckLoopIsolatorRecord(int address, int id)
    {
      _Address  = address;
      _Id       = id;
    }
  }

  public class CheckLoopUnitsRecord
  {
    private EBLObject _LoopUnitOnLoop;
    private int _Id;
    private string _Result;

    public EBLObject LoopUnitOnLoop
    {
      get { return _LoopUnitOnLoop; }
      set { _LoopUnitOnLoop = value; }
    }
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    public string Result
    {
      get { return _Result; }
      set { _Result = value; }
    }
    public String SequenceNumber { get; set; }

    public CheckLoopUnitsRecord(EBLObject theLoopUnitOnLoop, int theId, string theResult)
    {
      _LoopUnitOnLoop     = theLoopUnitOnLoop;
      _Id                 = theId;
      _Result             = theResult;
      // The sequence number starts as an empty string rather than null, so it can be read without
      // a null check until something sets it otherwise.
      SequenceNumber      = String.Empty;
    }
  }
}
