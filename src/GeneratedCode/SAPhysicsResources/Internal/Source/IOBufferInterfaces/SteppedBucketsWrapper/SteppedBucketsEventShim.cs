/*
 * Wraps a client's complete or new-data handler in a private shim and returns a delegate bound to
 * the shim's forwarding method, which passes sender and outputs through unchanged. Each Create
 * overload builds a shim holding only its own handler type.
 */
using System;

using Agilent.Physics;

namespace Agilent.SAPhysics.SteppedBuckets
{
  public class EventShim1 : PhysicsResultShim1
  {
    private CompleteEventHandler m_CompleteEvent = null;
    private NewDataEventHandler m_NewDataEvent = null;

    /// <summary>
    /// The constructor for this shim.
    /// </summary>

    private EventShim1(CompleteEventHandler completeEvent)
    {
      this.m_CompleteEvent += completeEvent;
    }

    public void CompleteEventShim(Object sender, Object outputs)
    {
      m_CompleteEvent(sender, outputs);
    }

    public static CompleteEventHandler Create(CompleteEventHandler target)
    {
      EventShim1 shim = new EventShim1(target);
      return new CompleteEventHandler(shim.CompleteEventShim);
    }

    /// <summary>
    /// The handler type picks this overload, so a shim built here holds only the new-data handler.
    /// </summary>
    private EventShim1(NewDataEventHandler newDataEvent)
    {
      this.m_NewDataEvent += newDataEvent;
    }

    public void NewDataEventShim(Object sender, Object outputs)
    {
      m_NewDataEvent(sender, outputs);
    }

    public static NewDataEventHandler Create(NewDataEventHandler target)
    {
      EventShim1 shim = new EventShim1(target);
      return new NewDataEventHandler(shim.NewDataEventShim);
    }
  }
}
