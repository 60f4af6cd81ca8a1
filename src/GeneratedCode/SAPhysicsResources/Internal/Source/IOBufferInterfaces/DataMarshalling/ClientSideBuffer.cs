/*
 * Describes where the data of one capture lands on the client side: the client's buffer, a data
 * length and two offsets, channel, detector, capture ID, a host string and a socket number. Every
 * value is set once, by a constructor, and is then only read through getters. GetObjectData writes
 * each field under its own "ClientSideBuffer+" key and the deserialization constructor reads the
 * same keys back, so the two lists must change together. Clone builds a new instance from the same
 * values, and the clone refers to the same client buffer object.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.SAPhysics.SharedMemory
{
  /// <summary>
  /// The description of a client's buffer: where the data of one capture lands on the client side
  /// </summary>
  [Serializable()]
  public class ClientSideBuffer : ISerializable, ICloneable
  {
    private object m_ClientBuffer;
    private long m_DataLength;
    private long m_DataOffset;
    private long m_ClientBufferOffset;
    private int m_Channel;
    private int m_Detector;
    private Guid m_CaptureID;
    private string m_IPAddressValue;
    private int m_SocketNumber;

    /// <summary>
    /// The last two arguments are optional and default to an empty string and 0. No argument is
    /// checked, so a null buffer or a negative length or offset is stored as given.
    /// </summary>
    public ClientSideBuffer(object clientBuffer, long dataLength, long dataOffset, long clientBufferOffset, int channel, int detector, Guid captureID, string dns = "", int socketNumber = 0)
    {
      m_ClientBuffer = clientBuffer;
      m_DataLength = dataLength;
      m_DataOffset = dataOffset;
      m_ClientBufferOffset = clientBufferOffset;
      m_Channel = channel;
      m_Detector = detector;
      m_CaptureID = captureID;
      m_IPAddressValue = dns;
      m_SocketNumber = socketNumber;
    }

    public object ClientBuffer { get { return m_ClientBuffer; } }
    public long DataLength { get { return m_DataLength; } }
    public long DataOffset { get { return m_DataOffset; } }
    public long ClientBufferOffset { get { return m_ClientBufferOffset; } }
    public int Channel { get { return m_Channel; } }
    public int Detector { get { return m_Detector; } }
    public Guid CaptureID { get { return m_CaptureID; } }
    public string IPAddressValue { get { return m_IPAddressValue; } }
    public int SocketNumber { get { return m_SocketNumber; } }

    #region Custom Serialization
    // Deserialization constructor.
    public ClientSideBuffer(SerializationInfo info, StreamingContext context)
    {
      // The client buffer is stored as whatever object it is. The formatter in use must therefore
      // be able to serialize its runtime type, or the whole buffer fails to serialize.
      m_ClientBuffer = info.GetValue("ClientSideBuffer+m_ClientBuffer", typeof(object));
      m_DataLength = info.GetInt64("ClientSideBuffer+m_DataLength");
      m_DataOffset = info.GetInt64("ClientSideBuffer+m_DataOffset");
      m_ClientBufferOffset = info.GetInt64("ClientSideBuffer+m_ClientBufferOffset");
      m_Channel = info.GetInt32("ClientSideBuffer+m_Channel");
      m_Detector = info.GetInt32("ClientSideBuffer+m_Detector");
      // SerializationInfo has no Guid getter, so the ID is read with GetValue and then cast.
      m_CaptureID = (Guid)info.GetValue("ClientSideBuffer+m_CaptureID", typeof(Guid));
      m_IPAddressValue = info.GetString("ClientSideBuffer+m_IPAddressValue");
      m_SocketNumber = info.GetInt32("ClientSideBuffer+m_SocketNumber");
    }

    /// <summary>
    /// Each key must match, character for character, the key read by the deserialization
    /// constructor. A key that is renamed on one side only makes deserialization throw for that
    /// value.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("ClientSideBuffer+m_ClientBuffer", m_ClientBuffer);
      info.AddValue("ClientSideBuffer+m_DataLength", m_DataLength);
      info.AddValue("ClientSideBuffer+m_DataOffset", m_DataOffset);
      info.AddValue("ClientSideBuffer+m_ClientBufferOffset", m_ClientBufferOffset);
      info.AddValue("ClientSideBuffer+m_Channel", m_Channel);
      info.AddValue("ClientSideBuffer+m_Detector", m_Detector);
      info.AddValue("ClientSideBuffer+m_CaptureID", m_CaptureID);
      info.AddValue("ClientSideBuffer+m_IPAddressValue", m_IPAddressValue);
      info.AddValue("ClientSideBuffer+m_SocketNumber", m_SocketNumber);
    }
    #endregion

    /// <summary>
    /// The clone holds the same client buffer reference and is not a deep copy, so a write through
    /// one instance's buffer is seen through the other.
    /// </summary>
    public virtual object Clone()
    {
      return new ClientSideBuffer(m_ClientBuffer, m_DataLength, m_DataOffset, m_ClientBufferOffset, m_Channel, m_Detector, m_CaptureID, m_IPAddressValue, m_SocketNumber);
    }
  }
}
