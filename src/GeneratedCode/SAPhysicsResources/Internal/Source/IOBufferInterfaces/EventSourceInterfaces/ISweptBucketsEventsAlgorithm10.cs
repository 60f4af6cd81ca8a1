/*
 * Extends the swept-buckets event interface with complete-event registration keyed by
 * ClientEventSupport and a settings preview returning EventArgs.
 */
using System;
using Agilent.Physics;
using Agilent.SAPhysics.SweptBuckets;

namespace Keysight.SAPhysics.SweptBuckets
{
  public interface ISweptBucketsEventsAlgorithm10 : ISweptBucketsEventsAlgorithm
  {
    void AddCompleteEventHandler(Agilent.SAPhysics.SweptBuckets.CompleteEventHandler d, ClientEventSupport client);
    EventArgs PreviewSettings(IPhysicsParameters parameters, ClientEventSupport client);
  }
}
