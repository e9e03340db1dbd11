// Stand-in for the Soomla store (Soomla.Store), the billing service: no store is reached, and it answers
// unpaid. BuyItem buys nothing and raises no purchase; only a test's own call to GiveItem gives an item.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public class PurchaseWithMarket
	{
		/// <summary>
		/// The product id and price are ignored here, while Soomla keeps them as the item's market
		/// details.
		/// </summary>
		public PurchaseWithMarket (string productId, double price)
		{
		}
	}

	public class VirtualCategory
	{
	}

	public class VirtualCurrency
	{
		public VirtualCurrency (string name, string description, string itemId)
		{
		}
	}

	public class PurchasableVirtualItem
	{
		public readonly string ItemId;

		public PurchasableVirtualItem (string itemId)
		{
			ItemId = itemId;
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		/// <summary>
		/// The currency amount and currency id are dropped here, so no pack adds currency as
		/// Soomla's packs do.
		/// </summary>
		public VirtualCurrencyPack (string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType) : base (itemId)
		{
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood (string itemId) : base (itemId)
		{
		}
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG (string name, string description, string itemId, PurchaseWithMarket purchaseType) : base (itemId)
		{
		}
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
	}

	public static class SoomlaStore
	{
		static IStoreAssets assets;

		public static bool Initialized
		{
			get { return assets != null; }
		}

		public static void Initialize (IStoreAssets storeAssets)
		{
			assets = storeAssets;
			StoreEvents.OnSoomlaStoreInitialized ();
		}
	}

	public static class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int> ();

		public static int GetItemBalance (string itemId)
		{
			int balance;
			balances.TryGetValue (itemId, out balance);
			return balance;
		}

		public static void BuyItem (string itemId)
		{
			Debug.Log ("Store: " + itemId + " was not paid for");
		}

		public static void GiveItem (string itemId, int amount)
		{
			balances[itemId] = GetItemBalance (itemId) + amount;
		}
	}
}
