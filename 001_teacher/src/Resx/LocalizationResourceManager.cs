using System.Collections.Generic;

namespace teacher.Resx
{
    public class LocalizationResourceManager
    {
        public static LocalizationResourceManager instance { get; } = new LocalizationResourceManager();

        readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            // {0} is the count; the form follows the Russian plural of its last digit.
            { "CountTermMessageFirst", "{0} вопросов" },
            { "CountTermMessageSecond", "{0} вопроса" },
            { "CountTermMessageThird", "{0} вопрос" },
        };

        /// <summary>
        /// An unknown key is returned as it is.
        /// </summary>
        public string this[string key] => key != null && texts.TryGetValue(key, out var value) ? value : key;
    }
}
