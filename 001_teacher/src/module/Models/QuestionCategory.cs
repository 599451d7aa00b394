using Newtonsoft.Json;
using teacher.module.Services;
using teacher.Services;
using Xamarin.Forms;

namespace teacher.module.Models
{
    /// <summary>
    /// A category of one question type. Questions belong to it when their itemType equals mask
    /// and their category equals name.
    /// </summary>
    public class QuestionCategory
    {
        public QuestionTypeMask mask;
        public string name;
        public string shortName;

        /// <summary>
        /// Position among the categories of the same type, counted from 0; set when the database
        /// loads.
        /// </summary>
        [JsonIgnore]
        public int index;

        /// <summary>
        /// "Type/Category" when the database has more than one type, else the category alone.
        /// With usePrefs the short or full name follows Prefs.useFullCategories; without it the
        /// full name is used.
        /// </summary>
        public string GetNameWithType(bool usePrefs = true)
        {
            string n = !usePrefs || Prefs.useFullCategories || string.IsNullOrEmpty(shortName) ? name : shortName;
            var cfg = DependencyService.Get<MockDataStore>().config.cfg;
            if (cfg.itemTypes.Count > 1)
            {
                var itemType = cfg.itemTypes.Find(x => x.mask == (int)mask);
                if (itemType != null && itemType.name != n)
                {
                    return itemType.name + "/" + n;
                }
            }
            return n;
        }
    }
}
