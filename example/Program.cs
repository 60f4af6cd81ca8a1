using System;
using System.Globalization;
using System.Linq;
using Agilent.SAPhysics.SweptSpectrogram;

namespace Agilent.SAPhysics.Example
{
  /// <summary>
  /// Starts the stand-in physics server in an AppDomain of its own, registers the SweptSpectrogram
  /// shim with it, and sweeps the numbers of the command line as trace 1 twice: in chunks of 3
  /// values, then in one pass through the shared memory pool. The client prints each trace it gets.
  /// </summary>
  public class Program
  {
    public static void Main(string[] args)
    {
      // Arguments are parsed with the invariant culture, so "2.25" reads the same on every
      // machine; an argument that is not a number throws FormatException.
      double[] trace = args.Length > 0
        ? args.Select(arg => double.Parse(arg, CultureInfo.InvariantCulture)).ToArray()
        : new double[] { -3.5, 0, 2.25, 7 };

      SweptSpectrogramAlgorithm server = SweptSpectrogramAlgorithm.CreateInNewAppDomain();
      server.AddCompleteEventHandler(EventShim1.Create(PrintTrace), Guid.NewGuid());

      // With chunks of 3, the four default values arrive as two chunks, of 3 values and then 1.
      server.Sweep(1, trace, 3);
      // A chunk size of 0 sends the whole trace in one pass through the shared memory pool.
      server.Sweep(1, trace, 0);
    }

    private static void PrintTrace(object sender, object outputs)
    {
      double[] data = ((SweptSpectrogramOutputs)outputs).Data2;
      Console.WriteLine("trace 1: " + string.Join(" ", data.Select(value => value.ToString(CultureInfo.InvariantCulture))));
    }
  }
}
