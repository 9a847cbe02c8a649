using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Loads the example's scenes with fresh PlayerPrefs, balance tables and events, and
/// drives them as the start's commands do. </summary>
public abstract class SceneTest
{
    static readonly string DataFolder = LANRIDORCloud.folder;
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "kitchen-test-prefs.txt");
        PlayerPrefs.DeleteAll();
        BalanceLoader.data.Clear();
        BalanceLoader.config.Clear();
        BalanceLoader.upgrades.Clear();
        BalanceLoader.skins.Clear();
        LANRIDORFlurry.Instance.events.Clear();
        LANRIDORCloud.folder = DataFolder;
        GBNHZinit.privacyPolicyUrl = "";
        Time.timeScale = 1;
        Screen.width = 1920;
        Screen.height = 1080;
        Application.companyName = "Big Mad Games";
        Application.productName = "Kitchen Rush";
        Application.bundleIdentifier = "com.example.kitchen";
        Console.SetOut(output);
        Scenes.Register();
    }

    protected string Out { get { return output.ToString(); } }
    protected static void Wait(float seconds = 0.1f) { Engine.Wait(seconds); }
    protected static bool Active(string path) { return path.Contains('/') ? Find(path).activeInHierarchy : Engine.FindAll(path).Any(); }

    protected static GameObject Find(string path) { return Program.Find(path); }
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static string Text(string name) { return Get<Text>(name).text; }
    protected static string Sprite(string name) { return Get<Image>(name).sprite?.name; }
    protected static object Click(string name, string method, params string[] args) { return Program.Click(Find(name), method, args); }
    protected static void GoTo(string name) { Program.GoTo(Find(name)); }
    protected static int Money { get { return PlayerPrefs.GetInt("Money", 300); } }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Wait();
    }

    /// <summary> The Game scene as the player reaches it: through the menu, with the balance loaded. </summary>
    protected static void Game()
    {
        Load("Menu");
        Click("Canvas", "Game");
        Wait();
    }

    protected static void OpenShop()
    {
        Click("Canvas", "OpenShop");
        Wait();
    }

    protected static string Held()
    {
        var hand = Find("Hand").transform;
        return hand.childCount == 0 ? null : hand.GetChild(0).GetComponent<Ingridient>()._name;
    }

    /// <summary> Takes an item from a storage, as tapping its canvas does. </summary>
    protected static void Take(string storage)
    {
        GoTo(storage);
        Click(storage + "Canvas", "TakeIngridient", "0");
    }

    /// <summary> Hands a new copy of any item to the player. </summary>
    protected static void Hold(string item)
    {
        var copy = UnityEngine.Object.Instantiate(ItemsDB.Instance.GetIngridientItem(item));
        PlayerController.Instance.GiveItemToHands(copy.GetComponent<Ingridient>());
    }

    /// <summary> Uses the tool with what is held, as the use button does. </summary>
    protected static void Use(string tool)
    {
        GoTo(tool);
        Click("Player", "UseButton");
    }

    protected static string[] Slots(string tool)
    {
        return Enumerable.Range(0, 3).Select(i => Find(tool + "Canvas").transform.GetChild(0).GetChild(i))
            .Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Image>().sprite?.name).ToArray();
    }
}
