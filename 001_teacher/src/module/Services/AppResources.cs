/*
 * Static read-only properties that each return a fixed Russian text, so code refers to a message
 * by name and every read gives the same literal. The texts are grouped by use: exam-type prompts,
 * store purchase outcomes, server and application errors with close, restart and support labels,
 * and the full-version prompt.
 */
namespace teacher.module.Services
{
    /// <summary>
    /// Texts of the purchase, order and exam dialogs.
    /// </summary>
    public static class AppResources
    {
        /// <summary>
        /// Prompt asking for an exam type, with its warning title and acknowledge label.
        /// </summary>
        public static string w12_warning => "Внимание";
        public static string w12_please_select_a_exam_type => "Выберите тип экзамена";
        public static string w12_i_see => "Понятно";
        public static string w4_exam => "Экзамен";

        /// <summary>
        /// Messages for a store purchase that cannot finish or was cancelled;
        /// NotConnectedGooglePlay names the Android store.
        /// </summary>
        public static string NotConnectedGooglePlay => "Нет связи с Google Play";
        public static string CantCompletePurchase => "Не удалось завершить покупку";
        public static string PurchasePending => "Покупка ожидает подтверждения";
        public static string PurchaseNotSupported => "Покупки не поддерживаются на этом устройстве";
        public static string AppStoreUnavailable => "Магазин приложений недоступен";
        public static string BillingUnavailable => "Оплата недоступна";
        public static string ItemUnavailable => "Товар недоступен";
        public static string UserCancelledPurchase => "Покупка отменена";

        /// <summary>
        /// Server, network and application errors, plus labels for closing, restarting, support and
        /// offers.
        /// </summary>
        public static string error_slow => "Сервер отвечает слишком долго, попробуйте позже";
        public static string serverbusy => "Сервер занят, попробуйте позже";
        public static string app_error => "Ошибка приложения";
        public static string network_error => "Ошибка сети. Проверьте подключение к интернету";
        public static string close => "Закрыть";
        public static string close_app => "Закрыть приложение";
        public static string close_app_restart => "Перезапустить позже";
        public static string system_status => "Чтобы изменения вступили в силу, перезапустите приложение";
        public static string error => "Ошибка";
        public static string tech_support => "Техподдержка";
        public static string offer => "Предложение";
        public static string Cancel => "Отмена";
        public static string joinus => "Присоединяйтесь";
        public static string jointext => "Следите за новостями и новыми предложениями";
        public static string Discover => "Узнать больше";
        public static string parsingerror => "Не удалось прочитать ответ сервера";

        /// <summary>
        /// Prompt for features limited to the full version, with its confirm and cancel labels.
        /// </summary>
        public static string purchase_full => "Полная версия";
        public static string purchase_full_message => "Эта функция доступна в полной версии. Перейти к покупке?";
        public static string ok => "ОК";
        /// <summary>
        /// cancel and Cancel return the same text and differ only in letter case.
        /// </summary>
        public static string cancel => "Отмена";
    }
}
