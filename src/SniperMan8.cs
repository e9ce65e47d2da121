/// <summary>
/// Only the kill counter of level 8 is read (by the enemies); nothing else names it.
/// </summary>
public static class SniperMan8
{
    public static int killing8;
}
