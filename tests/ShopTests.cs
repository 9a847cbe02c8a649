/*
 * Covers ShopManager in the Menu scene, which the constructor opens before every test. It checks
 * how the skin, recipe and upgrade galleries are built, buying with coins or for a reward,
 * selecting skins, locked recipe books, upgrade levels, browsing and leaving. Purchases are
 * checked through PlayerPrefs keys such as Money, selectedItem, ItemBuyed, receipt and Upgrade,
 * and through the shop's items, receipts and upgradeBars lists. Money reads 300 while its key is
 * unset. Private fields are read or set by reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : SceneTest
{
    public ShopTests()
    {
        Load("Menu");
        OpenShop();
    }

    /// <summary>
    /// Looked up on every access, so after a reload it returns the new scene's shop.
    /// </summary>
    static ShopManager Shop { get { return Get<ShopManager>("Shop"); } }

    [Fact]
    public void S1_ShopBuild()
    {
        // There are three skins, the gold one at index 2 costing 250. The first recipe book costs
        // 200 and rewards 60. The first two upgrades cost 50 and 40, and skin 0 is owned from the
        // start.
        Assert.Equal(3, Find("SkinPanel").transform.childCount);
        Assert.Equal("Gold chef", Text("SkinPanel/2/Name"));
        Assert.Equal("250", Text("SkinPanel/2/Cost"));
        Assert.Equal("chef_gold", Sprite("SkinPanel/2/Icon"));
        Assert.Equal("Soups", Text("Shop/RecipePanel/0/Name"));
        Assert.Equal("200", Text("Shop/RecipePanel/0/Cost"));
        Assert.Equal("60", Text("Shop/RecipePanel/0/Reward"));
        Assert.Equal(50, Shop.upgradeBars[0].GetPrice());
        Assert.Equal(40, Shop.upgradeBars[1].GetPrice());
        Assert.Equal("Stars", Text("Shop/UpgradePanel/StarsUpgrade/Name"));
        Assert.True(Shop.items[0].isBought);
    }

    [Fact]
    public void S2_BuySkinForCoinsAndForReward()
    {
        // 300 - 250 leaves 50 coins. Buying also marks ItemBuyed2 and selects the skin.
        Click("Shop", "BuyItem", "2");
        Assert.Equal(50, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("ItemBuyed2"));
        Assert.Equal(2, PlayerPrefs.GetInt("selectedItem"));
        // Passing "true" takes the skin for a reward: money stays at 50 while skin 1 becomes
        // owned, selected and logged.
        Click("SkinPanel/1", "BuyItem", "true");
        Assert.Equal(50, Money);
        Assert.True(Shop.items[1].isBought);
        Assert.Equal(1, PlayerPrefs.GetInt("selectedItem"));
        Assert.Contains("Buy Item: skin Red chef", LANRIDORFlurry.Instance.events);
        PlayerPrefs.path = PlayerPrefs.path;
        // Ownership and coins survive a Menu reload because they live in PlayerPrefs.
        Load("Menu");
        OpenShop();
        Assert.True(Shop.items[2].isBought);
        Assert.Equal(50, Money);
    }

    [Fact]
    public void S2_NotEnoughCoinsChangesNothing()
    {
        PlayerPrefs.SetInt("Money", 100);
        // Without enough coins the NoMoneyPanel opens and no key is written, not even selectedItem
        // or FirstBuy.
        Click("SkinPanel/2", "BuyItem");
        Assert.True(Active("NoMoneyPanel"));
        Assert.Equal(100, Money);
        Assert.False(Shop.items[2].isBought);
        Assert.Equal(-1, PlayerPrefs.GetInt("selectedItem", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("ItemBuyed2"));
        Assert.Equal(0, PlayerPrefs.GetInt("FirstBuy"));
    }

    [Fact]
    public void S2_FirstPaidPurchaseShowsNoAdTheNextDoes()
    {
        // Book 0 costs 200 (leaving 100), and that first paid purchase shows no ad. A reward
        // purchase shows none either. The next paid purchase, a skin bought with 1000 coins,
        // triggers the interstitial.
        Click("Shop", "BuyReceipt", "0");
        Assert.DoesNotContain("Ad: interstitial for buy", Out);
        Click("Shop", "BuyReceipt", "1", "true");
        Assert.DoesNotContain("Ad: interstitial for buy", Out);
        PlayerPrefs.SetInt("Money", 1000);
        Click("Shop", "BuyItem", "2");
        Assert.Contains("Ad: interstitial for buy", Out);
    }

    [Fact]
    public void S3_SelectSkin()
    {
        // After skin 0 is chosen, it shows none of its three buttons. Skin 1, owned but
        // unselected, shows Select, and skin 2, not owned, shows Buy.
        Click("Shop", "BuyItem", "1", "true");
        Assert.True(Active("SkinPanel/0/SelectButton"));
        Click("SkinPanel/0", "SelectItem");
        Assert.Equal(0, PlayerPrefs.GetInt("selectedItem"));
        Assert.False(Active("SkinPanel/0/SelectButton") || Active("SkinPanel/0/BuyButton") || Active("SkinPanel/0/RewardButton"));
        Assert.True(Active("SkinPanel/1/SelectButton"));
        Assert.True(Active("SkinPanel/2/BuyButton"));
    }

    [Fact]
    public void S4_LockedBookRefusedForCoinsUntilItsKeyIsBought()
    {
        // Book 2 stays locked until book 0 is bought, and coin purchases of it are refused. Buying
        // book 0 takes 1000 to 800 and reveals book 2's price of 300. Book 2 then brings money to
        // 500.
        Click("TopPanel", "SelectPanel", "1");
        Assert.Equal("Buy Soups to unlock", Text("RecipePanel/2/Cost"));
        Assert.True(Active("RecipePanel/2/Lock"));
        PlayerPrefs.SetInt("Money", 1000);
        Click("RecipePanel/2", "BuyReceipt");
        Assert.Equal(1000, Money);
        Assert.False(Shop.receipts[2].isBought);
        Click("RecipePanel/0", "BuyReceipt");
        Assert.Equal(800, Money);
        Assert.Equal("300", Text("RecipePanel/2/Cost"));
        Assert.False(Active("RecipePanel/2/Lock"));
        Assert.False(Active("RecipePanel/0/BuyButton"));
        Click("RecipePanel/2", "BuyReceipt");
        Assert.Equal(500, Money);
    }

    [Fact]
    public void S4_LockedBookGivenForReward()
    {
        Click("TopPanel", "SelectPanel", "1");
        Assert.True(Active("RecipePanel/1/RewardButton"));
        // A reward purchase ignores the lock: book 2 is saved as receipt2 and money stays at 300.
        Click("RecipePanel/2", "BuyReceipt", "true");
        Assert.True(Shop.receipts[2].isBought);
        Assert.Equal(1, PlayerPrefs.GetInt("receipt2"));
        Assert.Equal(300, Money);
        // A book missing from the balance data: its slot still gives that book.
        BalanceLoader.data.Remove("book_grill");
        Load("Menu");
        OpenShop();
        Click("Shop/RecipePanel/1", "BuyReceipt", "true");
        Assert.Equal(1, PlayerPrefs.GetInt("receipt1"));
        Assert.Equal(0, PlayerPrefs.GetInt("receipt0"));
    }

    [Fact]
    public void S5_UpgradeUpToTheMaximum()
    {
        Click("TopPanel", "SelectPanel", "2");
        // The first stars level costs 50, so 300 becomes 250. The next level shows "+1%" and a
        // price of 100.
        Click("Shop", "UpgradeLevelUp", "0");
        Assert.Equal(250, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("Upgrade0"));
        Assert.Equal("Stars +1%", Text("StarsUpgrade/Description"));
        Assert.Equal("100", Text("StarsUpgrade/Cost"));
        PlayerPrefs.SetInt("Money", 100000);
        // Nine more levels reach 10, the maximum. The stars button and price then hide, while the
        // time upgrade keeps its button.
        for (int i = 1; i < 10; i++) Click("Shop", "UpgradeLevelUp", "0");
        Assert.Equal(10, PlayerPrefs.GetInt("Upgrade0"));
        Assert.False(Active("StarsUpgrade/UpgradeButton"));
        Assert.False(Active("StarsUpgrade/Cost"));
        Assert.True(Active("TimeUpgrade/UpgradeButton"));
        // A maximum past the last price: the button shows, yet there is no level left to buy.
        typeof(ShopManager).GetField("maximumUpgradeLvl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Shop, 11);
        // RefreshGallery rereads the changed maximum, so the button shows again. Pressing it takes
        // 2700 coins while Upgrade0 stays at 10.
        Click("Shop", "RefreshGallery");
        Assert.True(Active("StarsUpgrade/UpgradeButton"));
        Click("Shop", "UpgradeLevelUp", "0");
        Assert.Equal(100000 - 2700, Money);
        Assert.Equal(10, PlayerPrefs.GetInt("Upgrade0"));
    }

    [Fact]
    public void S6_BrowseWrapsBothWays()
    {
        // currentViewedItem is private, so it is read by reflection. With three items, Previous
        // from 0 wraps to 2 and Next from 2 wraps back to 0.
        var viewed = typeof(ShopManager).GetField("currentViewedItem", BindingFlags.Instance | BindingFlags.NonPublic);
        Click("Shop", "PreviousItem");
        Assert.Equal(2, viewed.GetValue(Shop));
        Click("Shop", "NextItem");
        Assert.Equal(0, viewed.GetValue(Shop));
    }

    [Fact]
    public void S7_Leave()
    {
        // Closing the shop inside Menu returns to MainPanel. Closing it after opening from the
        // Game scene loads build index 0.
        Click("Shop", "ToMissions");
        Assert.True(Active("MissionsPanel"));
        Click("Canvas", "OpenShop");
        Click("Shop", "CloseShop");
        Assert.True(Active("MainPanel"));
        Assert.False(Active("ShopPanel"));
        Click("Canvas", "Game");
        Click("GameUI", "OpenShop");
        Wait();
        Click("Shop", "CloseShop");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void S8_Tabs()
    {
        // Tab 1 shows the recipe panel and swaps the tab sprites.
        Click("TopPanel", "SelectPanel", "1");
        Assert.True(Active("RecipePanel"));
        Assert.False(Active("SkinPanel"));
        Assert.Equal("tab_on", Sprite("RecipesTab"));
        Assert.Equal("tab_off", Sprite("SkinsTab"));
    }

    [Fact]
    public void S9_RewardTaps()
    {
        Click("Shop", "ButtonReward", "skin");
        Click("Shop", "RewardEarned", "skin");
        Click("SkinPanel/1", "ButtonRewardClick");
        Click("SkinPanel/1", "BuyItem", "true");
        var events = LANRIDORFlurry.Instance.events;
        // The last five analytics events must match exactly and in order, including the trailing
        // space in the second.
        Assert.Equal(new[] { "Tap Reward skin", "Reward skin Earned ", "Tap Reward Free Skin", "Buy Item: skin Red chef", "Reward Free Skin Earned" },
            events.GetRange(events.Count - 5, 5).ToArray());
    }
}
