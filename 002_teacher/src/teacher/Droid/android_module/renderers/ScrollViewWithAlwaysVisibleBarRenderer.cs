/*
 * Android renderer for ScrollViewWithAlwaysVisibleBar. It turns off scrollbar fading so the bar
 * stays drawn, and sets its size to 20.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using teacher.module;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ScrollViewWithAlwaysVisibleBar = teacher.module.Renderers.ScrollViewWithAlwaysVisibleBar;


[assembly: ExportRenderer(typeof(ScrollViewWithAlwaysVisibleBar),
    typeof(teacher.Droid.android_module.renderers.ScrollViewWithAlwaysVisibleBarRenderer))]
namespace teacher.Droid.android_module.renderers
{
    class ScrollViewWithAlwaysVisibleBarRenderer : ScrollViewRenderer
    {
        public ScrollViewWithAlwaysVisibleBarRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);
            // Fading is off, so the zero fade duration and the 60-second delay below only matter
            // if something turns fading back on.
            this.ScrollbarFadingEnabled = false;
            this.ScrollBarFadeDuration = 0;
            this.ScrollBarDefaultDelayBeforeFade = 60 * 1000;
            this.ScrollBarSize = 20;
        }

        /// <summary>
        /// Each intercepted event also goes to this view's own OnTouchEvent before the base class
        /// decides whether to intercept it, so scrolling is handled even over children. The base
        /// class's result is returned unchanged.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            OnTouchEvent(ev);
            return base.OnInterceptTouchEvent(ev);
        }
    }

}
