// Stand-in for the Soomla store (billing service): no market is reached. Initialize reads the
// store assets it is given; every market purchase is answered unpaid, so balances stay 0. The
// events are public delegates, so only a caller outside the game (a test) can raise a purchase.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class PurchaseWithMarket
    {
        public readonly string ProductId;
        public readonly double Price;
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
    }

    public abstract class VirtualItem
    {
        public readonly string Name, Description, ItemId;
        protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public readonly PurchaseWithMarket PurchaseType;
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId) { PurchaseType = purchaseType; }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public readonly int CurrencyAmount;
        public readonly string CurrencyItemId;
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
    }

    public class VirtualCategory { }

    public static class StoreEvents
    {
        public delegate void Initialized();
        public delegate void ItemPurchased(PurchasableVirtualItem item, string payload);

        public static Initialized OnSoomlaStoreInitialized;
        public static ItemPurchased OnItemPurchased;
    }

    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();

        public static bool Initialized { get; private set; }

        public static void Initialize(IStoreAssets assets)
        {
            foreach (var item in assets.GetCurrencies().Concat<VirtualItem>(assets.GetGoods()).Concat(assets.GetCurrencyPacks()))
                items[item.ItemId] = item;
            Initialized = true;
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }

        internal static void Reset()
        {
            items.Clear();
            Initialized = false;
            StoreInventory.balances.Clear();
            StoreEvents.OnSoomlaStoreInitialized = null;
            StoreEvents.OnItemPurchased = null;
        }
    }

    public static class StoreInventory
    {
        internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        /// <summary>
        /// An unknown item id gives 0 in this stub, unlike Soomla, which throws
        /// VirtualItemNotFoundException.
        /// </summary>
        public static int GetItemBalance(string itemId) => balances.TryGetValue(itemId, out var b) ? b : 0;

        /// <summary>
        /// An unknown item id only logs an error in this stub, unlike Soomla, which throws
        /// VirtualItemNotFoundException.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            if (SoomlaStore.items.TryGetValue(itemId, out var item) && item is PurchasableVirtualItem p)
                Debug.Log("Market purchase of " + p.PurchaseType.ProductId + " answered unpaid");
            else
                Debug.LogError("Store item " + itemId + " not found");
        }
    }
}
