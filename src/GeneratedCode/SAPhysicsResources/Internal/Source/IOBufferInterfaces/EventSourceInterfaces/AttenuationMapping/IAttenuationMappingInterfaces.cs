using System;

namespace Agilent.SAPhysics.AttenuationMapping
{
  /// <summary>
  /// Delegate shared by the events interface and the shim in this namespace; outputs is passed as a
  /// plain object.
  /// </summary>
  public delegate void CompleteEventHandler(object sender, object outputs);

  /// <summary>
  /// IAttenuationMappingEventsAlgorithm support the client event management for AttenuationMapping algorithm.
  /// It manages the events interaction between the AttenuationMapping Algorithm and the client.
  /// 
  /// Note: All client events should have the additional ClientEventSupport control in the below events.
  ///       Client events prefixed with "Event" do not have "ClientEventSupport" and they will be end up
  ///       with "UnSupport" in the file name (i.e. IAttenuationMappingEventsAlgorithmUnSupport)
  /// </summary>
  public interface IAttenuationMappingEventsAlgorithm
  {
    void AddCompleteEventHandler(AttenuationMapping.CompleteEventHandler d, Guid guid);
    /// <summary>
    /// Takes the same handler and Guid pair used when the handler was added.
    /// </summary>
    void RemoveCompleteEventHandler(AttenuationMapping.CompleteEventHandler d, Guid guid);
  }
}
