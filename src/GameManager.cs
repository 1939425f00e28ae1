/// <summary>
/// State shared across scenes; one instance lives for the whole run, whichever scene starts first.
/// </summary>
public class GameManager
{
    public static readonly GameManager Instance = new GameManager();

    /// <summary>Cream strokes counted by RayCastCount; DecoScene resets it.</summary>
    public int CountRay;
}
