/// <summary>
/// The two kinds of run: climb as far as possible, or as far as possible against the clock.
/// </summary>
public enum GameMode
{
    Adventure,
    TimeMode
}
