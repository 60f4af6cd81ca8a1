namespace Agilent.Physics
{
  /// <summary>An extension interface to <see cref="IPhysicsAlgorithm"/></summary>
  public interface IPhysicsAlgorithm3 : IPhysicsAlgorithm2, IPhysicsAlgorithm
  {
  }
}
