/*
 * Gathers the three per-trace complete events of a swept spectrogram into one client callback.
 * Create builds a private shim and returns a delegate to CompleteEventShim. Each call copies that
 * trace's data into a shared output buffer at slot m_OutputBufferIndex + trace, hands the buffer
 * back to the event args, and marks the trace ready. The client handler runs only once all three
 * traces are ready, and the flags are cleared afterwards. Buffers live in static
 * PhysicsResultShim1 arrays and chunk counters in a static table keyed by buffer index, so shims
 * with the same index share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.Remoting;

using Agilent.Physics;

namespace Agilent.SAPhysics.SweptSpectrogram
{
  public class EventShim1 : PhysicsResultShim1
  {
    /// <summary>
    /// These match the args' SetRemotedDataNToDataN setters, so SetupDataTransfer can pick the pair
    /// for the current trace.
    /// </summary>
    public delegate void SendRemoteDataToDataDelegate(double[] data);
    public delegate void SendRemoteDataFloatToDataFloatDelegate(float[] data);

    /// <summary>
    /// Base slot in the shared output buffers: trace t uses slot m_OutputBufferIndex + t, so index
    /// 3 with trace 1 gives slot 4.
    /// </summary>
    private int m_OutputBufferIndex;
    /// <summary>
    /// Per-instance flags, one per trace, set once that trace's data has been fully delivered.
    /// </summary>
    bool[] m_ReadyToSend;

    private static int m_NumTraces = 3;

    /// <summary>
    /// Running count of values copied so far for each trace, keyed by output buffer index and
    /// shared by every shim with that index.
    /// </summary>
    static Dictionary<int, int[]> m_ReceivedDataCountTable = new Dictionary<int, int[]>();

    private CompleteEventHandler m_CompleteEvent = null;

    private EventShim1(CompleteEventHandler completeEvent)
    {
      this.m_CompleteEvent += completeEvent;
      this.m_OutputBufferIndex = 0;

      this.m_ReadyToSend = new bool[m_NumTraces];
      SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
    }

    /// <summary>
    /// Same as the other constructor, but with a caller-chosen base slot instead of zero.
    /// </summary>
    private EventShim1(CompleteEventHandler completeEvent, int index)
    {
      this.m_CompleteEvent += completeEvent;
      this.m_OutputBufferIndex = index;
      this.m_ReadyToSend = new bool[m_NumTraces];
      SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
    }



    /// <summary>
    /// This is the shim that will get called by the algorithm when Complete Event happens
    /// </summary>
    public void CompleteEventShim(Object sender, Object outputs)
    {
      SetupDataTransfer(sender, outputs);
      // Only the event that completes the set of three reaches the client; earlier trace events
      // return without forwarding.
      if (AllReadyToSend())
      {
        m_CompleteEvent(sender, outputs);
        // Clearing after forwarding makes the next round wait for all three traces again.
        ResetReadyToSend();
      }
    }

    /// <summary>
    /// This creates and returns the shim that is called by the algorithm.
    /// </summary>

    public static CompleteEventHandler Create(CompleteEventHandler target)
    {
      EventShim1 shim = new EventShim1(target);
      return new CompleteEventHandler(shim.CompleteEventShim);
    }

    public static CompleteEventHandler Create(CompleteEventHandler target, int index)
    {
      EventShim1 shim = new EventShim1(target, index);
      return new CompleteEventHandler(shim.CompleteEventShim);
    }

    private void SetupDataTransfer(object sender, object outputs)
    {
      // Precondition: outputs implements IRemotedEventArgs and DataTrace is 0, 1 or 2, because the
      // value is used directly as an array index below.
      IRemotedEventArgs remoteArgs = outputs as IRemotedEventArgs;
      // Data is copied only when the sender is a .NET Remoting transparent proxy; otherwise every
      // trace is marked ready at once.
      bool isRemotedAlgo = RemotingServices.IsTransparentProxy(sender);

      int trace = remoteArgs.DataTrace;

      double[] remoteData = null;
      float[] remoteDataFloat = null;

      SendRemoteDataToDataDelegate sendData = null;
      SendRemoteDataFloatToDataFloatDelegate sendDataFloatToFloat = null;

      switch(trace)
      {
        case 0:
          remoteData = remoteArgs.RemotedData1;
          remoteDataFloat = remoteArgs.RemotedData1Float;
          sendData = new SendRemoteDataToDataDelegate(remoteArgs.SetRemotedData1ToData1);
          sendDataFloatToFloat = new SendRemoteDataFloatToDataFloatDelegate(remoteArgs.SetRemotedData1FloatToData1Float);
          break;
        case 1:
          remoteData = remoteArgs.RemotedData2;
          remoteDataFloat = remoteArgs.RemotedData2Float;
          sendData = new SendRemoteDataToDataDelegate(remoteArgs.SetRemotedData2ToData2);
          sendDataFloatToFloat = new SendRemoteDataFloatToDataFloatDelegate(remoteArgs.SetRemotedData2FloatToData2Float);
          break;
        case 2:
          remoteData = remoteArgs.RemotedData3;
          remoteDataFloat = remoteArgs.RemotedData3Float;
          sendData = new SendRemoteDataToDataDelegate(remoteArgs.SetRemotedData3ToData3);
          sendDataFloatToFloat = new SendRemoteDataFloatToDataFloatDelegate(remoteArgs.SetRemotedData3FloatToData3Float);
          break;
      }

      // If either chunk array is null, or the sender is local, the else branch marks all traces
      // ready, so the client is called on this event.
      if (isRemotedAlgo && remoteArgs.ChunkCount != null && remoteArgs.ChunkIndex != null)
      {
        // singlepass
        if (remoteArgs.ChunkCount[trace] == -1)
        {
          // With ChunkCount -1, ChunkIndex gives the type: -1 for doubles, -2 for floats, -3 for
          // no data; any other index leaves the flag unchanged.
          if (remoteArgs.ChunkIndex[trace] == -1)
          {
            // Fills this trace's double slot, sized by AcquisitionPoints, from the shared memory
            // pool, then passes the slot to the args' setter before marking the trace ready.
            AllocateSweptOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, remoteArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace);
            SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace], 0, 0, remoteArgs.AcquisitionPoints[trace]);
            sendData(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace]);
            m_ReadyToSend[trace] = true;
          }
          else if (remoteArgs.ChunkIndex[trace] == -2)
          {
            AllocateSweptOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, remoteArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace);
            SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace], 0, 0, remoteArgs.AcquisitionPoints[trace]);
            sendDataFloatToFloat(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace]);
            m_ReadyToSend[trace] = true;

          }
          else if (remoteArgs.ChunkIndex[trace] == -3)
          {
            // no data being sent
            m_ReadyToSend[trace] = true;
          }
      
        }
        else
        {
          // In chunked delivery a trace with no array counts as done, and a double array takes
          // precedence over a float array when both are set.
          if ((remoteData == null) && (remoteDataFloat == null))
          {
            m_ReadyToSend[trace] = true;
          }
          else if (remoteData != null)
          {
            AllocateSweptOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, remoteArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace);
            ChunkDoubles(sender, remoteArgs, sendData, remoteData, trace);
          }
          else if (remoteDataFloat != null)
          {
            AllocateSweptOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, remoteArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace);
            ChunkFloats(sender, remoteArgs, sendDataFloatToFloat, remoteDataFloat, trace);
          }
        }

      }
      else
      {
        SetReadyToSend();
      }
    }

    /// <summary>
    /// Appends one chunk at the running count and, once the count reaches AcquisitionPoints, passes
    /// the filled slot to the setter and marks the trace ready. For example, 1000 points sent in
    /// chunks of 400 copy 400, then 400, then min(400, 200) = 200, reaching 1000 on the third
    /// chunk.
    /// </summary>
    private void ChunkDoubles(object sender, IRemotedEventArgs eventArgs, SendRemoteDataToDataDelegate sendDoublesMethod, double[] array, int trace)
    {


      int[] counterArray = GetCounterArray();

      if (eventArgs.ChunkIndex[trace] == 0)
      {
        // the first chunk so reset the accummulator
        counterArray[trace] = 0;
        // A restarted sweep must wait for its own last chunk, even if the previous one had
        // completed.
        this.m_ReadyToSend[trace] = false;
      }

      // Clamping to the remaining count makes the total land exactly on AcquisitionPoints rather
      // than past it.
      int dataLength = Math.Min(array.Length, eventArgs.AcquisitionPoints[trace] - counterArray[trace]);
      System.Array.Copy(array, 0, PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace], counterArray[trace], dataLength);

      counterArray[trace] += dataLength;

      if (eventArgs.AcquisitionPoints[trace] == counterArray[trace])
      {
        sendDoublesMethod(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace]);
        m_ReadyToSend[trace] = true;
      }
    }

    /// <summary>
    /// Float counterpart of ChunkDoubles, writing into the float slot with the same counting and
    /// completion rules.
    /// </summary>
    private void ChunkFloats(object sender, IRemotedEventArgs eventArgs, SendRemoteDataFloatToDataFloatDelegate sendFloatsMethod, float[] array, int trace)
    {

      int[] counterArray = GetCounterArray();

      if (eventArgs.ChunkIndex[trace] == 0)
      {
        // the first chunk so reset the accummulator
        counterArray[trace] = 0;
        this.m_ReadyToSend[trace] = false;
      }

      int dataLength = Math.Min(array.Length, eventArgs.AcquisitionPoints[trace] - counterArray[trace]);
      System.Array.Copy(array, 0, PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace], counterArray[trace], dataLength);

      counterArray[trace] += dataLength;


      if (eventArgs.AcquisitionPoints[trace] == counterArray[trace])
      {
        sendFloatsMethod(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace]);
        m_ReadyToSend[trace] = true;
      }
    }

    /// <summary>
    /// Ensures the table holds a counter array of the given length for this index. An array of
    /// another length is replaced and its counts are dropped; one of the right length keeps its
    /// counts.
    /// </summary>
    private void SetupCounterHashTable(Dictionary<int, int[]> receivedDataCount, int length, int index)
    {

      // check to see if we have this index yet
      if (receivedDataCount.ContainsKey(index) == false)
      {
        receivedDataCount.Add(index, new int[length]);
      }
      else
      {
        if (receivedDataCount[index].Length != length)
        {
          receivedDataCount.Remove(index);
          receivedDataCount.Add(index, new int[length]);
        }
      }
    }

    /// <summary>
    /// Looks up this shim's counter array, adding a zeroed one if the index is missing.
    /// </summary>
    private int[] GetCounterArray()
    {
      if (m_ReceivedDataCountTable.ContainsKey(m_OutputBufferIndex) == false)
      {
        m_ReceivedDataCountTable.Add(m_OutputBufferIndex, new int[m_NumTraces]);
      }
      return m_ReceivedDataCountTable[m_OutputBufferIndex];
    }

    private bool AllReadyToSend()
    {
      bool ready = true;

      for (int i = 0; i < m_NumTraces; i++)
      {
        ready = ready && m_ReadyToSend[i];
      }

      return ready;
    }

    private void ResetReadyToSend()
    {
      for (int i = 0; i < m_NumTraces; i++)
      {
        m_ReadyToSend[i] = false;
      }
    }

    /// <summary>
    /// Used for local senders or events without chunk arrays, so AllReadyToSend passes on that
    /// single event.
    /// </summary>
    private void SetReadyToSend()
    {
      for (int i = 0; i < m_NumTraces; i++)
      {
        m_ReadyToSend[i] = true;
      }
    }
  }
}
