// Stand-in for the OnePF OpenIAB billing plug-in (the app store's billing service): no store is
// here, so every purchase answers unpaid. Only a test's own call (PayNextPurchase, HoldPurchase)
// makes the store pay for the next purchase or hold one; events are raised at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN }
    public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public SearchStrategy storeSearchStrategy;
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Purchase
    {
        public string Sku { get; internal set; }
        public string OrderId { get; internal set; }
        public string DeveloperPayload { get; internal set; }
        /// <summary>Base64 of the store's receipt text.</summary>
        public string Receipt { get; internal set; }
        public override string ToString() { return "Purchase " + Sku + " " + OrderId; }
    }

    public class Inventory
    {
        readonly List<Purchase> purchases;
        internal Inventory(List<Purchase> purchases) { this.purchases = purchases; }
        public List<Purchase> GetAllPurchases() { return purchases.ToList(); }
        public bool HasPurchase(string sku) { return purchases.Any(p => p.Sku == sku); }
        public override string ToString() { return "Inventory: " + string.Join(", ", purchases.Select(p => p.Sku)); }
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        public static event Action<string> transactionRestoredEvent;
        public static event Action restoreSucceededEvent;
        public static event Action<string> restoreFailedEvent;

        internal static void QuerySucceeded(Inventory i) { queryInventorySucceededEvent?.Invoke(i); }
        internal static void PurchaseSucceeded(Purchase p) { purchaseSucceededEvent?.Invoke(p); }
        internal static void PurchaseFailed(int code, string error) { purchaseFailedEvent?.Invoke(code, error); }
        internal static void ConsumeSucceeded(Purchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
    }

    public static class OpenIAB
    {
        static readonly List<Purchase> held = new List<Purchase>();
        static bool payNext;
        static int orders;

        /// <summary>
        /// mapSku does nothing in this stub, while OpenIAB maps the app's sku to the store's sku.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku) { }
        /// <summary>
        /// The options are ignored and billing is reported as supported at once; the real plug-in
        /// first connects to a store and can raise billingNotSupportedEvent instead.
        /// </summary>
        public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

        public static void queryInventory(string[] skus)
        {
            Console.WriteLine("OpenIAB.queryInventory");
            OpenIABEventManager.QuerySucceeded(new Inventory(held.Where(p => skus.Contains(p.Sku)).ToList()));
        }

        public static void purchaseProduct(string sku, string payload)
        {
            Console.WriteLine("OpenIAB.purchaseProduct " + sku);
            if (!payNext)
            {
                Console.WriteLine("OpenIAB: purchase not paid");
                OpenIABEventManager.PurchaseFailed(6, "Purchase not paid");
                return;
            }
            payNext = false;
            var p = NewPurchase(sku, payload);
            held.Add(p);
            OpenIABEventManager.PurchaseSucceeded(p);
        }

        public static void consumeProduct(Purchase purchase)
        {
            held.Remove(purchase);
            OpenIABEventManager.ConsumeSucceeded(purchase);
        }

        static Purchase NewPurchase(string sku, string payload)
        {
            string order = "order." + ++orders;
            string receipt = "{\"orderId\":\"" + order + "\",\"productId\":\"" + sku + "\"}";
            return new Purchase { Sku = sku, OrderId = order, DeveloperPayload = payload, Receipt = Convert.ToBase64String(Encoding.UTF8.GetBytes(receipt)) };
        }

        /// <summary>For a test only: the next purchase is paid.</summary>
        internal static void PayNextPurchase() { payNext = true; }
        /// <summary>For a test only: the store holds a purchase of this sku, as if bought before.</summary>
        internal static void HoldPurchase(string sku) { held.Add(NewPurchase(sku, "")); }
        internal static void Reset() { held.Clear(); payNext = false; }
    }
}
