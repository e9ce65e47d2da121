/// <summary>
/// How a level weapon fires while the Fire button is held.
/// </summary>
public enum FireMode
{
    auto
}
