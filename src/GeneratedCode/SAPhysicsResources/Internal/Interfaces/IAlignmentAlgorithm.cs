namespace Agilent.Physics
{
  /// <summary>The base interface of every physics alignment algorithm</summary>
  public interface IPhysicsAlignmentAlgorithm
  {
  }
}
