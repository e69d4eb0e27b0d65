using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

namespace BRARINIA.ZENRELIA.Types
{
	#region AlarmPointControls
	/// <summary>
	/// A flags enum in which None is 0x01, not 0. Testing for "no flags" therefore means checking
	/// that bit, not comparing with zero.
	/// </summary>
	[FlagsAttribute]
	[System.ComponentModel.Editor("FlagEnumUIEditor", "UITypeEditor")]
	public enum AlarmPointControls
	{
        /// <summary>
        /// None of the below.
        /// </summary>
        None                = 0x01,
        /// <summary>
        /// La ved en ventende annunsiasjon, som er avhenging av dette i sin ACD, motta hendelsen. Merk: Denne er tilgjsengelig med
        /// ACD Type satt til noe annet enn Disable.
        /// </summary>
        Dependent				= 0x02,
        /// <summary>
		/// Hvorvidt hendelsen skal forseinkes i en konfigurerbar grad.
		/// </summary>
        Delayed				    = 0x04,
        /// <summary>
		/// Hvorvidt denne alarmen er stille. (Implementert 24.06.02 for EBL512)
		/// </summary>
        QuietAlarm			    = 0x08,
        /// <summary>
        /// Hvorvidt dette varslingspunktet bruker MCP type? (Implementert 24.06.02 for EBL512)
        /// </summary>
        UsedAsMCP			    = 0x10,
        /// <summary>
        /// Om Shortcircuit skal føre til en alarm
        /// </summary>
		AlarmWhenShortCircuit		= 0x20, 
        /// <summary>
        /// MoyaZone Source. Merk: Denne er ikke tilgjengelig om type ikke er Protocol1996
        /// </summary>
        AlarmSource			    = 0x40,
        /// <summary>
        /// Gis hendelsen for varslingspunktet til TC? Merk: Denne er tilgjaengelig ved normal ACD
        /// </summary>
        AlertAnnunciationTC = 0x80,
        /// <summary>
        /// Skal hendelsen gis til TC?
        /// </summary>
        DisableTC			= 0x0100,
        /// <summary>
        /// Har denne avhengigheten til en TC tilhørende samme annunsiator?
        /// </summary>
        DependentTC			= 0x0200,
        /// <summary>
        /// NumberOfAlarmPoints takes a bit like the other flags, so it must be masked out when
        /// combining or testing flags.
        /// </summary>
        NumberOfAlarmPoints	= 0x0400,
        /// <summary>
        /// (Kun) For auto lukkere. (Protocol1996)
        /// </summary>
        UsedForFireDoorClosing		= 0x0800,
        /// <summary>
        /// (Kun) For auto lukkere. (Protocol1996)
        /// </summary>
        HausAlarm			= 0x1000,
        /// <summary>
        /// New Site type.
        /// </summary>
        Zone					= 0x2000, 
        /// <summary>
        /// New Site type.
        /// </summary>
        Address				= 0x4000,
        /// <summary>
        /// New Site type.
        /// </summary>
        AlarmText			= 0x8000,
       /// <summary>
        /// Lagt til som bakoverkompatibilitets feature for å holde i hendelser i loggen til det som skjedde
        /// under ildprøven. Dvs. ved varmeøkning under
        /// forseinkelse skulle porgrammet fortsette å engatere alarmhendelser
        /// Advarsel! Nye funksjonaliteter må tilfredstille dette flagget!
        /// 
        /// Lokalisasjonen avviker fra det sekvensielle, fordi at Protocol1996 alarmpunkter skal behandles akkurat likt med 2255 2255G3 og 2255SFP punkter.	
        /// </summary>
        AbortDelayOnHeat    = 0x10000,
        /// <summary>
        /// All is a single high bit, not the union of the flags above, so it must be tested on its
        /// own.
        /// </summary>
        All					= 0x10000000
	}
	#endregion AlarmPointControls



}
