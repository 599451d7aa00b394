/*
 * Collects an email and optional promo code, fetches order details from a server, and passes an
 * accepted order on to in-app navigation. At construction a saved Order is loaded from Prefs. It
 * is replaced with a new one if it is older than six hours or its timestamp cannot be read, and it
 * goes straight to payment if it was already sent to pay. GetDetailsButtonClicked and OnClick both
 * call DetailsFromServer, which returns null on any failure. OnClick reuses details that were
 * already fetched. The bound checking flag is set at the start of a fetch and checked again after
 * it, so clearing it discards a pending result.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using teacher.module.Services;
using teacher.module.Models;

using Acr.UserDialogs;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Xamarin.Essentials;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InAppBuy : BaseContentPage
    {
        /// <summary>
        /// Set only from the constructor's scode, and only this value, not the promo entry text,
        /// goes into the request body.
        /// </summary>
        string _promo;
        OrderDetails _details;
        bool _checking;
        Order _order;
        bool _appear;


        /// <summary>
        /// Null means details have not been fetched yet or the last attempt failed; setting it
        /// raises a change notification for bindings.
        /// </summary>
        public OrderDetails details
        {
            get => _details;
            set
            {
                _details = value;
                OnPropertyChanged(nameof(details));
            }
        }

        /// <summary>
        /// Busy flag bound to the page; DetailsFromServer sets it and rechecks it after each await.
        /// </summary>
        public bool checking
        {
            get => _checking;
            set
            {
                _checking = value;
                OnPropertyChanged(nameof(checking));
            }
        }

        /// <summary>
        /// Unlike the other properties, setting this raises no change notification.
        /// </summary>
        public Order order
        {
            get => _order;
            set
            {
                _order = value;
            }
        }


        public InAppBuy(string scode)
        {
            InitializeComponent();

            _appear = true;

            layoutFiskal.IsVisible = false;
            layoutPay.IsVisible = false;

            // Falls back to a fresh Order when nothing is stored.
            order = Prefs.Load(Prefs.ORDER, new Order(this));
            try
            {
                // dateSaved holds DateTime ticks, and zero means it was never stamped. Example:
                // saved at 09:00 and reopened at 15:30 is 6.5 hours, which is more than 6, so the
                // order is replaced.
                if(order.dateSaved == 0)
                {
                    order.dateSaved = DateTime.Now.Ticks;                    
                }
                else if ((DateTime.Now - new DateTime(order.dateSaved)).TotalHours > 6)
                {
                    order = new Order(this);
                }

            }
            catch
            {
                // Reached when the stored ticks are out of range for DateTime.
                order = new Order(this);
            }
            // The loaded order is pointed back at this page instance.
            order.contentPage = this;

            // Saved entries are restored only when the order has an email.
            if (!string.IsNullOrEmpty(order.email))
            {
                entryEmail.Text = order.email;
                entryPromo.Text = order.promo;
            }

            if (!string.IsNullOrEmpty(scode))
            {
                _promo = scode;
            }
            
            BindingContext = this;

            // A resumed order that was already sent to pay skips the form.
            if(order.status == OrderStatus.SentToPay)
            {
                NavigatePay();
            }

        }


        async void OnClick(object s, EventArgs e)
        {
            if (entryEmail.Text == null)
            {
                await DisplayAlert(Strings.Warning, Strings.NoEmailError, Strings.Ok);
                return;
            }

            Regex regex = new Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            if (!regex.IsMatch(entryEmail.Text))
            {                
                await DisplayAlert(Strings.Warning, Strings.NoEmailError, Strings.Ok);
                return;
            }

            // Prevents Trim on null below.
            if (entryPromo.Text == null)
                entryPromo.Text = "";

            try
            {

                order.email = entryEmail.Text.Trim();
                order.promo = entryPromo.Text.Trim().ToUpper();

                // Details fetched earlier by GetDetailsButtonClicked are reused; the server is
                // called only when there are none.
                if (details == null)
                {
                    details = await DetailsFromServer();
                    if (details == null)
                    {
                        checking = false;
                        return;
                    }
                }

                // Removes the stored entry before Save writes the order again with status Accepted
                // and its details.
                Prefs.Remove(Prefs.ORDER);

                order.details = details;
                order.status = OrderStatus.Accepted;
                order.Save();

                this.InAppNavigation(order);
            }
            catch
            {
                // On failure the fiscal layout is hidden and details is dropped, so the next click
                // fetches again.
                layoutFiskal.IsVisible = false;
                details = null;
            }
            // Yields once before clearing the busy flag.
            await Task.Delay(1);
            checking = false;
            
        }

        async Task<OrderDetails> DetailsFromServer()
        {
            checking = true;

            // When offline this returns null with checking still true.
            if (!Http.IsOnline())
            {                                
                await DisplayAlert(Strings.Error, Strings.ServerUnreachableError, Strings.Ok);
                return null;
            }

            Uri uri = Http.GetUri(UriType.Http, M.CREATEORDER);
            string deviceId = CrossDeviceInfo.Current.Id;
            string json;

            json = "";
            // The body stays empty unless the constructor received a code, in which case it
            // carries the device id and that code.
            if (!string.IsNullOrEmpty(this._promo))
                json = JsonConvert.SerializeObject(new LicenseStr(deviceId, _promo));

            IUserDialogs d = UserDialogs.Instance;
            var progressDialog = d.Progress(Strings.Loading);
            progressDialog.Show();

            // If checking was cleared meanwhile, returns null without sending the request.
            if (!checking) return null;

            string response = await Http.ExecuteAsync(uri, Http.Request.POST, json);

            progressDialog.Hide();
            progressDialog.Dispose();

            // A response that arrives after checking was cleared, for example by OnDisappearing,
            // is ignored.
            if (!checking) return null;

            try
            {
               // A null response is turned into an exception whose message the catch shows; on
               // success the details property is set here as well.
               details = JsonConvert.DeserializeObject<OrderDetails>(response ?? throw new Exception(Strings.ServerUnreachableError));

                return details;

            }
            catch(Exception e)
            {
                await DisplayAlert(Strings.Error, e.Message, Strings.Ok);
            }
            return null;
        }


        async void GetDetailsButtonClicked(object s, EventArgs e)
        {
            if (entryEmail.Text == null)
            {
                await DisplayAlert(Strings.Warning, Strings.NoEmailError, Strings.Ok);
                return;
            }
            Regex regex = new Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            if (!regex.IsMatch(entryEmail.Text))
            {
                await DisplayAlert(Strings.Warning, Strings.NoEmailError, Strings.Ok);
                return;
            }

            if (entryPromo.Text == null)
                entryPromo.Text = "";
            else
                entryPromo.Text = entryPromo.Text.Trim().ToUpper();

            order.email = entryEmail.Text.Trim();
            order.promo = entryPromo.Text.Trim().ToUpper();

            details = await DetailsFromServer();

            if (details == null)
            {
                return;
            }

            // r true shows the trial text, s false shows d as it is, and otherwise d gets the
            // special-offer prefix, e.g. d "X" gives "SpecialOffer: X". The entry is then made
            // read-only.
            entryPromo.Text = details.r == true ? Strings.TrialOffer : details.s == false ? details.d : $"{Strings.SpecialOffer}: {details.d}";
            entryPromo.IsReadOnly = true;
        }

        async void InAppBuy_Clicked(object s, EventArgs e)
        {
            if (entryEmail.Text == null)
            {
                await DisplayAlert(Strings.Warning, Strings.NoEmailError, Strings.Ok);
                return;
            }
            Regex regex = new Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            if (!regex.IsMatch(entryEmail.Text))
            {
                await DisplayAlert(Strings.Warning, Strings.NoEmailError, Strings.Ok);
                return;
            }


            // Continues only when the status has moved past Initial, as OnClick does by setting
            // Accepted; otherwise it shows an offer error.
            if (order.status != OrderStatus.Initial)
            {
                this.InAppNavigation(order);
            }
            else
            {
                await DisplayAlert(Strings.Error, Strings.OfferError, Strings.Ok);
                return;
            }
            checking = false;
        }

        void CancelClicked(object c, System.EventArgs e)
        {
            // From Initial, cancel closes the modal. Otherwise it only resets the status to
            // Initial and saves, so a second cancel closes the page.
            if (order.status == OrderStatus.Initial)
            {
                this.Navigation.PopModalAsync();
                return;
            }
            order.status = OrderStatus.Initial;
            order.Save();
        }

        void CloseClicked(object c, System.EventArgs e)
        {
            layoutFiskal.IsVisible = false;
            this.Navigation.PopModalAsync();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Clearing checking makes a fetch that is still running discard its result.
            checking = false;
            _appear = true;
        }
    }
}
