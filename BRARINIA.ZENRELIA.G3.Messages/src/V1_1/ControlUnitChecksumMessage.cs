/*
 * Holds a 32-bit checksum that a control unit reports under message id 1197. The default
 * constructor sets unit and checksum to zero, and the reader constructor takes both from the
 * stream.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ControlUnitChecksumMessage.
	/// </summary>
	public class ControlUnitChecksumMessage : ControlUnitMessage
	{
		private UInt32 _Checksum;
		public UInt32 Checksum 
		{
			get {return _Checksum;}
			set {_Checksum = value;}
		}
		public ControlUnitChecksumMessage () : base (1197, 0)
		{
			_Checksum = 0;
		}
		public ControlUnitChecksumMessage (ByteArrayReader  theData) : base (theData)
		{
			// Runs after the base reader has taken the header fields and the unit byte, so the
			// long word read here follows them.
			_Checksum = theData.NextLongWord ();
		}
		public override string EventDescription
		{
			get
			{
				return string.Format (ResManager.EventPatternControlUnitPoolChecksum,
					ControlUnit, Checksum);
			}
		}
	}
}
