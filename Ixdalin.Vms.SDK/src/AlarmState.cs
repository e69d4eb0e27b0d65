namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// State of alarm in VMS alarm manager.
  /// </summary>
  public enum AlarmState
  {
    ///<summary>
    /// Alarm was created, but is still under processing.
    ///</summary>
    Created,

    ///<summary>
    /// Alarm is active. Waits for an operator to react.
    ///</summary>
    Active,

    ///<summary>
    /// Alarm is accepted by the operator.
    ///</summary>
    Accepted,

    ///<summary>
    /// Alarm has started a workflow that should be cleared manually.
    ///</summary>
    Workflow,

    ///<summary>
    /// Alarm is cleared by an operator or a workflow.
    ///</summary>
    Cleared,
  }
}
