// Stand-in for the OpenIAB billing plug-in (not rebuilt): billing is "supported" but nothing can be
// bought here; the inventory query fails and every purchase fails unless a test has set Paid.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB
    {
        // Only tests set this; nothing in the game, host or settings does.
        public static bool Paid;

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            // No store to map to here.
        }

        public static void init(Options options)
        {
            // Options are ignored and support is reported before init returns, whereas the real
            // plug-in picks a store by the options and answers later.
            OpenIABEventManager.RaiseBillingSupported();
        }

        public static void queryInventory(string[] skus)
        {
            OpenIABEventManager.RaiseQueryInventoryFailed("No store here: inventory not available");
        }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            if (Paid)
                OpenIABEventManager.RaisePurchaseSucceeded(new Purchase { Sku = sku });
            else
                OpenIABEventManager.RaisePurchaseFailed(-1, "No store here: purchase of " + sku + " not possible");
        }

        public static void consumeProduct(Purchase purchase)
        {
            // Consumption always succeeds here, even for a purchase never made, where a real store
            // reports a failure.
            OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
        }
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;

        // The game subscribes to these; this stand-in never raises them.
#pragma warning disable CS0067
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore CS0067

        internal static void RaiseBillingSupported()
        {
            billingSupportedEvent?.Invoke();
        }

        internal static void RaiseQueryInventoryFailed(string error)
        {
            queryInventoryFailedEvent?.Invoke(error);
        }

        internal static void RaisePurchaseSucceeded(Purchase purchase)
        {
            purchaseSucceededEvent?.Invoke(purchase);
        }

        internal static void RaisePurchaseFailed(int errorCode, string message)
        {
            purchaseFailedEvent?.Invoke(errorCode, message);
        }

        internal static void RaiseConsumePurchaseSucceeded(Purchase purchase)
        {
            consumePurchaseSucceededEvent?.Invoke(purchase);
        }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public static class OpenIAB_iOS
    {
        public const string STORE = "appstore";
    }

    public enum OptionsVerifyMode
    {
        VERIFY_EVERYTHING,
        VERIFY_SKIP,
        VERIFY_ONLY_KNOWN
    }

    public enum SearchStrategy
    {
        INSTALLER,
        BEST_FIT,
        INSTALLER_THEN_BEST_FIT
    }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Inventory
    {
        // The stand-in never fills an inventory: no product is known.
        public SkuDetails GetSkuDetails(string sku)
        {
            return null;
        }
    }

    public class SkuDetails
    {
        public string Title { get; set; }
        public string Price { get; set; }
    }

    public class Purchase
    {
        public string Sku { get; set; }

        public override string ToString()
        {
            return "Purchase(" + Sku + ")";
        }
    }
}
