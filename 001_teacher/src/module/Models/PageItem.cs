/*
 * Describes a content page with its names, image, description, file location and sort order, while
 * the HTML body is kept out of JSON.
 */
using Newtonsoft.Json;
using System;
using teacher.Services;

namespace teacher.module.Models
{
    public class PageItem
    {
        public string id;

        public bool alwaysFree { get; set; }

        public string fullName {
            get;
            set;
        }

        public string shortName {
            get;
            set;
        }

        public string shortImage { get; set; }

        public string shortDescription { get; set; }

        [JsonIgnore]
        public string html;
        public string path;
        public string filename;
        public int order;

        /// <summary>
        /// Falls back to shortName when fullName is null or empty, so a page that has only a short
        /// name still gets a title.
        /// </summary>
        public string getFullName
        {
            get
            {
                if (String.IsNullOrEmpty(fullName))
                {
                    return shortName;
                }
                return fullName;
            }
        }
    }
}
