// Stand-in for the Soomla Store SDK: SoomlaStore (initialization, billing service switches,
// restore), StoreInfo (the registered items), StoreInventory (balances, buying, equipping) and
// MarketBilling, an offline stand-in for the platform's billing that answers every market
// purchase unpaid unless a test says otherwise. Balances and equipped goods live in PlayerPrefs
// under the "soomla_standin." prefix, so they survive scene loads and a repeated Initialize and
// are cleared by PlayerPrefs.DeleteAll. Written from what the project's files call; no vendor code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string lookedUpBy, string id)
            : base("No virtual item with " + lookedUpBy + " '" + id + "'"
                   + (SoomlaStore.Initialized ? "" : " (SoomlaStore.Initialize has not been called)")) { }
    }

    public class InsufficientFundsException : Exception
    {
        public InsufficientFundsException(string itemId, string currencyItemId, int price, int balance)
            : base("Buying '" + itemId + "' costs " + price + " '" + currencyItemId + "' but the balance is " + balance) { }
    }

    public class NotEnoughGoodsException : Exception
    {
        public NotEnoughGoodsException(string itemId)
            : base("'" + itemId + "' is not owned, so it cannot be equipped") { }
    }

    public static class SoomlaStore
    {
        public static bool Initialized { get; private set; }

        /// <summary>True between StartIabServiceInBg and StopIabServiceInBg.</summary>
        public static bool IabServiceStarted { get; private set; }

        static SoomlaStore()
        {
            Host.Resetting += () => { Initialized = false; IabServiceStarted = false; };
        }

        /// <summary>Registers the assets' currencies, packs, goods and categories, replacing any
        /// earlier registration. Balances are kept.</summary>
        public static void Initialize(IStoreAssets storeAssets)
        {
            StoreInfo.SetStoreAssets(storeAssets);
            Initialized = true;
        }

        /// <summary>Asks the billing stand-in for earlier market purchases; it has none to give.</summary>
        public static void RestoreTransactions()
        {
            MarketBilling.RestoreRequests++;
        }

        public static void StartIabServiceInBg()
        {
            IabServiceStarted = true;
        }

        public static void StopIabServiceInBg()
        {
            IabServiceStarted = false;
        }
    }

    public static class StoreInfo
    {
        private static readonly Dictionary<string, VirtualItem> itemsById = new Dictionary<string, VirtualItem>();
        private static readonly Dictionary<string, PurchasableVirtualItem> itemsByProductId = new Dictionary<string, PurchasableVirtualItem>();
        private static readonly List<VirtualCategory> categories = new List<VirtualCategory>();

        internal static void SetStoreAssets(IStoreAssets assets)
        {
            itemsById.Clear();
            itemsByProductId.Clear();
            categories.Clear();
            foreach (VirtualCurrency currency in assets.GetCurrencies()) Register(currency);
            foreach (VirtualCurrencyPack pack in assets.GetCurrencyPacks()) Register(pack);
            foreach (VirtualGood good in assets.GetGoods()) Register(good);
            categories.AddRange(assets.GetCategories());
        }

        private static void Register(VirtualItem item)
        {
            itemsById[item.ItemId] = item;
            if (item is PurchasableVirtualItem purchasable && purchasable.PurchaseType is PurchaseWithMarket market)
                itemsByProductId[market.MarketItem.ProductId] = purchasable;
        }

        public static VirtualItem GetItemByItemId(string itemId)
        {
            if (itemId != null && itemsById.TryGetValue(itemId, out VirtualItem item)) return item;
            throw new VirtualItemNotFoundException("item id", itemId);
        }

        public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
        {
            if (productId != null && itemsByProductId.TryGetValue(productId, out PurchasableVirtualItem item)) return item;
            throw new VirtualItemNotFoundException("product id", productId);
        }

        /// <summary>The category listing the good, or null.</summary>
        internal static VirtualCategory GetCategoryForGood(string goodItemId)
        {
            return categories.Find(c => c.GoodItemIds.Contains(goodItemId));
        }
    }

    public static class StoreInventory
    {
        private const string BalanceKey = "soomla_standin.balance.";
        private const string EquippedKey = "soomla_standin.equipped.";

        public static int GetItemBalance(string itemId)
        {
            StoreInfo.GetItemByItemId(itemId);
            return PlayerPrefs.GetInt(BalanceKey + itemId);
        }

        /// <summary>Adds to the balance. A pack gives its currency; an equippable good is owned
        /// once, so its balance becomes 1.</summary>
        public static void GiveItem(string itemId, int amount)
        {
            VirtualItem item = StoreInfo.GetItemByItemId(itemId);
            if (item is VirtualCurrencyPack pack)
            {
                GiveItem(pack.CurrencyItemId, pack.CurrencyAmount * amount);
                return;
            }
            int balance = GetItemBalance(itemId);
            if (item is EquippableVG)
                SetBalance(itemId, balance > 0 || amount > 0 ? 1 : 0);
            else
                SetBalance(itemId, balance + amount);
        }

        /// <summary>Takes from the balance, never below 0. An equippable good taken away is also
        /// unequipped.</summary>
        public static void TakeItem(string itemId, int amount)
        {
            VirtualItem item = StoreInfo.GetItemByItemId(itemId);
            if (item is VirtualCurrencyPack pack)
            {
                TakeItem(pack.CurrencyItemId, pack.CurrencyAmount * amount);
                return;
            }
            int balance = Math.Max(0, GetItemBalance(itemId) - amount);
            SetBalance(itemId, balance);
            if (item is EquippableVG && balance == 0)
                SetEquipped(itemId, false);
        }

        /// <summary>Buys one of the item. Priced in a virtual item: takes the price and gives the
        /// item, or throws InsufficientFundsException when the balance is short (an equippable good
        /// already owned is not bought again). Priced in the market: asks MarketBilling, and gives
        /// the item only if it answers paid.</summary>
        public static void BuyItem(string itemId)
        {
            PurchasableVirtualItem item = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem;
            if (item == null) throw new VirtualItemNotFoundException("purchasable item id", itemId);

            if (item.PurchaseType is PurchaseWithMarket market)
            {
                if (MarketBilling.Purchase(market.MarketItem))
                    GiveItem(itemId, 1);
            }
            else if (item.PurchaseType is PurchaseWithVirtualItem price)
            {
                if (item is EquippableVG && GetItemBalance(itemId) > 0)
                    return;
                int balance = GetItemBalance(price.TargetItemId);
                if (balance < price.Amount)
                    throw new InsufficientFundsException(itemId, price.TargetItemId, price.Amount, balance);
                TakeItem(price.TargetItemId, price.Amount);
                GiveItem(itemId, 1);
            }
        }

        /// <summary>Equips an owned equippable good; with the CATEGORY model the other goods of its
        /// category are unequipped.</summary>
        public static void EquipVirtualGood(string itemId)
        {
            EquippableVG good = StoreInfo.GetItemByItemId(itemId) as EquippableVG;
            if (good == null) throw new VirtualItemNotFoundException("equippable item id", itemId);
            if (GetItemBalance(itemId) < 1) throw new NotEnoughGoodsException(itemId);

            if (good.Equipping == EquippableVG.EquippingModel.CATEGORY)
            {
                VirtualCategory category = StoreInfo.GetCategoryForGood(itemId);
                if (category != null)
                    foreach (string otherId in category.GoodItemIds)
                        if (otherId != itemId) SetEquipped(otherId, false);
            }
            SetEquipped(itemId, true);
        }

        public static bool IsVirtualGoodEquipped(string itemId)
        {
            StoreInfo.GetItemByItemId(itemId);
            return PlayerPrefs.GetInt(EquippedKey + itemId) == 1;
        }

        private static void SetBalance(string itemId, int balance)
        {
            PlayerPrefs.SetInt(BalanceKey + itemId, balance);
        }

        private static void SetEquipped(string itemId, bool equipped)
        {
            if (equipped) PlayerPrefs.SetInt(EquippedKey + itemId, 1);
            else PlayerPrefs.DeleteKey(EquippedKey + itemId);
        }
    }

    /// <summary>Offline stand-in for the platform billing (Google Play / App Store). Every market
    /// purchase is recorded in Requests and answered unpaid: nothing is charged or given. Only a
    /// test sets AnswerPaid to make it answer paid.</summary>
    public static class MarketBilling
    {
        /// <summary>Test-only switch; nothing in the game sets it. Default false (unpaid).</summary>
        public static bool AnswerPaid = false;

        /// <summary>Product ids of the market purchases asked for, in order.</summary>
        public static readonly List<string> Requests = new List<string>();

        /// <summary>How many times a restore of earlier purchases was asked for.</summary>
        public static int RestoreRequests;

        static MarketBilling()
        {
            Host.Resetting += () => { AnswerPaid = false; Requests.Clear(); RestoreRequests = 0; };
        }

        internal static bool Purchase(MarketItem marketItem)
        {
            Requests.Add(marketItem.ProductId);
            return AnswerPaid;
        }
    }
}
