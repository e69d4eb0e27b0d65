/*
 * Builds an import record for a loop. Each loop unit and IO matrix board is converted and routed
 * through AddChild into one of two lists. Any failure is rethrown with the loop's name.
 */
using System;
using System.Collections.Generic;

namespace WELNETEC.Devices.EBL.G3Import;

public class ImpLoop : IdNameBase
{
    public List<ImpLoopUnit> LoopUnits { get; private set; }

    public List<ImpIOMatrixBoard> MatrixBoards { get; private set; }

    public ImpLoop(BRARINIA.ZENRELIA.Data.Units.Loop pLoop)
        : base(pLoop)
    {
        try
        {
            LoopUnits = new List<ImpLoopUnit>();
            foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit item in pLoop.LoopUnits)
            {
                AddChild(new ImpLoopUnit(item));
            }

            // This list must be created before the matrix board loop, because AddChild adds into
            // it.
            MatrixBoards = new List<ImpIOMatrixBoard>();
            foreach (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard matrixBoard in pLoop.IOMatrixBoards)
            {
                AddChild(new ImpIOMatrixBoard(matrixBoard));
            }
        }
        catch (Exception ex)
        {
            throw new Exception($"Loop:{Name} : {ex.Message}");
        }
    }

    protected override void AddChild(EBLG3Import pObject)
    {
        // Unit and matrix board children go to their own lists; anything else goes to the base
        // class.
        if (pObject is ImpLoopUnit)
        {
            LoopUnits.Add((ImpLoopUnit)pObject);
        }
        else if (pObject is ImpIOMatrixBoard)
        {
            MatrixBoards.Add((ImpIOMatrixBoard)pObject);
        }
        else
        {
            base.AddChild(pObject);
        }
    }
}
