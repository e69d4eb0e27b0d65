/*
 * Root of an action tree; it drives encoding and pre-checks over its descendants. Encode walks the
 * tree depth-first from the root. Each enabled action whose conditions pass gets its data-template
 * fields written into the record, is applied, reports to its chip service and moves the context;
 * its child actions then run in Priority order. Check first builds the profile in a separate walk
 * that ignores conditions. It then walks again to verify each action and stops at the first
 * mandatory failure. Service completion copies service field values into record fields with
 * matching names before the service itself is told.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DataWriterLib.Service;
using DataWriterReaderLib;
using DataWriterLib.Properties;
using DataWriterLib.Process;
using System.Runtime.Serialization;
using DataWriterLib.DataSource;

namespace DataWriterLib.Chip
{
    [KnownType(typeof(RootChipAction))]
    public class RootChipAction : ChipAction, IServiceOnAction
    {
        public override string Name
        {
            get { return Resources.RootChip; }
        }
        public override string Description
        {
            get { return Resources.RootChipDescription; }
        }

        public virtual ChipService ChipService { get; set; }

        /// <summary>
        /// A no-op, so the root only starts the walk; its own conditions and children still take
        /// effect.
        /// </summary>
        public override void Apply(EncodingContext context, TaskRecord record)
        {
        }

        public void Encode(EncodingProcessRecord processRecord, EncodingContext context)
        {
            // A null parent skips PrepareChildrenAction for the root.
            ApplyAction(processRecord, null, this, context);
        }

        protected void ApplyAction(EncodingProcessRecord processRecord, ChipAction parentAction, ChipAction action, EncodingContext context)
        {
            // A disabled action, or one whose conditions fail, is skipped together with all its
            // descendants.
            if (action.IsEnabled && CheckConditions(action.Conditions, context))
            {
                bool continueApply = true;

                if (parentAction != null)
                {
                    // Runs before the child's fields are set and before its Apply is called.
                    parentAction.PrepareChildrenAction(context, action);
                }
                
                try
                {
                    // Only fields bound to the data template owned by the current task are written
                    // into the record.
                    var fields = action.DataTemplateActionFields.Where(field => field.DataTemplate == processRecord.Process.CurrentTask.DataTemplateOwner);
                    if (fields.Any())
                    {
                        foreach (var field in fields)
                        {
                            field.SetEncodingTemplateFieldProperty(processRecord.Record);
                        }
                    }
                    action.Apply(context, processRecord.Record);

                    var service = action as IServiceOnAction;
                    if (service != null && service.ChipService != null)
                    {
                        // Service values go into the record first; the data-source sync at the
                        // AfterService stage runs after that.
                        InformServiceCompleted(service.ChipService, processRecord, context);
                        processRecord.SyncFieldsWithDataSource(DataSourceStage.AfterService, service.ChipService);
                    }
                    var navigate = action as NavigationAction;
                    if (navigate != null)
                    {
                        navigate.NavigateContext(context);
                    }
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    // An interop or access-violation failure stops this action's subtree. For a
                    // mandatory action it becomes an EncodingActionException that ends the whole
                    // walk; an optional action is just skipped. Other exception types are not
                    // caught here and propagate unchanged.
                    continueApply = false;
                    if (action.IsMandatory)
                    {
                        throw new EncodingActionException(string.Format("#{0}: {1}", action.Identifier, action.Name), e);
                    }
                }
                catch (AccessViolationException e)
                {
                    continueApply = false;
                    if (action.IsMandatory)
                    {
                        throw new EncodingActionException(string.Format("#{0}: AccessViolationException on {1}", action.Identifier, action.Name), e);
                    }
                }

                if (continueApply)
                {
                    // Each child runs with this action as its parent, so PrepareChildrenAction is
                    // called on this action first.
                    foreach (ChipAction child in action.Actions)
                    {
                        ApplyAction(processRecord, action, child, context);
                    }
                }
            }
        }

        /// <summary>
        /// With a null processRecord this overload does nothing, so the service is not told either.
        /// </summary>
        private void InformServiceCompleted(ChipService service, EncodingProcessRecord processRecord, EncodingContext context)
        {
            if (processRecord != null)
            {
                InformServiceCompleted(service, processRecord, processRecord.Record, context);
            }
        }

        /// <summary>
        /// Without forceRead only read-only service fields are copied, and record fields with no
        /// matching name are skipped. A null processRecord skips change notification. A null record
        /// skips copying, but the service is still told.
        /// </summary>
        private void InformServiceCompleted(ChipService service, EncodingProcessRecord processRecord, TaskRecord record, EncodingContext context, bool forceRead=false)
        {
            if (record != null)
            {
                foreach (var field in service.DataFields)
                {
                    if (forceRead || field.IsReadOnly)
                    {
                        var recordField = record.GetFieldByName(field.Name);
                        if (recordField != null)
                        {
                            recordField.GetRealFieldWithoutMirroring().Value = field.GetValue(record);
                            if (processRecord != null)
                            {
                                processRecord.OnFieldValueChanged(recordField);
                            }
                        }
                    }
                }
            }

            service.InformServiceCompleted(processRecord, record, context);
        }

        public bool Check(EncodingContext context, TaskRecord record)
        {
            // The profile is built over the whole tree, ignoring conditions, before any action is
            // checked.
            ConstructProfile(context);
            return CheckAction(this, context, record);
        }

        /// <summary>
        /// Only disabled actions stop the descent here. An action that is both an encoding and a
        /// navigation action is treated as encoding only.
        /// </summary>
        protected void ConstructProfile(EncodingContext context, ChipAction action)
        {
            if (action.IsEnabled)
            {
                var encoding = action as EncodingAction;
                var navigate = action as NavigationAction;
                if (encoding != null)
                {
                    encoding.ConstructProfile(context);
                }
                else if (navigate != null)
                {
                    navigate.NavigateContext(context);
                }

                foreach (ChipAction child in action.Actions)
                {
                    ConstructProfile(context, child);
                }

            }
        }

        public void ConstructProfile(EncodingContext context)
        {
            ConstructProfile(context, this);
        }

        protected bool CheckAction(ChipAction action, EncodingContext context, TaskRecord record)
        {
            // Returns false only when a mandatory action that is enabled and passes its conditions
            // fails or throws, or when such a failure happens below it. Skipped actions count as
            // success. An optional failure does not stop its children from being checked.
            bool continueApply = true;

            if (action.IsEnabled && CheckConditions(action.Conditions, context))
            {
                bool checkResult = true;
                try
                {
                    if (action is EncodingAction)
                    {
                        checkResult = (action as EncodingAction).CheckAction(context, record);
                    }
                    else if (action is NavigationAction)
                    {
                        // Navigation actions are really applied during the check, which changes
                        // the context that later checks see.
                        action.Apply(context, record);
                        (action as NavigationAction).NavigateContext(context);
                    }

                    var service = action as IServiceOnAction;
                    if (service != null && service.ChipService != null)
                    {
                        // forceRead copies every service field, not only the read-only ones, and
                        // no process record is notified.
                        InformServiceCompleted(service.ChipService, null, record, context, true);
                    }
                }
                catch (Exception)
                {
                    // Any exception counts as a failed check, including one thrown while the
                    // service is told.
                    checkResult = false;
                }

                if (action.IsMandatory && !checkResult)
                {
                    continueApply = false;
                }
                
                //if action **done** continue to check all actions children
                if (continueApply)
                {
                    foreach (ChipAction child in action.Actions)
                    {
                        continueApply = CheckAction(child, context, record);
                        if (!continueApply)
                        {
                            break;
                        }
                    }
                }
            }
            return continueApply;
        }

        /// <summary>
        /// Return true if an enabled condition and its children conditions are true, or if no condition is enabled
        /// </summary>
        protected bool CheckConditions(IEnumerable<ChipCondition> conditions, EncodingContext context)
        {
            // Works as an OR over the enabled conditions: the first one that passes, with its own
            // child conditions, ends the loop with true. Otherwise the result of the last enabled
            // condition stands. Example: if A fails and B passes with no children, the result is
            // true; if only A is enabled, the result is false.
            bool continueApply = true;
            //Traitement conditions
            foreach (ChipCondition condition in conditions)
            {
                if (condition.IsEnabled)
                {
                    // A condition passes when its result equals ExceptedResult, so a Check that
                    // returns false passes when ExceptedResult is false; DefaultValue is not used
                    // here.
                    continueApply = (condition.Check(context) == condition.ExceptedResult);
                    if (continueApply)
                    {
                        //Condition passed, children must be evalued before to continue action
                        continueApply = CheckConditions(condition.Conditions, context);
                        if (continueApply)
                        {
                            break;
                        }
                    }
                }
            }
            return continueApply;
        }

        public override object Clone(bool copyChildrens)
        {
            RootChipAction clone = new RootChipAction();
            base.Clone(clone, copyChildrens);
            if (ChipService != null)
            {
                clone.ChipService = ChipService.Clone() as ChipService;
                // The cloned service regenerates its data fields, so the clone's fields belong to
                // its own service.
                clone.ChipService.GenerateDataFields();
            }
            return clone;
        }
    }
}
