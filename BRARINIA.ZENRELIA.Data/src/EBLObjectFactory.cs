/*
 * Builds the data-model objects (alarm points, time channels, faults, warnings, IO matrix boards,
 * a control expression parser and plain EBLObject holders) through virtual methods, so a subclass
 * can override any method to return its own type. Constructing a factory registers it as the
 * static Instance, so callers reach whichever factory was created most recently. Most methods
 * forward their arguments to a constructor, and several set Parent afterwards through an object
 * initializer.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data
{
	public class EBLObjectFactory
	{
		/// <summary>
		/// Holds the last factory constructed; it stays null until a constructor runs, so Instance
		/// returns null before then.
		/// </summary>
		private static EBLObjectFactory instance;

		/// <summary>
		/// Each construction overwrites the shared instance, so creating a subclass replaces the
		/// factory that Instance returns to every caller.
		/// </summary>
		public EBLObjectFactory()
		{
			instance				= this;
		}

		public static EBLObjectFactory Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Passes null as the second constructor argument; called with no argument, O is null as
		/// well.
		/// </summary>
		public virtual TriggerActivateOutput CreateTriggerActivateOutput(Output O = null)
		{
			return new TriggerActivateOutput(O, null);
		}
		/// <summary>
		/// Both uint-based overloads only throw NotSupportedException; the Output-based overload
		/// above is the one that builds an object.
		/// </summary>
		[Obsolete]
		public virtual TriggerActivateOutput CreateTriggerActivateOutput(uint LoopUnitAddress, uint OutputNumber)
		{
			throw new NotSupportedException("This overload is no longer supported");
		}
		[Obsolete]
		public virtual TriggerActivateOutput CreateTriggerActivateOutput(uint LoopUnitAddress, uint theLoopNumber, uint OutputNumber)
		{
			throw new NotSupportedException("This overload is no longer supported");
		}

		public virtual ExternalTimeChannel CreateExternalTimeChannel(string Name, uint Id, EBLObject Parent)
		{
			return new ExternalTimeChannel(Name, Id, Parent);
		}

		public virtual ExternalFault CreateExternalFault(string Name, uint Id, EBLObject Parent)
		{
			return new ExternalFault(Name, Id, Parent);
		}

		public virtual TechnicalWarning CreateTechnicalWarning(string Name, uint Id, EBLObject Parent)
		{
			return new TechnicalWarning(Name, Id, Parent);
		}

		public virtual AlarmPoint CreateAlarmPoint(uint Zone, uint Address, 
			EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, 
			bool Dependent, EBLObject DependentTimeChannel, string AlarmText, eAlarmSource src, EBLObject Parent)
		{
			// Parent and AlarmSource are assigned by the initializer after the constructor
			// returns, so the constructor itself sees neither value.
			return new AlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, Dependent, DependentTimeChannel, AlarmText) { Parent = Parent, AlarmSource = src };
		}

		public virtual AlarmPoint CreatePreAlarmPoint(uint Zone, uint Address,EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool Dependent, string AlarmText, EBLObject Parent)
		{

				return new PreAlarmPoint(Zone, Address) { Parent = Parent };

		}

		/// <summary>
		/// Creates the ZoneLine AlarmPoint.
		/// </summary>
		public virtual ZoneLineAlarmPoint CreateZoneLineAlarmPoint(uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool Dependent, EBLObject DependentTimeChannel, string AlarmText, EBLObject Parent)
		{
			return new ZoneLineAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, Dependent, DependentTimeChannel, AlarmText) { Parent = Parent };
		}

		/// <summary>
		/// Creates the ZoneLine AlarmPoint.
		/// </summary>
		public virtual ZoneLineAlarmPoint CreateZoneLineAlarmPoint(uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool Dependent, bool Delayed, string AlarmText, EBLObject Parent)
		{
			return new ZoneLineAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, Dependent, Delayed, AlarmText) { Parent = Parent };
		}

		/// <summary>
		/// Creates the ZoneLine AlarmPoint.
		/// </summary>
		public virtual ZoneLineAlarmPoint CreateZoneLineAlarmPoint(uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool Dependent, EBLObject DependentTimeChannel, bool fQuietAlarm, eAlarmSource theAlarmSource, string AlarmText, EBLObject Parent)
		{
			return new ZoneLineAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, Dependent, DependentTimeChannel, fQuietAlarm, theAlarmSource, AlarmText) { Parent = Parent };
		}

		/// <summary>
		/// This is a convenience override for live update/reload.
		/// You don't expect Zone, Address, TimeChannels etc to exist at that point!
		/// </summary>
		public virtual ZoneLineAlarmPoint CreateZoneLineAlarmPoint()
		{
			return new ZoneLineAlarmPoint();
		}

		public virtual IOMatrixBoardFanControl CreateIOMatrixBoardFanControl()
		{
			return new IOMatrixBoardFanControl(null);
		}

		public virtual IOMatrixBoardGeneric CreateIOMatrixBoardGeneric()
		{
			return new IOMatrixBoardGeneric(null);
		}

		public virtual IOMatrixBoardZoneControl CreateIOMatrixBoardZoneControl()
		{
			return new IOMatrixBoardZoneControl();
		}

		public virtual Parser CreateControlExpressionParser()
		{
			return new Parser();
		}

		/// <summary>
		/// Wraps the optional FanControl in the Tag of a bare EBLObject; with no argument the Tag
		/// is null.
		/// </summary>
		public virtual EBLObject CreateFanControlHolder(FanControl c = null)
		{
			return new EBLObject { Tag = c };
		}

		/// <summary>
		/// Builds a plain EBLObject that carries only id, name and parent, with no dedicated
		/// subclass.
		/// </summary>
		public virtual EBLObject CreateFanPhaseFaultInput(string name, uint id, EBLObject parent)
		{
			return new EBLObject { Id = id, Name = name, Parent = parent };
		}
	}
}
