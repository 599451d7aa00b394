using System.Reflection;
using Xamarin.Forms;

namespace teacher.Config
{
    /// <summary>
    /// Style keys of the app resources. Inside a page the name StyleClass is the inherited
    /// VisualElement.StyleClass property, so pages write teacher.Config.StyleClass.
    /// </summary>
    public static class StyleClass
    {
        public const string App_Theme_Image_Navigate = "App_Theme_Image_Navigate";
        public const string App_Theme_RowGrid_Text = "App_Theme_RowGrid_Text";
    }

    public static class ImageResource
    {
        /// <summary>
        /// The left arrow: an ImageSource under the key "Image_LeftArrow" in the given resources,
        /// else the embedded teacher.Images.arrow.png.
        /// </summary>
        public static ImageSource Image_LeftArrow(ResourceDictionary resources)
        {
            if (resources != null && resources.TryGetValue("Image_LeftArrow", out var value) && value is ImageSource source)
                return source;
            return ImageSource.FromResource("teacher.Images.arrow.png", typeof(ImageResource).GetTypeInfo().Assembly);
        }
    }
}
