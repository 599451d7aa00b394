/*
 * Handles the paid-access side of the user page: fetching and formatting the price, activating a
 * typed key over the network, buying or restoring the full version through IAPManager, and showing
 * the discount and contact prompts. Every successful path ends the same way: it stores a licence
 * record with Prefs.SetL and Prefs.SetSession and then reads activated back from
 * Prefs.IsFullVersion, so Prefs stays the source of the activated state. Long operations show the
 * shared UserDialogs loading overlay. The price fetch instead toggles priceProgressIndicator and
 * raises isPriceProgress so that bound price texts refresh.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using teacher.module;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using static teacher.module.Services.IAPManager;

namespace teacher.Views
{
  public partial class UserPage : BaseContentPage, INotifyPropertyChanged
  {
    /// <summary>
    /// Last price fetched by GetPriceAsync; null until a fetch returns one.
    /// </summary>
    private AppPrice a_price;
    private string inputKeyCode => IqIJZkB2ea.Text;
    // The price texts follow the price indicator.
    public bool isPriceProgress => priceProgressIndicator.IsVisible;

    /// <summary>
    /// async void, so callers cannot await it. With a discount URL the alert offers a cancel choice
    /// as well, and only the confirming button opens the URL.
    /// </summary>
    private async void ShowDiscountMessage()
    {
      // app discount message
      if (!string.IsNullOrEmpty(AppConfig.current.discontUrl))
      {
        bool isDownload = await DisplayAlert(
              Globals.AppTitle,
              AppConfig.current.discontString,
              AppConfig.current.discontButton,
              Translator.Get("UserCancel"));

        if (isDownload)
          AppConfig.current.discontUrl.OpenURL();
      }
      else
      {
        await DisplayAlert(
              Globals.AppTitle,
              AppConfig.current.discontString,
              AppConfig.current.discontButton);
      }
    }

    /// <summary>
    /// force is passed straight to Prefs.GetAppPrice. If no price or an empty basePrice comes back,
    /// the earlier price strings are kept and only the indicator is hidden.
    /// </summary>
    private async Task GetPriceAsync(bool force)
    {
      priceProgressIndicator.IsVisible = true;
      OnPropertyChanged(nameof(isPriceProgress));
      var a_price = await Prefs.GetAppPrice(AppConfig.current.scode, force);
      this.a_price = a_price;

      if (this.a_price != null && !string.IsNullOrEmpty(this.a_price.basePrice))
      {
        if (Device.RuntimePlatform == Device.iOS)
        {
          // On iOS a discount line appears only when starterPackString is set and discontPrice
          // differs from basePrice; if discontPrice is null in that case, the strings stay
          // unchanged. With basePrice "990" and discontPrice "490", the lines read "990 в год" and
          // "490 новый пользователь".
          if (!string.IsNullOrEmpty(starterPackString) &&
              this.a_price.discontPrice != this.a_price.basePrice)
          {
            if (this.a_price.discontPrice != null)
            {
              priceString = "Стоимость 19 990 рублей";
              basePriceString = $"{this.a_price.basePrice} в год";
              discountPriceString = $"{this.a_price.discontPrice} новый пользователь";
            }
          }
          else
          {
            priceString = "Стоимость";
            basePriceString = $"{this.a_price.basePrice} в год";
            discountPriceString = null;
          }
        }
        else
        {
          // Outside iOS the base price is shown bare, without the per-year suffix, and any
          // discount text is cleared.
          priceString = "Стоимость";
          basePriceString = this.a_price.basePrice;
          discountPriceString = null;
        }
      }
      priceProgressIndicator.IsVisible = false;
      OnPropertyChanged(nameof(isPriceProgress));
    }

    /// <summary>
    /// The button stays disabled and the overlay stays shown for the whole request, so a second tap
    /// cannot start a parallel activation.
    /// </summary>
    private async void onButtonInputKey(object sender, EventArgs e)
    {
      eLAJcBhE8e.IsEnabled = false;
      UserDialogs.Instance.ShowLoading();
      // The alert repeats until Connectivity reports internet access, so the activation request is
      // only sent once a connection exists.
      while (Connectivity.NetworkAccess != NetworkAccess.Internet)
      {
        await DisplayAlert(Globals.AppTitle, "Невозможно получить данные с сервера.\r\nВключите интернет.", "Повторить запрос");
      }

      // проверить код активации ключа на правильность и внести его в справочник пользователя на устройстве
      var session = await LManager.RequestActivationX(inputKeyCode);

      // A null session means the key was not accepted; nothing is stored and the user can edit the
      // code and try again.
      if (session == null)
      {
        await DisplayAlert("Внимание", "Код активации ключа введен не правильно.\r\nПопробуйте еще раз", "Повторить запрос");
      }
      else
      {
        // ключ подтвержден, пользователь внесен в список локального хранилища
        Prefs.SetL(inputKeyCode);
        // The key is stored before the session, and then LoadState rereads the activated flag from
        // Prefs.
        Prefs.SetSession(session);

        // обновить статус подтверждения пользователя и период действия этого статуса
        LoadState();
      }

      eLAJcBhE8e.IsEnabled = true;
      UserDialogs.Instance.HideLoading();
    }

    private async void onCallTeacher(object sender, EventArgs e)
    {
      await DisplayAlert(
          Globals.AppTitle,
          AppConfig.current.contactString,
          AppConfig.current.contactButton);

      // The contact URL opens once the single-button alert is dismissed.
      ApiManager.keyURL.OpenURL();
    }

    private async void onButtonBuyVersion(object sender, EventArgs e)
    {
      // On Android the purchase runs in the InAppBuy modal page, which gets scode only when both
      // starterPackString and scode are non-empty, and null otherwise.
      if (isAndroid)
      {
        await Navigation.PushModalAsync(new InAppBuy(!string.IsNullOrEmpty(starterPackString) && !string.IsNullOrEmpty(AppConfig.current.scode) ? AppConfig.current.scode : null));
        return;
      }

      UserDialogs.Instance.ShowLoading();

      try
      {
        // On other platforms the store purchase runs here. The overlay is hidden before the error
        // alert, and the finally block hides it on every exit, including a thrown exception.
        var res = await IAPManager.MakePurchase(ProjectSettings.SKU_NoAds);
        if (res.success == false)
        {
          UserDialogs.Instance.HideLoading();
          await ShowPurchaseErrorAsync(res.message);
          return;
        }
        // A successful purchase records FirstLicenceRecord as both key and session, the same pair
        // the restore paths write.
        Prefs.SetL(ProjectSettings.FirstLicenceRecord);
        Prefs.SetSession(ProjectSettings.FirstLicenceRecord);
        this.activated = Prefs.IsFullVersion();       
      }
      finally
      {
        UserDialogs.Instance.HideLoading();
      }
    }

    private async void onButtonNoAds(object sender, EventArgs e)
    {
      UserDialogs.Instance.ShowLoading();

      try
      {
        // A purchase already tied to the store account is restored first, and a new purchase
        // starts only when none is found.
        var res = await IAPManager.CheckIfPaidVersionPurchased();
        if (res == true)
        {
          await UserDialogs.Instance.AlertAsync("Это устройство было активировано через\r\nваш apple id ранее", "Внимание", "Ok");

          Prefs.SetL(ProjectSettings.FirstLicenceRecord);
          Prefs.SetSession(ProjectSettings.FirstLicenceRecord);
          this.activated = Prefs.IsFullVersion();

          return;
        }

        var result = await IAPManager.MakePurchase(ProjectSettings.SKU_NoAds);
        if (result.success == false)
        {
          UserDialogs.Instance.HideLoading();
          await ShowPurchaseErrorAsync(result.message);
          return;
        }
        Prefs.SetL(ProjectSettings.FirstLicenceRecord);
        Prefs.SetSession(ProjectSettings.FirstLicenceRecord);
        this.activated = Prefs.IsFullVersion();
      }
      finally
      {
        UserDialogs.Instance.HideLoading();
      }
    }

    /// <summary>
    /// Silent restore check: it shows no alert, and nothing changes when no earlier purchase is
    /// found.
    /// </summary>
    private async void CheckPaidVersion()
    {
      UserDialogs.Instance.ShowLoading();

      var res = await IAPManager.CheckIfPaidVersionPurchased();
      if (res)
      {
        Prefs.SetL(ProjectSettings.FirstLicenceRecord);
        Prefs.SetSession(ProjectSettings.FirstLicenceRecord);
        this.activated = Prefs.IsFullVersion();
      }

      UserDialogs.Instance.HideLoading();
    }

    private void LoadState()
    {
      activated = Prefs.IsFullVersion();
    }

    /// <summary>
    /// Returns the alert task so callers can await its dismissal.
    /// </summary>
    private Task ShowPurchaseErrorAsync(string message)
    {
      return DisplayAlert(Globals.AppTitle, message, "OK");
    }

    /// <summary>
    /// ShowDiscountMessage is async void, so this handler returns before the alert closes.
    /// </summary>
    private void onButtonDownloadADs(object sender, EventArgs e)
    {
      ShowDiscountMessage();
    }

    // The badge frames only change size on a device screen; nothing here depends on their size.
    private void onVerticalButtonFrameSizeChanged(object sender, EventArgs e)
    {
    }

    private void onVerticalButtonSubFrameSizeChanged(object sender, EventArgs e)
    {
    }
  }
}
