/*
 * Checks the Menu scene and the services it starts. These cover panel switching, balance tables
 * loaded from cloud or file data, a diagnostics panel, outgoing links written to the console as
 * "OpenURL:" lines, and analytics events gathered in LANRIDORFlurry.Instance.events. Layout, text
 * styles, localization and a named-event bus are tested as well. Most tests load Menu through
 * Load, which waits one step so start-up work finishes, then drive objects with Click and read
 * Out, the captured console. Some tests change Application.companyName and reload to switch link
 * targets.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void M1_MenuStates()
    {
        Load("Menu");
        Click("Canvas", "OpenShop");
        Assert.True(Active("ShopPanel"));
        Assert.False(Active("MainPanel"));
        Click("Canvas", "OpenMissions");
        Assert.True(Active("MissionsPanel"));
        Click("Canvas", "CloseMissions");
        Assert.True(Active("ShopPanel"));
        Click("Canvas", "CloseShop");
        Assert.True(Active("MainPanel"));
        Click("Canvas", "Game");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void M2_BalanceLoadOnce()
    {
        // SceneManager.LoadScene is called without Load's wait, so the balance tables are still
        // empty here. They fill only after one Wait step. The values checked are: stew is named
        // "Stew" and cooks in 3 seconds, orderInterval is 20, there are 11 upgrades, and the gold
        // skin costs 250.
        SceneManager.LoadScene("Menu");
        Assert.Empty(BalanceLoader.data);
        Wait();
        Assert.Equal("Stew", BalanceLoader.data["stew"].officialName);
        Assert.Equal(3f, BalanceLoader.data["stew"].cookTime);
        Assert.Equal(20f, BalanceLoader.config["orderInterval"].parameter);
        Assert.Equal(11, BalanceLoader.upgrades.Count);
        Assert.Equal(250, BalanceLoader.skins["chef_gold"].cost);
        // Loading Menu a second time adds no entries (six recipes remain) and prints no exception.
        Load("Menu");
        Assert.Equal(6, BalanceLoader.data.Count);
        Assert.DoesNotContain("Exception", Out);
    }

    [Fact]
    public void M3_DiagnosticsWithoutData()
    {
        SceneManager.LoadScene("Menu");
        // The loading panel shows right after load and hides after one step. The status text then
        // lists each loading step, with the cloud failure marked in red.
        Assert.True(Active("AdsLoadingPanel"));
        Wait();
        Assert.False(Active("AdsLoadingPanel"));
        Assert.Equal("Загрузка данных..\n<color=red>Облако недоступно</color>\nДанных в файле нет\nНе загружены данные по Crosspromo и Youtube\n", Text("AdsText"));
        // Reward replaces the status text, and Restart clears it and shows the loading panel
        // again.
        Click("TestAds", "Reward");
        Assert.Equal("Reward\n", Text("AdsText"));
        Click("TestAds", "Restart");
        Assert.Equal("", Text("AdsText"));
        Assert.True(Active("AdsLoadingPanel"));
    }

    [Fact]
    public void M3_DiagnosticsListsCharacters()
    {
        // The sheets are copied into a temporary folder with an extra characters.csv, and
        // LANRIDORCloud.folder is pointed at it. The constructor restores the folder for later
        // tests. Each row prints as index, name, age in parentheses and health in red, for example
        // "1 - Boris (41)" followed by 1.
        var folder = Path.Combine(Path.GetTempPath(), "kitchen-test-book");
        Directory.CreateDirectory(Path.Combine(folder, "YOUR_SPREADSHEET_ID"));
        foreach (var sheet in Directory.GetFiles(Path.Combine(LANRIDORCloud.folder, "YOUR_SPREADSHEET_ID")))
            File.Copy(sheet, Path.Combine(folder, "YOUR_SPREADSHEET_ID", Path.GetFileName(sheet)), true);
        File.WriteAllText(Path.Combine(folder, "YOUR_SPREADSHEET_ID", "characters.csv"), "name,age,health\nAnna,30,0.5\nBoris,41,1\n");
        LANRIDORCloud.folder = folder;
        Load("Menu");
        Assert.Contains("Загружены данные из <b>файла</b>\n0 - Anna (30) <color=red>0.5</color>\n1 - Boris (41) <color=red>1</color>\n", Text("AdsText"));
        Assert.False(Active("AdsLoadingPanel"));
    }

    [Fact]
    public void M4_PrivacyPolicy()
    {
        Load("Menu");
        // With no override, the policy link comes from the company name. A non-empty
        // GBNHZinit.privacyPolicyUrl replaces it. When the override is empty and the company name
        // is unknown, the printed URL is empty.
        Click("PrivacyButton", "OpenPolicy");
        Assert.Contains("OpenURL: https://dev03.example/bigmadgames/", Out);
        GBNHZinit.privacyPolicyUrl = "https://sdk.example/policy";
        Click("PrivacyButton", "OpenPolicy");
        Assert.Contains("OpenURL: https://sdk.example/policy\n", Out.Replace("\r", ""));
        GBNHZinit.privacyPolicyUrl = "";
        Application.companyName = "Nobody";
        Load("Menu");
        Click("PrivacyButton", "OpenPolicy");
        Assert.EndsWith("OpenURL: \n", Out.Replace("\r", ""));
    }

    [Fact]
    public void M5_StoreAndMoreGames()
    {
        Load("Menu");
        // The store link is built from Application.bundleIdentifier. More Games uses the
        // URL-encoded company name and also logs an analytics event. A different company name
        // switches the store link to another store's format.
        Click("StoreButton", "OpenGameURL");
        Assert.Contains("OpenURL: market://details?id=com.example.kitchen", Out);
        Click("MoreGamesButton", "OpenGameURL");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Big%20Mad%20Games", Out);
        Assert.Contains("Tap More Games MM", LANRIDORFlurry.Instance.events);
        Application.companyName = "Amazing Games";
        Load("Menu");
        Click("StoreButton", "OpenGameURL");
        Assert.Contains("OpenURL: http://www.amazon.com/gp/mas/dl/android?p=com.example.kitchen", Out);
    }

    [Fact]
    public void M6_Rate()
    {
        Load("Menu");
        // Showing RatePanel logs an event. A rating of 3 lights the first three stars and opens a
        // mail link carrying the rating, while 4 opens the store page. Hiding the panel turns
        // every star back off.
        Click("MainPanel/RatePanel", "SetActive", "true");
        Assert.Contains("Tap Rate App MM", LANRIDORFlurry.Instance.events);
        Click("RatePanel", "RateAsButton", "3");
        Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(0, 5).Select(i => Active("StarOn" + i)));
        Assert.Contains("OpenURL: mailto:dev03@mail.example?subject=Kitchen Rush&body=I rate this game at 3", Out);
        Click("RatePanel", "RateAsButton", "4");
        Assert.True(Active("StarOn3") && !Active("StarOn4"));
        Assert.Contains("OpenURL: market://details?id=com.example.kitchen", Out);
        Click("RatePanel", "SetActive", "false");
        Assert.False(Find("MainPanel/RatePanel/StarOn0").activeSelf);
        Assert.True(Find("MainPanel/RatePanel/StarOff0").activeSelf);
        Application.companyName = "Amazing Games";
        // With the other company name, even a rating of 2 ends with that store's link as the last
        // console line.
        Click("MainPanel/RatePanel", "SetActive", "true");
        Click("RatePanel", "RateAsButton", "2");
        Assert.EndsWith("OpenURL: http://www.amazon.com/gp/mas/dl/android?p=com.example.kitchen\n", Out.Replace("\r", ""));
    }

    [Fact]
    public void M7_YouTube()
    {
        Load("Menu");
        Click("YouTubeButton", "OpenUrlYouTube");
        Assert.Contains("OpenURL: https://www.youtube.com/channel/", Out);
        Assert.Contains("Tap YouTube MM", LANRIDORFlurry.Instance.events);
    }

    [Fact]
    public void M8_Analytics()
    {
        // The three calls log the name alone, "key: val", and "name: key=val", in that order. The
        // last one is also written to the console.
        FlurryEvents.Instance.StringEvent("one");
        FlurryEvents.Instance.StringKeyEvent("key", "val");
        FlurryEvents.Instance.StringKeyValueEvent("two", "key", "val");
        Assert.Equal(new[] { "one", "key: val", "two: key=val" }, LANRIDORFlurry.Instance.events);
        Assert.Contains("Flurry event:</b> two, key, val", Out);
    }

    [Fact]
    public void M9_ShowHide()
    {
        Load("Menu");
        var privacy = Find("PrivacyButton");
        var extra = Find("ExtraButtons");
        // Opening the shop hides PrivacyButton and ExtraButtons, and closing it shows them again
        // after a step.
        OpenShop();
        Assert.False(privacy.activeSelf || extra.activeSelf);
        Click("Shop", "CloseShop");
        Wait();
        Assert.True(privacy.activeSelf && extra.activeSelf);
    }

    [Fact]
    public void M10_Resizer()
    {
        Load("Menu");
        Assert.Equal(133.33f, Find("StoreButton").transform.position.x, 2);
        // Dropping the width from 1920 to 1440 scales positions by 0.75, so 133.33 becomes 100.
        // The single frame lets the resizer run, and the two buttons sit symmetrically at plus and
        // minus 100.
        Screen.width = 1440;
        Engine.Frame(0.1f, KeyCode.U);
        Assert.Equal(100f, Find("StoreButton").transform.position.x, 2);
        Assert.Equal(-100f, Find("MoreGamesButton").transform.position.x, 2);
    }

    [Fact]
    public void M11_LoadingAnimInUnscaledTime()
    {
        Load("Menu");
        // The clock is frozen, yet 0.55 seconds later the text has advanced to "Loading.", so the
        // animation runs on unscaled time.
        Time.timeScale = 0;
        Wait(0.55f);
        Assert.Equal("Loading.", Text("LoadingText"));
    }

    [Fact]
    public void M12_TextStyle()
    {
        Load("Menu");
        var label = Find("StyledLabel");
        // Style 2 starts with a 28-point font and a shadow offset of (2, -2). After it is switched
        // to an outline and isTest is set, one step later the Shadow component is replaced by an
        // Outline.
        Assert.Equal(28, label.GetComponent<Text>().fontSize);
        Assert.Equal(new Vector2(2, -2).ToString(), label.GetComponent<Shadow>().effectDistance.ToString());
        Assert.Null(label.GetComponent<Outline>());
        var style = Get<TextStylesBase>("TextStyles").styles[2];
        style.useShadow = false;
        style.useOutline = true;
        label.GetComponent<TextStyle>().isTest = true;
        Wait();
        Assert.Null(label.GetComponent<Shadow>());
        Assert.NotNull(label.GetComponent<Outline>());
    }

    [Fact]
    public void M13_LocalizedLabel()
    {
        Load("Menu");
        Get<LANRIDORTextLocalizator>("Title").TextKey = "title";
        Assert.Equal("Kitchen Rush", Text("Title"));
        // An unknown key is shown as the key itself.
        Get<LANRIDORTextLocalizator>("Title").TextKey = "missing";
        Assert.Equal("missing", Text("Title"));
    }

    [Fact]
    public void M14_GameCenter()
    {
        Load("Menu");
        Assert.Contains("Game Center: not signed in", Out);
    }

    [Fact]
    public void M15_NamedEvents()
    {
        int heard = 0;
        UnityAction listener = () => heard++;
        // Triggering an event nobody listens to does nothing. The listener counts only the BUY
        // fired between adding and removing it, so the total is 1.
        LANRIDOREventManager.TriggerEvent("nobody_listens");
        LANRIDOREventManager.AddEventListener(LANRIDOREvent.BUY, listener);
        LANRIDOREventManager.TriggerEvent(LANRIDOREvent.BUY);
        LANRIDOREventManager.TriggerEvent(LANRIDOREvent.NO_MONEY);
        LANRIDOREventManager.RemoveEventListener(LANRIDOREvent.BUY, listener);
        LANRIDOREventManager.TriggerEvent(LANRIDOREvent.BUY);
        Assert.Equal(1, heard);
    }

    [Fact]
    public void M16_RecipeNames()
    {
        var db = ScriptableObject.CreateInstance<DB_Helper>();
        db.recipesNames = new[] { "stew" };
        Assert.Equal("stew", db.GetName(0));
        // An index past the end of recipesNames returns an empty string.
        Assert.Equal("", db.GetName(1));
    }
}
