using System;

namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Outcome of an alarm state change. Only Ok means the state changed; StateAlreadySet means the
  /// alarm already had the requested state. The values are serializable, so renaming or reordering
  /// members changes what deserializes.
  /// </summary>
  [Serializable]
  public enum ChangeStateResult
  {
    ///<summary>
    /// Alarm state changed.
    /// </summary>
    Ok,

    ///<summary>
    /// Alarm has already requested state.
    /// </summary>
    StateAlreadySet,

    ///<summary>
    /// Alarm does not exist.
    /// </summary>
    NonExistingAlarm,

    ///<summary>
    /// Action is not allowed as alarm state does not require it.
    /// E.g. alarm is already accepted.
    /// </summary>
    NotAllowed,

    ///<summary>
    /// Alarm needs manual clearing.
    /// </summary>
    AlarmForcesWorkflow,

    ///<summary>
    /// Alarm needs non empty comment.
    /// </summary>
    AlarmRequiresComment,

    ///<summary>
    /// Alarm state change is prohibited.
    /// </summary>
    AlarmTriggeringStateLasts
  }
}
