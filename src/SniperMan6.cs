using System;

/// <summary>
/// The level-6 weapon: three kills before the bullets or the time run out win.
/// </summary>
[Serializable]
public class SniperMan6 : SniperWeapon
{
    [NonSerialized]
    public static int killing6;

    public SniperMan6() : base(6, 3, -1)
    {
    }

    public override void Start()
    {
        killing6 = 0;
        base.Start();
    }

    protected override int kills
    {
        get { return killing6; }
    }
}
