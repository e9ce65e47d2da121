/// <summary>
/// Only the kill counter of level 9 is read (by the enemies); nothing else names it.
/// </summary>
public static class SniperMan9
{
    public static int killing9;
}
