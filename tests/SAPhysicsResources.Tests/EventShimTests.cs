/*
 * Checks that the shims pass an algorithm's event to the client's handler unchanged. Each test
 * builds a shim from Seen and invokes the returned delegate as the algorithm would.
 * AssertSeenAndReset then checks that Seen received the very same sender and outputs instances.
 */
using System;
using Xunit;

namespace SAPhysicsResources.Tests
{
  /// <summary>
  /// The shims that hand an algorithm's event on to the client's handler as it is.
  /// </summary>
  public class EventShimTests
  {
    /// <summary>
    /// These are distinct new instances, so Assert.Same proves that the same objects arrived, not
    /// merely equal ones.
    /// </summary>
    private object m_Sender = new object();
    private object m_Outputs = new EventArgs();
    private object m_SeenSender;
    private object m_SeenOutputs;

    private void Seen(object sender, object outputs)
    {
      m_SeenSender = sender;
      m_SeenOutputs = outputs;
    }

    private void AssertSeenAndReset()
    {
      Assert.Same(m_Sender, m_SeenSender);
      Assert.Same(m_Outputs, m_SeenOutputs);
      // The recorded values are cleared so that a second event in the same test must set them
      // again to pass.
      m_SeenSender = m_SeenOutputs = null;
    }

    [Fact]
    public void AttenuationMappingCompleteEventReachesTheClient()
    {
      Agilent.SAPhysics.AttenuationMapping.CompleteEventHandler algorithmSide =
        Agilent.SAPhysics.AttenuationMapping.EventShim1.Create(Seen);
      algorithmSide(m_Sender, m_Outputs);
      AssertSeenAndReset();
    }

    [Fact]
    public void DebugInformationCompleteEventReachesTheClient()
    {
      Agilent.SAPhysics.DebugInformation.CompleteEventHandler algorithmSide =
        Agilent.SAPhysics.DebugInformation.EventShim1.Create(Seen);
      algorithmSide(m_Sender, m_Outputs);
      AssertSeenAndReset();
    }

    [Fact]
    public void SteppedBucketsCompleteAndNewDataEventsReachTheClient()
    {
      // The explicit delegate construction chooses which Create overload is used, because Seen
      // fits both handler types.
      Agilent.SAPhysics.SteppedBuckets.CompleteEventHandler complete =
        Agilent.SAPhysics.SteppedBuckets.EventShim1.Create(new Agilent.SAPhysics.SteppedBuckets.CompleteEventHandler(Seen));
      complete(m_Sender, m_Outputs);
      AssertSeenAndReset();

      Agilent.SAPhysics.SteppedBuckets.NewDataEventHandler newData =
        Agilent.SAPhysics.SteppedBuckets.EventShim1.Create(new Agilent.SAPhysics.SteppedBuckets.NewDataEventHandler(Seen));
      newData(m_Sender, m_Outputs);
      AssertSeenAndReset();
    }
  }
}
