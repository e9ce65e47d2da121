using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The weapon of the eight-kill level, like SniperMan5: its time counts up. No enemy counts its
/// kills, so its own shots do, once for each enemy they kill. A win saves no level number.
/// </summary>
[Serializable]
public class NSniperMan5 : SniperWeapon
{
    [NonSerialized]
    public static int killingN5;

    private readonly List<GameObject> killed = new List<GameObject>();

    public NSniperMan5() : base(0, 8, 1)
    {
    }

    public override void Start()
    {
        killingN5 = 0;
        killed.Clear();
        base.Start();
    }

    protected override int kills
    {
        get { return killingN5; }
    }

    protected override void EnemyHit(GameObject hitEnemy)
    {
        if (!killed.Contains(hitEnemy))
        {
            killed.Add(hitEnemy);
            killingN5++;
        }
    }
}
