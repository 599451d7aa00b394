// Stand-in for Plugin.InAppBilling. There is no store on this machine, so billing answers unpaid:
// the store lists no products, owns no purchases and a purchase fails with BillingUnavailable, as
// the library does where billing is unavailable. Only a test's own call (RecordTestPurchase) puts a
// purchase on record, in memory for the running process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase
    }

    public enum PurchaseState
    {
        Purchased,
        Restored,
        PaymentPending
    }

    public enum PurchaseError
    {
        AppStoreUnavailable,
        BillingUnavailable,
        PaymentInvalid,
        PaymentNotAllowed
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string LocalizedPrice { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public PurchaseState State { get; set; }
        public string TransactionIdentifier { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error, string message) : base(message)
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public static class CrossInAppBilling
    {
        public static bool IsSupported => true;

        public static InAppBillingImplementation Current { get; } = new InAppBillingImplementation();

        // For tests only: records a purchase of productId as the store would after a payment.
        public static void RecordTestPurchase(string productId) => Current.Record(productId);

        // For tests only: forgets the recorded purchases, so the next test starts unpaid.
        public static void ClearTestPurchases() => Current.Clear();
    }

    public class InAppBillingImplementation
    {
        readonly List<InAppBillingPurchase> purchases = new List<InAppBillingPurchase>();

        public Task<bool> ConnectAsync() => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds) =>
            Task.FromResult(Enumerable.Empty<InAppBillingProduct>());

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (purchases)
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(purchases.ToList());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null) =>
            Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.BillingUnavailable, "Billing is unavailable on this device."));

        // A transaction is finalized when it is on record.
        public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
        {
            lock (purchases)
                return Task.FromResult<IEnumerable<(string Id, bool Success)>>(transactionIdentifier
                    .Select(id => (id, purchases.Any(x => x.TransactionIdentifier == id))).ToList());
        }

        internal void Record(string productId)
        {
            lock (purchases)
                purchases.Add(new InAppBillingPurchase { ProductId = productId, State = PurchaseState.Purchased, TransactionIdentifier = Guid.NewGuid().ToString("N") });
        }

        internal void Clear()
        {
            lock (purchases)
                purchases.Clear();
        }
    }
}
