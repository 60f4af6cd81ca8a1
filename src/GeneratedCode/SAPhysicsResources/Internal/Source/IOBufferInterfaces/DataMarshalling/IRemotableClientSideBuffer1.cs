/*
 * Declares a read-write Stream property for a client-side buffer.
 */
using System.IO;

namespace Agilent.SAPhysics.DataMarshalling
{
  public interface IRemotableClientSideBuffer1
  {
    Stream MarshallerStream { get; set; }
  }
}
