// A stand-in of the physics server's SweptSpectrogram algorithm, which we do not have. It lives in
// an AppDomain of its own, as the server's algorithms live apart from their clients, and sends the
// caller's data to the client's handlers as the server does: in chunks, or in one pass through the
// shared memory pool.
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using Agilent.Physics;

namespace Agilent.SAPhysics.SweptSpectrogram
{
  /// <summary>
  /// The stand-in SweptSpectrogram algorithm of the physics server.
  /// </summary>
  public class SweptSpectrogramAlgorithm : MarshalByRefObject, ISweptSpectrogramEventsAlgorithm
  {
    private const int m_NumTraces = 3;

    private CompleteEventHandler m_CompleteEvent = null;
    private EventHandler m_TriggerEvent = null;
    private WaitForTriggerEventHandler m_WaitForTriggerEvent = null;

    /// <summary>
    /// Creates the algorithm in a new AppDomain: the caller holds a transparent proxy, as a client of the server does.
    /// </summary>
    public static SweptSpectrogramAlgorithm CreateInNewAppDomain()
    {
      Type type = typeof(SweptSpectrogramAlgorithm);
      AppDomainSetup setup = new AppDomainSetup();
      setup.ApplicationBase = Path.GetDirectoryName(type.Assembly.Location);
      AppDomain domain = AppDomain.CreateDomain("PhysicsServer", null, setup);
      return (SweptSpectrogramAlgorithm)domain.CreateInstanceAndUnwrap(type.Assembly.FullName, type.FullName);
    }

    public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid) { m_CompleteEvent += d; }
    public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid) { m_CompleteEvent -= d; }
    public void AddTriggerEventHandler(EventHandler d, Guid guid) { m_TriggerEvent += d; }
    public void RemoveTriggerEventHandler(EventHandler d, Guid guid) { m_TriggerEvent -= d; }
    public void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid) { m_WaitForTriggerEvent += d; }
    public void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid) { m_WaitForTriggerEvent -= d; }

    /// <summary>
    /// One sweep whose data (double[] or float[]) is trace `trace`: a no-data event for each other
    /// trace, then the data in chunks of chunkPoints values, or in one pass through the shared memory
    /// pool when chunkPoints is 0.
    /// </summary>
    public void Sweep(int trace, Array data, int chunkPoints)
    {
      bool singlePass = chunkPoints == 0;
      for (int other = 0; other < m_NumTraces; other++)
      {
        if (other != trace)
        {
          RaiseComplete(NewOutputs(other, trace, data.Length, singlePass ? -1 : 0, singlePass ? -3 : 0));
        }
      }

      if (singlePass)
      {
        using (MemoryMappedFile pool = MemoryMappedFile.CreateNew(PhysicsResultShim1.SharedMemoryPoolName, Buffer.ByteLength(data)))
        using (MemoryMappedViewAccessor accessor = pool.CreateViewAccessor())
        {
          if (data is double[])
          {
            accessor.WriteArray(0, (double[])data, 0, data.Length);
          }
          else
          {
            accessor.WriteArray(0, (float[])data, 0, data.Length);
          }
          RaiseComplete(NewOutputs(trace, trace, data.Length, -1, data is double[] ? -1 : -2));
        }
        return;
      }

      int chunkCount = (data.Length + chunkPoints - 1) / chunkPoints;
      for (int chunkIndex = 0; chunkIndex < chunkCount; chunkIndex++)
      {
        int start = chunkIndex * chunkPoints;
        Array chunk = Array.CreateInstance(data.GetType().GetElementType(), Math.Min(chunkPoints, data.Length - start));
        Array.Copy(data, start, chunk, 0, chunk.Length);

        SweptSpectrogramOutputs outputs = NewOutputs(trace, trace, data.Length, chunkCount, chunkIndex);
        SetRemotedData(outputs, trace, chunk as double[], chunk as float[]);
        RaiseComplete(outputs);
      }
    }

    private static SweptSpectrogramOutputs NewOutputs(int dataTrace, int trace, int points, int chunkCount, int chunkIndex)
    {
      SweptSpectrogramOutputs outputs = new SweptSpectrogramOutputs();
      outputs.SetDataTrace(dataTrace);
      outputs.SetAcquisitionPoints(new int[m_NumTraces]);
      outputs.SetChunkCount(new int[m_NumTraces]);
      outputs.SetChunkIndex(new int[m_NumTraces]);
      outputs.AcquisitionPoints[trace] = points;
      outputs.ChunkCount[dataTrace] = chunkCount;
      outputs.ChunkIndex[dataTrace] = chunkIndex;
      return outputs;
    }

    private static void SetRemotedData(SweptSpectrogramOutputs outputs, int trace, double[] doubles, float[] floats)
    {
      switch (trace)
      {
        case 0:
          outputs.SetRemotedData1(doubles);
          outputs.SetRemotedData1Float(floats);
          break;
        case 1:
          outputs.SetRemotedData2(doubles);
          outputs.SetRemotedData2Float(floats);
          break;
        case 2:
          outputs.SetRemotedData3(doubles);
          outputs.SetRemotedData3Float(floats);
          break;
      }
    }

    private void RaiseComplete(SweptSpectrogramOutputs outputs)
    {
      if (m_CompleteEvent != null)
      {
        m_CompleteEvent(this, outputs);
      }
    }
  }
}
