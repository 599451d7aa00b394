/*
 * Turns a XAML key into its Russian display text through one fixed static table. Because Text is
 * the content property, {Translate Key} fills Text, and ProvideValue passes it to the static Get,
 * which code can also call directly.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Services
{
    /// <summary>
    /// {Translate Key}: the Russian text of a XAML key; an unknown key is shown as it is. The
    /// same extension is mapped under three XAML prefixes (see the subclasses in
    /// teacher.module.Extensions and teacher.module).
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension<string>
    {
        /// <summary>
        /// The table is built once and shared by every instance and subclass; keys use the default
        /// case-sensitive comparer, so "runtest" does not match "RunTest".
        /// </summary>
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            // Exam selector
            { "Title_ExamSelector", "Экзамен" },
            { "RunTest", "Начать тест" },
            { "Ex_TheseS", "Темы экзамена" },
            // Settings
            { "SelectView", "Порядок вопросов" },
            { "ChooseRandomly", "Случайный порядок" },
            { "SelectByReading", "По порядку" },
            { "MarkingSiteTransparency", "Прозрачность отметок" },
            { "NoteSiteTransparency", "Прозрачность заметок" },
            { "QuestionTrunkTransparency", "Прозрачность текста вопроса" },
            { "QuestionFontSize", "Размер шрифта вопроса" },
            { "QuestionBlockSize", "Вопросов в блоке" },
            // User page
            { "UserCode", "Код активации" },
            { "UserActivationCode", "Введите код активации" },
            { "UserSetCodeValue", "Активировать" },
            { "UserLeft", "Осталось:" },
            { "UserDay", "дн." },
            { "UserPriceUpdate", "Обновление цены..." },
            { "UserBuyButton", "Купить полную версию" },
            { "UserNoAdWord", "БЕЗ РЕКЛАМЫ" },
            { "UserNoAdButton", "Отключить рекламу" },
        };

        /// <summary>
        /// The XAML loader sets this before ProvideValue runs; if it is left unset it is null.
        /// </summary>
        public string Text { get; set; }

        public static string Get(string key)
        {
            // The null check comes first because TryGetValue throws on a null key; a null Text
            // therefore returns null.
            return key != null && texts.TryGetValue(key, out var value) ? value : key;
        }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            return Get(Text);
        }

        /// <summary>
        /// The non-generic interface member forwards to the typed one, so both return the same
        /// string.
        /// </summary>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
