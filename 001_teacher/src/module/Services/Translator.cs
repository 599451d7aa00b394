using System.Collections.Generic;

namespace teacher.module.Services
{
    public static class Translator
    {
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "UserCancel", "Отмена" },
        };

        /// <summary>
        /// An unknown key is returned as it is.
        /// </summary>
        public static string Get(string key)
        {
            return key != null && texts.TryGetValue(key, out var value) ? value : key;
        }
    }
}
