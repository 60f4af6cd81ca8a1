using System;

namespace Agilent.SAPhysics.DebugInformation
{
  /// <summary>
  /// Delegate shared by the events interface and the shim in this namespace; outputs is passed as a
  /// plain object.
  /// </summary>
  public delegate void CompleteEventHandler(object sender, object outputs);

  /// <summary>
  /// IDebugInformationEventsAlgorithm support the client event management for DebugInformation algorithm.
  /// It manages the events interaction between the DebugInformation Algorithm and the client.
  /// 
  /// Note: All client events should have the additional ClientEventSupport control in the below events.
  ///       Client events prefixed with "Event" do not have "ClientEventSupport" and they will be end up
  ///       with "UnSupport" in the file name (i.e. IDebugInformationEventsAlgorithmUnSupport)
  /// </summary>
  public interface IDebugInformationEventsAlgorithm
  {

    void AddCompleteEventHandler(DebugInformation.CompleteEventHandler d, Guid guid);
    /// <summary>
    /// Takes the same handler and Guid pair used when the handler was added.
    /// </summary>
    void RemoveCompleteEventHandler(DebugInformation.CompleteEventHandler d, Guid guid);

  }
}
