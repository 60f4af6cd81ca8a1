/*
 * Extends the client-side buffer with a Stream kept alongside the base buffer description, and
 * carries that stream through construction, custom serialization and cloning. The base
 * constructors and GetObjectData handle the inherited fields, and this class adds one entry under
 * a fixed key.
 */
using System;
using Agilent.SAPhysics.SharedMemory;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Agilent.Physics;
using System.Xml.Serialization;
using System.IO;

namespace Agilent.SAPhysics.DataMarshalling
{
	#region IPhysicsServices

	#region ClientSideBuffer
	/// <summary>
	/// A client side buffer that also carries a marshaller stream
	/// </summary>
  [Serializable()]
  public class RemotableClientSideBuffer : ClientSideBuffer, IRemotableClientSideBuffer1
	{
    private Stream m_Marshaller;

    /// <summary>
    /// dns and socketNumber default to an empty string and zero and go straight to the base
    /// constructor.
    /// </summary>
    public RemotableClientSideBuffer(object clientBuffer, long dataLength, long dataOffset, long clientBufferOffset, int channel, int detector, Guid captureID, Stream marshaller, string dns = "", int socketNumber = 0)
      :base(clientBuffer, dataLength, dataOffset, clientBufferOffset, channel, detector, captureID, dns, socketNumber)
    {
      m_Marshaller = marshaller;
    }

    public System.IO.Stream MarshallerStream
    {
      get
      {
        return m_Marshaller;
      }
      set
      {
        m_Marshaller = value;
      }
    }

    #region Custom Serialization
    // Deserialization constructor.
		public RemotableClientSideBuffer(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
      // The key must match the one written in GetObjectData, or GetValue cannot find the stream
      // and throws.
      m_Marshaller = (Stream)info.GetValue("RemotableClientSideBuffer+m_Marshaller", typeof(Stream));
    }
    #endregion

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);

      info.AddValue("RemotableClientSideBuffer+m_Marshaller", m_Marshaller);
    }

    public override object Clone()
    {
      // The clone gets the base values through their properties plus the same Stream reference, so
      // both buffers share one stream.
      return  new RemotableClientSideBuffer(this.ClientBuffer, this.DataLength, this.DataOffset, this.ClientBufferOffset, this.Channel, this.Detector, this.CaptureID, m_Marshaller, this.IPAddressValue, this.SocketNumber);
    }
		#endregion ClientSideBuffer

  #endregion IPhysicsServices
  }
}
