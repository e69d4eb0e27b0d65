namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands for analog matrix switchers.
  /// </summary>
  public interface IMatrixManager : IDeviceManager
  {
    /// <summary>
    /// Gets the matrix with the given id; an unknown id gives an empty handle.
    /// </summary>
    Matrix GetMatrixById(Guid id);

    /// <summary>
    /// Gets the matrix with the given name.
    /// </summary>
    Matrix GetMatrixByName(string name);

    /// <summary>
    /// Lists all matrixs with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Matrix>> GetMatrixInfoList();

    /// <summary>
    /// Gets the cameras connected to the matrix.
    /// </summary>
    Camera[] GetCameras(Matrix m);

    /// <summary>
    /// Tells whether the camera can be switched by the matrix.
    /// </summary>
    bool IsCameraDisplayable(Matrix m, Camera c);

    /// <summary>
    /// Switches the camera to a monitor of the matrix.
    /// </summary>
    bool DisplayCamera(Matrix m, Camera c, int monitorNr);

    /// <summary>
    /// Sends a raw command to the matrix.
    /// </summary>
    void SendCommand(Matrix m, string command);

    /// <summary>
    /// Shows a message on a monitor of the matrix.
    /// </summary>
    void SetOsdMessage(Matrix m, int monitorNr, string message);

    /// <summary>
    /// Loads a sequence on a monitor.
    /// </summary>
    void SequenceLoad(Matrix m, int monitorNr, int sequenceNr);

    /// <summary>
    /// Unloads the sequence of a monitor.
    /// </summary>
    void SequenceUnload(Matrix m, int monitorNr);

    /// <summary>
    /// Runs the sequence of a monitor.
    /// </summary>
    void SequenceRun(Matrix m, int monitorNr);

    /// <summary>
    /// Holds the sequence of a monitor.
    /// </summary>
    void SequenceHold(Matrix m, int monitorNr);

    /// <summary>
    /// Steps the sequence of a monitor forward.
    /// </summary>
    void SequenceForward(Matrix m, int monitorNr);

    /// <summary>
    /// Steps the sequence of a monitor backward.
    /// </summary>
    void SequenceBackward(Matrix m, int monitorNr);
  }
}
