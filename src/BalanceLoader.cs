/*
 * Fills four static lookup tables with game balance values read from sheets of one spreadsheet
 * through LANRIDORCloud.ReadSheet, once GBNHZinit reports that a load has ended. OnEnable
 * registers OnLoadEnded and OnDisable removes it, so notifications arrive only while the component
 * is enabled. Each sheet row becomes a dictionary entry keyed by one of its own columns, and
 * because the tables are static every instance reads the same data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BalanceLoader : MonoBehaviour
{
    static string bookId = "YOUR_SPREADSHEET_ID";
    /// <summary>
    /// Keyed by each row's work_name; being static, the entries outlive this component and any
    /// scene change.
    /// </summary>
    public static Dictionary<string, ItemData> data = new Dictionary<string, ItemData>();
    public static Dictionary<string, Config> config = new Dictionary<string, Config>();
    /// <summary>
    /// Keyed by the level column, so a lookup uses the level number rather than the row position.
    /// </summary>
    public static Dictionary<int, Upgrade> upgrades = new Dictionary<int, Upgrade>();
    public static Dictionary<string, Skin> skins = new Dictionary<string, Skin>();
    [Serializable]
    public class ItemData
    {
        public string work_name;
        public string officialName;
        public int costInShop;
        public int reward;
        public float cookTime;
        public float orderTime;

    }
    [Serializable]
    public class Config
    {
        public string paramName;
        public float parameter;
    }
    [Serializable]
    public class Upgrade
    {
        public int level;
        public int timeBonusCost;
        public int timeBonusPower;
        public int starsCost;
        public int starsBonus;
    }
    [Serializable]
    public class Skin
    {
        public string name;
        public int cost;
    }
    private void OnEnable() {
        GBNHZinit.AddOnLoadListener(OnLoadEnded);
    }

    private void OnLoadEnded(bool ok) {
        // The item table doubles as the loaded flag: once it holds entries, later notifications do
        // nothing, which keeps a second pass from adding the same keys again.
        if (data.Count == 0)
            OnBookLoaded(bookId, true);
    }

    void OnBookLoaded(string id, bool success)
    {
        ItemData[] sdata = LANRIDORCloud.ReadSheet<ItemData>(id, "Items");
        // Dictionary.Add throws on a repeated key, so each sheet's key column needs unique values;
        // a throw here stops the sheets after it from loading.
        for (int i = 0; i < sdata.Length; i++)
            data.Add(sdata[i].work_name, sdata[i]);

        Config[] configs = LANRIDORCloud.ReadSheet<Config>(id, "Configs");

        for (int i = 0; i < configs.Length; i++)
            config.Add(configs[i].paramName, configs[i]);

        Upgrade[] sUpgrades = LANRIDORCloud.ReadSheet<Upgrade>(id, "Upgrades");
        for (int i = 0; i < sUpgrades.Length; i++)
            upgrades.Add(sUpgrades[i].level, sUpgrades[i]);

        Skin[] sSkins = LANRIDORCloud.ReadSheet<Skin>(id, "Shop");
        for (int i = 0; i < sSkins.Length; i++)
            skins.Add(sSkins[i].name, sSkins[i]);
    }


    /// <summary>
    /// The listener is removed on disable and added again on enable.
    /// </summary>
    private void OnDisable() {
        GBNHZinit.RemoveOnLoadListener(OnLoadEnded);
    }
}
