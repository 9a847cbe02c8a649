/*
 * Drives the Game scene's interface through the SceneTest helpers. Each test first reaches the
 * scene through Game(). It then calls GameUI, OrderPanel, ReceiptRow or WinLosePanel methods by
 * name with string arguments, and checks which panels are active, which sprites show and what the
 * labels read. One test writes a PlayerPrefs key before Game() to check that the stored skin
 * choice is applied when the scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameUiTests : SceneTest
{
    [Fact]
    public void G1_UiGameStates()
    {
        Game();
        // Panels and handlers are paired by index, so after handlers[i] only panels[i] may be
        // active. For example, "Pause" at index 2 must leave PausePanel alone visible. Both arrays
        // must keep the same order and length.
        var panels = new[] { "HUD", "ReceiptPanel", "PausePanel", "WinLosePanel", "MissionsPanel", "ShopPanel" };
        var handlers = new[] { "Game", "Receipt", "Pause", "WinLose", "OpenMissions", "OpenShop" };
        for (int i = 0; i < handlers.Length; i++)
        {
            Click("GameUI", handlers[i]);
            for (int j = 0; j < panels.Length; j++)
                Assert.Equal(i == j, Active(panels[j]));
        }
        // The loop ends on OpenShop, so opening and then closing missions is expected to fall back
        // to the shop rather than the HUD.
        Click("GameUI", "OpenMissions");
        Click("GameUI", "CloseMissions");
        Assert.True(Active("ShopPanel"));
        // Time.timeScale is forced to 0 first, so the following asserts prove that CloseShop
        // restores it to 1 while returning to the Menu scene.
        Time.timeScale = 0;
        Click("GameUI", "CloseShop");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void G2_OrderButton()
    {
        Game();
        Click("OrderPanel", "CreateOrderButton", "stew", "60");
        // The newest order is the first child of Orders, and its first child's Image shows the
        // recipe's sprite.
        var order = Find("Orders").transform.GetChild(0);
        Assert.Equal("stew", order.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    [Fact]
    public void G3_ReceiptRow()
    {
        Game();
        Click("GameUI", "Receipt");
        Click("ReceiptRow", "Initialize", "sliced_tomato", "knife");
        Assert.Equal("sliced_tomato", Sprite("ReceiptRow/Icon"));
        Assert.Equal("knife", Sprite("InstrumentIcon"));
        // An empty instrument name hides the InstrumentBack object instead of showing a blank tool
        // icon.
        Click("ReceiptRow", "Initialize", "tomato", "");
        Assert.False(Active("InstrumentBack"));
    }

    [Fact]
    public void G4_WinLose()
    {
        Game();
        Click("GameUI", "WinLose");
        // The numbers after the object argument are read positionally: 2 stars, 3 recipes, 1
        // overdue recipe, 150 income, 20 tips, 10 penalty and 160 total, as the asserts below
        // check.
        Click("WinLosePanel", "Initialize", "@OrderManager", "2", "3", "1", "150", "20", "10", "160");
        Assert.Equal("Win", Text("Title"));
        Assert.Equal(new[] { "star_on", "star_on", "star_off" }, new[] { Sprite("Star0"), Sprite("Star1"), Sprite("Star2") });
        Assert.Equal("Your total income for 3 recipes: 150 coins", Text("Reward"));
        Assert.Equal("Your bonus for tips: 20 coins", Text("Tips"));
        Assert.Equal("Your penalty for 1 overdue recipes: 10 coins", Text("Penalty"));
        Assert.Equal("Your real income: 160 coins", Text("Total"));
        // Zero stars gives the "Lose" title.
        Click("WinLosePanel", "Initialize", "@OrderManager", "0", "0", "0", "0", "0", "0", "0");
        Assert.Equal("Lose", Text("Title"));
        // freeMode has no public setter, so it is set by reflection. In that mode the title
        // depends on the star count: 2 gives the tabbed "Well done!" text and 1 gives the other
        // message.
        typeof(OrderManager).GetField("freeMode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Get<OrderManager>("OrderManager"), true);
        Click("WinLosePanel", "Initialize", "@OrderManager", "2", "0", "0", "0", "0", "0", "0");
        Assert.Equal("\tWell done!", Text("Title"));
        Click("WinLosePanel", "Initialize", "@OrderManager", "1", "0", "0", "0", "0", "0", "0");
        Assert.Equal("You could did it better", Text("Title"));
    }

    [Fact]
    public void G5_Skin()
    {
        // The skin index is stored before the scene loads, so the Game scene must pick the chef
        // model from PlayerPrefs at start.
        PlayerPrefs.SetInt("selectedItem", 2);
        Game();
        Assert.False(Active("chef_white"));
        Assert.True(Active("chef_gold"));
    }
}
