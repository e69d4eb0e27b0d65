using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This is the base class for a set of classes. They all subclass this class to provide the state of
    /// the import state maschine. These inherited classes are in the same file for organisation/overview purpose.
    /// It is important to note, that since they form a state machine with dependencies, they have to stay 
    /// in the same namespace and in the same file (or you need to get really creative with the class structure).
    /// </summary>
    public class Win512ExportFileSerializerState
    {
        #region State Machine Data

        /// <summary>
        /// The document objects is handled outside of the state machine. All state have access to this
        /// master object, and while it is typed here, it should really be id (as a base type for document).
        /// </summary>
        public static IDocument Document { get; set; }

        /// <summary>
        /// This is the state machine object, which needs to be shared between all instructions. (see above)
        /// </summary>
        public static Win512ExportFileSerializer Serializer { get; set; }

        #endregion

        #region ControlFlow

        /// <summary>
        /// This function may be called when a state is engaged.
        /// For most states it is not needed.
        /// </summary>
        public virtual void InitState() { }

        /// <summary>
        /// This function may be called when a state is left.
        /// For most states it is not needed.
        /// </summary>
        public virtual void ExitState() { }

        #endregion

        #region ParsingFunctions

        /// <summary>
        /// This function is what makes the state machine go on. This function is
        /// the implimentation of the specific grammar and will gererate a new state, load load
        /// the document or leave the current state. It works on a line by line basis, which makes
        /// it pretty robust.
        /// </summary>
        /// <param name="s">One line of the input.</param>
        public virtual void HandleRow(string[] s)
        {
            // Outside any block, only the system tag is looked at; all other rows are ignored
            // until it appears.
            if (s[0] == "EBL512SYSTEM")
            {
                Serializer.CurrentState = Win512ExportFileSerializer.SystemState;
            }
        }

        #endregion

        #region Text transformations

        /// <summary>
        /// Removed the "s around names.
        /// </summary>
        /// <param name="s">With the ", obviously.</param>
        /// <returns>The string, w/o ".</returns>
        public string GetName(string s) { return s.Substring(1, s.Length - 2); }

        /// <summary>
        /// Simply a converter.
        /// </summary>
        /// <param name="s">String of a number.</param>
        /// <returns>An UInt, yea.</returns>
        public uint GetId(string s) { return UInt32.Parse(s); }

        #endregion

    }
}
