using Xamarin.Forms;

namespace teacher.module.Extensions
{
    /// <summary>
    /// {Translate Key} under the teacher.module.Extensions XAML prefix.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : teacher.module.Services.TranslateExtension
    {
    }
}
