/*
 * Supplies the Soomla store catalog through IStoreAssets: one "Coins" currency, one lifetime
 * "Unlock All" good bought through the market, and a 10-coin pack, with no categories. Each getter
 * returns a new array holding the shared static items.
 */
using UnityEngine;
using Soomla.Store;

public class SoomlaIAPScript : MonoBehaviour, IStoreAssets {

	public int GetVersion() { 
		return 0; 
	} 
	
	/// <summary>
	/// GunSelectionScript checks balances and purchase events against this ID to unlock the guns.
	/// </summary>
	public static string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads";
	public static string COINS_ID = "coins_id";
	public static string COINS_PACK10_ID = "coins10_ID";

	public static VirtualGood NO_ADS_LTVG		= new LifetimeVG("Unlock All", "Lets unlock everything and have more fun with this game!", NO_ADS_LIFETIME_PRODUCT_ID, new PurchaseWithMarket("com.example.grand.theft.train.sniper.unlockall", 2.99));
	public static VirtualCurrency COINS = new VirtualCurrency("Coins", "My Coins", COINS_ID);
	public static VirtualCurrencyPack COINS10 = new VirtualCurrencyPack( "10 Pack", "10 coins", COINS_PACK10_ID, 10, COINS_ID, new PurchaseWithMarket("com.game.pack10",0.99));

	public VirtualCurrency[] GetCurrencies(){
		return new VirtualCurrency[] {
			COINS
		};
	}

	public VirtualGood[] GetGoods (){
		return new VirtualGood[] {
			NO_ADS_LTVG
		};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks (){
		return new VirtualCurrencyPack[] {
			COINS10		
		};
	}
	public VirtualCategory[] GetCategories (){
		return new VirtualCategory[] {
		};
	}
}
