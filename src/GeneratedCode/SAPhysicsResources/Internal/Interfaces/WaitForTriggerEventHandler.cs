namespace Agilent.Physics
{
  /// <summary>The handler of an algorithm's wait for trigger event</summary>
  public delegate void WaitForTriggerEventHandler(object sender, object e);
}
