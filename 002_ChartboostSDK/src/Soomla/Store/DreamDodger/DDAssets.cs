/*
 * Declares a store catalogue as static Soomla objects: two virtual currencies, eleven real-money
 * packs that grant them, thirty-two virtual goods bought with them, and one category grouping the
 * thirty-one character skins. The pieces link by string item IDs, not by object reference. Each
 * pack's currency ID and each good's price currency ID must equal the third argument of a
 * VirtualCurrency, and each category entry must equal a good's item ID. The Get methods return
 * these shared static instances in fresh arrays each call. A good or pack left out of those arrays
 * is not part of the catalogue the store receives.
 */
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla.Store.DreamDodger
{
    /// <summary>
    /// This class defines our game's economy, which includes virtual goods, virtual categories,
    /// virtual currency and currency packs, and virtual currency packs.
    /// </summary>
    public class DDAssets : IStoreAssets
    {

        /**  MARKET ITEMS **/
        public const string gold_bubble_id = "gold_bubble";      // (price: $0.99)
        /// <summary>
        /// Each of these constants is the market product ID passed to a PurchaseWithMarket below,
        /// so changing one changes which platform product the matching pack is sold as.
        /// </summary>
        public const string gold_cloud_id = "gold_cloud";       // (price: $4.99)
        public const string gold_planet_id = "gold_planet";      // (price:  $9.99)
        public const string gold_star_id = "gold_star";        // (price: $19.99)
        public const string gold_galaxy_id = "gold_galaxy";      // (price: $49.99)
        public const string gold_universe_id = "gold_universe";    // (price: $99.99)

        /// <summary>
        /// The diamond IDs start at the cloud tier with no bubble tier, which is why there are five
        /// diamond packs against six coin packs.
        /// </summary>
        public const string diamond_cloud_id = "diamond_cloud";       // (price: $4.99)
        public const string diamond_planet_id = "diamond_planet";      // (price:  $9.99)
        public const string diamond_star_id = "diamond_star";        // (price: $19.99)
        public const string diamond_galaxy_id = "diamond_galaxy";      // (price: $49.99)
        public const string diamond_universe_id = "diamond_universe";    // (price: $99.99)

        /**  MARKET CURRENCY (real $) PACKS **/
        public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency(
            "Coin",
            "Coin currency",
            "coin_currency_ID"
        );

        /// <summary>
        /// Its item ID "diamond_currency_ID" is the string that every diamond pack and every skin
        /// variant below refers to, so renaming it here alone would leave those references matching
        /// no currency.
        /// </summary>
        public static VirtualCurrency DIAMOND_CURRENCY = new VirtualCurrency(
            "Diamond",
            "Diamond currency",
            "diamond_currency_ID"
        );

        /// <summary>
        /// The arguments are name, description, pack item ID, amount granted, ID of the currency
        /// granted, and the real-money purchase. Here 1200 coins for $0.99 comes to about 1212
        /// coins per dollar.
        /// </summary>
        public static VirtualCurrencyPack gold_bubble_pack = new VirtualCurrencyPack(
            "1200 Coins",
            "1200 coin currency units",
            "coins_1200_ID",
            1200,
            "coin_currency_ID",
            new PurchaseWithMarket(gold_bubble_id, 0.99)
        );

        /// <summary>
        /// 9000 coins for $4.99 is about 1804 coins per dollar, so each larger tier gives more
        /// coins per dollar than the one before.
        /// </summary>
        public static VirtualCurrencyPack gold_cloud_pack = new VirtualCurrencyPack(
            "9000 Coins",
            "9000 coin currency units",
            "coins_9000_ID",
            9000,
            "coin_currency_ID",
            new PurchaseWithMarket(gold_cloud_id, 4.99)
        );

        /// <summary>
        /// 22000 coins for $9.99 is about 2202 coins per dollar.
        /// </summary>
        public static VirtualCurrencyPack gold_planet_pack = new VirtualCurrencyPack(
            "22000 Coins",
            "22000 coin currency units",
            "coins_22000_ID",
            22000,
            "coin_currency_ID",
            new PurchaseWithMarket(gold_planet_id, 9.99)
        );

        /// <summary>
        /// 55000 coins for $19.99 is about 2751 coins per dollar.
        /// </summary>
        public static VirtualCurrencyPack gold_star_pack = new VirtualCurrencyPack(
            "55000 Coins",
            "55000 coin currency units",
            "coins_55000_ID",
            55000,
            "coin_currency_ID",
            new PurchaseWithMarket(gold_star_id, 19.99)
        );

        /// <summary>
        /// 165000 coins for $49.99 is about 3301 coins per dollar.
        /// </summary>
        public static VirtualCurrencyPack gold_galaxy_pack = new VirtualCurrencyPack(
            "165000 Coins",
            "165000 coin currency units",
            "coins_165000_ID",
            165000,
            "coin_currency_ID",
            new PurchaseWithMarket(gold_galaxy_id, 49.99)
        );

        /// <summary>
        /// 425000 coins for $99.99 is about 4250 coins per dollar, and this is the only single pack
        /// that covers the 340000-coin Bolts price.
        /// </summary>
        public static VirtualCurrencyPack gold_universe_pack = new VirtualCurrencyPack(
            "425000 Coins",
            "425000 coin currency units",
            "coins_425000_ID",
            425000,
            "coin_currency_ID",
            new PurchaseWithMarket(gold_universe_id, 99.99)
        );

        /// <summary>
        /// Diamond packs grant diamond_currency_ID instead of the coin ID. 30 diamonds for $4.99 is
        /// about 6 per dollar, enough for two of the cheapest 15-diamond skins.
        /// </summary>
        public static VirtualCurrencyPack diamond_cloud_pack = new VirtualCurrencyPack(
            "30 Diamonds",
            "30 diamond currency units",
            "diamonds_30_ID",
            30,
            "diamond_currency_ID",
            new PurchaseWithMarket(diamond_cloud_id, 4.99)
        );

        /// <summary>
        /// 65 diamonds for $9.99 is about 6.5 per dollar.
        /// </summary>
        public static VirtualCurrencyPack diamond_planet_pack = new VirtualCurrencyPack(
            "65 Diamonds",
            "65 diamond currency units",
            "diamonds_65_ID",
            65,
            "diamond_currency_ID",
            new PurchaseWithMarket(diamond_planet_id, 9.99)
        );

        /// <summary>
        /// 140 diamonds for $19.99 is about 7 per dollar.
        /// </summary>
        public static VirtualCurrencyPack diamond_star_pack = new VirtualCurrencyPack(
            "140 Diamonds",
            "140 diamond currency units",
            "diamonds_140_ID",
            140,
            "diamond_currency_ID",
            new PurchaseWithMarket(diamond_star_id, 19.99)
        );

        /// <summary>
        /// 370 diamonds for $49.99 is about 7.4 per dollar.
        /// </summary>
        public static VirtualCurrencyPack diamond_galaxy_pack = new VirtualCurrencyPack(
            "370 Diamonds",
            "370 diamond currency units",
            "diamonds_370_ID",
            370,
            "diamond_currency_ID",
            new PurchaseWithMarket(diamond_galaxy_id, 49.99)
        );

        /// <summary>
        /// 780 diamonds for $99.99 is about 7.8 per dollar, the best diamond rate.
        /// </summary>
        public static VirtualCurrencyPack diamond_universe_pack = new VirtualCurrencyPack(
            "780 Diamonds",
            "780 diamond currency units",
            "diamonds_780_ID",
            780,
            "diamond_currency_ID",
            new PurchaseWithMarket(diamond_universe_id, 99.99)
        );

        /**  CHARACTER SKIN GOODS  **/
        public static VirtualCategory character_skins = new VirtualCategory(
            "Character Skins",
            new List<string>()
            {
                "alfred", "alfredVillager", "alfredFisherman", "alfredGolfer", "alfredHawaiian",
                "lulu", "luluGreen", "luluBlue", "luluOrange", "luluPink",
                "dash", "dashBlack", "dashBlue", "dashRed", "dashGreen",
                "vs", "vsBlue", "vsGreen", "vsPink", "vsYellow",
                "igor", "igorProm", "igorSailor", "igorBaseball", "igorClownBlue", "igorClownBrown",
                "bolts", "boltsBlue", "boltsRed", "boltsMohawk", "boltsNinja"
            }
        );

        /**  VIRTUAL CURRENCY GOODS  **/
        public static VirtualGood gorilla_good = new SingleUseVG(
            "Gorilla", "One gorilla power-up", "gorilla",
            new PurchaseWithVirtualItem("coin_currency_ID", 50)
        );

        // Character Skin Cost is in terms of Coins
        public static VirtualGood alfred_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Alfred", "Alfred character", "alfred",
            new PurchaseWithVirtualItem("coin_currency_ID", 0)
        );

        /// <summary>
        /// Every character and skin uses the CATEGORY equipping model, where equipping one good
        /// unequips the others in the same category. Its fourth argument, here "lulu", must
        /// therefore appear in character_skins. Base characters are priced in coins, rising from 0
        /// for Alfred to 1000 for Lulu.
        /// </summary>
        public static VirtualGood lulu_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Lulu", "Lulu character", "lulu",
            new PurchaseWithVirtualItem("coin_currency_ID", 1000)
        );

        /// <summary>
        /// At 6000 coins, a single gold_cloud pack (9000) covers Dash, while the bubble pack (1200)
        /// does not.
        /// </summary>
        public static VirtualGood dash_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Dash", "Dash character", "dash",
            new PurchaseWithVirtualItem("coin_currency_ID", 6000)
        );

        /// <summary>
        /// At 34000 coins, the smallest single pack that covers VS is gold_star (55000), since
        /// gold_planet gives only 22000.
        /// </summary>
        public static VirtualGood vs_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "VS", "VS character", "vs",
            new PurchaseWithVirtualItem("coin_currency_ID", 34000)
        );

        /// <summary>
        /// At 98000 coins, the smallest single pack that covers Igor is gold_galaxy (165000), since
        /// gold_star gives 55000.
        /// </summary>
        public static VirtualGood igor_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Igor", "Igor character", "igor",
            new PurchaseWithVirtualItem("coin_currency_ID", 98000)
        );

        /// <summary>
        /// Bolts has the highest coin price in the catalogue, and "bolts" starts the last group of
        /// IDs in the category list.
        /// </summary>
        public static VirtualGood bolts_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Bolts", "Bolts character", "bolts",
            new PurchaseWithVirtualItem("coin_currency_ID", 340000)
        );


        /**  VIRTUAL DIAMOND SKIN GOODS  **/
        public static VirtualGood alfredVillager_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Alfred Villager", "Alfred Villager skin", "alfredVillager",
            new PurchaseWithVirtualItem("diamond_currency_ID", 15)
        );

        /// <summary>
        /// Skin variants are priced in diamonds and step up by 5 within each character. Alfred's
        /// run is 15, 20, 25 and 30, for 90 diamonds in all.
        /// </summary>
        public static VirtualGood alfredFisherman_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Alfred Fisherman", "Alfred Fisherman skin", "alfredFisherman",
            new PurchaseWithVirtualItem("diamond_currency_ID", 20)
        );

        public static VirtualGood alfredGolfer_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Alfred Golfer", "Alfred Golfer skin", "alfredGolfer",
            new PurchaseWithVirtualItem("diamond_currency_ID", 25)
        );

        public static VirtualGood alfredHawaiian_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Alfred Hawaiian", "Alfred Hawaiian skin", "alfredHawaiian",
            new PurchaseWithVirtualItem("diamond_currency_ID", 30)
        );

        /// <summary>
        /// Lulu's variants repeat the 15-to-30 ladder, so buying all four costs 90 diamonds, more
        /// than the 65-diamond pack.
        /// </summary>
        public static VirtualGood luluGreen_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Lulu Green", "Lulu Green skin", "luluGreen",
            new PurchaseWithVirtualItem("diamond_currency_ID", 15)
        );

        public static VirtualGood luluBlue_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Lulu Blue", "Lulu Blue skin", "luluBlue",
            new PurchaseWithVirtualItem("diamond_currency_ID", 20)
        );

        public static VirtualGood luluOrange_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Lulu Orange", "Lulu Orange skin", "luluOrange",
            new PurchaseWithVirtualItem("diamond_currency_ID", 25)
        );

        public static VirtualGood luluPink_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Lulu Pink", "Lulu Pink skin", "luluPink",
            new PurchaseWithVirtualItem("diamond_currency_ID", 30)
        );

        /// <summary>
        /// The item ID "dashBlack" must match the category entry exactly, because the category
        /// holds plain strings.
        /// </summary>
        public static VirtualGood dashBlack_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Dash Black", "Dash Black skin", "dashBlack",
            new PurchaseWithVirtualItem("diamond_currency_ID", 15)
        );

        public static VirtualGood dashBlue_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Dash Blue", "Dash Blue skin", "dashBlue",
            new PurchaseWithVirtualItem("diamond_currency_ID", 20)
        );

        public static VirtualGood dashRed_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Dash Red", "Dash Red skin", "dashRed",
            new PurchaseWithVirtualItem("diamond_currency_ID", 25)
        );

        public static VirtualGood dashGreen_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Dash Green", "Dash Green skin", "dashGreen",
            new PurchaseWithVirtualItem("diamond_currency_ID", 30)
        );

        /// <summary>
        /// VS variants follow the same four-step ladder as Alfred, Lulu and Dash.
        /// </summary>
        public static VirtualGood vsBlue_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "VS Blue", "VS Blue skin", "vsBlue",
            new PurchaseWithVirtualItem("diamond_currency_ID", 15)
        );

        public static VirtualGood vsGreen_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "VS Green", "VS Green skin", "vsGreen",
            new PurchaseWithVirtualItem("diamond_currency_ID", 20)
        );

        public static VirtualGood vsPink_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "VS Pink", "VS Pink skin", "vsPink",
            new PurchaseWithVirtualItem("diamond_currency_ID", 25)
        );

        public static VirtualGood vsYellow_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "VS Yellow", "VS Yellow skin", "vsYellow",
            new PurchaseWithVirtualItem("diamond_currency_ID", 30)
        );

        /// <summary>
        /// Igor has five variants, so his ladder runs 15 through 35, for 125 diamonds in all.
        /// </summary>
        public static VirtualGood igorProm_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Igor Prom", "Igor Prom skin", "igorProm",
            new PurchaseWithVirtualItem("diamond_currency_ID", 15)
        );

        public static VirtualGood igorSailor_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Igor Sailor", "Igor Sailor skin", "igorSailor",
            new PurchaseWithVirtualItem("diamond_currency_ID", 20)
        );

        public static VirtualGood igorBaseball_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Igor Baseball", "Igor Baseball skin", "igorBaseball",
            new PurchaseWithVirtualItem("diamond_currency_ID", 25)
        );

        /// <summary>
        /// Both clown skins are listed separately in the category, as igorClownBlue and
        /// igorClownBrown.
        /// </summary>
        public static VirtualGood igorClownBlue_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Igor Clown Blue", "Igor Clown Blue skin", "igorClownBlue",
            new PurchaseWithVirtualItem("diamond_currency_ID", 30)
        );

        /// <summary>
        /// The top diamond price of 35 occurs only here, as the fifth step of Igor's ladder.
        /// </summary>
        public static VirtualGood igorClownBrown_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Igor Clown Brown", "Igor Clown Brown skin", "igorClownBrown",
            new PurchaseWithVirtualItem("diamond_currency_ID", 35)
        );

        /// <summary>
        /// Bolts goes back to four variants priced 15 to 30.
        /// </summary>
        public static VirtualGood boltsBlue_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Bolts Blue", "Bolts Blue skin", "boltsBlue",
            new PurchaseWithVirtualItem("diamond_currency_ID", 15)
        );

        public static VirtualGood boltsRed_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Bolts Red", "Bolts Red skin", "boltsRed",
            new PurchaseWithVirtualItem("diamond_currency_ID", 20)
        );

        public static VirtualGood boltsMohawk_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Bolts Mohawk", "Bolts Mohawk skin", "boltsMohawk",
            new PurchaseWithVirtualItem("diamond_currency_ID", 25)
        );

        /// <summary>
        /// A new skin needs a field like this one, its ID added to character_skins and the field
        /// added to GetGoods.
        /// </summary>
        public static VirtualGood boltsNinja_good = new EquippableVG(
            EquippableVG.EquippingModel.CATEGORY, "Bolts Ninja", "Bolts Ninja skin", "boltsNinja",
            new PurchaseWithVirtualItem("diamond_currency_ID", 30)
        );


        /// <summary>
        /// Returns the fixed value 0 as the version of these assets.
        /// </summary>
        public int GetVersion()
        {
            return 0;
        }

        /// <summary>
        /// Coin comes first, then diamond. These are the same static instances whose item IDs the
        /// packs and goods name as strings.
        /// </summary>
        public VirtualCurrency[] GetCurrencies()
        {
            return new VirtualCurrency[] { COIN_CURRENCY, DIAMOND_CURRENCY };
        }

        /// <summary>
        /// Returns 32 goods in declaration order: gorilla, a single-use good at 50 coins that
        /// belongs to no category, then the six base characters, then the 25 diamond variants. A
        /// good declared above but omitted here would be missing from the catalogue even if its ID
        /// sits in character_skins.
        /// </summary>
        public VirtualGood[] GetGoods()
        {
            return new VirtualGood[]
            {
                gorilla_good,
                alfred_good, lulu_good, dash_good, vs_good, igor_good, bolts_good,
                alfredVillager_good, alfredFisherman_good, alfredGolfer_good, alfredHawaiian_good,
                luluGreen_good, luluBlue_good, luluOrange_good, luluPink_good,
                dashBlack_good, dashBlue_good, dashRed_good, dashGreen_good,
                vsBlue_good, vsGreen_good, vsPink_good, vsYellow_good,
                igorProm_good, igorSailor_good, igorBaseball_good, igorClownBlue_good, igorClownBrown_good,
                boltsBlue_good, boltsRed_good, boltsMohawk_good, boltsNinja_good
            };
        }

        /// <summary>
        /// Lists all eleven pack fields once each, the six coin tiers followed by the five diamond
        /// tiers.
        /// </summary>
        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            return new VirtualCurrencyPack[]
            {
                gold_bubble_pack, gold_cloud_pack, gold_planet_pack, gold_star_pack, gold_galaxy_pack, gold_universe_pack,
                diamond_cloud_pack, diamond_planet_pack, diamond_star_pack, diamond_galaxy_pack, diamond_universe_pack
            };
        }

        /// <summary>
        /// The one category holds 31 IDs, one for each good in GetGoods except gorilla.
        /// </summary>
        public VirtualCategory[] GetCategories()
        {
            return new VirtualCategory[] { character_skins };
        }
    }
}
