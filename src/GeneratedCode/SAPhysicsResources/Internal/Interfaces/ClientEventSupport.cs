namespace Agilent.Physics
{
  /// <summary>The client information that comes with a client event registration</summary>
  public class ClientEventSupport
  {
  }
}
