/// <summary>
/// What an EnumButton does.
/// </summary>
public enum btns
{
    Play,
    next
}
