using System;
using System.Threading.Tasks;
using teacher.module.Services;
using teacher.Services;
using Xamarin.Forms;

namespace teacher.Views
{
    /// <summary>
    /// The first page: loads the question database off the UI thread, runs the preloader hook
    /// (set by the platform head) and then hands over to MainPage.
    /// </summary>
    public class PreloaderPage : ContentPage
    {
        Label status;

        public PreloaderPage()
        {
            status = new Label() { Text = "Загрузка…", HorizontalTextAlignment = TextAlignment.Center };
            Content = new StackLayout()
            {
                VerticalOptions = LayoutOptions.Center,
                Children = {
                    new ActivityIndicator() { IsRunning = true },
                    status
                }
            };

            Load();
        }

        async void Load()
        {
            var store = DependencyService.Get<MockDataStore>();
            try
            {
                await Task.Run(() => store.Load());
                store.isLoaded = true;
            }
            catch (Exception e)
            {
                ApiManager.ReportError?.Invoke("database", e);
                Device.BeginInvokeOnMainThread(() => status.Text = "Не удалось загрузить базу вопросов.");
                return;
            }

            // The rest runs on the UI thread after the head has finished its start, so the hook it
            // sets after creating the App is in place.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    var preloader = ApiManager.PreloaderEvent;
                    if (preloader != null)
                        await preloader.Invoke();
                }
                catch (Exception e)
                {
                    ApiManager.ReportError?.Invoke("preloader", e);
                }
                Application.Current.MainPage = MainPage.mainPage;
            });
        }
    }
}
