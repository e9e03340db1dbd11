using UnityEngine;
using Soomla.Store;

public class SoomlaIAPScript : MonoBehaviour, IStoreAssets {

	public static string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads";
	public static string COINS_ID = "coins_id";
	public static string COINS_PACK10_ID ="coins10_ID";

	// Currency
	public static VirtualCurrency COINS = new VirtualCurrency(
		"Coins",									// name
		"My Coins",									// description
		COINS_ID									// item id

		);
	//vc pack

	//Packs for O.99
	public static VirtualCurrencyPack COINS10 = new VirtualCurrencyPack(
		"10 Pack",									// name
		"10 coins",									// description
		COINS_PACK10_ID,								// item id
	10,											// number of currencies in the pack
	COINS_ID,								// ID of the currency associated with this pack (remind)
	new PurchaseWithMarket(
	#if UNITY_ANDROID && !UNITY_EDITOR && !SOOMLA_AMAZON
	COINS_PACK10_ID,
	0.99
	#else
	"com.game.pack10",
	0.99
	#endif

		)		// the way this pack can be purchased
		);

	//virtual good

    public static	VirtualGood NO_ADS_LTVG = new LifetimeVG(
		"Unlock All Cars",									// name
		"Lets unlock everything and have more fun with this game!",		// description
		NO_ADS_LIFETIME_PRODUCT_ID,						// item id
		new PurchaseWithMarket(
		#if UNITY_ANDROID && !UNITY_EDITOR && !SOOMLA_AMAZON
		NO_ADS_LIFETIME_PRODUCT_ID,
		2.99		
		#else
		"com.tortetia.bmx.mayhem.racer.unlockall",
		2.99
		#endif
			)
		);




	/**
	 * IStoreAssets implemented methods
	 */

	/// <summary>
	/// Retrieves the version of the store assets (definitions).
	/// </summary>
	/// <returns>The version.</returns>
	public int GetVersion() {
		return 0;
	}

	/// <summary>
	/// Retrieves the array of virtual currencies supported by the game.
	/// </summary>
	/// <returns>The array of virtual currencies.</returns>
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[] {COINS};
	}

	/// <summary>
	/// Retrieves the array of goods supported by the game.
	/// </summary>
	/// <returns>The array of goods.</returns>
	public VirtualGood[] GetGoods() {
		return new VirtualGood[] {NO_ADS_LTVG};
	}

	/// <summary>
	/// Retrieves the array of currency packs supported by the game
	/// 
	/// @return array of currency packs
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {COINS10};
	}

	/// <summary>
	/// Retrieves the array of virtual categories associated with goods.
	/// 
	/// @return array of virtual categories
	/// </summary>
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}

	};
