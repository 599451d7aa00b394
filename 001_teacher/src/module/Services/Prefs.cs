/*
 * Keeps the app's settings, purchase state and learning progress in the platform Preferences
 * store, under fixed keys and per-question keys built from the question id. Flags and numbers go
 * through the long overloads, texts through the string overload with empty mapped to removal, and
 * whole objects such as marathon lists, bookmarks and prices through JSON in Load and Save.
 * Several setters and SetBookmarks notify pages through static events, and ApplyColorTheme pushes
 * the stored theme onto Application.Current. Statistics and favourites are read against the
 * database held by MockDataStore.config, while AppConfig.current feeds the starter-pack, rate-us
 * and ads rules.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using teacher.module.Models;
using teacher.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace teacher.module.Services
{
    /// <summary>
    /// User settings and progress, kept in Preferences. Objects are stored as JSON strings; a
    /// setter raises its event only when the value really changes.
    /// </summary>
    public static class Prefs
    {
        public const string ORDER = "199";

        /// <summary>
        /// Raised by SetBookmarks, and so by AddBookmark, on every save, even one that changes
        /// nothing.
        /// </summary>
        public static event Action onBookmarksChanged;
        public static event Action onColorThemeChanged;
        public static event Action onDatabaseChanged;
        public static event Action onLearningInMenuChanged;
        public static event Action<int> onMainFontSizeChanged;
        public static event Action<int> onSecondaryFontSizeChanged;
        public static event Action<int> onLiteratureFontSizeChanged;
        /// <summary>
        /// Carries the session as stored after the change, null when it was cleared.
        /// </summary>
        public static event Action<string> onSessionChanged;

        // Marks the first start of this process; see IsFirstStart.
        static readonly string launchId = Guid.NewGuid().ToString();

        /// <summary>
        /// Returns defaultValue when the key is missing, empty or its JSON fails to parse. A string
        /// or value-type T, or a null default, is deserialized fresh, so a string read here must
        /// have been written by Save, which stores it quoted.
        /// </summary>
        public static T Load<T>(string key, T defaultValue)
        {
            var json = Preferences.Get(key, (string)null);
            if (string.IsNullOrEmpty(json))
                return defaultValue;
            try
            {
                // A given default object is filled in place, so what its constructor set (such as
                // an owner page) is kept.
                if (defaultValue != null && !(defaultValue is string) && !typeof(T).IsValueType)
                {
                    // With Replace, a list or object the default already holds is swapped for the
                    // stored one instead of being added to.
                    JsonConvert.PopulateObject(json, defaultValue, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
                    return defaultValue;
                }
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Overwrites whatever the key held with the JSON of obj, which Load reads back.
        /// </summary>
        public static void Save<T>(T obj, string key)
        {
            Preferences.Set(key, JsonConvert.SerializeObject(obj));
        }

        public static void Remove(string key)
        {
            // Writing a null string deletes the key, so the getters here fall back to their
            // defaults afterwards.
            Preferences.Set(key, (string)null);
        }

        // An empty value removes the key, so a getter gives null again.
        static void SetString(string key, string value)
        {
            Preferences.Set(key, string.IsNullOrEmpty(value) ? null : value);
        }

        // Preferences is used through its string and long values only; flags are kept as 0/1.
        static bool GetBool(string key, bool defaultValue) => Preferences.Get(key, defaultValue ? 1L : 0L) != 0;
        static void SetBool(string key, bool value) => Preferences.Set(key, value ? 1L : 0L);
        /// <summary>
        /// The stored long is cast down to int; values written by SetInt always fit.
        /// </summary>
        static int GetInt(string key, int defaultValue) => (int)Preferences.Get(key, (long)defaultValue);
        static void SetInt(string key, int value) => Preferences.Set(key, (long)value);

        /// <summary>
        /// Resets the learning progress: per-question statistics of the loaded database,
        /// marathons and the last positions. Settings, bookmarks and the licence stay.
        /// </summary>
        public static Task Clear()
        {
            // Only questions of the database loaded now are reset; counters kept under ids that
            // are not in it stay.
            var store = DependencyService.Get<MockDataStore>();
            if (store.config != null)
            {
                foreach (var q in store.config.items)
                {
                    RemoveItem(q);
                    // RemoveItem keeps favourites, so they are dropped here as a separate step.
                    Remove("item_favorite_" + q.id);
                }
            }
            // After these removals, lastMarathonId and lastCategoryId read -1 and lastQuestionId
            // null again; topic_id is left as it is.
            Remove("marathon_list");
            Remove("last_question_id");
            Remove("last_marathon_id");
            Remove("last_category_id");
            // All work above is synchronous, so the returned task is already complete.
            return Task.CompletedTask;
        }

        #region Theme and start

        /// <summary>
        /// 0 is the app's own theme (follows the system), 1 the dark grey one, 2 the light one.
        /// </summary>
        public static int colorTheme
        {
            get => GetInt("color_theme", 0);
            set
            {
                // Setting the same theme neither reapplies it nor raises onColorThemeChanged.
                if (value == colorTheme)
                    return;
                SetInt("color_theme", value);
                // Applied before the event, so handlers already see the new UserAppTheme.
                ApplyColorTheme();
                onColorThemeChanged?.Invoke();
            }
        }

        /// <summary>
        /// Tells the pages that MockDataStore.config now holds another database. The choice is not
        /// stored.
        /// </summary>
        public static void DatabaseChanged() => onDatabaseChanged?.Invoke();

        public static void ApplyColorTheme()
        {
            if (Application.Current == null)
                return;
            var theme = colorTheme;
            // 1 maps to Dark, 2 to Light, and 0 or any other number to Unspecified, which lets the
            // system decide.
            Application.Current.UserAppTheme = theme == 1 ? OSAppTheme.Dark : theme == 2 ? OSAppTheme.Light : OSAppTheme.Unspecified;
        }

        /// <summary>
        /// Light text only for theme 1; themes 0 and 2 use dark text.
        /// </summary>
        public static string textColor => colorTheme == 1 ? "#EEEEEE" : "#212121";

        /// <summary>
        /// Theme 0 and any unknown value fall back to the same blue as L.Login_Color.
        /// </summary>
        public static string backgroundGradientColor1 => colorTheme == 1 ? "#303030" : colorTheme == 2 ? "#FFFFFF" : "#275bc4";

        /// <summary>
        /// True through the whole first run on this device: the first call stores this
        /// process's mark, and later calls compare with it.
        /// </summary>
        public static bool IsFirstStart()
        {
            // A later launch has a new launchId, so the stored mark no longer matches and the
            // result stays false from then on.
            var stored = Preferences.Get("first_start", (string)null);
            if (stored == null)
            {
                Preferences.Set("first_start", launchId);
                return true;
            }
            return stored == launchId;
        }

        /// <summary>
        /// True once after an update to a new version. The first install only records the
        /// version, as there is nothing to announce.
        /// </summary>
        public static bool GetAndSetPatchNotes(string version)
        {
            // Traced with versions A then B: the first call with A stores it and returns false, A
            // again gives false, B stores B and returns true, and B again gives false.
            if (string.IsNullOrEmpty(version))
                return false;
            var last = Preferences.Get("patch_notes_version", (string)null);
            if (last == version)
                return false;
            Preferences.Set("patch_notes_version", version);
            return last != null;
        }

        public static bool GetTerms() => GetBool("terms", false);

        public static void SetTerms(bool accepted) => SetBool("terms", accepted);

        #endregion

        #region Licence, prices, starter pack

        public static string GetL() => Preferences.Get("licence", (string)null);

        /// <summary>
        /// An empty licence removes the key, which makes IsFullVersion false.
        /// </summary>
        public static void SetL(string licence) => SetString("licence", licence);

        public static string GetSession() => Preferences.Get("session", (string)null);

        public static void SetSession(string session)
        {
            // Empty counts as null, so storing the same session again, or clearing an absent one,
            // raises nothing.
            if (GetSession() == (string.IsNullOrEmpty(session) ? null : session))
                return;
            SetString("session", session);
            onSessionChanged?.Invoke(GetSession());
        }

        /// <summary>
        /// The full version needs a stored licence together with its session.
        /// </summary>
        public static bool IsFullVersion()
        {
            return !string.IsNullOrEmpty(GetL()) && !string.IsNullOrEmpty(GetSession());
        }

        /// <summary>
        /// The last known price for the code; it is asked from the price list when forced or not
        /// known yet. Returns null when it was never received.
        /// </summary>
        public static async Task<AppPrice> GetAppPrice(string scode, bool force)
        {
            // A null scode gives the key "app_price_" and selects the single price list below.
            var key = "app_price_" + scode;
            // The null default makes Load deserialize, so a missing or broken entry gives null
            // here.
            var price = Load<AppPrice>(key, null);
            if (price != null && !force)
                return price;
            try
            {
                var url = string.IsNullOrEmpty(scode) ? ApiManager.GetPriceSingle : ApiManager.GetPriceDouble;
                // A failed fetch or parse lands in the empty catch, and the cached price, possibly
                // null, is returned unchanged.
                var received = JsonConvert.DeserializeObject<AppPrice>(await AppConfig.Get(url));
                // A reply without basePrice is ignored and does not overwrite the cache.
                if (received != null && !string.IsNullOrEmpty(received.basePrice))
                {
                    Save(received, key);
                    price = received;
                }
            }
            catch
            {
            }
            return price;
        }

        public static DateTime GetStarterPackExpirationDate()
        {
            // An unset value of 0 ticks starts the first offer; ResetStarterPack writes both
            // dates, so the other getter then finds its value too.
            if (Preferences.Get("starter_pack_expiration", 0L) == 0)
                ResetStarterPack();
            return new DateTime(Preferences.Get("starter_pack_expiration", 0L));
        }

        public static DateTime GetNextStarterPackDate()
        {
            if (Preferences.Get("starter_pack_next", 0L) == 0)
                ResetStarterPack();
            return new DateTime(Preferences.Get("starter_pack_next", 0L));
        }

        /// <summary>
        /// Opens a new offer for one day; the next one comes discontNextDaysMin to
        /// discontNextDaysMax days after it ends.
        /// </summary>
        public static void ResetStarterPack()
        {
            var cfg = AppConfig.current;
            var expiration = DateTime.Now.AddDays(1);
            // Next excludes its upper bound, hence the +1: min 3 and max 7 give Next(3, 8), from 3
            // to 7 days. When max is below min, Math.Max turns it into Next(min, min + 1), which
            // returns min.
            var days = new Random().Next(cfg.discontNextDaysMin, Math.Max(cfg.discontNextDaysMin, cfg.discontNextDaysMax) + 1);
            Preferences.Set("starter_pack_expiration", expiration.Ticks);
            // The next offer is counted from the end of this one, not from now.
            Preferences.Set("starter_pack_next", expiration.AddDays(days).Ticks);
        }

        #endregion

        #region Rate us

        public static bool atLeastOneSuccessExamPassed
        {
            get => GetBool("exam_passed", false);
            set => SetBool("exam_passed", value);
        }

        public static bool IsRateUsEnabled()
        {
            // All three must hold: the config shows rate-us, the user has not turned it off, and
            // it is either free for everyone or the full version is active.
            return AppConfig.current.showRateUs && !GetBool("rate_us_disabled", false) && (AppConfig.current.freeRateUs || IsFullVersion());
        }

        /// <summary>
        /// Once an exam was passed, every rateUsInterval-th check asks for a review.
        /// </summary>
        public static bool NeedToShowRateUs()
        {
            if (!IsRateUsEnabled() || !atLeastOneSuccessExamPassed)
                return false;
            // The counter moves only on calls that pass the checks above, so each call counts as
            // one occasion.
            var count = GetInt("rate_us_counter", 0) + 1;
            SetInt("rate_us_counter", count);
            // With interval 3, counts 3, 6 and 9 give true; an interval of 0 or 1 asks every time,
            // and it also keeps the modulo from dividing by zero.
            return AppConfig.current.rateUsInterval <= 1 || count % AppConfig.current.rateUsInterval == 0;
        }

        public static void DisableRateUs() => SetBool("rate_us_disabled", true);

        #endregion

        #region Per-question statistics

        /// <summary>
        /// Statistics are keyed by the question id alone, with 0 until the first write.
        /// </summary>
        public static int GetItemDone(QuestionItem q) => GetInt("item_done_" + q.id, 0);
        public static void SetItemDone(QuestionItem q, int done) => SetInt("item_done_" + q.id, done);

        public static int GetItemErrors(QuestionItem q) => GetInt("item_errors_" + q.id, 0);
        public static void SetItemErrors(QuestionItem q, int errors) => SetInt("item_errors_" + q.id, errors);

        public static int GetItemTries(QuestionItem q) => GetInt("item_tries_" + q.id, 0);
        public static void SetItemTries(QuestionItem q, int tries) => SetInt("item_tries_" + q.id, tries);

        public static bool GetItemFavorite(QuestionItem q) => GetBool("item_favorite_" + q.id, false);

        public static void SetItemFavorite(QuestionItem q, bool itemFavorite)
        {
            // Unmarking deletes the key instead of storing 0, so only marked questions keep a key.
            if (itemFavorite)
                SetBool("item_favorite_" + q.id, true);
            else
                Remove("item_favorite_" + q.id);
        }

        /// <summary>
        /// Forgets the answers given to the question; a favourite mark stays.
        /// </summary>
        public static void RemoveItem(QuestionItem q)
        {
            Remove("item_done_" + q.id);
            Remove("item_errors_" + q.id);
            Remove("item_tries_" + q.id);
        }

        public static List<QuestionItem> GetFavoriteItems()
        {
            var config = DependencyService.Get<MockDataStore>().config;
            // FindAll keeps database order; with no database loaded, the list is empty.
            return config == null ? new List<QuestionItem>() : config.items.FindAll(GetItemFavorite);
        }

        public static void ClearFavorites()
        {
            // Iterates the separate list that GetFavoriteItems returns, not the database items.
            GetFavoriteItems().ForEach(x => SetItemFavorite(x, false));
        }

        #endregion

        #region Collections

        /// <summary>
        /// A fresh MarathonList is the default, filled in place by Load, so it is returned as
        /// constructed when nothing is stored.
        /// </summary>
        public static MarathonList GetMarathonList() => Load("marathon_list", new MarathonList());

        public static void SetMarathonList(MarathonList list) => Save(list, "marathon_list");

        public static Bookmarks GetBookmarks() => Load("bookmarks", new Bookmarks());

        public static void SetBookmarks(Bookmarks bookmarks)
        {
            Save(bookmarks, "bookmarks");
            onBookmarksChanged?.Invoke();
        }

        public static void AddBookmark(string pageId, string position, string name, string text)
        {
            var bookmarks = GetBookmarks();
            // A new bookmark starts unpinned and is appended at the end of the list.
            bookmarks.list.Add(new Bookmark() { pageId = pageId, position = position, name = name, text = text });
            SetBookmarks(bookmarks);
        }

        /// <summary>
        /// Keyed by the numeric mask; defaultValue applies only until SetCategorySelected first
        /// stores a choice for that mask.
        /// </summary>
        public static bool GetCategorySelected(QuestionTypeMask mask, bool defaultValue) => GetBool("category_selected_" + (int)mask, defaultValue);

        public static void SetCategorySelected(QuestionTypeMask mask, bool selected) => SetBool("category_selected_" + (int)mask, selected);

        #endregion

        #region Settings

        public static int imageSize
        {
            get => GetInt("image_size", 200);
            set => SetInt("image_size", value);
        }

        public static int mainFontSize
        {
            get => GetInt("main_font_size", 18);
            set
            {
                // Equal values return early, so onMainFontSizeChanged fires only on a real change
                // and hands handlers the new size.
                if (value == mainFontSize)
                    return;
                SetInt("main_font_size", value);
                onMainFontSizeChanged?.Invoke(value);
            }
        }

        public static int secondaryFontSize
        {
            get => GetInt("secondary_font_size", 14);
            set
            {
                // Same early return as mainFontSize, for onSecondaryFontSizeChanged.
                if (value == secondaryFontSize)
                    return;
                SetInt("secondary_font_size", value);
                onSecondaryFontSizeChanged?.Invoke(value);
            }
        }

        public static int literatureFontSize
        {
            get => GetInt("literature_font_size", 18);
            set
            {
                // Same early return as mainFontSize, for onLiteratureFontSizeChanged.
                if (value == literatureFontSize)
                    return;
                SetInt("literature_font_size", value);
                onLiteratureFontSizeChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Questions per block; -1 means no split.
        /// </summary>
        public static int questionBlockSize
        {
            // ProjectSettings.defaultBlockSize applies until a size is stored.
            get => GetInt("question_block_size", ProjectSettings.defaultBlockSize);
            set => SetInt("question_block_size", value);
        }

        /// <summary>
        /// The mask of the last opened category, -1 for none.
        /// </summary>
        public static int lastCategoryId
        {
            get => GetInt("last_category_id", -1);
            set => SetInt("last_category_id", value);
        }

        /// <summary>
        /// dateCreated of the marathon the last question belongs to, -1 when it was opened outside
        /// a marathon.
        /// </summary>
        public static long lastMarathonId
        {
            // Read and written as a long directly, since dateCreated holds ticks that do not fit
            // an int.
            get => Preferences.Get("last_marathon_id", -1L);
            set => Preferences.Set("last_marathon_id", value);
        }

        public static string lastQuestionId
        {
            get => Preferences.Get("last_question_id", (string)null);
            // An empty id removes the key, so the getter gives null again.
            set => SetString("last_question_id", value);
        }

        public static string topicId
        {
            get => Preferences.Get("topic_id", (string)null);
            set => SetString("topic_id", value);
        }

        public static bool useFullCategories
        {
            get => GetBool("use_full_categories", false);
            set => SetBool("use_full_categories", value);
        }

        public static bool autoFindNext
        {
            get => GetBool("auto_find_next", true);
            set => SetBool("auto_find_next", value);
        }

        public static bool autoScrollToComment
        {
            get => GetBool("auto_scroll_to_comment", true);
            set => SetBool("auto_scroll_to_comment", value);
        }

        public static bool autoSelectRightAnswer
        {
            get => GetBool("auto_select_right_answer", false);
            set => SetBool("auto_select_right_answer", value);
        }

        public static bool randomizeAnswers
        {
            get => GetBool("randomize_answers", false);
            set => SetBool("randomize_answers", value);
        }

        public static bool scrollByVolumeButtons
        {
            get => GetBool("scroll_by_volume_buttons", false);
            set => SetBool("scroll_by_volume_buttons", value);
        }

        public static bool showLearningInMenu
        {
            get => GetBool("show_learning_in_menu", true);
            set
            {
                // onLearningInMenuChanged fires only when the flag really flips.
                if (value == showLearningInMenu)
                    return;
                SetBool("show_learning_in_menu", value);
                onLearningInMenuChanged?.Invoke();
            }
        }

        public static bool showRightAnswerInExamErrors
        {
            get => GetBool("show_right_answer_in_exam_errors", true);
            set => SetBool("show_right_answer_in_exam_errors", value);
        }

        /// <summary>
        /// Whether exam answers count in the question statistics.
        /// </summary>
        public static bool useExamErrors
        {
            get => GetBool("use_exam_errors", true);
            set => SetBool("use_exam_errors", value);
        }

        public static bool carouselTipsShown
        {
            get => GetBool("carousel_tips_shown", false);
            set => SetBool("carousel_tips_shown", value);
        }

        public static bool documentsTipsShown
        {
            get => GetBool("documents_tips_shown", false);
            set => SetBool("documents_tips_shown", value);
        }

        public static bool marathonFromErrorsTipShown
        {
            get => GetBool("marathon_from_errors_tip_shown", false);
            set => SetBool("marathon_from_errors_tip_shown", value);
        }

        public static bool questionBlocksTipsShown
        {
            get => GetBool("question_blocks_tips_shown", false);
            set => SetBool("question_blocks_tips_shown", value);
        }

        #endregion

        #region Ads and reports

        /// <summary>
        /// Minutes between interstitials: AppConfig.interval, then interval_min once
        /// interval_count ads were shown.
        /// </summary>
        public static int adsInterval => adsShowCount >= AppConfig.current.interval_count ? AppConfig.current.interval_min : AppConfig.current.interval;

        public static int adsShowCount
        {
            // Worked example: with interval 3, interval_min 1 and interval_count 5, counts 0 to 4
            // give adsInterval 3 and counts from 5 on give 1.
            get => GetInt("ads_show_count", 0);
            set => SetInt("ads_show_count", value);
        }

        /// <summary>
        /// An id of this installation, made on first use, that bug reports carry.
        /// </summary>
        public static string GetCacheVersion()
        {
            // Clear does not remove this key, so the id outlives a progress reset.
            var id = Preferences.Get("cache_version", (string)null);
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
                Preferences.Set("cache_version", id);
            }
            return id;
        }

        /// <summary>
        /// Stored through SetInt, so it is kept as a long like the other counters.
        /// </summary>
        public static void SetEstimatedRequestCntPerDay(int count) => SetInt("estimated_request_cnt_per_day", count);

        #endregion
    }
}
