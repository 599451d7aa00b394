using Xamarin.Forms;

namespace teacher.Views
{
    /// <summary>
    /// The question picture on a page of its own, opened from the carousel and the exam.
    /// </summary>
    public class ImagePage : ContentPage
    {
        public ImagePage(ImageSource source)
        {
            Title = "Изображение";
            Content = new Image { Source = source };
        }
    }
}
