namespace teacher.module.Services
{
    public static class HapticFeedbackService
    {
        /// <summary>
        /// The short click of a menu tap; it does nothing.
        /// </summary>
        public static void Effect()
        {
        }
    }
}
