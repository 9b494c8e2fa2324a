/// <summary>
/// The scene that a ResultButton leads to.
/// </summary>
public enum Result
{
    title,
    stageSelect,
}
