// Jobs 14, 16 and 17: the currency counters, the shop and the pawn shop, played from the main menu.
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    // A first launch after a game over lands on the menu; the player then comes back to the main menu.
    static void OpenMenu(int coins = 0, int diamonds = 0)
    {
        // gameOver set to 1 makes the launch end on the menu scene.
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Host.LoadScene(1);
        // The balances are given after the menu load. The step that follows lets the counters read
        // them.
        StoreInventory.GiveItem("coin_currency_ID", coins);
        StoreInventory.GiveItem("diamond_currency_ID", diamonds);
        Host.Step();
    }

    static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        // The assertion names the missing object, because GameObject.Find returns only active
        // objects and a hidden button would otherwise fail as a null.
        Assert.True(go != null, name + " is not shown");
        // The click goes through the EventSystem's pointer-click handlers, as a device tap would.
        // A step follows so the UI can react.
        ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        Host.Step();
    }

    static bool Shown(string name) => GameObject.Find(name) != null;
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static int Coins => StoreInventory.GetItemBalance("coin_currency_ID");
    static int Diamonds => StoreInventory.GetItemBalance("diamond_currency_ID");

    // Opens the shop and turns the squad-select screen to the skin model.
    static void ShowSquad(string skin)
    {
        if (!Shown("shop_panel")) Click("shopButton");
        // At most 31 next clicks are made. If the model is not reached, the assertion below fails.
        for (int i = 0; i < 31 && squad.current.name != skin + "(Clone)"; i++) Click("squadNextButton");
        Assert.Equal(skin + "(Clone)", squad.current.name);
    }

    [Fact]
    public void ShopBuysEquipsAndOffersPacks()
    {
        OpenMenu(coins: 1250);
        Click("shopButton");
        // Opening the shop starts the billing service, and going back stops it again.
        Assert.True(SoomlaStore.IabServiceStarted);
        var p = Object.FindObjectOfType<displayPrices>();
        // The price labels are read in the shop's display order, diamond packs first, then gold
        // packs.
        Assert.Equal("4.99 9.99 19.99 49.99 99.99 0.99 4.99 9.99 19.99 49.99 99.99", string.Join(" ", new[] {
            p.diamondCloudText, p.diamondPlanetText, p.diamondStarText, p.diamondGalaxyText, p.diamondUniverseText, p.goldBubbleText,
            p.goldCloudText, p.goldPlanetText, p.goldStarText, p.goldGalaxyText, p.goldUniverseText }.Select(t => t.text)));
        Assert.True(Shown("selectedButton"));           // alfred is equipped

        ShowSquad("Lulu_squad");
        Assert.True(Shown("squadBuyButton"));
        Click("squadBuyButton");
        // Lulu costs 1000, taking the 1250 coins down to 250.
        Assert.Equal(1, StoreInventory.GetItemBalance("lulu"));
        Assert.Equal(250, Coins);
        Assert.True(Shown("selectButton") && !Shown("buy_skins_grp"));
        Click("selectButton");
        Assert.True(StoreInventory.IsVirtualGoodEquipped("lulu"));
        Assert.False(StoreInventory.IsVirtualGoodEquipped("alfred"));
        Assert.True(Shown("selectedButton") && !Shown("selectButton"));

        Click("gorillaButton");
        Assert.Equal(1, StoreInventory.GetItemBalance("gorilla"));
        // A gorilla costs 50 coins.
        Assert.Equal(200, Coins);

        Click("diamondTab");
        Assert.True(Shown("DiamondCloud") && !Shown("GoldBubble"));
        Click("DiamondUniverse");
        Click("goldTab");
        Assert.True(Shown("GoldBubble") && !Shown("DiamondCloud"));
        Click("GoldCloud");
        Click("restoreButton");
        // The purchases and the restore are only requested, so the balances stay as they were.
        Assert.Equal(new[] { "diamond_universe", "gold_cloud" }, MarketBilling.Requests);
        Assert.Equal(1, MarketBilling.RestoreRequests);
        Assert.Equal((200, 0), (Coins, Diamonds));
        Click("shopBackButton");
        Assert.False(SoomlaStore.IabServiceStarted);
        Assert.True(Shown("mainMenu_panel"));
        Assert.Empty(Host.Errors);

        Click("playButton");                              // the next run spawns the equipped skin
        // The test waits up to 20 steps for the gameplay scene, then takes one more step for the
        // runner to spawn.
        for (int i = 0; i < 20 && Application.loadedLevelName != Scenes.GamePlay; i++) Host.Step();
        Host.Step();
        Assert.Equal("Lulu(Clone)", Scenes.Runner.name);
    }

    [Fact]
    public void PawnShopTurnsEachFiveCanistersIntoACoin()
    {
        PlayerPrefs.SetInt("Canisters", 13);
        OpenMenu();
        Click("pawnShopButton");
        var audio = Scenes.PawnShop.GetComponent<AudioSource>();
        Assert.Single(Host.OneShots(audio));                // the witch greets
        Assert.Equal("13", TextOf("canisters_text"));
        Click("sellButton");
        // 13 canisters give 13 / 5 = 2 coins, and the remainder of 3 stays.
        Assert.Equal(2, Coins);
        Assert.Equal(3, PlayerPrefs.GetInt("Canisters"));
        Assert.Contains(Host.OneShots(audio).Last().name, new[] { "goldenDinner", "pleasureDoing" });
        Host.Run(2.1f);
        // The canister label catches up with the new count within about two seconds.
        Assert.Equal("3", TextOf("canisters_text"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CountersCountTowardTheBalances()
    {
        OpenMenu(coins: 100, diamonds: 10);
        Click("shopButton");
        Assert.Equal(("100", "10", "x0"), (TextOf("coinCount_text"), TextOf("diamondCount_text"), TextOf("gorillaCount_text")));
        StoreInventory.GiveItem("coin_currency_ID", 50);
        StoreInventory.TakeItem("diamond_currency_ID", 4);
        StoreInventory.GiveItem("gorilla", 2);
        Host.Run(1f);
        // One second in, the coin label is partway from 100 to 150.
        Assert.InRange(int.Parse(TextOf("coinCount_text")), 120, 125);
        // The gorilla label shows the new count without counting up.
        Assert.Equal("x2", TextOf("gorillaCount_text"));
        Host.Run(1.1f);
        Assert.Equal(("150", "6"), (TextOf("coinCount_text"), TextOf("diamondCount_text")));
        // Counting up plays the coin sound only once, not once per step.
        Assert.Single(Host.OneShots(GameObject.Find("coinCount").GetComponent<AudioSource>()));

        PlayerPrefs.SetInt("Canisters", 20);
        Host.Run(2.1f);
        // canistersDelay reaches the new canister count after 2.1 seconds.
        Assert.Equal(20, canisterCount.canistersDelay);

        // The keep-going panel's labels: the diamond balance and the price to go on.
        UI_keepGoing_script.diamondAmount = 4;
        Host.Build(() => Scenes.BuildKeepGoingCounters(Scenes.Obj("keepGoing_panel")));
        Host.Step();
        Assert.Equal(("6", "4"), (TextOf("keepGoing_diamondCount"), TextOf("keepGoing_diamondAmount")));

        // A run ends with 40: the game-over panel's label counts up from the 20 before it.
        PlayerPrefs.SetInt("Canisters", 40);
        PlayerPrefs.SetInt("gameOver", 1);
        Launch();
        Host.Run(1f);
        // Midway, the label is between the old 20 and the new 40.
        Assert.InRange(int.Parse(TextOf("canisterCount_text")), 25, 35);
        Host.Run(1.1f);
        Assert.Equal("40", TextOf("canisterCount_text"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void NeedMoreOffersTheSmallestCoveringPack()
    {
        OpenMenu(coins: 500, diamonds: 14);
        ShowSquad("Lulu_squad");
        Click("squadBuyButton");
        // Lulu costs 1000, so 500 more coins are needed. The smallest coin pack, 1200, covers
        // that.
        Assert.Equal("You need 500 more Coins to get this item.\nPurchase 1200 for $0.99?", TextOf("needMore_text"));
        Assert.Equal(0, StoreInventory.GetItemBalance("lulu"));
        Click("needMoreYesButton");
        // Yes closes the dialog, and nothing is added to the balance.
        Assert.False(Shown("needMore_canvas"));

        ShowSquad("alfred_villager_squad");             // 15 diamonds
        Click("squadBuyButton");
        Assert.Equal("You need 1 more Diamond to get this item.\nPurchase 30 for $4.99?", TextOf("needMore_text"));
        Click("needMoreYesButton");

        ShowSquad("Bolts_original_squad");               // 340000 coins
        Click("squadBuyButton");
        // 339500 more coins are needed, which only the 425000 pack covers.
        Assert.Equal("You need 339500 more Coins to get this item.\nPurchase 425000 for $99.99?", TextOf("needMore_text"));
        Click("needMoreYesButton");

        StoreInventory.TakeItem("coin_currency_ID", 470);
        Click("gorillaButton");                          // 50 coins
        // 470 coins are taken, leaving 30. A 50-coin gorilla then needs 20 more.
        Assert.Equal("You need 20 more Coins to get this item.\nPurchase 1200 for $0.99?", TextOf("needMore_text"));
        Click("needMoreNoButton");
        // No sends no request, so only the three Yes clicks appear.
        Assert.Equal(new[] { "gold_bubble", "diamond_cloud", "gold_universe" }, MarketBilling.Requests);
        Assert.Equal((30, 14, 0), (Coins, Diamonds, StoreInventory.GetItemBalance("gorilla")));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void VariantIsLockedUntilItsBaseIsOwned()
    {
        OpenMenu(coins: 1000, diamonds: 15);
        ShowSquad("Lulu_green_squad");
        Assert.True(Shown("lockedButton") && !Shown("squadBuyButton"));
        ShowSquad("Lulu_squad");
        Click("squadBuyButton");
        ShowSquad("Lulu_green_squad");
        // Once the base skin is owned, the variant's buy button replaces the lock.
        Assert.True(Shown("squadBuyButton") && !Shown("lockedButton"));
        Click("squadBuyButton");
        // The variant costs all 15 diamonds.
        Assert.Equal((1, 0), (StoreInventory.GetItemBalance("luluGreen"), Diamonds));
        Assert.True(Shown("selectButton"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PawnShopComplainsOnceWhileTheComplaintPlays()
    {
        PlayerPrefs.SetInt("Canisters", 4);
        OpenMenu();
        Click("pawnShopButton");
        var audio = Scenes.PawnShop.GetComponent<AudioSource>();
        Click("sellButton");
        // Four canisters are below five, so nothing is sold and no coin is given.
        Assert.Equal((0, 4), (Coins, PlayerPrefs.GetInt("Canisters")));
        Assert.Equal(2, Host.OneShots(audio).Count);
        Assert.Contains(Host.OneShots(audio)[1].name, new[] { "notEnough", "pigsCant", "atLeastFive" });
        // A second sell while the complaint is still playing adds no line.
        Click("sellButton");
        Assert.Equal(2, Host.OneShots(audio).Count);    // still playing: no new line
        // Once the complaint has finished, the next failed sell complains again.
        Host.Run(1.1f);
        Click("sellButton");
        Assert.Equal(3, Host.OneShots(audio).Count);
        Assert.Empty(Host.Errors);
    }
}
