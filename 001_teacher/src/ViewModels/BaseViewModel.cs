/*
 * Serves as the base for view models bound to a BaseContentPage, providing change notification
 * through INotifyPropertyChanged. SetProperty stores a new value and notifies only when it differs
 * from the old one. The constructor subscribes to the page's onAppearing, which re-raises the page
 * and the font-size properties so bindings reread Prefs. Errors thrown by callbacks or handlers
 * are swallowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using teacher.module.Services;
using teacher.module.Views;
using Newtonsoft.Json;

namespace teacher.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps the page out of JSON when a view model is serialized.
        /// </summary>
        [JsonIgnore]
        private BaseContentPage m_contentPage;
        [JsonIgnore]
        public BaseContentPage contentPage
        {
            get
            {
                return m_contentPage;
            }
            set
            {
                m_contentPage = value;
                OnPropertyChanged("contentPage");
            }
        }
        // The sizes the item layouts bind, from the settings.
        public int fontSize => Prefs.mainFontSize;
        public int textFontSize => Prefs.mainFontSize;
        public int smallFontSize => Prefs.secondaryFontSize;
        public int titleFontSize => Prefs.mainFontSize;
        public int subtitleFontSize => Prefs.secondaryFontSize;
        /// <summary>
        /// Example: setting 5 over 5 returns false and raises nothing. A new value is stored, then
        /// onChanged runs, then PropertyChanged fires with the caller's property name.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [CallerMemberName]string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            try
            {
                if (onChanged != null)
                    onChanged();
            }
            catch
            { }
            try
            {
                OnPropertyChanged(propertyName);
            }
            catch
            { }
            return true;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The local copy stops a handler removed after the null check from causing a null
            // invocation.
            var changed = PropertyChanged;
            if (changed == null)
                return;
            try
            {
                changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch
            { }
        }
        #endregion

        /// <summary>
        /// A null page leaves nothing subscribed, so the appearing refresh never runs for this
        /// instance.
        /// </summary>
        public BaseViewModel(BaseContentPage content)
        {
            contentPage = content;
            if (contentPage != null)
            {
                contentPage.onAppearing += ContentPage_onAppearing;
            }
        }

        /// <summary>
        /// Detaches the appearing handler from the page if one was set.
        /// </summary>
        ~BaseViewModel()
        {
            if (contentPage != null)
            {
                contentPage.onAppearing -= ContentPage_onAppearing;
            }
        }
        /// <summary>
        /// Re-raises contentPage and the sizes each time the page appears so bindings through
        /// them refresh, say after the settings page.
        /// </summary>
        private void ContentPage_onAppearing()
        {
            if (contentPage != null)
            {
                OnPropertyChanged("contentPage");
                OnPropertyChanged(nameof(fontSize));
                OnPropertyChanged(nameof(textFontSize));
                OnPropertyChanged(nameof(smallFontSize));
                OnPropertyChanged(nameof(titleFontSize));
                OnPropertyChanged(nameof(subtitleFontSize));
            }
        }
    }
}
