using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using Agilent.SAPhysics.SweptSpectrogram;
using Xunit;

namespace SAPhysicsResources.Tests
{
  /// <summary>
  /// The SweptSpectrogram shim, with the stand-in physics server in an AppDomain of its own.
  /// One class: the shims share static buffers.
  /// </summary>
  public class SweptSpectrogramEventShimTests
  {
    /// <summary>
    /// With 3-point chunks, both arrays end in a short last chunk: 8 values go out as 3, 3 and 2,
    /// and 7 values as 3, 3 and 1.
    /// </summary>
    private static readonly double[] m_Doubles = { 1.5, -2, 3.25, 4, 5, 6.5, 7, -8 };
    private static readonly float[] m_Floats = { 0.5f, 9, -1.25f, 2, 3, 4.75f, -6 };

    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with an empty list.
    /// </summary>
    private List<SweptSpectrogramOutputs> m_Seen = new List<SweptSpectrogramOutputs>();

    private void Seen(object sender, object outputs)
    {
      m_Seen.Add((SweptSpectrogramOutputs)outputs);
    }

    private static Array DataOf(SweptSpectrogramOutputs outputs, int trace)
    {
      Array[] doubles = { outputs.Data1, outputs.Data2, outputs.Data3 };
      Array[] floats = { outputs.Data1Float, outputs.Data2Float, outputs.Data3Float };
      // Returns the double trace when it is set and the float trace otherwise, so one check serves
      // both data kinds.
      return doubles[trace] ?? floats[trace];
    }

    /// <summary>
    /// Builds the outputs that the server would send for a 6-point trace in 3 chunks. Only trace 1
    /// carries data, and it is held in RemotedData2.
    /// </summary>
    private static SweptSpectrogramOutputs Chunk(int trace, int chunkIndex, params double[] chunk)
    {
      SweptSpectrogramOutputs outputs = new SweptSpectrogramOutputs();
      outputs.SetDataTrace(trace);
      outputs.SetAcquisitionPoints(new int[] { 6, 6, 6 });
      outputs.SetChunkCount(new int[] { 3, 3, 3 });
      outputs.SetChunkIndex(new int[] { chunkIndex, chunkIndex, chunkIndex });
      outputs.SetRemotedData2(trace == 1 ? chunk : null);
      return outputs;
    }

    [Fact]
    public void RemotedSweepsAreRebuiltAndHandedOnOnceASweep()
    {
      SweptSpectrogramAlgorithm server = SweptSpectrogramAlgorithm.CreateInNewAppDomain();
      // The sweep must cross the remoting boundary, so the server is first checked to be a proxy.
      Assert.True(RemotingServices.IsTransparentProxy(server));
      server.AddCompleteEventHandler(EventShim1.Create(Seen), Guid.NewGuid());

      int trace = 0;
      foreach (Array data in new Array[] { m_Doubles, m_Floats })
      {
        foreach (int chunkPoints in new int[] { 3, 0 })
        {
          m_Seen.Clear();
          server.Sweep(trace, data, chunkPoints);
          Assert.Single(m_Seen);
          Assert.Equal(data, DataOf(m_Seen[0], trace));
          // The trace index cycles 0, 1, 2, 0. The four sweeps are therefore: doubles in chunks on
          // trace 0, doubles in one pass on trace 1, floats in chunks on trace 2, and floats in
          // one pass on trace 0.
          trace = (trace + 1) % 3;
        }
      }
    }

    [Fact]
    public void LocalAlgorithmEventsReachTheClientAtOnce()
    {
      SweptSpectrogramAlgorithm local = new SweptSpectrogramAlgorithm();
      local.AddCompleteEventHandler(EventShim1.Create(Seen), Guid.NewGuid());

      local.Sweep(1, m_Doubles, 3);

      // With no proxy involved, all 5 events reach Seen directly: no-data events for traces 0 and
      // 2, then the three chunks of trace 1.
      Assert.Equal(new int[] { 0, 2, 1, 1, 1 }, m_Seen.Select(outputs => outputs.DataTrace));
      Assert.Equal(m_Doubles.Take(3), m_Seen[2].RemotedData2);
      // The chunk's data stays in RemotedData2, and Data2 is left null.
      Assert.Null(m_Seen[2].Data2);
    }

    [Fact]
    public void TraceRestartedPartWayComesOutWholeWithNothingOfTheBrokenPart()
    {
      SweptSpectrogramAlgorithm server = SweptSpectrogramAlgorithm.CreateInNewAppDomain();
      CompleteEventHandler shim = EventShim1.Create(Seen);

      shim(server, Chunk(0, 0));
      shim(server, Chunk(2, 0));
      shim(server, Chunk(1, 0, 9, 9));
      shim(server, Chunk(1, 1, 9, 9));
      // A new chunk 0 for trace 1 starts the trace again. The two chunks of 9s must not appear in
      // the result, and nothing is handed on before chunk 2 arrives.
      shim(server, Chunk(1, 0, 1, 2));
      shim(server, Chunk(1, 1, 3, 4));
      Assert.Empty(m_Seen);
      shim(server, Chunk(1, 2, 5, 6));

      Assert.Single(m_Seen);
      Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, m_Seen[0].Data2);
    }

    [Fact]
    public void ShimsWithDifferentIndexesKeepTheirTracesApart()
    {
      SweptSpectrogramAlgorithm first = SweptSpectrogramAlgorithm.CreateInNewAppDomain();
      SweptSpectrogramAlgorithm second = SweptSpectrogramAlgorithm.CreateInNewAppDomain();
      List<SweptSpectrogramOutputs> secondSeen = new List<SweptSpectrogramOutputs>();
      first.AddCompleteEventHandler(EventShim1.Create(Seen, 0), Guid.NewGuid());
      // The two shims differ only in the index given to Create, and both sweep trace 2 with
      // different data.
      second.AddCompleteEventHandler(EventShim1.Create((sender, outputs) => secondSeen.Add((SweptSpectrogramOutputs)outputs), 3), Guid.NewGuid());

      double[] reversed = m_Doubles.Reverse().ToArray();
      first.Sweep(2, m_Doubles, 3);
      second.Sweep(2, reversed, 3);

      // Single also asserts that exactly one event reached each handler.
      Assert.Equal(m_Doubles, m_Seen.Single().Data3);
      Assert.Equal(reversed, secondSeen.Single().Data3);
    }
  }
}
