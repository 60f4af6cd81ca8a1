// A stand-in of the physics server's SweptSpectrogram outputs, which we do not have: the event
// arguments that the stand-in algorithm sends, with the traces that the client's handler reads.
using System;

namespace Agilent.SAPhysics.SweptSpectrogram
{
  /// <summary>
  /// The outputs of one SweptSpectrogram event. They cross the remoting boundary by value.
  /// </summary>
  [Serializable()]
  public class SweptSpectrogramOutputs : EventArgs, IRemotedEventArgs
  {
    private int m_DataTrace;
    private double[] m_RemotedData1, m_RemotedData2, m_RemotedData3;
    private float[] m_RemotedData1Float, m_RemotedData2Float, m_RemotedData3Float;
    private int[] m_AcquisitionPoints, m_ChunkCount, m_ChunkIndex;

    /// <summary>The traces that reached the client</summary>
    public double[] Data1, Data2, Data3;
    public float[] Data1Float, Data2Float, Data3Float;

    public int DataTrace { get { return m_DataTrace; } }
    public double[] RemotedData1 { get { return m_RemotedData1; } }
    public float[] RemotedData1Float { get { return m_RemotedData1Float; } }
    public double[] RemotedData2 { get { return m_RemotedData2; } }
    public float[] RemotedData2Float { get { return m_RemotedData2Float; } }
    public double[] RemotedData3 { get { return m_RemotedData3; } }
    public float[] RemotedData3Float { get { return m_RemotedData3Float; } }
    public int[] AcquisitionPoints { get { return m_AcquisitionPoints; } }
    public int[] ChunkCount { get { return m_ChunkCount; } }
    public int[] ChunkIndex { get { return m_ChunkIndex; } }

    public void SetDataTrace(int arg) { m_DataTrace = arg; }
    public void SetRemotedData1(double[] arg) { m_RemotedData1 = arg; }
    public void SetRemotedData1Float(float[] arg) { m_RemotedData1Float = arg; }
    public void SetRemotedData2(double[] arg) { m_RemotedData2 = arg; }
    public void SetRemotedData2Float(float[] arg) { m_RemotedData2Float = arg; }
    public void SetRemotedData3(double[] arg) { m_RemotedData3 = arg; }
    public void SetRemotedData3Float(float[] arg) { m_RemotedData3Float = arg; }
    public void SetAcquisitionPoints(int[] arg) { m_AcquisitionPoints = arg; }
    public void SetChunkCount(int[] arg) { m_ChunkCount = arg; }
    public void SetChunkIndex(int[] arg) { m_ChunkIndex = arg; }
    public void SetRemotedData1ToData1(double[] arg) { Data1 = arg; }
    public void SetRemotedData1FloatToData1Float(float[] arg) { Data1Float = arg; }
    public void SetRemotedData2ToData2(double[] arg) { Data2 = arg; }
    public void SetRemotedData2FloatToData2Float(float[] arg) { Data2Float = arg; }
    public void SetRemotedData3ToData3(double[] arg) { Data3 = arg; }
    public void SetRemotedData3FloatToData3Float(float[] arg) { Data3Float = arg; }
  }
}
