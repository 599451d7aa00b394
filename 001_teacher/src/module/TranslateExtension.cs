using Xamarin.Forms;

namespace teacher.module
{
    /// <summary>
    /// {Translate Key} under the teacher.module XAML prefix.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : teacher.module.Services.TranslateExtension
    {
    }

    /// <summary>
    /// The clear-button effect of an entry. Nothing registers a platform effect for it, so it
    /// resolves to no effect and the entry's own ClearButtonVisibility does the work.
    /// </summary>
    public class EntryClearButton : RoutingEffect
    {
        public EntryClearButton() : base("teacher.EntryClearButton")
        {
        }
    }
}
