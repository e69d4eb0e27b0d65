/*
 * Declares the contract for a loop: its name, id, enable and resistance settings, and the loop
 * unit and IO matrix board collections, with members to add, remove, look up and suggest ids for
 * each.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    using BRARINIA.ZENRELIA.Collections;
    using BRARINIA.ZENRELIA.Types;
    using System;

    /// <summary>
    /// Defines a loop object
    /// </summary>
    public interface ILoop
    {
        string LatestScanData { get; set;  }
        Consumption Consumption { get; set; }
        /// <summary>
        /// Both consumption queries take a loop-unit type code as a uint, the same kind of value
        /// GetNumberOfLoopUnits takes.
        /// </summary>
        double GetActiveConsumption(uint lutype);
        double GetQuiescentConsumption(uint lutype);
        bool HasOldLoopUnits { get; }
        string Name { get; set; }
        uint Id { get; set; }
        void AddIOMatrixBoard(IOMatrixBoard B);
        void AddLoopUnit(LoopUnit theLoopUnit);
        float CableResistance { get; set; }
        void Clear(object source);
        int Count { get; }
        bool DisableAtStartup { get; set; }
        bool Disabled { get; set; }
        IAlarmAcknowledgeFacilityControl FindAAFZone(uint z);
        EBLObject FindEBLObjectWithEBLAddress(string Address);
        LoopUnit FindLoopUnitWithId(uint id);
        /// <summary>
        /// Returns the isolator interface rather than a LoopUnit; SequenceNumberExist and
        /// SuggestSCISequenceNumber work on the same SequenceNumber that IShortCircuitIsolator
        /// carries.
        /// </summary>
        IShortCircuitIsolator FindLoopUnitWithSequenceNumber(uint S);
        IOMatrixBoard GetIOMatrixBoardWithAddress(uint Address);
        LoopUnit GetLoopUnitWithAddress(uint Address);
        uint GetNumberOfLoopUnits(uint Type);
        bool IOMatrixBoardIdExist(uint id);
        EBLObjectCollection<IOMatrixBoard> IOMatrixBoards { get; }
        bool LoopUnitIdExist(uint id);
        LoopUnitCollection LoopUnits { get; }
        int NMASTAddressCount { get; }
        void RemoveIOMatrixBoard(IOMatrixBoard B);
        void RemoveLoopUnit(LoopUnit theLoopUnit);
        bool SequenceNumberExist(uint S);
        uint SuggestIOMatrixBoardId();
        uint SuggestIOMatrixBoardIdAfter(uint id);
        /// <summary>
        /// The overloads differ in whether a loop unit is passed and whether the suggested id must
        /// come after a given id.
        /// </summary>
        uint SuggestLoopUnitId();
        uint SuggestLoopUnitId(LoopUnit LU);
        uint SuggestLoopUnitIdAfter(LoopUnit LU, uint id);
        uint SuggestLoopUnitIdAfter(uint id);
        uint SuggestSCISequenceNumber();
        string ToString();
        bool MonitorLoopResistance { get; set; }
        LoopUnit GetRepeaterWithSubLoopNumber(uint subloop);
    }
}
