/// <summary>
/// Abstract base declaring one Show method for subclasses to implement.
/// </summary>
public abstract class IInterstitialService
{
    public abstract void Show();
}
