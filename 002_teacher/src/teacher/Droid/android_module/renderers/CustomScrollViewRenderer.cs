/*
 * Android renderer for CustomScrollView. It keeps the scrollbar fading but leaves the bar visible
 * for three seconds before the fade starts.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using teacher.module;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ScrollViewWithAlwaysVisibleBar = teacher.module.Renderers.ScrollViewWithAlwaysVisibleBar;
using CustomScrollView = teacher.xamarinforms.global.renderers.CustomScrollView;


[assembly: ExportRenderer(typeof(CustomScrollView),
    typeof(teacher.Droid.android_module.renderers.CustomScrollViewRenderer))]
namespace teacher.Droid.android_module.renderers
{
    class CustomScrollViewRenderer : ScrollViewRenderer
    {
        public CustomScrollViewRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);
            this.ScrollbarFadingEnabled = true;
            this.ScrollBarDefaultDelayBeforeFade = 3*1000;
        }

        /// <summary>
        /// Each intercepted event also goes to this view's own OnTouchEvent before the base class
        /// decides whether to intercept it, so the scroll view handles touches that may also go to
        /// a child. The return value still comes from the base class.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            OnTouchEvent(ev);
            return base.OnInterceptTouchEvent(ev);
        }
    }

}
