using Xamarin.Forms;

namespace teacher.xamarinforms.global.renderers
{
    /// <summary>
    /// A scroll view whose Android renderer fades the bar out after a pause.
    /// </summary>
    public class CustomScrollView : ScrollView
    {
    }
}
