using Xamarin.Forms;

namespace teacher.module.Services
{
    /// <summary>
    /// Menu texts and paths.
    /// </summary>
    public static class L
    {
        public static string AppName => "Репетитор";
        public static string Calendar_Database => "База вопросов: ";
        /// <summary>
        /// A GetColor name or hex value.
        /// </summary>
        public static string Login_Color => "#275bc4";
        /// <summary>
        /// Prefix of the embedded menu images.
        /// </summary>
        public static string ImagesPath => "MyTeacher.";
    }

    public static class Globals
    {
        public static string AppTitle => "Репетитор";
    }

    public static class Const
    {
        /// <summary>
        /// Shown until the store's price has loaded.
        /// </summary>
        public static string min_price => "от 99 ₽";
        public static string mailGroup => "https://www.app.example/group";
    }

    public static class Constants
    {
        /// <summary>
        /// A configuration tag: when present, the random-order options are hidden.
        /// </summary>
        public const string KEY_RANDOM_OPTIONS_ON = "random_options_on";
    }

    public static class Colors
    {
        public static Color White => Color.White;
    }
}
