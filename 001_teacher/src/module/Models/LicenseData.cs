/*
 * Models a license reply: a success flag plus data whose activation count arrives as text and is
 * read as a number.
 */
using System;

namespace teacher.module.Models
{
    public class LicenseData
    {
        public string timesActivated;
        /// <summary>
        /// Yields 0 when the text is null, empty or not an integer; for example "3" gives 3 and
        /// "abc" gives 0.
        /// </summary>
        public int timesActivatedInt
        {
            get
            {
                if (!String.IsNullOrEmpty(timesActivated))
                {
                    int ta;
                    if (!int.TryParse(timesActivated, out ta))
                    {
                        return 0;
                    }

                    return ta;
                }

                return 0;
            }
        }
        public string status;
    }

    public class License
    {
        public bool success;
        public LicenseData data;
    }
}
