/*
 * Abstract table of each area's operating mode per day for both normal and temporary hours, kept
 * as one record under ConfigurationType.NormalHoursDefinitions with logical id 0. The
 * SetDayOperation overloads pick the normal or temporary table by the enum type of the operation
 * argument, with or without a profile; GetProfile uses isNormalHours to pick when reading.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class NormalAndTemporaryHoursDefinitionsBase : ObjectBase
    {
        protected NormalAndTemporaryHoursDefinitionsBase(byte[] configurationData)
            : base(ConfigurationType.NormalHoursDefinitions, 0, configurationData)
        {
        }

        public abstract void SetDayOperation(int area, OperationDays day, NormalAreaOperation operation, int profile);
        public abstract void SetDayOperation(int area, OperationDays day, TemporaryAreaOperation operation, int profile);
        public abstract void SetDayOperation(int area, OperationDays day, NormalAreaOperation operation);
        public abstract void SetDayOperation(int area, OperationDays day, TemporaryAreaOperation operation);
        public abstract NormalAreaOperation GetNormalAreaDayOperation(int area, OperationDays day);
        public abstract TemporaryAreaOperation GetTemporaryAreaDayOperation(int area, OperationDays day);
        public abstract int GetProfile(int area, OperationDays day, bool isNormalHours);
    }
}
