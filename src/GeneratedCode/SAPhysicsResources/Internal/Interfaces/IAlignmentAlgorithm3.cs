/*
 * Extends the alignment algorithm interface with a boolean power-up alignment query.
 */
using System.CodeDom.Compiler;

namespace Agilent.Physics
{
  public interface IPhysicsAlignmentAlgorithm3 : IPhysicsAlignmentAlgorithm2, IPhysicsAlignmentAlgorithm
  {
    bool IsRequiredPowerUpAlign();
  }
}
