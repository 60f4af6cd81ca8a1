namespace Agilent.Physics
{
  /// <summary>The base interface of every physics algorithm</summary>
  public interface IPhysicsAlgorithm
  {
  }
}
