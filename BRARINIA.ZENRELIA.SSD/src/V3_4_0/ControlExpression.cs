using System;


using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD.V3_4_0
{
    /// <summary>
    /// Ten bytes: two bytes at offsets 0–1, three 16-bit parameters at offsets 2, 4 and 6, then two
    /// bytes at offsets 8–9.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct ControlExpression
    {
        public byte Identifier;
        public byte Operator; // Type (Unary, Binary, Ternary), Not, Function, Result

        public ushort Parameter0;          // For result = id, see Function.           id = Identifier, MsgOps.InputMask, MsgOps.OutputMask        ~id = Not, MsgOps.Complement        result = Function, MsgOps.R<x>, MsgOps.Output<x>
        /// <summary>
        /// The meaning of the parameters depends on the operand pattern chosen by Operator, so the
        /// same field can hold a value or an identifier.
        /// </summary>
        public ushort Parameter1;          // id op par = id, par op id = par, id op id = [0xffff], id op' par = ~id, par op' id = ~par, id op' id = R0
        public ushort Parameter2;          // id op par op' par = id, par op id op' par = R0, par op par op' id = ~id, par op' par op id = ~id, par op par op' par = R1, par op' par op par = ~R1

        /// <summary>
        /// Parameter3 and Parameter4 are not always zero here, so readers must decode them per
        /// Operator and not assume padding.
        /// </summary>
        public byte Parameter3;         // Specification sets zeroes in all unused bytes, but I use them in the code in different ways to reduce message length. Several bytes: Result
        public byte Parameter4;
    }
}
