using System;

/// <summary>
/// The level-7 weapon: three kills before the bullets or the time run out win.
/// </summary>
[Serializable]
public class SniperMan7 : SniperWeapon
{
    [NonSerialized]
    public static int killing7;

    public SniperMan7() : base(7, 3, -1)
    {
    }

    public override void Start()
    {
        killing7 = 0;
        base.Start();
    }

    protected override int kills
    {
        get { return killing7; }
    }
}
