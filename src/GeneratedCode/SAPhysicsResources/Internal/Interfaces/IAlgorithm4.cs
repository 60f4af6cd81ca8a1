namespace Agilent.Physics
{
  /// <summary>An extension interface to <see cref="IPhysicsAlgorithm"/></summary>
  public interface IPhysicsAlgorithm4 : IPhysicsAlgorithm3, IPhysicsAlgorithm2, IPhysicsAlgorithm
  {
  }
}
