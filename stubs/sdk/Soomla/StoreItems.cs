// Stand-in for the Soomla Store SDK: the item model (virtual items, currencies, packs, goods,
// categories, purchase types, market items) and the IStoreAssets interface the project's DDAssets
// implements. Written from what the project's files call; no vendor code.
using System.Collections.Generic;

namespace Soomla.Store
{
    /// <summary>What a game's asset class hands to SoomlaStore.Initialize.</summary>
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public abstract class VirtualItem
    {
        public string Name;
        public string Description;
        public string ItemId;

        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId)
            : base(name, description, itemId) { }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }
    }

    /// <summary>A number of units of one currency, sold as one item.</summary>
    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;

        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount,
                                   string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>A good that is used up; its balance counts how many the player has.</summary>
    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>A good owned at most once (balance 0 or 1) that can be equipped.</summary>
    public class EquippableVG : VirtualGood
    {
        /// <summary>What equipping this good unequips: the other goods of its category (CATEGORY).</summary>
        public enum EquippingModel { CATEGORY }

        public EquippingModel Equipping;

        public EquippableVG(EquippingModel equippingModel, string name, string description, string itemId,
                            PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            Equipping = equippingModel;
        }
    }

    public class VirtualCategory
    {
        public string Name;
        public List<string> GoodItemIds;

        public VirtualCategory(string name, List<string> goodItemIds)
        {
            Name = name;
            GoodItemIds = goodItemIds;
        }
    }

    public abstract class PurchaseType { }

    /// <summary>Bought with real money through the platform market (see MarketBilling).</summary>
    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(string productId, double price)
        {
            MarketItem = new MarketItem(productId, price);
        }
    }

    /// <summary>Bought by paying Amount units of another virtual item (usually a currency).</summary>
    public class PurchaseWithVirtualItem : PurchaseType
    {
        public string TargetItemId;
        public int Amount;

        public PurchaseWithVirtualItem(string targetItemId, int amount)
        {
            TargetItemId = targetItemId;
            Amount = amount;
        }
    }

    /// <summary>A product of the platform market. MarketPriceAndCurrency is the store's localized
    /// price text; the offline billing stand-in fetches no market details, so it stays empty and
    /// callers fall back to Price.</summary>
    public class MarketItem
    {
        public string ProductId;
        public double Price;
        public string MarketPriceAndCurrency = "";

        public MarketItem(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }
}
