using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
	//Classe OutputGroup - dérive de EBLObject
	//OutputGroup est un groupement des sorties et permet de les commander plus facilement
	public class OutputGroup : EBLObject, System.ComponentModel.IEditableObject
	{
		public uint InvestigationTime { get; set; }
		public uint AcknowledgeTime { get; set; }

		/// <summary>
		/// Backup of ControlExpression taken at BeginEdit. It is restored by CancelEdit.
		/// </summary>
		private string bControlExpression;
		private bool fEditMode;
		public OutputGroup()
		{
			ControlExpression = String.Empty;
			InvestigationTime = AcknowledgeTime = 0;
		}

		public OutputGroup(string name, uint id, EBLObject parent)
			: base(name, id, parent)
		{
			ControlExpression = String.Empty;
			InvestigationTime = AcknowledgeTime = 0;
		}

		private string controlExpression;
		/// <summary>
		/// In an expression, you can use the function group[x] which will return true if the output group Id (zero based) x is active.
		/// </summary>
		public string ControlExpression
		{
			get
			{
				return controlExpression;
			}
			set
			{
				controlExpression = value;
				NotifyPropertyChanged("ControlExpression");
			}
		}        

		#region IEditableObjec
		public new void BeginEdit()
		{
			base.BeginEdit();
			// Nested BeginEdit calls keep the first snapshot.
			if (!fEditMode)
			{
				fEditMode = true;
				bControlExpression = ControlExpression;
			}
		}

		public new void CancelEdit()
		{
			base.CancelEdit();
			if (fEditMode)
			{
				// Restoring goes through the setter, so a ControlExpression change notification is
				// raised.
				ControlExpression = bControlExpression;
				fEditMode = false;
			}
		}

		public new void EndEdit()
		{
			base.EndEdit();
			fEditMode = false;
		}

		public bool Editing { get { return fEditMode; } }
		#endregion

		// Useful to make a valid name in a tree.
		public override string IdName
		{
			get
			{
				return Name;
			}
		}

		/// <summary>
		/// Shared placeholder group with id 0, meaning no group. It has no parent.
		/// </summary>
		public static UInt32 NoOutputGroupId = 0;
		public static OutputGroup None = new OutputGroup(Resources.INSTDOC_NotUsed, NoOutputGroupId, null);
	}
}
