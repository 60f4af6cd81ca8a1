namespace Agilent.Physics
{
  /// <summary>The parameters that a client hands to a physics algorithm</summary>
  public interface IPhysicsParameters
  {
  }
}
