using System;

namespace teacher.Views
{
    /// <summary>
    /// Russian word forms after a number.
    /// </summary>
    public static class Morphological
    {
        /// <summary>
        /// forms holds the word for 1, 2 and 5: {"вопрос", "вопроса", "вопросов"}; 21 gives the
        /// first, 3 the second, 12 and 25 the third.
        /// </summary>
        public static string GetNumericEnding(int n, string[] forms)
        {
            n = Math.Abs(n) % 100;
            if (n >= 11 && n <= 19)
                return forms[2];
            switch (n % 10)
            {
                case 1: return forms[0];
                case 2:
                case 3:
                case 4: return forms[1];
                default: return forms[2];
            }
        }
    }
}
