/*
 * Wraps Plugin.InAppBilling for the single SKU_NoAds in-app product: reading its localized price,
 * checking whether it is owned, and buying it. Each method connects to the store, does one query
 * or purchase, and disconnects in a finally block, so the connection is released on every exit
 * path, including early returns. Failures never propagate. They become null, false or a Result
 * with success false, so callers only have to check the returned value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using FFImageLoading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.DeviceInfo;
using teacher.module.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Plugin.InAppBilling;

namespace teacher.module.Services
{
    public static class IAPManager
    {
        public static async Task<string> GetPaidVersionPrice()
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();
                // Without a store connection there is no price to show, and the finally block
                // still disconnects.
                if (!connected)
                {
                    return null;
                }
                IEnumerable<InAppBillingProduct> productIds = await billing.GetProductInfoAsync(ItemType.InAppPurchase, new string[] { ProjectSettings.SKU_NoAds });
                // Only the product whose id matches SKU_NoAds is used. If none matches, the method
                // falls through to null.
                foreach(InAppBillingProduct ip in productIds)
                {
                    if(ip.ProductId == ProjectSettings.SKU_NoAds)
                    {
                        return ip.LocalizedPrice;
                    }
                }
            }
            catch (InAppBillingPurchaseException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            return null;
        }

        public static async Task<bool> CheckIfPaidVersionPurchased()
        {
            // Checks run cheapest first: the stored full-version flag, then the
            // ApiManager.CheckPaidVersion hook with false, and only then the store's purchase
            // list.
            if (Prefs.IsFullVersion())
                return true;
            if (ApiManager.CheckPaidVersion != null)
                if (await ApiManager.CheckPaidVersion(false))
                    return true;

            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    return false;
                }
                IEnumerable<InAppBillingPurchase> purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                foreach(InAppBillingPurchase p in purchases)
                {
                    // The first purchase of SKU_NoAds decides the answer. Purchased or Restored
                    // counts as owned, and any other state returns false without looking at later
                    // entries.
                    if(p.ProductId == ProjectSettings.SKU_NoAds)
                    {
                        return (p.State == PurchaseState.Purchased || p.State == PurchaseState.Restored);
                    }
                }
            }
            catch (InAppBillingPurchaseException)
            {
            }
            catch (Exception)
            {
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            return false;
        }

        /// <summary>
        /// Outcome of MakePurchase. The message field holds user-facing text from AppResources, or
        /// null when there is nothing to show.
        /// </summary>
        public class Result
        {
            public bool success;
            public string message;
        }

        public static async Task<Result> MakePurchase(string productId)
        {
            if (!CrossInAppBilling.IsSupported)
                return new Result { success = false, message = AppResources.PurchaseNotSupported};

            var billing = CrossInAppBilling.Current; 
            try
            {
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    return new Result { success = false, message = AppResources.NotConnectedGooglePlay };
                }
                InAppBillingPurchase purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase, null, null);
                // A null purchase is reported with the same text as a failed connection.
                if( purchase == null)
                {
                    return new Result { success = false, message = AppResources.NotConnectedGooglePlay };
                }
                else if (purchase.State == PurchaseState.Purchased)
                {
                    // A Purchased item must be finalized before it counts. If the finalize results
                    // mark this transaction as false, the purchase is reported as not completed.
                    var results = 
                    await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                    foreach( var (key, value) in results) {
                        if(key == purchase.TransactionIdentifier && !value)
                        {
                            return new Result { success = false, message = AppResources.CantCompletePurchase };
                        }
                    }
                    return new Result { success = true, message = null };
                }
                else if (purchase.State == PurchaseState.PaymentPending)
                {
                    return new Result { success = false, message = AppResources.PurchasePending };
                }
                else if (purchase.State == PurchaseState.Restored)
                {
                    // A Restored state succeeds without the finalize step.
                    return new Result { success = true, message = null };
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                string message = string.Empty;
                // Known store errors map to localized texts. PaymentNotAllowed is shown as a user
                // cancellation, and any other code gets a fixed English text.
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        message = AppResources.AppStoreUnavailable;
                        break;
                    case PurchaseError.BillingUnavailable:
                        message = AppResources.BillingUnavailable;
                        break;
                    case PurchaseError.PaymentInvalid:
                        message = AppResources.ItemUnavailable;
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        message = AppResources.UserCancelledPurchase;
                        break;
                    default:
                        message = "Issue connecting, try again later.";
                        break;
                }
                // An empty or whitespace resource text becomes null, matching the no-message
                // convention of Result.
                if ( string.IsNullOrWhiteSpace(message))
                {
                    message = null;
                }
                return new Result { success = false, message = message };
            }
            catch (Exception)
            {
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            // Reached after a swallowed exception or a purchase state not handled above, and
            // reported as a failure with no message.
            return new Result { success = false, message = null };
        }
    }

}
