/*
 * Android renderer for CustomLabel that turns on inter-word justification of the native text view
 * when the label's justify flag is set.
 */
using Android.Content;
using Android.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomLabel.CustomLabel), typeof(CustomLabel.Droid.CustomLabelRender))]
namespace CustomLabel.Droid
{
    public class CustomLabelRender : LabelRenderer
    {
        public CustomLabelRender(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);

            // Justification is only available from Android 8, so older devices skip it, and any
            // exception from the cast or setter is swallowed so the label stays unjustified.
            if (DeviceInfo.Version.Major >= 8)
            {
                try
                {
                    if (Control != null && (Element as CustomLabel).justify)
                    {
                        Control.JustificationMode = JustificationMode.InterWord;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
