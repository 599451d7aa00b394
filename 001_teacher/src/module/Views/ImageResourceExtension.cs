namespace teacher.module.Views
{
    /// <summary>
    /// The {ImageResource} markup extension under the teacher.module.Views XAML prefix.
    /// </summary>
    public class ImageResourceExtension : teacher.ImageResourceExtension
    {
    }
}
