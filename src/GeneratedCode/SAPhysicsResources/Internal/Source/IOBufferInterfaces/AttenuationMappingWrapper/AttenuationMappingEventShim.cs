using System;

using Agilent.Physics;

namespace Agilent.SAPhysics.AttenuationMapping
{
	/// <summary>
	/// Wraps a client complete handler so the algorithm calls CompleteEventShim, which forwards to
	/// that handler.
	/// </summary>
	public class EventShim1 : PhysicsResultShim1
	{
    private CompleteEventHandler m_CompleteEvent = null;

    /// <summary>
    /// The constructor for this shim.
    /// </summary>

    private EventShim1(CompleteEventHandler completeEvent)
    {
      // A null target leaves the field null, so CompleteEventShim would then throw
      // NullReferenceException.
      this.m_CompleteEvent += completeEvent;
    }

    /// <summary>
    /// This is the shim that will get called by the algorithm when Complete Event happens
    /// </summary>
    public void CompleteEventShim(Object sender, Object outputs)
    {
      m_CompleteEvent(sender, outputs);
    }

    /// <summary>
    /// This creates and returns the shim that is called by the algorithm.
    /// </summary>

    public static CompleteEventHandler Create(CompleteEventHandler target)
    {
      EventShim1 shim = new EventShim1(target);
      // Each call builds a new shim instance, so equal targets still give distinct delegates.
      return new CompleteEventHandler(shim.CompleteEventShim);
    }
	}
}
