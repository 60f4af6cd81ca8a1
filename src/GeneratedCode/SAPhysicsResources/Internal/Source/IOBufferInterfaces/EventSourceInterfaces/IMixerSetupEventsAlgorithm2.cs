using System;
using Agilent.SAPhysics.ExternalMixing;
using Agilent.Physics;

namespace Keysight.SAPhysics.ExternalMixing
{
 /// <summary>
 /// IMixerSetupEventsAlgorithm support the client event management for MixerSetup algorithm.
 /// It manages the events interaction between the MixerSetup Algorithm and the client.
 /// 
 /// Note: All client events should have the additional ClientEventSupport control in the below events.
 ///       Client events prefixed with "Event" do not have "ClientEventSupport" and they will be end up
 ///       with "UnSupport" in the file name (i.e. IMixerSetupEventsAlgorithmUnSupport)
 /// </summary>
  public interface IMixerSetupEventsAlgorithm2 : IMixerSetupEventsAlgorithm
  {
    /// <summary>
    /// Registers a handler with a ClientEventSupport in place of a Guid.
    /// </summary>
    void AddCompleteEventHandler(CompleteEventHandler d, ClientEventSupport clientInfo);
    /// <summary>
    /// Returns plain EventArgs, so callers cast to reach any richer result.
    /// </summary>
    EventArgs PreviewSettings(IPhysicsParameters parameters, ClientEventSupport client);
  }
}
