using System;

namespace Agilent.SAPhysics.SweptBuckets
{
  /// <summary>
  /// Delegate for this namespace; outputs is passed as a plain object.
  /// </summary>
  public delegate void CompleteEventHandler(object sender, object outputs);

  /// <summary>
  /// ISweptBucketsEventsAlgorithm support the client event management for SweptBuckets algorithm.
  /// It manages the events interaction between the SweptBuckets Algorithm and the client.
  /// 
  /// Note: All client events should have the additional ClientEventSupport control in the below events.
  ///       Client events prefixed with "Event" do not have "ClientEventSupport" and they will be end up
  ///       with "UnSupport" in the file name (i.e. ISweptBucketsEventsAlgorithmUnSupport)
  /// </summary>
  public interface ISweptBucketsEventsAlgorithm
  {
    void AddCompleteEventHandler(SweptBuckets.CompleteEventHandler d, Guid guid);
    /// <summary>
    /// Takes the same handler and Guid pair used when the handler was added.
    /// </summary>
    void RemoveCompleteEventHandler(SweptBuckets.CompleteEventHandler d, Guid guid);
  }
}
