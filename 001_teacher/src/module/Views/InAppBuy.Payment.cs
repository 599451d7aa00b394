/*
 * Handles the paid-order flow of the in-app purchase page: an offer dialog, creating the order on
 * the server, opening the payment page and polling until the order is paid and a licence is
 * activated. InAppNavigation drives the steps by the shared order's status, calling PostOrder for
 * an accepted order and NavigatePay once it is created. NavigatePay saves the SentToPay status and
 * queues CheckOrder, which loops every three seconds while the page is visible. TryGetError is
 * used by both PostOrder and CheckOrder to pick out "code:text" failure replies.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.module.Services;
using teacher.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace teacher.module.Views
{
    public partial class InAppBuy : BaseContentPage
    {
        /// <summary>
        /// When set, it is sent with the promo text, or alone if there is no promo.
        /// </summary>
        string googleRefCode;

        /// <summary>
        /// Shows one of three dialogs: an offer with a link button, an offer with only a close
        /// button when no link is configured, or a join message when there is no offer text.
        /// </summary>
        async void ShowOffer()
        {
            if (!string.IsNullOrEmpty(AppConfig.current.discontString))
            {
                if (!string.IsNullOrEmpty(AppConfig.current.discontUrl))
                {
                    // DisplayAlert returns true only for the accept button, so the link opens only
                    // on that choice.
                    if (await DisplayAlert(AppResources.offer, AppConfig.current.discontString, AppConfig.current.discontButton, AppResources.Cancel))
                    {
                        AppConfig.current.discontUrl.OpenURL();
                    }
                }
                else
                {
                    await DisplayAlert(AppResources.offer, AppConfig.current.discontString, AppConfig.current.discontButton);
                }
            }
            else
            {
                await DisplayAlert(AppResources.joinus, AppResources.jointext, AppResources.Discover);
            }
        }

        /// <summary>
        /// Never throws: every failure path returns details with success false and errorMsg set, so
        /// callers only need to check success.
        /// </summary>
        async Task<OrderDetails> PostOrder()
        {
            OrderDetails orderDetails = new OrderDetails()
            {
                success = false
            };
            try
            {
                string text = entPromo.Text;
                if (text != null)
                {
                    text = text.Trim();
                }
                if (!string.IsNullOrEmpty(googleRefCode))
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        // With promo "ABC" and ref code "xyz", the text sent is "ABC->xyz".
                        text = text + "->" + googleRefCode;
                    }
                    else
                    {
                        text = googleRefCode;
                    }
                }
                // The promo address is used only when some promo or ref text exists; dots in the
                // phone number are sent as '^'.
                using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, (!string.IsNullOrEmpty(text) ? string.Format(ApiManager.PostOrderWithPromoURL, "1", entMobile.Text.Trim().Replace('.', '^'), text.Trim()) : string.Format(ApiManager.PostOrderURL, "1", entMobile.Text.Trim().Replace('.', '^')))))
                {
                    HttpResponseMessage httpResponseMessage = await new HttpClient().SendAsync(httpRequestMessage);
                    var text2 = await httpResponseMessage.Content.ReadAsStringAsync();
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        string text3;
                        // A successful HTTP status can still carry a "code:text" failure reply,
                        // which is checked before parsing JSON.
                        if (TryGetError(text2, out text3))
                        {
                            orderDetails.errorMsg = text3;
                            return orderDetails;
                        }
                        var orderResponse = new OrderResponse()
                        {
                            id = -1
                        };
                        try
                        {
                            orderResponse = JsonConvert.DeserializeObject<OrderResponse>(text2);
                        }
                        catch
                        {
                            orderDetails.errorMsg = AppResources.parsingerror;
                            return orderDetails;
                        }
                        // An id of -1 is reported as a slow-server error rather than as a created
                        // order.
                        if (orderResponse.id == -1)
                        {
                            orderDetails.errorMsg = AppResources.error_slow;
                            return orderDetails;
                        }
                        orderDetails.id = orderResponse.id;
                        orderDetails.session = orderResponse.token;
                        // A clone is changed so that the current culture itself is not altered.
                        var currencyDecimalSeparator = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                        currencyDecimalSeparator.NumberFormat.CurrencyDecimalSeparator = ".";
                        // If the first parse fails, commas are replaced with dots and parsing is
                        // tried again; if both fail the price is left null. A parsed value is
                        // shown with two decimals, so 12.5 becomes "12.50".
                        if (float.TryParse(orderResponse.price, NumberStyles.Any, currencyDecimalSeparator, out float num))
                        {
                            orderDetails.price = string.Format("{0:0.00}", num);
                        }
                        else if (float.TryParse(orderResponse.price.Replace(",", "."), NumberStyles.Any, currencyDecimalSeparator, out float num2))
                        {
                            orderDetails.price = string.Format("{0:0.00}", num2);
                        }
                        else
                        {
                            orderDetails.price = null;
                        }
                        if (float.TryParse(orderResponse.initialPrice, NumberStyles.Any, currencyDecimalSeparator, out float num3))
                        {
                            orderDetails.initialPrice = string.Format("{0:0.00}", num3);
                        }
                        else if (float.TryParse(orderResponse.initialPrice?.Replace(",", "."), NumberStyles.Any, currencyDecimalSeparator, out float num4))
                        {
                            orderDetails.initialPrice = string.Format("{0:0.00}", num4);
                        }
                        else
                        {
                            orderDetails.initialPrice = null;
                        }
                        orderDetails.success = true;
                    }
                    else
                    {
                        orderDetails.errorMsg = AppResources.serverbusy;
                        return orderDetails;
                    }
                }
            }
            catch (Exception ex)
            {
                // ReportError is optional; the user sees only the generic app error.
                ApiManager.ReportError?.Invoke("PostOrder", ex);
                orderDetails.errorMsg = AppResources.app_error;
            }
            return orderDetails;
        }

        /// <summary>
        /// The checking flag stops a second loop from starting while one runs, and setting it false
        /// elsewhere ends the loop at its next check.
        /// </summary>
        async void CheckOrder()
        {
            if (checking)
            {
                return;
            }
            checking = true;
            // Polling also stops once the page is hidden or the status is the enum default.
            while (checking && order.status != OrderStatus.Paid && order.status != default(OrderStatus) && IsVisible)
            {
                try
                {
                    try
                    {
                        using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, string.Format(ApiManager.CheckOrderURL, order.id, order.session.Trim())))
                        {
                            var httpResponseMessage = await new HttpClient().SendAsync(httpRequestMessage);
                            // A fixed footer text is removed from the reply before it is read.
                            string text = (await httpResponseMessage.Content.ReadAsStringAsync()).Replace("Copyright© 2018-2020 site.example", null);
                            if (httpResponseMessage.IsSuccessStatusCode)
                            {
                                string text2 = text.Trim();
                                // A bare "1" keeps polling; the finally block still waits three
                                // seconds before the next try.
                                if (text2 == "1")
                                {
                                    continue;
                                }
                                string[] array = text2.Split(':');
                                // Only a reply of exactly two parts, "1:licence", leads to
                                // activation.
                                if (array.Length == 2 && int.TryParse(array[0], out int result) && result == 1)
                                {
                                    string newLic = array[1];
                                    var text3 = await LManager.RequestActivationX(newLic);
                                    // A null activation result is taken as a network error and the
                                    // loop retries with the same order.
                                    if (text3 == null)
                                    {
                                        await DisplayAlert(AppResources.app_error, AppResources.network_error, AppResources.close);
                                        continue;
                                    }
                                    // The licence and session are stored before the order is
                                    // marked paid and saved.
                                    Prefs.SetL(newLic);
                                    Prefs.SetSession(text3);
                                    order.status = OrderStatus.Paid;
                                    order.Save();
                                    // With no restart notice shown, the modal closes at once;
                                    // otherwise it closes only if the dialog returns true, and
                                    // else the loop ends and Cancel is shown again.
                                    if (!restartNotice.IsVisible || await UserDialogs.Instance.ConfirmAsync(AppResources.system_status, null, AppResources.close_app, AppResources.close_app_restart, null))
                                    {
                                        await Navigation.PopModalAsync();
                                    }
                                    else
                                    {
                                        checking = false;
                                        btnCancel.IsVisible = true;
                                    }
                                    // Returning here skips the final reset, but checking was
                                    // already cleared in the branch that keeps the page open.
                                    return;
                                }
                                else if (TryGetError(text, out string text4))
                                {
                                    // The failure text is shown and polling goes on; the accept
                                    // button opens the support address.
                                    if (await DisplayAlert(AppResources.error, text4, AppResources.tech_support, AppResources.close))
                                    {
                                        ApiManager.keyURL.OpenURL();
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any network or parsing exception is shown and the loop keeps going after
                        // the delay.
                        await DisplayAlert(AppResources.error, AppResources.network_error, AppResources.close);
                    }
                }
                finally
                {
                    await Task.Delay(3000);
                }
            }
            checking = false;
        }

        /// <summary>
        /// Takes the order a step on: an accepted order asks for the receipt phone and, once it
        /// is entered, is created on the server; a created order goes to payment.
        /// </summary>
        async void InAppNavigation(Order order)
        {
            if (order.status == OrderStatus.Accepted)
            {
                // The phone entry is shown first; the method returns until a number is entered, so
                // it must be called again to go on.
                layoutFiskal.IsVisible = true;
                if (string.IsNullOrWhiteSpace(entMobile.Text))
                {
                    return;
                }
                // On success the new status is OrderCreated, so the next check below sends it
                // straight to payment in the same call.
                var orderDetails = await PostOrder();
                if (!orderDetails.success)
                {
                    await DisplayAlert(AppResources.error, orderDetails.errorMsg, AppResources.close);
                    return;
                }
                order.id = orderDetails.id;
                order.session = orderDetails.session;
                order.price = orderDetails.price;
                order.initialPrice = orderDetails.initialPrice;
                order.status = OrderStatus.OrderCreated;
                order.Save();
            }
            if (order.status == OrderStatus.OrderCreated || order.status == OrderStatus.SentToPay)
            {
                NavigatePay();
            }
        }

        /// <summary>
        /// Opens the payment page and polls the order until it is paid. The page address has no
        /// place for the order id, like the other order addresses.
        /// </summary>
        void NavigatePay()
        {
            // Swaps the phone layout for the payment layout and hides Cancel while payment is
            // pending.
            layoutFiskal.IsVisible = false;
            layoutPay.IsVisible = true;
            btnCancel.IsVisible = false;
            // The status is saved before the browser opens, so a reopened page resumes at payment.
            order.status = OrderStatus.SentToPay;
            order.Save();
            ApiManager.PayForOrderURL.OpenURL();
            // The buy handlers clear checking when they end, so the polling starts after them.
            Device.BeginInvokeOnMainThread(CheckOrder);
        }

        /// <summary>
        /// The api answers a failure as "code:text" with a code other than 1 ("1" and "1:..." are
        /// its success replies).
        /// </summary>
        bool TryGetError(string reply, out string error)
        {
            // Split allows two parts, so the text after the first colon is kept whole: "3:bad:
            // input" gives code 3 and "bad: input".
            error = null;
            var parts = reply?.Trim().Split(new[] { ':' }, 2);
            // Null text, no colon, a non-numeric code or code 1 all count as no error.
            if (parts == null || parts.Length < 2 || !int.TryParse(parts[0], out int code) || code == 1)
            {
                return false;
            }
            error = parts[1].Trim();
            return true;
        }
    }
}
