// Stand-in for Xamarin.Forms.Platform.Android's Platform: the part of Forms' Android platform that
// shows pages. Here it draws them as text (see Screen.cs), answers the alert, action sheet and
// prompt signals of Page, tracks which pages are on screen (Appearing/Disappearing), creates the
// exported renderers of shown elements and plays the native side of scroll requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class Platform : IPlatform, IDisposable
    {
        internal static Platform Current { get; private set; }

        internal readonly Activity Activity;
        internal readonly Application Application;
        readonly object gate = new object();
        readonly List<Dialog> dialogs = new List<Dialog>();
        readonly List<string> notes = new List<string>();
        readonly List<Page> appeared = new List<Page>();
        readonly ConditionalWeakTable<VisualElement, object> renderers = new ConditionalWeakTable<VisualElement, object>();
        readonly ConditionalWeakTable<Element, object> hooked = new ConditionalWeakTable<Element, object>();
        readonly ConditionalWeakTable<Element, ItemViews> itemViews = new ConditionalWeakTable<Element, ItemViews>();
        readonly Dictionary<Type, Type> rendererTypes = new Dictionary<Type, Type>();
        readonly ConditionalWeakTable<object, string> reported = new ConditionalWeakTable<object, string>();
        static readonly object NoRenderer = new object();
        WeakReference<VisualElement> focused;
        string loading;
        bool disposed;

        internal sealed class Dialog
        {
            public AlertArguments Alert;
            public ActionSheetArguments Sheet;
            public PromptArguments Prompt;
        }

        public Platform(Activity activity, Application application)
        {
            Activity = activity;
            Application = application;
            Current = this;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => AddDialog(new Dialog { Alert = args }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => AddDialog(new Dialog { Sheet = args }));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, args) => AddDialog(new Dialog { Prompt = args }));
            MessagingCenter.Subscribe<object, string>(this, "Screen.Loading", (sender, text) => { lock (gate) loading = text; });
            MessagingCenter.Subscribe<object, string>(this, "Screen.Open", (sender, uri) => Opened(uri));
            if (UiThread.Current != null)
                UiThread.Current.Frame = Frame;
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
            MessagingCenter.Unsubscribe<object, string>(this, "Screen.Loading");
            MessagingCenter.Unsubscribe<object, string>(this, "Screen.Open");
            var ui = UiThread.Current;
            if (ui != null && ui.Frame == (Func<bool>)Frame)
                ui.Frame = null;
            if (Current == this)
                Current = null;
        }

        internal string Loading { get { lock (gate) return loading; } }

        internal Dialog TopDialog { get { lock (gate) return dialogs.LastOrDefault(); } }

        internal IReadOnlyList<Dialog> Dialogs { get { lock (gate) return dialogs.ToList(); } }

        void AddDialog(Dialog dialog)
        {
            lock (gate)
                dialogs.Add(dialog);
        }

        internal void CloseDialog(Dialog dialog)
        {
            lock (gate)
                dialogs.Remove(dialog);
        }

        internal static void Opened(string uri)
        {
            var platform = Current;
            if (platform == null)
                return;
            lock (platform.gate)
            {
                platform.notes.Add("opened: " + uri);
            }
        }

        internal static void Quit()
        {
            Current?.Activity.Finish();
        }

        internal void ReportError(Exception e)
        {
            if (e is System.Reflection.TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            Console.Error.WriteLine("E/host: " + e);
            lock (gate)
            {
                notes.Add("error: " + e.GetType().FullName + ": " + e.Message);
            }
        }

        internal void ReportOnce(object key, Exception e)
        {
            string message = e.GetType().FullName + ": " + e.Message;
            if (reported.TryGetValue(key, out var last) && last == message)
                return;
            reported.Remove(key);
            reported.Add(key, message);
            ReportError(e);
        }

        // Typing into a field focuses it, and the field that had the focus loses it.
        internal void Focus(VisualElement element)
        {
            if (focused != null && focused.TryGetTarget(out var old) && old != element && old.IsFocused)
                ((IElementController)old).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            focused = new WeakReference<VisualElement>(element);
            if (!element.IsFocused)
                ((IElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        internal void Note(string text)
        {
            lock (gate)
                notes.Add(text);
        }

        internal List<string> TakeNotes()
        {
            lock (gate)
            {
                var taken = notes.ToList();
                notes.Clear();
                return taken;
            }
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // The size is asked of Device.PlatformServices here. The Android Platform of
            // Xamarin.Forms instead gets the view's renderer and returns that renderer's desired
            // size.
            return Device.PlatformServices.GetNativeSize(view, widthConstraint, heightConstraint);
        }

        // The frame pass: draws the screen, which also enables the shown elements, creates their
        // renderers and sends Appearing/Disappearing.
        bool Frame()
        {
            if (disposed)
                return false;
            var screen = new Screen(this);
            screen.Build();
            return screen.Changed | UpdateAppeared(screen.Visible);
        }

        internal Screen Draw(bool sizes = false)
        {
            var screen = new Screen(this) { Sizes = sizes };
            screen.Build();
            UpdateAppeared(screen.Visible);
            return screen;
        }

        bool UpdateAppeared(List<Page> visible)
        {
            bool changed = false;
            foreach (var page in appeared.Where(p => !visible.Contains(p)).Reverse().ToList())
            {
                appeared.Remove(page);
                changed = true;
                try { page.SendDisappearing(); }
                catch (Exception e) { ReportError(e); }
            }
            foreach (var page in visible.Where(p => !appeared.Contains(p)).ToList())
            {
                appeared.Add(page);
                changed = true;
                try { page.SendAppearing(); }
                catch (Exception e) { ReportError(e); }
            }
            return changed;
        }

        // Called for every element the screen shows.
        internal bool Attach(VisualElement element)
        {
            bool changed = false;
            var controller = (IVisualElementController)element;
            if (!controller.IsPlatformEnabled)
            {
                controller.IsPlatformEnabled = true;
                changed = true;
            }
            if (element is Page page && page.Platform == null && (page.RealParent == null || page.RealParent is Application))
                page.Platform = this;
            if (!renderers.TryGetValue(element, out _))
            {
                object renderer = NoRenderer;
                try
                {
                    Type type = RendererType(element.GetType());
                    if (type != null)
                        renderer = Activator.CreateInstance(type, Forms.Context);
                    else if (element is WebView)
                        renderer = new WebViewRenderer(Forms.Context);
                }
                catch (Exception e)
                {
                    ReportError(e);
                }
                renderers.Add(element, renderer);
                if (renderer is IVisualElementRenderer visualRenderer)
                {
                    changed = true;
                    try { visualRenderer.SetElement(element); }
                    catch (Exception e) { ReportError(e); }
                }
            }
            if (!hooked.TryGetValue(element, out _))
            {
                hooked.Add(element, null);
                if (element is ScrollView scrollView)
                    ((IScrollViewController)scrollView).ScrollToRequested += OnScrollToRequested;
                if (element is CarouselView carousel)
                    carousel.ScrollToRequested += OnCarouselScrollToRequested;
            }
            return changed;
        }

        internal object RendererOf(VisualElement element)
        {
            return renderers.TryGetValue(element, out var renderer) && renderer != NoRenderer ? renderer : null;
        }

        Type RendererType(Type elementType)
        {
            if (!rendererTypes.TryGetValue(elementType, out var type))
            {
                type = Registrar.Registered.GetHandlerType(elementType);
                if (type != null && !typeof(IVisualElementRenderer).IsAssignableFrom(type))
                    type = null;
                rendererTypes[elementType] = type;
            }
            return type;
        }

        internal ItemViews ItemViewsOf(Element owner) => itemViews.GetValue(owner, v => new ItemViews(v));

        // The native scroll view scrolls on the next frame and reports that it finished.
        void OnScrollToRequested(object sender, ScrollToRequestedEventArgs e)
        {
            var scrollView = (ScrollView)sender;
            // This stub ignores e.ShouldAnimate and sets the position in one step on the next
            // main-thread turn, so ScrollFinished always follows at once. The Android
            // ScrollViewRenderer of Xamarin.Forms animates the scroll when it is asked to.
            Device.BeginInvokeOnMainThread(() =>
            {
                var controller = (IScrollViewController)scrollView;
                double x = e.ScrollX, y = e.ScrollY;
                if (e.Mode == ScrollToMode.Element && e.Element is VisualElement target)
                {
                    var point = controller.GetScrollPositionForElement(target, e.Position);
                    x = Math.Max(0, point.X);
                    y = Math.Max(0, point.Y);
                }
                controller.SetScrolledPosition(x, y);
                controller.SendScrollFinished();
            });
        }

        void OnCarouselScrollToRequested(object sender, ScrollToRequestEventArgs e)
        {
            var carousel = (CarouselView)sender;
            int index = e.Index;
            if (e.Mode == ScrollToMode.Element)
                index = ItemViews.Items(carousel.ItemsSource).IndexOf(e.Item);
            // This stub ignores e.IsAnimated and sets Position at once, whereas the Android
            // renderer scrolls its native list there. A Mode.Element request for an item not in
            // ItemsSource gives an index of -1, so nothing moves.
            if (index >= 0)
                carousel.Position = index;
        }

        // What back does on Android before the activity's own handling: the shown modal page, or
        // else the main page, gets Page.SendBackButtonPressed (a modal page pops itself).
        internal bool SendBackButtonPressed()
        {
            var modals = Application.NavigationProxy.ModalStack;
            if (modals.Count > 0)
                return modals[modals.Count - 1].SendBackButtonPressed();
            return Application.MainPage?.SendBackButtonPressed() ?? false;
        }
    }

    // The views built from an ItemsView's templates (and a ListView's cells), kept between frames
    // so each item is built once, as the native list keeps its cells.
    internal sealed class ItemViews
    {
        readonly Element owner;
        Dictionary<Key, Element> views = new Dictionary<Key, Element>();
        Dictionary<Key, Element> next = new Dictionary<Key, Element>();
        readonly Dictionary<Key, int> seen = new Dictionary<Key, int>();

        // The carousel's Position and CurrentItem as last made to agree.
        public bool Synced;
        public int SyncedPosition;
        public object SyncedItem;

        struct Key : IEquatable<Key>
        {
            public int Kind;
            public int Index;
            public object Item;
            public DataTemplate Template;

            public bool Equals(Key other) => Kind == other.Kind && Index == other.Index && Equals(Item, other.Item) && Template == other.Template;

            public override bool Equals(object obj) => obj is Key other && Equals(other);

            public override int GetHashCode() => (Kind * 397) ^ Index ^ (Item?.GetHashCode() ?? 0);
        }

        public ItemViews(Element owner)
        {
            this.owner = owner;
        }

        public static List<object> Items(System.Collections.IEnumerable source)
        {
            var list = new List<object>();
            if (source != null)
                foreach (var item in source)
                    list.Add(item);
            return list;
        }

        // kind: 0 item, 1 group header, 2 group footer, 3 header, 4 footer, 5 empty view.
        public View Get(int kind, object item, DataTemplate template)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, owner);
            return (View)Get(kind, item, template, () =>
            {
                View view;
                if (template == null)
                    view = new Label { Text = item?.ToString() };
                else
                {
                    object content = template.CreateContent();
                    view = content as View ?? (content as ViewCell)?.View;
                    if (view == null)
                        throw new InvalidOperationException("The item template of " + owner.GetType().Name + " must make a View.");
                }
                view.BindingContext = item;
                ((ItemsView)owner).AddLogicalChild(view);
                return view;
            });
        }

        // An item that is listed twice gets an element for each time.
        public Element Get(int kind, object item, DataTemplate template, Func<Element> create)
        {
            var key = new Key { Kind = kind, Item = item, Template = template };
            seen.TryGetValue(key, out int count);
            seen[key] = count + 1;
            key.Index = count;
            if (!views.TryGetValue(key, out var element))
                element = create();
            views.Remove(key);
            next[key] = element;
            return element;
        }

        // Ends a frame: the elements of items that are gone are dropped.
        public void Sweep()
        {
            if (owner is ItemsView itemsView)
                foreach (var element in views.Values)
                    itemsView.RemoveLogicalChild(element);
            views = next;
            next = new Dictionary<Key, Element>();
            seen.Clear();
        }
    }
}
