/*
 * Describes a cookable item: its names, icon, cook time, recipe and difficulty tier. Reward and
 * order time come from balance-table values when those are set, and otherwise from per-tier
 * defaults.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Ingridient: MonoBehaviour
{
    public enum Type
    {
        easy,
        medium,
        hard
    }

    public string _name;
    public string publicName;
    public Sprite icon;
    public float cookTime = 5f;
    public List<string> receipt;
    
    public Type ingridientType;

    [Space(10)]
    public string instrument;

    [HideInInspector]
    public int rewardFromBalanceTable;
    [HideInInspector]
    public float orderTimeFromBalanceTable;

    /// <summary>
    /// These per-tier fallbacks are indexed by (int)ingridientType, so their order must match the
    /// Type enum.
    /// </summary>
    static readonly float[] defaultOrderTimes = {60, 90, 150};
    static readonly int[] defaultRewards = {50, 70, 120};

    public bool shouldHighlightOrderTable;

    public int Reward()
    {
        // Zero means no balance value is set, so a medium item with none set returns 70.
        if (rewardFromBalanceTable != default(int))
        {
            return rewardFromBalanceTable;
        }
        return defaultRewards[(int) ingridientType];
    }

    public float OrderTime()
    {
        // Values at or below 0.1 count as unset; a hard item then gets 150.
        if (orderTimeFromBalanceTable > 0.1f)
        {
            return orderTimeFromBalanceTable;
        }
        return defaultOrderTimes[(int) ingridientType];
    }
}
