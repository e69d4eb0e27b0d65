/*
 * Describes a technical warning as an EBLObject whose name serves as its text. It adds four flags
 * for main-screen display, latching, buzzer and fault use.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
	// Classe TechnicalWarning - dérive de EBLObject
	// TechnicalWarning décrit les alarme techinques du système
	public class TechnicalWarning : EBLObject, IComparable
	{
		public TechnicalWarning(string theText, uint theTechnicalWarningId, EBLObject theParent)
			: base(theText, theTechnicalWarningId, theParent)
		{
		}

		public string Text
		{
			get { return this.Name; }
			set { this.Name = value; }
		}

		/// <summary>
		/// Skips one level: the warning shows under its parent's tree view parent, so Parent must
		/// not be null.
		/// </summary>
		public override EBLObject TreeViewParent
		{
			get
			{
				return this.Parent.TreeViewParent;
			}
		}

		public bool DisplayOnMainScreen { get; set; }
		public bool Latched { get; set; }
		public bool Buzzer { get; set; }
		public bool UseTechnicalWarningForFault { get; set; }

		#region EBLEQuals
		/// <summary>
		/// Equal only to another TechnicalWarning that passes the base check and has the same four
		/// flags.
		/// </summary>
		public override bool EBLEquals(EBLObject obj)
		{
			TechnicalWarning tw = obj as TechnicalWarning;
			return (tw != null &&
				base.EBLEquals(obj) &&
				tw.DisplayOnMainScreen == this.DisplayOnMainScreen &&
				tw.Latched == this.Latched &&
				tw.Buzzer == this.Buzzer &&
				tw.UseTechnicalWarningForFault == this.UseTechnicalWarningForFault);
		}
		#endregion

		// see LoopUnit for explanations on this property.
		public uint DisplayId { get { return this.Id + 1; } }

		#region IComparable Membres
		/// <summary>
		/// Ordering is delegated to CompareToEBLAddress.
		/// </summary>
		public int CompareTo(object o)
		{
			return (this.CompareToEBLAddress(o));
		}
		#endregion
	}
}
