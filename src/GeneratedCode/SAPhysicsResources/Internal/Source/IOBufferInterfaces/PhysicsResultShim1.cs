using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;

namespace Agilent.Physics
{
  /// <summary>
  /// The base of the event shims. An algorithm that runs in another process or AppDomain calls back
  /// into the client through a shim, so a shim is a MarshalByRefObject. It also holds the output
  /// buffers that all shims share, by slot, and reads the shared memory pool of the physics server.
  /// </summary>
  public class PhysicsResultShim1 : MarshalByRefObject
  {
    /// <summary>
    /// The name of the shared memory pool that the physics server writes before it sends a single pass event
    /// </summary>
    public const string SharedMemoryPoolName = "Agilent.SAPhysics.SharedMemoryPool";

    /// <summary>
    /// These are static, so every shim in the AppDomain shares them. The int key keeps shims with
    /// different indexes apart.
    /// </summary>
    protected static Dictionary<int, double[]> m_OutputBuffersDouble = new Dictionary<int, double[]>();
    protected static Dictionary<int, float[]> m_OutputBuffersFloat = new Dictionary<int, float[]>();

    /// <summary>
    /// Makes buffers[index] an array of points values unless it already is one of that length.
    /// </summary>
    protected static void AllocateSweptOutputBufferDoubleIfNeeded(Dictionary<int, double[]> buffers, int points, int index)
    {
      AllocateSweptOutputBufferIfNeeded(buffers, points, index);
    }

    /// <summary>
    /// Makes buffers[index] an array of points values unless it already is one of that length.
    /// </summary>
    protected static void AllocateSweptOutputBufferFloatIfNeeded(Dictionary<int, float[]> buffers, int points, int index)
    {
      AllocateSweptOutputBufferIfNeeded(buffers, points, index);
    }

    private static void AllocateSweptOutputBufferIfNeeded<T>(Dictionary<int, T[]> buffers, int points, int index)
    {
      T[] buffer;
      // An array that already has the right length is reused and keeps its old values until they
      // are overwritten. A new length gives a fresh, zeroed array.
      if (!buffers.TryGetValue(index, out buffer) || buffer.Length != points)
      {
        buffers[index] = new T[points];
      }
    }

    /// <summary>
    /// Copies count values (doubles or floats) of the shared memory pool, from position on, into buffer at offset.
    /// </summary>
    protected static void SharedMemoryPool_Read<T>(T[] buffer, long position, int offset, int count) where T : struct
    {
      // This throws FileNotFoundException when no pool of this name exists, so the server must
      // create it first.
      using (MemoryMappedFile pool = MemoryMappedFile.OpenExisting(SharedMemoryPoolName))
      using (MemoryMappedViewAccessor accessor = pool.CreateViewAccessor())
      {
        // position counts bytes, while offset and count count elements. Four doubles read from
        // position 0 take 32 bytes.
        accessor.ReadArray(position, buffer, offset, count);
      }
    }
  }
}
