/*
 * Fills eleven price labels with store prices for the diamond and gold products, once, when the
 * component starts. Start calls one method per product. Each method looks up its product ID
 * through StoreInfo, takes the MarketItem from the item's market purchase type, and writes a
 * display string to its own Text field. The methods share no state beyond those fields, so their
 * order matters only if one throws: an exception ends Start and leaves every later label unset.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;

public class displayPrices : MonoBehaviour
{
		/// <summary>
		/// Labels for the five diamond products. Each is written without a null check, so each must
		/// be assigned before Start runs.
		/// </summary>
		public Text diamondCloudText;
		public Text diamondPlanetText;
		public Text diamondStarText;
		public Text diamondGalaxyText;
		public Text diamondUniverseText;

		/// <summary>
		/// Labels for the six gold products, filled the same way.
		/// </summary>
		public Text goldBubbleText;
		public Text goldCloudText;
		public Text goldPlanetText;
		public Text goldStarText;
		public Text goldGalaxyText;
		public Text goldUniverseText;

		/// <summary>
		/// Labels are set only here and are not refreshed afterwards.
		/// </summary>
		void Start()
		{
				diamondCloud();
				diamondPlanet();
				diamondStar();
				diamondGalaxy();
				diamondUniverse();

				goldBubble();
				goldCloud();
				goldPlanet();
				goldStar();
				goldGalaxy();
				goldUniverse();
		}

		void diamondCloud()
		{
				// The ID must match the product ID in the store catalog for the lookup to find
				// this item.
				string productId = "diamond_cloud";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				// The cast assumes the item's purchase type is PurchaseWithMarket; any other
				// purchase type throws InvalidCastException here.
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				// Prefers the market's price-and-currency string. When that string is empty, it
				// falls back to the catalog Price with two decimals, in the current culture and
				// with no currency symbol, so 0.99 gives "0.99" and 2.5 gives "2.50".
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
	
				diamondCloudText.text = price;
		}

		void diamondPlanet()
		{
				string productId = "diamond_planet";
				
				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;

				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");

				diamondPlanetText.text = price;
		}

		void diamondStar()
		{
				string productId = "diamond_star";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				diamondStarText.text = price;
		}

		void diamondGalaxy()
		{
				string productId = "diamond_galaxy";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				diamondGalaxyText.text = price;
		}

		void diamondUniverse()
		{
				string productId = "diamond_universe";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				diamondUniverseText.text = price;
		}

		/// <summary>
		/// The gold methods repeat the diamond pattern with their own product IDs and labels.
		/// </summary>
		void goldBubble()
		{
				string productId = "gold_bubble";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				goldBubbleText.text = price;
		}

		void goldCloud()
		{
				string productId = "gold_cloud";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				goldCloudText.text = price;
		}

		void goldPlanet()
		{
				string productId = "gold_planet";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				goldPlanetText.text = price;
		}

		void goldStar()
		{
				string productId = "gold_star";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				goldStarText.text = price;
		}

		void goldGalaxy()
		{
				string productId = "gold_galaxy";

				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				goldGalaxyText.text = price;
		}

		/// <summary>
		/// This is the last call from Start, so it runs only if all ten earlier lookups succeeded.
		/// </summary>
		void goldUniverse()
		{
				string productId = "gold_universe";
				
				PurchasableVirtualItem it = StoreInfo.GetPurchasableItemWithProductId(productId);
				MarketItem mi = ((PurchaseWithMarket)it.PurchaseType).MarketItem;
				
				string price = (mi.MarketPriceAndCurrency.Length > 0) ? mi.MarketPriceAndCurrency : mi.Price.ToString("F2");
				
				goldUniverseText.text = price;
		}
}
