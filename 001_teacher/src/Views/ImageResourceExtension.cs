namespace teacher.Views
{
    /// <summary>
    /// The {ImageResource} markup extension under the teacher.Views XAML prefix.
    /// </summary>
    public class ImageResourceExtension : teacher.ImageResourceExtension
    {
    }
}
