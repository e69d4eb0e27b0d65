namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that show cameras and sequences on decoders.
  /// </summary>
  public interface IDecoderManager : IDeviceManager
  {
    /// <summary>
    /// Gets the decoder with the given id; an unknown id gives an empty handle.
    /// </summary>
    Decoder GetDecoderById(Guid id);

    /// <summary>
    /// Gets the decoder with the given name.
    /// </summary>
    Decoder GetDecoderByName(string name);

    /// <summary>
    /// Gets the decoder with the given logical number.
    /// </summary>
    Decoder GetDecoderByLogicalNumber(int logicalNumber);

    /// <summary>
    /// Lists all decoders with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Decoder>> GetDecoderInfoList();

    /// <summary>
    /// Shows a message on the screen of the decoder.
    /// </summary>
    void DisplayOsd(Decoder decoder, string message);

    /// <summary>
    /// Shows the camera on the decoder.
    /// </summary>
    bool DisplayCamera(Decoder decoder, Camera camera);

    /// <summary>
    /// Shows a panoramic camera at a stored position on the decoder.
    /// </summary>
    bool DisplayPanoramicCameraAtPredefinedPosition(Decoder decoder, Camera camera, int predefinedPosition);

    /// <summary>
    /// Starts a sequence from the seed on the decoder.
    /// </summary>
    Sequence DisplaySequence(Decoder decoder, SequenceSeed seed);

    /// <summary>
    /// Gets the sequence running on the decoder.
    /// </summary>
    Sequence GetSequenceOnDecoder(Decoder decoder);

    /// <summary>
    /// Clears the decoder.
    /// </summary>
    void Clear(Decoder decoder);

    /// <summary>
    /// Gets the camera shown on the decoder.
    /// </summary>
    Camera GetDisplayedCamera(Decoder decoder);

    /// <summary>
    /// Tells whether the camera can be shown on a decoder.
    /// </summary>
    bool IsCameraDisplayable(Camera camera);

    /// <summary>
    /// Switches the decoder to quad view.
    /// </summary>
    bool EnableQuadView(Decoder decoder);

    /// <summary>
    /// Switches the decoder back to single view.
    /// </summary>
    bool DisableQuadView(Decoder decoder);

    /// <summary>
    /// Gets the audio volume of the decoder.
    /// </summary>
    int GetVolume(Decoder decoder);

    /// <summary>
    /// Sets the audio volume of the decoder.
    /// </summary>
    void SetVolume(Decoder decoder, int volume);

    /// <summary>
    /// Lists the display layouts the decoder supports.
    /// </summary>
    IList<DisplayLayout> GetSupportedDisplayLayouts(Decoder decoder);

    /// <summary>
    /// Gets the display layout in use.
    /// </summary>
    DisplayLayout GetSelectedDisplayLayout(Decoder decoder);

    /// <summary>
    /// Selects a display layout.
    /// </summary>
    bool SetDisplayLayout(Decoder decoder, DisplayLayout displayLayout);
  }
}
