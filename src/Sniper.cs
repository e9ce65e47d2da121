using System;

/// <summary>
/// The level-1 weapon: one kill before the bullets or the time run out wins, and opens level 2.
/// </summary>
[Serializable]
public class Sniper : SniperWeapon
{
    [NonSerialized]
    public static int killing1;

    public Sniper() : base(1, 1, -1)
    {
    }

    public override void Start()
    {
        killing1 = 0;
        base.Start();
    }

    protected override int kills
    {
        get { return killing1; }
    }
}
