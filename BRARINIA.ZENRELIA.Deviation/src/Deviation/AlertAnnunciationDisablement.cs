/*
 * Records a user-blocked disablement of alert annunciation, with one flag telling whether every
 * part of the disabling succeeded. ToString uses that flag to choose between two text patterns.
 * Equality and hashing treat all instances of this type as the same value.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// Zusammenfassung für AlertAnnunciationDisablement.
	/// </summary>
	public class AlertAnnunciationDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const BRARINIA.ZENRELIA.Types.eDisableReason _DefaultReason = BRARINIA.ZENRELIA.Types.eDisableReason.BlockedByUser;
		private bool _AllSucceeded;

		/// <summary>
		/// Without an argument the flag starts false, so ToString returns the "not all succeeded"
		/// pattern.
		/// </summary>
		public AlertAnnunciationDisablement()
		{
			_AllSucceeded	= false;
		}
		public AlertAnnunciationDisablement(int origin, DateTime dt, bool fAllSucceeded )
			: base (origin,dt, _DefaultReason)
		{
			_AllSucceeded	= fAllSucceeded;
		}
		public override string ToString()
		{
			if( _AllSucceeded )
			{
				return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlertAnnunciationDisabledEventPattern;
			}
			else
			{
				return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlertAnnunciationDisabledNotAllSucceededEventPattern;
			}
		}
		/// <summary>
		/// Any non-null AlertAnnunciationDisablement is equal to any other, whatever its flag or
		/// base fields, which matches the hash that is constant for the type.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			AlertAnnunciationDisablement F = obj as AlertAnnunciationDisablement;

			if (F == null) 
				return false;
			
			return true;
		}
		public bool Equals(AlertAnnunciationDisablement F)
		{
			if (F == null) 
				return false;
			
			return true;
		}
		public override int GetHashCode()
		{
			return typeof(AlertAnnunciationDisablement).GetHashCode();
		}
	}
}
