namespace teacher.module.Services
{
    public static class HapticFeedbackService
    {
        /// <summary>
        /// A short click on a menu tap. Nothing to do here: the Essentials stand-in this build
        /// uses has no HapticFeedback, and the host has no vibration.
        /// </summary>
        public static void Effect()
        {
        }
    }
}
