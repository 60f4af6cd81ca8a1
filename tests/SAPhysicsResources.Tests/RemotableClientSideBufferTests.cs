/*
 * Builds one buffer with a value in every field, including a marshaller stream. It then checks
 * that a BinaryFormatter round trip and Clone both keep every value.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.SAPhysics.DataMarshalling;
using Xunit;

namespace SAPhysicsResources.Tests
{
  public class RemotableClientSideBufferTests
  {
    private static readonly Guid m_CaptureID = Guid.NewGuid();

    private static RemotableClientSideBuffer NewBuffer()
    {
      // The values differ from each type's default, so a field that is dropped during
      // serialization or cloning shows up as a mismatch.
      return new RemotableClientSideBuffer(new double[] { 1.5, -2 }, 2048, 16, 32, 2, 3, m_CaptureID,
        new MemoryStream(new byte[] { 7, 8, 9 }), "localhost", 5025);
    }

    private static void AssertSameValues(RemotableClientSideBuffer expected, RemotableClientSideBuffer actual)
    {
      // The two arrays are compared by content, because a deserialized buffer holds a new array.
      Assert.Equal((double[])expected.ClientBuffer, (double[])actual.ClientBuffer);
      Assert.Equal(expected.DataLength, actual.DataLength);
      Assert.Equal(expected.DataOffset, actual.DataOffset);
      Assert.Equal(expected.ClientBufferOffset, actual.ClientBufferOffset);
      Assert.Equal(expected.Channel, actual.Channel);
      Assert.Equal(expected.Detector, actual.Detector);
      Assert.Equal(expected.CaptureID, actual.CaptureID);
      Assert.Equal(expected.IPAddressValue, actual.IPAddressValue);
      Assert.Equal(expected.SocketNumber, actual.SocketNumber);
      // The streams are compared by their bytes, which requires both of them to be MemoryStreams;
      // in this example, the three bytes 7, 8, 9.
      Assert.Equal(((MemoryStream)expected.MarshallerStream).ToArray(), ((MemoryStream)actual.MarshallerStream).ToArray());
    }

    [Fact]
    public void CrossesARemotingBoundaryBySerializationWithEveryValue()
    {
      RemotableClientSideBuffer buffer = NewBuffer();
      BinaryFormatter formatter = new BinaryFormatter();
      MemoryStream wire = new MemoryStream();
      formatter.Serialize(wire, buffer);
      // The stream is rewound so that Deserialize reads from the start of what Serialize wrote.
      wire.Position = 0;

      // IsType checks for the exact type, so a base type returned in its place fails.
      RemotableClientSideBuffer copy = Assert.IsType<RemotableClientSideBuffer>(formatter.Deserialize(wire));
      AssertSameValues(buffer, copy);
    }

    [Fact]
    public void ClonesItselfWithEveryValue()
    {
      RemotableClientSideBuffer buffer = NewBuffer();
      RemotableClientSideBuffer clone = Assert.IsType<RemotableClientSideBuffer>(buffer.Clone());
      // NotSame proves that Clone returned a new instance and not the same one.
      Assert.NotSame(buffer, clone);
      AssertSameValues(buffer, clone);
    }
  }
}
