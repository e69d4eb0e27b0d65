/*
 * Defines national Convention subclasses. The two British ones add only constructors and keep
 * every base behaviour. The Danish one narrows the alert-annunciation acknowledgement time to
 * 1–120 and the investigation time to 1–8, and replaces FDC validation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Standard;

namespace BRARINIA.ZENRELIA.Data
{
	public class BritishConvention : Convention
	{
		public BritishConvention()
		{
		}

		public BritishConvention(string Name, uint Id, int SSDConstant)
			: base(Name, Id, SSDConstant)
		{
		}
	}

	public class BritishStandardMarineApplicationConvention : Convention
	{
		public BritishStandardMarineApplicationConvention()
		{
		}

		public BritishStandardMarineApplicationConvention(string Name, uint Id, int SSDConstant)
			: base(Name, Id, SSDConstant)
		{
		}
	}

	public class DanishConvention : Convention
	{
		public DanishConvention()
		{
		}

		public DanishConvention(string Name, uint Id, int SSDConstant)
			: base(Name, Id, SSDConstant)
		{
		}

		public override uint MinAlertAnnunciationAcknowledgementTime
		{
			get { return 1; }
		}

		public override uint MaxAlertAnnunciationAcknowledgementTime
		{
			get { return 120; }
		}

		public override uint MinAlertAnnunciationInvestigationTime
		{
			get { return 1; }
		}

		public override uint MaxAlertAnnunciationInvestigationTime
		{
			get { return 8; }
		}

		/// <summary>
		/// Only outputs held in _OutputsWithCheckedSyntax are examined. For each of these, every
		/// identifier with the string "_034" on an output not valid for FDC adds a result, so two
		/// such identifiers give two results. Null entries are skipped.
		/// </summary>
		public override void ValidateFDC(IDocument Doc, List<ValidateResult> Result)
		{
  		    foreach (Units.Output O in Doc.Outputs)
			{
                if (_OutputsWithCheckedSyntax.ContainsKey(O))
                {
                    List<Identifier> listIM = _OutputsWithCheckedSyntax[O];
                    for (Int32 i = 0; i < listIM.Count; i++)
                    {
                        Identifier identifier = listIM[i];

                        if (identifier != null && identifier.IdentifierString == "_034" && !O.IsValidForFDC)
                        {
                            // The result points at the output itself when it sits on a control
                            // unit, and otherwise at its parent object.
                            if (O.Parent is Units.ControlUnit)
                                Result.Add(new FDCOnNonControlUnitOutput(O));
                            else
                                Result.Add(new FDCOnNonControlUnitOutput(O.Parent));
                        }
                    }
                }
			}
		}
	}
}
