/*
 * Converts an expansion board into an import record whose type and child lists depend on the
 * board's concrete class. Detector line boards yield inputs, relay boards yield outputs split by
 * supervision, and GFBP boards yield inputs plus outputs split by id. Every child goes through
 * AddChild, which sorts it into the list matching its class, so all four lists must exist before
 * any child is built. TYPE and FBP parameters can later overwrite the type and the FBP value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELNETEC.Devices.EBL.G3Import;

public class ImpExpansionBoard : IdNameBase
{
    public ExpansionBoardType Type { get; private set; }

    public int FBP { get; private set; }

    public List<ImpInput> Inputs { get; private set; }

    public List<ImpLoop> Loops { get; private set; }

    public List<ImpRelayOutput> RelayOutputs { get; private set; }

    public List<ImpVoltageOutput> VoltageOutputs { get; private set; }

    public ImpExpansionBoard(BRARINIA.ZENRELIA.Data.Units.ExpansionBoard pBoard)
        : base(pBoard)
    {
        try
        {
            // These lists are created first because AddChild below adds into them. Loops stays
            // empty in this constructor.
            Inputs = new List<ImpInput>();
            Loops = new List<ImpLoop>();
            RelayOutputs = new List<ImpRelayOutput>();
            VoltageOutputs = new List<ImpVoltageOutput>();
            if (pBoard is BRARINIA.ZENRELIA.Data.Units.DET4580)
            {
                Type = ExpansionBoardType.DET8_4580;
                if (pBoard.GetDETLines() != null)
                {
                    // Each line's position becomes its input's index, so a board with 8 detector
                    // lines gives inputs 0 to 7.
                    for (int i = 0; i < pBoard.GetDETLines().Count(); i++)
                    {
                        ImpInput newChild = new ImpInput(i, pBoard.GetDETLines()[i]);
                        AddChild(newChild);
                    }
                }
            }
            else if (pBoard is BRARINIA.ZENRELIA.Data.Units.RE4581)
            {
                Type = ExpansionBoardType.RE8_4581;
                if (pBoard.GetOutputs() != null)
                {
                    foreach (BRARINIA.ZENRELIA.Data.Units.Output item in pBoard.GetOutputs())
                    {
                        // Supervised outputs become voltage outputs; the rest become relay
                        // outputs.
                        if (item.IsSupervised())
                        {
                            AddChild(new ImpVoltageOutput(item));
                        }
                        else
                        {
                            AddChild(new ImpRelayOutput(item));
                        }
                    }
                }
            }
            else if (pBoard is BRARINIA.ZENRELIA.Data.Units.GFBP4583)
            {
                Type = ExpansionBoardType.GFBP_4583;
                if (pBoard.GetInputs() != null)
                {
                    foreach (BRARINIA.ZENRELIA.Data.Units.Input input in pBoard.GetInputs())
                    {
                        // These inputs are built with null as the second argument, unlike the
                        // indexed detector inputs above.
                        AddChild(new ImpInput(input, null));
                    }
                }

                foreach (BRARINIA.ZENRELIA.Data.Units.Output output in pBoard.GetOutputs())
                {
                    // The output with id 2 becomes a relay output and every other one a voltage
                    // output. For example, ids 1, 2 and 3 give voltage, relay and voltage.
                    if (output.Id != 2)
                    {
                        AddChild(new ImpVoltageOutput(output));
                    }
                    else
                    {
                        AddChild(new ImpRelayOutput(output));
                    }
                }
            }
            else
            {
                // Any other board class ends the import with an exception, which the catch below
                // wraps with the board name.
                throw new Exception($"Unknown ExpansionBoard board: {Name}");
            }

            // -1 means no FBP has been set; only an FBP parameter changes it.
            FBP = -1;
        }
        catch (Exception ex)
        {
            throw new Exception($"ExpansionBoard:{Name} : {ex.Message}");
        }
    }

    protected override void SetParam(string strParam, string strValue)
    {
        if (strParam == "TYPE")
        {
            Type = ParseType(strValue);
        }
        else if (strParam == "FBP")
        {
            FBP = int.Parse(strValue);
        }
        else
        {
            base.SetParam(strParam, strValue);
        }
    }

    private ExpansionBoardType ParseType(string strValue)
    {
        // Only exact text matches; an unrecognised or differently cased value throws.
        switch (strValue)
        {
            case "DET8_1580":
                return ExpansionBoardType.DET8_1580;
            case "RE8_1581":
                return ExpansionBoardType.RE8_1581;
            case "BS4_1584":
                return ExpansionBoardType.BS4_1584;
            case "FBP_1582":
                return ExpansionBoardType.FBP_1582;
            case "FBP_1587":
                return ExpansionBoardType.FBP_1587;
            case "GFBP_1583":
                return ExpansionBoardType.GFBP_1583;
            default:
                throw new Exception($"No ExpansionBoardType for {strValue}");
        }
    }

    protected override void AddChild(EBLG3Import pObject)
    {
        // Types are checked in this order, and a child matching none of the four goes to the base
        // class.
        if (pObject is ImpInput)
        {
            Inputs.Add((ImpInput)pObject);
        }
        else if (pObject is ImpLoop)
        {
            Loops.Add((ImpLoop)pObject);
        }
        else if (pObject is ImpRelayOutput)
        {
            RelayOutputs.Add((ImpRelayOutput)pObject);
        }
        else if (pObject is ImpVoltageOutput)
        {
            VoltageOutputs.Add((ImpVoltageOutput)pObject);
        }
        else
        {
            base.AddChild(pObject);
        }
    }
}
