using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Agilent.Physics
{
	/// <summary>An extension interface to <see cref="IPhysicsAlgorithm"/> that includes SupportedInterfaces</summary>
  public interface IPhysicsAlgorithm5 : IPhysicsAlgorithm4, IPhysicsAlgorithm3, IPhysicsAlgorithm2, IPhysicsAlgorithm
	{
		/// <summary>
		/// Returns an array of string for each algorithm interface that is supported by this instance
		/// </summary>
		string[] SupportedInterfaces(string strType);
	}
}
