using System;
using Xamarin.Essentials;

namespace teacher.module.Services
{
    public static class HapticFeedbackService
    {
        /// <summary>
        /// A short click; a device without haptics is ignored.
        /// </summary>
        public static void Effect()
        {
            try
            {
                HapticFeedback.Perform(HapticFeedbackType.Click);
            }
            catch (Exception)
            {
            }
        }
    }
}
