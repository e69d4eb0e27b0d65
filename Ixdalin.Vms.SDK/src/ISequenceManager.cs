namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that find and run camera sequences.
  /// </summary>
  public interface ISequenceManager
  {
    /// <summary>
    /// Gets the sequence seed with the given name.
    /// </summary>
    SequenceSeed GetSequenceSeedByName(string name);

    /// <summary>
    /// Gets the sequence seed with the given id.
    /// </summary>
    SequenceSeed GetSequenceSeedById(Guid id);

    /// <summary>
    /// Gets the sequence seed with the given logical number.
    /// </summary>
    SequenceSeed GetSequenceSeedByLogicalNumber(int logicalNumber);

    /// <summary>
    /// Gets the name of the seed.
    /// </summary>
    string GetSeedName(SequenceSeed seed);

    /// <summary>
    /// Gets the logical number of the seed.
    /// </summary>
    int GetSeedLogicalNumber(SequenceSeed seed);

    /// <summary>
    /// Gets the running sequences of the seed with the given logical number.
    /// </summary>
    Sequence[] GetSequenceByLogicalNumber(int logicalNumber);

    /// <summary>
    /// Gets the running sequences of the seed with the given id.
    /// </summary>
    Sequence[] GetSequenceById(Guid id);

    /// <summary>
    /// Gets the running sequences of the seed with the given name.
    /// </summary>
    Sequence[] GetSequenceByName(string name);

    /// <summary>
    /// Gets the seed a running sequence was started from.
    /// </summary>
    SequenceSeed GetSeed(Sequence sequence);

    /// <summary>
    /// Stops and unloads the sequence.
    /// </summary>
    void Unload(Sequence sequence);

    /// <summary>
    /// Pauses the sequence.
    /// </summary>
    void Pause(Sequence sequence);

    /// <summary>
    /// Plays the sequence backward.
    /// </summary>
    void PlayBackward(Sequence sequence);

    /// <summary>
    /// Steps the sequence one step backward.
    /// </summary>
    void StepBackward(Sequence sequence);

    /// <summary>
    /// Plays the sequence forward.
    /// </summary>
    void PlayForward(Sequence sequence);

    /// <summary>
    /// Steps the sequence one step forward.
    /// </summary>
    void StepForward(Sequence sequence);
  }
}
