using System;

/// <summary>
/// The level-10 weapon: six kills before the bullets run out win; it keeps no time. It lives on the
/// object Sniper_10 and keeps the score that ZombieDamage_10 sends.
/// </summary>
[Serializable]
public class SniperMan10 : SniperWeapon
{
    [NonSerialized]
    public static int killing10;

    public int score;

    public SniperMan10() : base(10, 6, 0)
    {
    }

    public override void Start()
    {
        killing10 = 0;
        base.Start();
    }

    protected override int kills
    {
        get { return killing10; }
    }

    public void AddScore(int points)
    {
        score += points;
    }
}
