namespace Agilent.SAPhysics.ExternalMixing
{
  /// <summary>
  /// Outputs arrive as object, so a handler must cast them to the algorithm's own outputs type.
  /// </summary>
  public delegate void CompleteEventHandler(object sender, object outputs);

  /// <summary>
  /// IMixerSetupEventsAlgorithm support the client event management for MixerSetup algorithm.
  /// It manages the events interaction between the MixerSetup Algorithm and the client.
  /// </summary>
  public interface IMixerSetupEventsAlgorithm
  {
  }
}
