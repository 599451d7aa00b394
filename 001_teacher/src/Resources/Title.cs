/*
 * Exposes one fixed Russian caption as a static read-only property.
 */
namespace teacher.resources
{
    public static class Title
    {
        public static string Pass => "Прохождение";
    }
}
