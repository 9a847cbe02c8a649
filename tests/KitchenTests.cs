/*
 * Exercises the kitchen loop in the Game scene: taking items from storages, putting them into
 * tools such as Knife and Pan, cooking over simulated time, burning, and taking results back. The
 * helpers Take, Hold, Use and GoTo move the player and press buttons. Held and Slots read the
 * hand's child and the active slot icons on a tool's canvas. The last tests query ItemsDB directly
 * for recipe matching, rewards and order times.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class KitchenTests : SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each one starts in a freshly loaded Game
    /// scene.
    /// </summary>
    public KitchenTests() { Game(); }

    [Fact]
    public void K1_AimAndUse()
    {
        // UseButton appears only when the player aims at a tool that accepts the held item. With
        // nothing held it stays hidden, a tomato at Knife shows it, and the same tomato at Pan
        // hides it.
        GoTo("Knife");
        Assert.False(Active("UseButton"));
        Take("TomatoBox");
        Assert.False(Active("UseButton"));
        GoTo("Knife");
        Assert.True(Active("UseButton"));
        GoTo("Pan");
        Assert.False(Active("UseButton"));
        // "true" is parsed into the BlockControl argument and sets isMoveBlocked. With movement
        // blocked, going to Knife and pressing use still leaves the tomato in hand.
        Click("Player", "BlockControl", "true");
        Assert.True(Get<RigidbodyFirstPersonController>("Player").isMoveBlocked);
        Use("Knife");
        Assert.Equal("tomato", Held());
    }

    [Fact]
    public void K2_Storage()
    {
        GoTo("Knife");
        // Tapping a storage canvas while standing at another object gives nothing; the storage has
        // to be reached first.
        Click("TomatoBoxCanvas", "TakeIngridient", "0");
        Assert.Null(Held());
        Take("TomatoBox");
        // A second Take while holding keeps the first item, and the hand never holds more than one
        // child.
        Take("MeatBox");
        Assert.Equal("tomato", Held());
        Assert.Equal(1, Find("Hand").transform.childCount);
    }

    [Fact]
    public void K3_PutIn()
    {
        Take("TomatoBox");
        // Pan refuses a raw tomato, so the item stays in hand until Knife accepts it.
        Use("Pan");
        Assert.Equal("tomato", Held());
        Use("Knife");
        Assert.Null(Held());
        Assert.Equal(new[] { "tomato" }, Slots("Knife"));
    }

    [Fact]
    public void K4_CookAtOnceToHands()
    {
        Take("TomatoBox");
        Use("Knife");
        // Out holds everything written to the console, including the engine's sound lines.
        Assert.Contains("Sound: knife (looped)", Out);
        Assert.True(PlayerController.Instance.isControlBlocked);
        // Half a second in, the progress fill is expected to be partly filled, between 0.4 and
        // 0.7. After one more second the player, still at the tool, receives the result directly,
        // and the Knife slot shows empty.
        Wait(0.5f);
        Assert.InRange(Get<Image>("Fill").fillAmount, 0.4f, 0.7f);
        Wait(1f);
        Assert.Equal("sliced_tomato", Held());
        Assert.False(PlayerController.Instance.isControlBlocked);
        Assert.Contains("Sound: ding", Out);
        Assert.Equal(new[] { "empty" }, Slots("Knife"));
    }

    /// <summary>
    /// Hands over already sliced items, so Pan gets the two ingredients of the stew recipe without
    /// going through Knife first.
    /// </summary>
    void FillPan()
    {
        Hold("sliced_tomato");
        Use("Pan");
        Hold("sliced_meat");
        Use("Pan");
    }

    [Fact]
    public void K4_CookButtonResultStaysInside()
    {
        FillPan();
        Assert.True(Active("CookButton"));
        Click("PanCanvas", "CookButton");
        Assert.False(Active("CookButton"));
        Assert.False(PlayerController.Instance.isControlBlocked);
        // Stew cooks for 3 seconds (see K9), so waiting 3.5 seconds passes the end. A cook started
        // from the button neither blocks control nor hands the dish over; it stays in the Pan's
        // first slot.
        Wait(3.5f);
        Assert.Null(Held());
        Assert.Equal(new[] { "stew", "empty" }, Slots("Pan"));
    }

    [Fact]
    public void K5_Burn()
    {
        FillPan();
        Click("PanCanvas", "CookButton");
        Wait(3.5f);
        // Shortly after cooking ends, the fill colour leaves white as a burn warning. About five
        // seconds later the dish has become "burned" and BurnEffect shows. Taking it hides both
        // the bar and the effect.
        Wait(0.3f);
        Assert.NotEqual(Color.white.ToString(), Get<Image>("Fill").color.ToString());
        Wait(5f);
        Assert.Equal(new[] { "burned", "empty" }, Slots("Pan"));
        Assert.True(Active("BurnEffect"));
        Click("Player", "UseButton");
        Assert.Equal("burned", Held());
        Assert.False(Active("ProgressBar"));
        Assert.False(Active("BurnEffect"));
    }

    [Fact]
    public void K5_NoBurnForToolThatCannotBurn()
    {
        Take("TomatoBox");
        Use("Knife");
        // With meat in hand the result cannot go to the player, so it stays in Knife. Because
        // Knife cannot burn, it is still sliced_tomato after six more seconds.
        Hold("meat");
        Wait(1.5f);
        Assert.Equal("meat", Held());
        Assert.Equal(new[] { "sliced_tomato" }, Slots("Knife"));
        Wait(6f);
        Assert.Equal(new[] { "sliced_tomato" }, Slots("Knife"));
    }

    [Fact]
    public void K6_TakeBack()
    {
        Hold("sliced_tomato");
        Use("Pan");
        // Wait advances 0.1 seconds by default, letting the aim update before UseButton is
        // checked.
        Wait();
        Assert.True(Active("UseButton"));
        Click("Player", "UseButton");
        Assert.Equal("sliced_tomato", Held());
        Use("Pan");
        Hold("sliced_meat");
        Use("Pan");
        // Taking slot 0 shifts the remaining item left. Both the canvas icons and the Pan's model
        // under Look/0 now show sliced_meat first.
        Click("PanCanvas", "TakeIngridient", "0");
        Assert.Equal("sliced_tomato", Held());
        Assert.Equal(new[] { "sliced_meat", "empty" }, Slots("Pan"));
        Assert.Equal("sliced_meat", Find("Pan/Look/0").transform.GetChild(0).GetComponent<Ingridient>()._name);
    }

    [Fact]
    public void K7_Canvas()
    {
        // Child 2 of a tool canvas shows the tool's icon. Knife has one slot and Pan has two, and
        // their grids are expected at cell widths of 140 and 90. A storage shows no slots, only
        // its item icon.
        Assert.Equal("knife", Find("KnifeCanvas").transform.GetChild(2).GetComponent<Image>().sprite.name);
        Assert.Single(Slots("Knife"));
        Assert.Equal(140f, Get<GridLayoutGroup>("Grid#2").cellSize.x);
        Assert.Equal(2, Slots("Pan").Length);
        Assert.Equal(90f, Get<GridLayoutGroup>("Grid#3").cellSize.x);
        Assert.Equal(0, Slots("TomatoBox").Length);
        Assert.Equal("tomato", Find("TomatoBoxCanvas").transform.GetChild(2).GetComponent<Image>().sprite.name);
        Hold("sliced_tomato");
        Use("Pan");
        // One ingredient matches no Pan recipe, so CookButton stays hidden.
        Assert.False(Active("CookButton"));
    }

    [Fact]
    public void K8_HandsAndOrderTables()
    {
        Hold("sliced_tomato");
        // Highlight shows only while a finished dish such as stew is held, and then on two
        // objects. A sliced ingredient shows none, and ClearHands removes both the item and the
        // highlights.
        Assert.False(Active("Highlight"));
        Click("Player", "ClearHands");
        Hold("stew");
        Assert.Equal(2, Engine.FindAll("Highlight").Count());
        Click("Player", "ClearHands");
        Assert.Null(Held());
        Assert.False(Active("Highlight"));
    }

    [Fact]
    public void K9_RewardAndOrderTime()
    {
        var stew = ItemsDB.Instance.GetIngridientItem("stew").GetComponent<Ingridient>();
        // These come from the balance data loaded through the menu: stew pays 80, allows 120
        // seconds and cooks in 3 seconds; tomato pays 50 and allows 60 seconds.
        Assert.Equal(80, stew.Reward());
        Assert.Equal(120f, stew.OrderTime());
        Assert.Equal(3f, ItemsDB.Instance.GetIngridientCookTime("stew"));
        var tomato = ItemsDB.Instance.GetIngridientItem("tomato").GetComponent<Ingridient>();
        Assert.Equal(50, tomato.Reward());
        Assert.Equal(60f, tomato.OrderTime());
    }

    [Fact]
    public void RecipesMatchInAnyOrderOnTheirToolOnly()
    {
        var db = ItemsDB.Instance;
        // A recipe needs exactly its ingredients on its own tool. Two sliced tomatoes, a single
        // sliced tomato, or a raw tomato on Pan all fail. Knife lists tomato before meat.
        Assert.True(db.CheckIngridientByReceipt(new List<string> { "sliced_meat", "sliced_tomato" }, "pan"));
        Assert.Equal("stew", db.GetIngridientNameByReceipt(new List<string> { "sliced_meat", "sliced_tomato" }, "pan"));
        Assert.False(db.CheckIngridientByReceipt(new List<string> { "sliced_tomato", "sliced_tomato" }, "pan"));
        Assert.False(db.CheckIngridientByReceipt(new List<string> { "sliced_tomato" }, "pan"));
        Assert.False(db.CheckIngridientByReceipt(new List<string> { "tomato" }, "pan"));
        Assert.Equal(new[] { "tomato", "meat" }, db.GetInteractableIngridients("knife"));
    }

    [Fact]
    public void FullToolRefusesMore()
    {
        FillPan();
        // Pan already holds two items, so a third is refused and stays in hand while the slots are
        // unchanged.
        Hold("sliced_tomato");
        Use("Pan");
        Assert.Equal("sliced_tomato", Held());
        Assert.Equal(new[] { "sliced_tomato", "sliced_meat" }, Slots("Pan"));
    }

    [Fact]
    public void ResultStaysInToolWhenPlayerIsFar()
    {
        Take("TomatoBox");
        Use("Knife");
        // Moving away from Knife before cooking ends keeps the result inside the tool instead of
        // in hand.
        GoTo("MeatBox");
        Wait(1.5f);
        Assert.Null(Held());
        Assert.Equal(new[] { "sliced_tomato" }, Slots("Knife"));
    }
}
