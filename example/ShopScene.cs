// The main menu's shop part: the currency counters, the shop (squad-select screen, gorilla, coin and
// diamond packs with their price labels, the "need more" dialog) and the pawn shop with its witch.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The squad-select skin models, in gameOverCheck's skin order (its squadSkins).</summary>
    public static GameObject[] SquadSkins;
    public static GameObject ShopPanel, PawnShopPanel;
    public static shop_purchase_script Shop;
    public static pawnShop_sell_script PawnShop;

    // The squad-select models are the character prefabs' "_squad" versions, in the same order.
    static string[] squadSkinNames => CharacterNames.Select(n => n + "_squad").ToArray();

    // The squad-select screen's models (one shown at a time) and the shown one's index.
    static GameObject[] squadModels;
    static int shownSquad;

    static partial void BuildShop()
    {
        SquadSkins = new GameObject[squadSkinNames.Length];
        for (int i = 0; i < SquadSkins.Length; i++)
        {
            SquadSkins[i] = Obj(squadSkinNames[i]);
            SquadSkins[i].AddComponent<squad>();
            Host.Prefab(SquadSkins[i]);
        }
        BuildShopPanel();
        BuildPawnShop();
    }

    // The balances the menu counts toward; their labels sit in the shop, the pawn shop and the
    // game-over panel. Built after the game-over part, so the canister count sees its panel shown.
    static void BuildCounters()
    {
        var coins = Obj("coinCount");
        coins.AddComponent<AudioSource>();
        coins.AddComponent<coinCount>().pointCountSfx = Clip("pointCount");
        var diamonds = Obj("diamondCount");
        diamonds.AddComponent<AudioSource>();
        diamonds.AddComponent<diamondCount>().pointCountSfx = Clip("pointCount");
        var canisters = Obj("canisterCount");
        canisters.AddComponent<AudioSource>();
        var c = canisters.AddComponent<canisterCount>();
        c.pointCountSfx = Clip("pointCount");
        c.gameOver_canvas = GameOverPanel;
    }

    static void BuildShopPanel()
    {
        ShopPanel = Obj("shop_panel", MenuCanvas, active: false);
        var shop = Shop = Obj("shop", ShopPanel).AddComponent<shop_purchase_script>();
        Button("shopButton", MainMenuPanel, () => { MainMenuPanel.SetActive(false); ShopPanel.SetActive(true); shop.startBilling(); shop.checkOwnershipStatus(); });
        Button("shopBackButton", ShopPanel, () => { shop.endBilling(); ShopPanel.SetActive(false); MainMenuPanel.SetActive(true); });
        Ui<Text>("coinCount_text", ShopPanel).gameObject.AddComponent<UI_coinCount_script>();
        Ui<Text>("diamondCount_text", ShopPanel).gameObject.AddComponent<UI_diamondCount_script>();
        Ui<Text>("gorillaCount_text", ShopPanel).gameObject.AddComponent<UI_gorillaCount_script>();
        Button("gorillaButton", ShopPanel, shop.BuyGorilla);
        Button("restoreButton", ShopPanel, shop.RestorePurchases);

        // The squad-select screen: one model shown, arrows to the others, and its buttons.
        var squadPanel = Obj("squadSelect_panel", ShopPanel);
        squadModels = new GameObject[SquadSkins.Length];
        for (int i = 0; i < squadModels.Length; i++)
        {
            squadModels[i] = (GameObject)Object.Instantiate(SquadSkins[i]);
            squadModels[i].transform.SetParent(squadPanel.transform, false);
            squadModels[i].SetActive(i == 0);
        }
        shownSquad = 0;
        Button("squadNextButton", squadPanel, () => { ShowSquad(shownSquad + 1); shop.checkOwnershipStatus(); });
        Button("squadPrevButton", squadPanel, () => { ShowSquad(shownSquad - 1); shop.checkOwnershipStatus(); });
        shop.selectedCheat = Button("selectedButton", squadPanel, () => { }, active: false).gameObject;
        shop.selectCheat = Button("selectButton", squadPanel, () => { shop.selectSkin(); shop.checkOwnershipStatus(); }, active: false).gameObject;
        shop.buy_skins_grpCheat = Obj("buy_skins_grp", squadPanel, active: false);
        shop.squad_buy_button = Button("squadBuyButton", shop.buy_skins_grpCheat, () => { shop.BuyChar(); shop.checkOwnershipStatus(); }).gameObject;
        shop.locked = Button("lockedButton", shop.buy_skins_grpCheat, () => { }, active: false).gameObject;

        // The "need more" dialog.
        shop.needMoreCanvas = Obj("needMore_canvas", MenuCanvas, active: false);
        shop.needMoreText = Ui<Text>("needMore_text", shop.needMoreCanvas).gameObject;
        Button("needMoreYesButton", shop.needMoreCanvas, () => { shop.Yes(); shop.needMoreCanvas.SetActive(false); });
        Button("needMoreNoButton", shop.needMoreCanvas, () => shop.needMoreCanvas.SetActive(false));

        // The real-money packs with their price labels, one currency shown at a time.
        var prices = Obj("prices", ShopPanel).AddComponent<displayPrices>();
        var icons = Obj("shopIcons", ShopPanel).AddComponent<shopDisableIcons>();
        GameObject Pack(string name, System.Action buy, bool gold, out Text label)
        {
            var b = Button(name, ShopPanel, buy, active: gold).gameObject;
            label = Ui<Text>(name + "_price", b);
            return b;
        }
        icons.goldTextArray = new[] {
            Pack("GoldBubble", shop.GoldBubble, true, out prices.goldBubbleText),
            Pack("GoldCloud", shop.GoldCloud, true, out prices.goldCloudText),
            Pack("GoldPlanet", shop.GoldPlanet, true, out prices.goldPlanetText),
            Pack("GoldStar", shop.GoldStar, true, out prices.goldStarText),
            Pack("GoldGalaxy", shop.GoldGalaxy, true, out prices.goldGalaxyText),
            Pack("GoldUniverse", shop.GoldUniverse, true, out prices.goldUniverseText) };
        icons.diamondTextArray = new[] {
            Pack("DiamondCloud", shop.DiamondCloud, false, out prices.diamondCloudText),
            Pack("DiamondPlanet", shop.DiamondPlanet, false, out prices.diamondPlanetText),
            Pack("DiamondStar", shop.DiamondStar, false, out prices.diamondStarText),
            Pack("DiamondGalaxy", shop.DiamondGalaxy, false, out prices.diamondGalaxyText),
            Pack("DiamondUniverse", shop.DiamondUniverse, false, out prices.diamondUniverseText) };
        Button("goldTab", ShopPanel, icons.disableDiamonds);
        Button("diamondTab", ShopPanel, icons.disableGold);
    }

    static void ShowSquad(int i)
    {
        squadModels[shownSquad].SetActive(false);
        shownSquad = (i + squadModels.Length) % squadModels.Length;
        squadModels[shownSquad].SetActive(true);
    }

    static void BuildPawnShop()
    {
        PawnShopPanel = Obj("pawnShop_panel", MenuCanvas, active: false);
        Button("pawnShopButton", MainMenuPanel, () => { MainMenuPanel.SetActive(false); PawnShopPanel.SetActive(true); });
        Button("pawnShopBackButton", PawnShopPanel, () => { PawnShopPanel.SetActive(false); MainMenuPanel.SetActive(true); });
        var witch = Obj("witch", PawnShopPanel);
        witch.AddComponent<Animator>();
        witch.AddComponent<WitchStates>();
        var go = Obj("pawnShop", PawnShopPanel);
        go.AddComponent<AudioSource>().clip = Clip("cashRegister");
        var pawn = PawnShop = go.AddComponent<pawnShop_sell_script>();
        pawn.witch = witch;
        pawn.canisters = Ui<Text>("canisters_text", PawnShopPanel).gameObject;
        pawn.canisters.AddComponent<UI_canisterCount_script>();
        pawn.pigsClip = Clip("pigsCant");
        pawn.notEnoughClip = Clip("notEnough");
        pawn.atLeastFiveClip = Clip("atLeastFive");
        pawn.golderDinnerClip = Clip("goldenDinner");
        pawn.pleasureClip = Clip("pleasureDoing");
        pawn.sleepyClip = Clip("sleepyHead");
        pawn.helloClip = Clip("helloWhat");
        Button("sellButton", PawnShopPanel, pawn.Sell);
    }

    /// <summary>The run scene's keep-going panel labels: the diamond balance and the price to go on.</summary>
    public static void BuildKeepGoingCounters(GameObject keepGoingPanel)
    {
        Ui<Text>("keepGoing_diamondCount", keepGoingPanel).gameObject.AddComponent<keepGoing_diamonCount>();
        Ui<Text>("keepGoing_diamondAmount", keepGoingPanel).gameObject.AddComponent<UI_diamondAmount_script>();
    }
}

/// <summary>
/// The host's part for the witch's missing animator controller: each trigger the pawn shop sets
/// plays its state once, then the witch goes back to idle.
/// </summary>
public class WitchStates : MonoBehaviour
{
    static readonly string[,] states = {
        { "SleepyHeadCond", "sleepyHead" }, { "HelloWhatCond", "helloWhat" },
        { "NotEnoughCond", "notEnough" }, { "PigsCantCond", "pigsCant" }, { "AtLeastFiveCond", "atLeastFive" },
        { "GoldenDinnerCond", "goldenDinner" }, { "PleasureDoingCond", "pleasureDoing" } };
    Animator anim;

    void Awake() { anim = GetComponent<Animator>(); anim.Play("idle"); }

    void Update()
    {
        for (int i = 0; i < states.GetLength(0); i++)
            if (anim.GetBool(states[i, 0])) { anim.ResetTrigger(states[i, 0]); anim.Play(states[i, 1]); return; }
        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("idle") && anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) anim.Play("idle");
    }
}
