namespace Agilent.Physics
{
  /// <summary>An extension interface to <see cref="IPhysicsAlignmentAlgorithm"/></summary>
  public interface IPhysicsAlignmentAlgorithm2 : IPhysicsAlignmentAlgorithm
  {
  }
}
