// Stand-in for Xamarin.CommunityToolkit.Effects.TouchEffect: the attached properties the pages set
// for press feedback. Nothing animates here; the taps themselves are the pages' own gesture
// recognizers.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]

namespace Xamarin.CommunityToolkit.Effects
{
    public static class TouchEffect
    {
        public static readonly BindableProperty PressedScaleProperty =
            BindableProperty.CreateAttached("PressedScale", typeof(double), typeof(TouchEffect), 1.0);

        public static readonly BindableProperty PressedOpacityProperty =
            BindableProperty.CreateAttached("PressedOpacity", typeof(double), typeof(TouchEffect), 1.0);

        public static readonly BindableProperty AnimationDurationProperty =
            BindableProperty.CreateAttached("AnimationDuration", typeof(int), typeof(TouchEffect), 0);

        // The getters give the XAML compiler the property types.
        public static double GetPressedScale(BindableObject bindable) => (double)bindable.GetValue(PressedScaleProperty);

        public static void SetPressedScale(BindableObject bindable, double value) => bindable.SetValue(PressedScaleProperty, value);

        public static double GetPressedOpacity(BindableObject bindable) => (double)bindable.GetValue(PressedOpacityProperty);

        public static void SetPressedOpacity(BindableObject bindable, double value) => bindable.SetValue(PressedOpacityProperty, value);

        public static int GetAnimationDuration(BindableObject bindable) => (int)bindable.GetValue(AnimationDurationProperty);
    }
}
