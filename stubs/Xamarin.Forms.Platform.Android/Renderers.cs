// Stand-in for the renderer base classes of Xamarin.Forms.Platform.Android that the head derives
// from (LabelRenderer, WebViewRenderer, ScrollViewRenderer) and their event arguments. The text
// screen creates a renderer for each shown element whose type has an ExportRenderer and calls
// SetElement once, so the renderer's OnElementChanged runs as on Android.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Xamarin.Forms.Internals;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; private set; }

        public TElement OldElement { get; private set; }
    }

    public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
    {
        public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement)
        {
        }
    }

    internal interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }

        void SetElement(VisualElement element);
    }

    public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            TElement oldElement = Element;
            Element = (TElement)element;
            if (oldElement != null)
                oldElement.PropertyChanged -= ElementPropertyChanged;
            if (Element != null)
                Element.PropertyChanged += ElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        internal virtual void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; internal set; }
    }

    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
    {
        public LabelRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // Only the TextView is made. The Label's text, font and colours are never copied onto
            // it, unlike Android's LabelRenderer, which keeps them in step with the element.
            if (e.NewElement != null && Control == null)
                Control = new global::Android.Widget.TextView(Context);
        }
    }

    // Shows a WebView's source on the text screen. There is no browser engine: a URL is shown as
    // its address, HTML as its text; scripts do not run, so EvaluateJavaScriptAsync answers null.
    public class WebViewRenderer : ViewRenderer<WebView, AWebView>
    {
        internal const string AssetBaseUrl = "file:///android_asset/";

        readonly List<Shown> history = new List<Shown>();

        internal sealed class Shown
        {
            public string Url;
            public string Html;
            public string BaseUrl;
        }

        public WebViewRenderer(Context context) : base(context)
        {
        }

        // What the web view shows now: an address or an HTML text.
        internal Shown Current => history.Count > 0 ? history[history.Count - 1] : null;

        IWebViewController ElementController => Element;

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                var old = (IWebViewController)e.OldElement;
                old.EvaluateJavaScriptRequested -= OnEvaluateJavaScriptRequested;
                old.GoBackRequested -= OnGoBackRequested;
                old.ReloadRequested -= OnReloadRequested;
            }
            if (e.NewElement != null)
            {
                if (Control == null)
                    Control = new AWebView(Context);
                var controller = (IWebViewController)e.NewElement;
                controller.EvaluateJavaScriptRequested += OnEvaluateJavaScriptRequested;
                controller.GoBackRequested += OnGoBackRequested;
                controller.ReloadRequested += OnReloadRequested;
                Load();
            }
        }

        internal override void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == WebView.SourceProperty.PropertyName)
                Load();
        }

        void Load()
        {
            switch (Element?.Source)
            {
                case UrlWebViewSource url:
                    LoadUrl(url.Url);
                    break;
                case HtmlWebViewSource html:
                    LoadHtml(html.Html, html.BaseUrl);
                    break;
            }
        }

        void LoadHtml(string html, string baseUrl)
        {
            baseUrl = baseUrl ?? AssetBaseUrl;
            history.Add(new Shown { Html = html ?? "", BaseUrl = baseUrl });
            // Android reports no navigation for HTML loaded over the asset base address.
            if (baseUrl != AssetBaseUrl)
                SendNavigated(baseUrl, WebNavigationEvent.NewPage);
        }

        void LoadUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || SendNavigatingCanceled(url))
                return;
            history.Add(new Shown { Url = url });
            SendNavigated(url, WebNavigationEvent.NewPage);
        }

        // A tap on a link: the page may cancel it in Navigating, otherwise the view goes there.
        internal void FollowLink(string url)
        {
            LoadUrl(url);
        }

        bool SendNavigatingCanceled(string url)
        {
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            ElementController.SendNavigating(args);
            return args.Cancel;
        }

        void SendNavigated(string url, WebNavigationEvent navigationEvent)
        {
            var element = Element;
            // As on Android, the page finishes loading after the call that loaded it.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Element != element)
                    return;
                var controller = (IWebViewController)element;
                controller.CanGoBack = history.Count > 1;
                controller.SendNavigated(new WebNavigatedEventArgs(navigationEvent, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success));
            });
        }

        /// <summary>
        /// Every script gets the four-letter text "null" as its answer, not a null reference.
        /// </summary>
        Task<string> OnEvaluateJavaScriptRequested(string script) => Task.FromResult("null");

        void OnGoBackRequested(object sender, EventArgs e)
        {
            if (history.Count < 2)
                return;
            history.RemoveAt(history.Count - 1);
            SendNavigated(Current.Url ?? Current.BaseUrl, WebNavigationEvent.Back);
        }

        void OnReloadRequested(object sender, EventArgs e)
        {
            if (Current != null)
                SendNavigated(Current.Url ?? Current.BaseUrl, WebNavigationEvent.Refresh);
        }
    }

    /// <summary>
    /// This renderer only keeps the element: it hosts no content, scrolls nothing and does not
    /// follow PropertyChanged. Android's ScrollViewRenderer instead puts the content in a native
    /// scroll view and tracks the element's changes.
    /// </summary>
    public class ScrollViewRenderer : ViewGroup, IVisualElementRenderer
    {
        public ScrollViewRenderer(Context context) : base(context)
        {
        }

        public VisualElement Element { get; private set; }

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            VisualElement oldElement = Element;
            Element = element;
            OnElementChanged(new VisualElementChangedEventArgs(oldElement, element));
        }

        protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return base.OnInterceptTouchEvent(ev);
        }
    }
}
