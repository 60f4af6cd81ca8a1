using System;
using System.Runtime.InteropServices;
using Agilent.Physics;

namespace Agilent.SAPhysics.SweptSpectrogram
{
  public delegate void CompleteEventHandler(Object sender, Object e);

  /// <summary>
  /// ISweptSpectrogramEventsAlgorithm support the client event management for SweptSpectrogram algorithm.
  /// It manages the events interaction between the SweptSpectrogram Algorithm and the client.
  /// 
  /// Note: All client events should have the additional ClientEventSupport control in the below events.
  ///       Client events prefixed with "Event" do not have "ClientEventSupport" and they will be end up
  ///       with "UnSupport" in the file name (i.e. ISweptSpectrogramEventsAlgorithmUnSupport)
  /// </summary>
  public interface ISweptSpectrogramEventsAlgorithm
  {
    void AddCompleteEventHandler(SweptSpectrogram.CompleteEventHandler d, Guid guid);
    void RemoveCompleteEventHandler(SweptSpectrogram.CompleteEventHandler d, Guid guid);
    void AddTriggerEventHandler(EventHandler d, Guid guid);
    void RemoveTriggerEventHandler(EventHandler d, Guid guid);
    void AddWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);
    void RemoveWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);
  }

  /// <summary>
  /// The SweptSpectrogram shim reads DataTrace to choose set 1, 2 or 3 for traces 0, 1 and 2.
  /// </summary>
  public interface IRemotedEventArgs
  {
    int DataTrace { get; }
    double[] RemotedData1 { get; }
    float[] RemotedData1Float { get; }
    double[] RemotedData2 { get; }
    float[] RemotedData2Float { get; }
    double[] RemotedData3 { get; }
    float[] RemotedData3Float { get;  }
    /// <summary>
    /// Indexed by trace; the shim reads only entry DataTrace of each array.
    /// </summary>
    int[] AcquisitionPoints { get; }
    /// <summary>
    /// ChunkCount -1 marks a single pass, where ChunkIndex -1, -2, -3 mean doubles, floats or
    /// nothing; otherwise ChunkIndex 0 starts a new transfer.
    /// </summary>
    int[] ChunkCount { get; }
    int[] ChunkIndex { get; }

    void SetDataTrace(int arg);
    void SetRemotedData1(double[] arg);
    void SetRemotedData1Float(float[] arg);
    void SetRemotedData2(double[] arg);
    void SetRemotedData2Float(float[] arg);
    void SetRemotedData3(double[] arg);
    void SetRemotedData3Float(float[] arg);
    void SetAcquisitionPoints(int[] arg);
    void SetChunkCount(int[] arg);
    void SetChunkIndex(int[] arg);
    /// <summary>
    /// The shim hands each assembled trace buffer to the matching ToData setter.
    /// </summary>
    void SetRemotedData1ToData1(double[] arg);
    void SetRemotedData1FloatToData1Float(float[] arg);
    void SetRemotedData2ToData2(double[] arg);
    void SetRemotedData2FloatToData2Float(float[] arg);
    void SetRemotedData3ToData3(double[] arg);
    void SetRemotedData3FloatToData3Float(float[] arg);
  }
}
