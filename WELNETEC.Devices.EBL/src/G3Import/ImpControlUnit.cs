/*
 * Converts one control unit of the project document into import objects. The constructor copies
 * the pre-warning and MMI flags and creates every list. It then walks the source loops (with each
 * loop's IO matrix boards), inputs, relay outputs, voltage outputs, interlocking combinations,
 * expansion boards and both display-unit collections, wrapping each item in its import type. Every
 * wrapper goes through AddChild, which sorts it into a list by runtime type, so the lists must
 * exist before the first loop runs.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;

namespace WELNETEC.Devices.EBL.G3Import
{
	public class ImpControlUnit : IdNameBase
	{
		public bool LEDIndicationFireVentilationInput { get; private set; }
		public bool LEDIndicationExtinguisherSystemInput { get; private set; }
		public bool LEDIndiciationATRInput { get; private set; }
		public bool FaultLatching { get; private set; }
		public bool PreWarning { get; private set; }
		public bool HasMMI { get; private set; }
		public List<ImpInput> Inputs { get; private set; }
		public List<ImpRelayOutput> RelayOuputs { get; private set; }
		public List<ImpVoltageOutput> VoltageOutputs { get; private set; }
		public List<ImpLoop> Loops { get; private set; }
		public List<ImpExpansionBoard> ExpansionBoards { get; private set; }
		public List<ImpIOMatrixBoard> IOMatrixBoards { get; private set; }
		public List<ImpInterlockingCombination> InterlockingCombinations { get; private set; }
		public List<ImpAlarmPoint> AlarmPoints { get; private set; }
		public List<ImpDisplayUnit> DisplayUnits0 { get; private set; }
		public List<ImpDisplayUnit> DisplayUnits1 { get; private set; }

		public ImpControlUnit(ControlUnit pControlUnit) : base(pControlUnit)
		{
			// Any failure below is rethrown with this unit's name in front of the message; Name is
			// already set by the base constructor, so it is available in the catch.
			try
			{
				PreWarning = pControlUnit.UsePreWarning;
				HasMMI = pControlUnit.MMI;
				Inputs = new List<ImpInput>();
				RelayOuputs = new List<ImpRelayOutput>();
				VoltageOutputs = new List<ImpVoltageOutput>();
				Loops = new List<ImpLoop>();
				ExpansionBoards = new List<ImpExpansionBoard>();
				IOMatrixBoards = new List<ImpIOMatrixBoard>();
				InterlockingCombinations = new List<ImpInterlockingCombination>();
				AlarmPoints = new List<ImpAlarmPoint>();
				DisplayUnits0 = new List<ImpDisplayUnit>();
				DisplayUnits1 = new List<ImpDisplayUnit>();

				foreach (Loop pLoop in pControlUnit.Loops)
				{
					AddChild(new ImpLoop(pLoop));

					// IO matrix boards are gathered per loop but stored in one list for the whole
					// control unit, in loop order.
					foreach (IOMatrixBoard pIOMatrixBoard in pLoop.IOMatrixBoards)
					{
						AddChild(new ImpIOMatrixBoard(pIOMatrixBoard));
					}
				}

				foreach (Input pInput in pControlUnit.Inputs)
				{
					AddChild(new ImpInput(pInput));
				}

				foreach (RelayOutput pRelayOutput in pControlUnit.RelayOutputs)
				{
					AddChild(new ImpRelayOutput(pRelayOutput));
				}
				
				foreach (SupervisedVoltageOutput pVoltageOutput in pControlUnit.VoltageOutputs)
				{
					AddChild(new ImpVoltageOutput(pVoltageOutput));
				}

				foreach (InterlockingCombination pInterlockingCombination in pControlUnit.InterlockingCombinations)
				{
					AddChild(new ImpInterlockingCombination(pInterlockingCombination));
				}

				foreach (ExpansionBoard pExpBoard in pControlUnit.ExpansionBoards)
				{
					AddChild(new ImpExpansionBoard(pExpBoard));
					
				}

				// The channel number passed here is what AddChild later uses to choose
				// DisplayUnits0 or DisplayUnits1.
				foreach (DisplayUnit pDU0 in pControlUnit.DisplayUnits) AddChild(new ImpDisplayUnit(pDU0, 0));
				foreach (DisplayUnit pDU1 in pControlUnit.DisplayUnits2) AddChild(new ImpDisplayUnit(pDU1, 1));

			}
			catch (Exception ex) { throw new Exception(string.Format("ControlUnit:{0} : {1}",Name, ex.Message)); }
		}

		/// <summary>
		/// Routes a child to the list matching its runtime type; a type with no branch here reaches
		/// the base method, which throws.
		/// </summary>
		protected override void AddChild(EBLG3Import pObject)
		{
			if (pObject is ImpInput) { Inputs.Add((ImpInput)pObject); return; }
			if (pObject is ImpRelayOutput) { RelayOuputs.Add((ImpRelayOutput)pObject); return; }
			if (pObject is ImpVoltageOutput)
			{
				ImpVoltageOutput pOut=pObject as ImpVoltageOutput; 
				// Each voltage output's Id is raised by two as it is stored, so a source id of 0
				// is kept as 2 and 1 as 3.
				pOut.Id+=2; VoltageOutputs.Add((ImpVoltageOutput)pOut); return;
			}
			if (pObject is ImpLoop) { Loops.Add((ImpLoop)pObject); return; }
			if (pObject is ImpExpansionBoard) { ExpansionBoards.Add((ImpExpansionBoard)pObject); return; }
			if (pObject is ImpIOMatrixBoard) { IOMatrixBoards.Add((ImpIOMatrixBoard)pObject); return; }
			if (pObject is ImpInterlockingCombination) { InterlockingCombinations.Add((ImpInterlockingCombination)pObject); return; }
			if (pObject is ImpAlarmPoint) { AlarmPoints.Add((ImpAlarmPoint)pObject); return; }
			if (pObject is ImpDisplayUnit)
			{
				// Only channel 0 goes to DisplayUnits0; every other channel value, not just 1,
				// lands in DisplayUnits1.
				if ((pObject as ImpDisplayUnit).Channel == 0)
					DisplayUnits0.Add((ImpDisplayUnit)pObject);
				else
					DisplayUnits1.Add((ImpDisplayUnit)pObject);
				return;
			}
			base.AddChild(pObject);
		}
	}
}
