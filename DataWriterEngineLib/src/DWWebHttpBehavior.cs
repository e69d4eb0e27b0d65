/*
 * Plugs the comma-list query converter into WCF web HTTP endpoints, and exposes that behavior as a
 * configuration extension element so config can name it.
 */
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace DataWriterEngineLib
{
	public class DWWebHttpBehavior : WebHttpBehavior
	{
		protected override QueryStringConverter GetQueryStringConverter(OperationDescription operationDescription)
		{
			// Wraps the converter the base behavior would use, so unsupported types keep their
			// standard handling.
			return new DWQueryStringConverter(base.GetQueryStringConverter(operationDescription));
		}
	}

	public class DWWebHttpBehaviorElement : BehaviorExtensionElement
	{
		public override System.Type BehaviorType
		{
			get { return typeof(DWWebHttpBehavior); }
		}

		protected override object CreateBehavior()
		{
			return new DWWebHttpBehavior();
		}
	}
}
