using System;

namespace Agilent.SAPhysics.SteppedBuckets
{
  /// <summary>
  /// Complete and new data handlers share the same shape but are distinct delegate types.
  /// </summary>
  public delegate void CompleteEventHandler(object sender, object outputs);
  public delegate void NewDataEventHandler(object sender, object e);

  /// <summary>
  /// IStepppedBucketsEventsAlgorithm support the client event management for SteppedBuckets algorithm.
  /// It manages the events interaction between the SteppedBuckets Algorithm and the client.
  /// 
  /// Note: All client events should have the additional ClientEventSupport control in the below events.
  ///       Client events prefixed with "Event" do not have "ClientEventSupport" and they will be end up
  ///       with "UnSupport" in the file name (i.e. ISteppedBucketsEventsAlgorithmUnSupport)
  /// </summary>
  public interface ISteppedBucketsEventsAlgorithm
  {
    void AddCompleteEventHandler(SteppedBuckets.CompleteEventHandler d, Guid guid);
    void RemoveCompleteEventHandler(SteppedBuckets.CompleteEventHandler d, Guid guid);
    void AddNewDataEventHandler(SteppedBuckets.NewDataEventHandler d, Guid guid);
    void RemoveNewDataEventHandler(SteppedBuckets.NewDataEventHandler d, Guid guid);
    /// <summary>
    /// Trigger uses the standard EventHandler, not a delegate from this namespace.
    /// </summary>
    void AddTriggerEventHandler(EventHandler d, Guid guid);
    void RemoveTriggerEventHandler(EventHandler d, Guid guid);
    /// <summary>
    /// Wait for trigger uses the delegate from Agilent.Physics.
    /// </summary>
    void AddWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);
    void RemoveWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);

  }
}
